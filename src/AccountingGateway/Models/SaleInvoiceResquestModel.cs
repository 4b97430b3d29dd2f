using System;
using System.Collections.Generic;

namespace GALREVAN.AccountingGateway.Models
{
    /// <summary>
    /// A sale invoice to a customer, named by RefNo.
    /// </summary>
    public class SaleInvoiceResquestModel
    {
        public string RefNo { get; set; }

        public DateTime RefDate { get; set; }

        public string AccountingObjectCode { get; set; }

        public List<VoucherDetailModel> Details { get; set; }
    }
}
