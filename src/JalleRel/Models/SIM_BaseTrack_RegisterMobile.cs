using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Mobile number registered for SIM-based vehicle tracking, with its consent status.
    /// </summary>
    public class SIM_BaseTrack_RegisterMobile
    {
        public string MobileNumber { get; set; }
        public string VehicleNo { get; set; }
        public string DriverName { get; set; }
        public string Concent { get; set; }
    }
}
