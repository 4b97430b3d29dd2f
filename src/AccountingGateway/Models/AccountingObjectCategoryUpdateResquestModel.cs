namespace GALREVAN.AccountingGateway.Models
{
    /// <summary>
    /// The accounting object category named by Code, with its new Name.
    /// </summary>
    public class AccountingObjectCategoryUpdateResquestModel
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}
