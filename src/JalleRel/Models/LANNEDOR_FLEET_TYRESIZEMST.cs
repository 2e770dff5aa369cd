using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Tyre size master row.
    /// </summary>
    public class LANNEDOR_FLEET_TYRESIZEMST
    {
        public string Tyre_SizeID { get; set; }
        public string Tyre_SizeName { get; set; }
    }
}
