namespace GALREVAN.AccountingGateway.Models
{
    /// <summary>
    /// One line of a document: an item, its quantity and unit price.
    /// </summary>
    public class VoucherDetailModel
    {
        public string ItemCode { get; set; }

        public decimal Quantity { get; set; }

        public decimal UnitPrice { get; set; }
    }
}
