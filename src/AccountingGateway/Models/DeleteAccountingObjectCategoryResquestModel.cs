namespace GALREVAN.AccountingGateway.Models
{
    /// <summary>
    /// The accounting object category to delete.
    /// </summary>
    public class DeleteAccountingObjectCategoryResquestModel
    {
        public string Code { get; set; }
    }
}
