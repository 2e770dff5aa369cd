using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Tyre position master row.
    /// </summary>
    public class LANNEDOR_FLEET_TYREPOS
    {
        public int TYRE_POSID { get; set; }
        public string TYRE_POS { get; set; }
    }
}
