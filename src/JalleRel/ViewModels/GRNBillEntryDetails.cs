using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// PO/GRN row for bill entry; filled only from the listing procedures.
    /// </summary>
    public class GRNBillEntryDetails
    {
        public string GRNNo { get; set; }
        public DateTime GRNDate { get; set; }
        public string POCode { get; set; }
        public string ManualPOCode { get; set; }
        public string VendorCode { get; set; }
        public string VendorName { get; set; }
        public string ICode { get; set; }
        public decimal Qty { get; set; }
        public decimal Rate { get; set; }
        public decimal Amount { get; set; }
    }
}
