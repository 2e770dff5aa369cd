using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// PO, GRN and asset listing row for bill entry and asset assignment; filled only from procedures.
    /// </summary>
    public class POBillEntry
    {
        public string GRNNo { get; set; }
        public string ICode { get; set; }
        public string IName { get; set; }
        public string VehicleNo { get; set; }
        public string POCode { get; set; }
        public DateTime? PODate { get; set; }
        public string VendorCode { get; set; }
        public string VendorName { get; set; }
        public string Location { get; set; }
        public decimal Qty { get; set; }
        public decimal Rate { get; set; }
        public decimal Amount { get; set; }
        public string AllotCode { get; set; }
        public string EmpCode { get; set; }
        public string MFGSrNo { get; set; }
    }
}
