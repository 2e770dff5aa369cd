/*
 * Holds one trip sheet row awaiting fuel entry. Vslipdate is a string rather than a DateTime, so
 * it keeps whatever text it is given and is never parsed as a date.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Trip sheet awaiting fuel entry.
    /// </summary>
    public class vw_FleetFuelList
    {
        public string VSlipNo { get; set; }
        public string Vslipdate { get; set; }
        public string vehno { get; set; }
        public string DriverName { get; set; }
        public string TripSheet_StartLoc { get; set; }
        public string TripSheet_EndLoc { get; set; }
        public string Status { get; set; }
    }
}
