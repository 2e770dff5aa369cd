using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Delivery zone of a location.
    /// </summary>
    public class lannedor_Delivery_Zone
    {
        public string Zoneid { get; set; }
        public string ZoneName { get; set; }
        public string Location { get; set; }
    }
}
