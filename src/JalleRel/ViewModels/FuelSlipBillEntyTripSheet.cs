using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Fuel slip row of the fuel slip listing for bill entry.
    /// </summary>
    public class FuelSlipBillEntyTripSheet
    {
        public string SlipNo { get; set; }
        public DateTime SlipDate { get; set; }
        public string VehicleNo { get; set; }
        public string TripSheetNo { get; set; }
        public string VendorCode { get; set; }
        public decimal Qty { get; set; }
        public decimal Rate { get; set; }
        public decimal Amount { get; set; }
    }
}
