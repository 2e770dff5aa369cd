using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Tyre pattern master row.
    /// </summary>
    public class LANNEDOR_FLEET_TYREPATTERN
    {
        public int TYRE_PATTERNID { get; set; }
        public string TYRE_PATTERN { get; set; }
    }
}
