namespace GALREVAN.AccountingGateway.Models
{
    /// <summary>
    /// The auto business to delete.
    /// </summary>
    public class DeleteAutoBusinessRequestModel
    {
        public string Code { get; set; }
    }
}
