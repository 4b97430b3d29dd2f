using System;
using System.Collections.Generic;

namespace GALREVAN.AccountingGateway.Models
{
    /// <summary>
    /// A purchase order from a vendor, named by RefNo.
    /// </summary>
    public class PUOrderResquestModel
    {
        public string RefNo { get; set; }

        public DateTime RefDate { get; set; }

        public string AccountingObjectCode { get; set; }

        public List<VoucherDetailModel> Details { get; set; }
    }
}
