using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Vehicle offered for a pickup request, with its last GPS position.
    /// </summary>
    public class lannedor_VEHICLE_HDR_Andoid
    {
        public string VEHNO { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
    }
}
