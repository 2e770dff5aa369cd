/*
 * Shared row shape for the trip-sheet views: one class carries slip, vehicle, driver, readings,
 * diesel, customer, locations and status, and a field a view does not set reads as null or zero.
 * Dates are strings, so the class neither parses nor validates them.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Trip sheet (vehicle issue slip) row: the trip-sheet lists, the close view and the driver detail of a trip.
    /// </summary>
    public class LANNEDOR_FLEET_VEHICLE_ISSUE
    {
        public string VSlipNo { get; set; }
        public string Vslipdate { get; set; }
        public string vehno { get; set; }
        /// <summary>
        /// Driver1 is an int, whereas the driver fields after it are strings.
        /// </summary>
        public int Driver1 { get; set; }
        public string DriverName { get; set; }
        public string License_No { get; set; }
        public string Valditydt { get; set; }
        /// <summary>
        /// Readings and diesel figures are decimal, so a missing value reads as zero, not null.
        /// </summary>
        public decimal f_issue_startkm { get; set; }
        public decimal f_issue_fill { get; set; }
        public decimal f_closure_closekm { get; set; }
        public string END_DT_TM { get; set; }
        public decimal DIESEL_QTY_CF { get; set; }
        public decimal DIESEL_AMT_CF { get; set; }
        public string Custcode { get; set; }
        public string Custname { get; set; }
        public string Category { get; set; }
        public string Market_Own { get; set; }
        public string TripSheet_StartLoc { get; set; }
        public string TripSheet_EndLoc { get; set; }
        public string AdvDate { get; set; }
        public string BRCD { get; set; }
        public string Status { get; set; }
    }
}
