using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Connection of a location to another location.
    /// </summary>
    public class Lannedor_master_LocationConnection
    {
        public string LocCode { get; set; }
        public string ConnectedLoc { get; set; }
        public decimal Distance { get; set; }
    }
}
