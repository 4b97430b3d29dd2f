namespace GALREVAN.AccountingGateway.Models
{
    /// <summary>
    /// The item category to delete.
    /// </summary>
    public class DeleteItemCategoryResquestModel
    {
        public string Code { get; set; }
    }
}
