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
    }
}
