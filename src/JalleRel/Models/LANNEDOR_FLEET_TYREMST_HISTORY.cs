using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Removed (old) tyre awaiting internal use, claim, remold or sale.
    /// </summary>
    public class LANNEDOR_FLEET_TYREMST_HISTORY
    {
        public string TYRE_ID { get; set; }
        public string TYRE_NO { get; set; }
        public string TYRE_SIZE { get; set; }
        public string TYRE_STATUS { get; set; }
        public string BRCD { get; set; }
        public decimal DIST_COVERED { get; set; }
        public decimal LIFE_OF_TYRE { get; set; }
    }
}
