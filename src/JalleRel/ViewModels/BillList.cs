using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Bill listing row (rent bills and vendor bill entry lists); filled only from the listing procedures.
    /// </summary>
    public class BillList
    {
        public string BillNo { get; set; }
        public DateTime BillDate { get; set; }
        public string VendorCode { get; set; }
        public string VendorName { get; set; }
        public decimal NetAmount { get; set; }
        public decimal PaidAmount { get; set; }
        public decimal PendingAmount { get; set; }
    }
}
