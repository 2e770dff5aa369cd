using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Job order and load/unload row for bill entry; filled only from the listing procedures.
    /// </summary>
    public class JOBBillEntryDetails
    {
        public string DocNo { get; set; }
        public DateTime DocDate { get; set; }
        public string DocType { get; set; }
        public string VehicleNo { get; set; }
        public string VendorCode { get; set; }
        public decimal Amount { get; set; }
    }
}
