namespace GALREVAN.AccountingGateway.Models
{
    /// <summary>
    /// The accounting object to delete.
    /// </summary>
    public class DeleteAccountingObjectResquestModel
    {
        public string Code { get; set; }
    }
}
