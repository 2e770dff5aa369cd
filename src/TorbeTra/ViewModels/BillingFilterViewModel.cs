using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Search filter of the bill and docket lists.
    /// </summary>
    public class BillingFilterViewModel
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string BillNo { get; set; }
        public string BillingParty { get; set; }
        public string BillType { get; set; }
        public string ManualBillNo { get; set; }
        public string DocketNo { get; set; }
    }
}
