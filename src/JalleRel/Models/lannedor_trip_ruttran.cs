using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Stop of a trip route; also cached as App_Data/lannedor_trip_ruttran.xml.
    /// </summary>
    public class lannedor_trip_ruttran
    {
        public string RUTCD { get; set; }
        public int RUTSR { get; set; }
        public string LOCCD { get; set; }
        public decimal DIST_KM { get; set; }
    }
}
