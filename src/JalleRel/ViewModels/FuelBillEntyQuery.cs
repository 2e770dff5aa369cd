/*
 * Carries criteria shared by several listings: a non-nullable FromDate and ToDate pair plus many
 * optional string filters. Location, LocCode, LocationCode, Branch and RegionCode are separate
 * members, so setting one does not fill the others. Unset strings stay null, and unset dates read
 * DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Filter of the vendor bill entry, PO/GRN and asset listings.
    /// </summary>
    public class FuelBillEntyQuery
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string VendorCode { get; set; }
        public string VendorService { get; set; }
        public string VehicleNo { get; set; }
        public string PoNo { get; set; }
        public string Location { get; set; }
        public string StateCode { get; set; }
        public string GSTType { get; set; }
        public string ManualPONo { get; set; }
        public string MatCat { get; set; }
        public string BillType { get; set; }
        public string Branch { get; set; }
        public string DocType { get; set; }
        public string DocumentNo { get; set; }
        public string ITEMCODE { get; set; }
        public string LocCode { get; set; }
        public string LocationCode { get; set; }
        public string RegionCode { get; set; }
    }
}
