namespace GALREVAN.AccountingGateway.Models
{
    /// <summary>
    /// The item category named by Code, with its new Name.
    /// </summary>
    public class ItemCategoryUpdateResquestModel
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}
