namespace GALREVAN.AccountingGateway.Models
{
    /// <summary>
    /// The item to delete.
    /// </summary>
    public class DeleteItemResquestModel
    {
        public string Code { get; set; }
    }
}
