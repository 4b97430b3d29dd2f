namespace GALREVAN.AccountingGateway.Models
{
    /// <summary>
    /// An accounting object category to create.
    /// </summary>
    public class AccountingObjectCategoryResquestModel
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}
