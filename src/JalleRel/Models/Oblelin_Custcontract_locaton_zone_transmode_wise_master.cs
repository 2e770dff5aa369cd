using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Zone of a location for a transport mode, used by zone-wise contracts.
    /// </summary>
    public class Oblelin_Custcontract_locaton_zone_transmode_wise_master
    {
        public string LocCode { get; set; }
        public string TransMode { get; set; }
        public string ZoneCode { get; set; }
    }
}
