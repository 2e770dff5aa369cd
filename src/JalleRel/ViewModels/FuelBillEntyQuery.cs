using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Search filter of the GRN (stock inward) lists.
    /// </summary>
    public class FuelBillEntyQuery
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string RegionCode { get; set; }
        public string LocationCode { get; set; }
        public string LocCode { get; set; }
        public string Location { get; set; }
        public string VehicleNo { get; set; }
        public string VendorCode { get; set; }
        public string MatCat { get; set; }
        public string DocumentNo { get; set; }
        public string ITEMCODE { get; set; }
    }
}
