namespace GALREVAN.AccountingGateway.Models
{
    /// <summary>
    /// An accounting object (a customer or vendor) to create.
    /// </summary>
    public class AccountingObjectResquestModel
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}
