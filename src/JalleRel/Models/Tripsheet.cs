/*
 * Holds one trip sheet. Driver1 is an int, unlike the string driver fields of the pickup request,
 * and VSlipDt reads DateTime.MinValue when unset.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Open trip sheet of a vehicle.
    /// </summary>
    public class Tripsheet
    {
        public string VSlipNo { get; set; }
        public DateTime VSlipDt { get; set; }
        public string VehicleNo { get; set; }
        public int Driver1 { get; set; }
        public string TripSheet_StartLoc { get; set; }
        public string TripSheet_EndLoc { get; set; }
    }
}
