using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Trip sheet row of the trip sheet search; filled only from USP_AUTO_ManualTSNumber.
    /// </summary>
    public class BABillEntyTripSheet
    {
        public string TripSheetNo { get; set; }
        public DateTime TripSheetDate { get; set; }
        public string VehicleNo { get; set; }
        public string Status { get; set; }
    }
}
