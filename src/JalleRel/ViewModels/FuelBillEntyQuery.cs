using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Listing filter for PO/bill entry and asset assignment; FromDate and ToDate go out as yyyy-MM-dd.
    /// </summary>
    public class FuelBillEntyQuery
    {
        public string VehicleNo { get; set; }
        public string VendorCode { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string Location { get; set; }
    }
}
