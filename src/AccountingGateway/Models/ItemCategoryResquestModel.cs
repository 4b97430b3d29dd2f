namespace GALREVAN.AccountingGateway.Models
{
    /// <summary>
    /// An item category to create.
    /// </summary>
    public class ItemCategoryResquestModel
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}
