using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Tyre manufacturer (make) master row.
    /// </summary>
    public class LANNEDOR_FLEET_TYREMFG
    {
        public int MFG_ID { get; set; }
        public string MFG_Name { get; set; }
    }
}
