using System;
using System.Collections.Generic;

namespace GALREVAN.AccountingGateway.Models
{
    /// <summary>
    /// A transfer of items from one stock to another, named by RefNo.
    /// </summary>
    public class StockTransferResquestModel
    {
        public string RefNo { get; set; }

        public DateTime RefDate { get; set; }

        public string FromStockCode { get; set; }

        public string ToStockCode { get; set; }

        public List<VoucherDetailModel> Details { get; set; }
    }
}
