using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Tyre master row: one tyre with its make, model, size and pattern.
    /// </summary>
    public class LANNEDOR_FLEET_TYREMST
    {
        public string TYRE_ID { get; set; }
        public string TYRE_NO { get; set; }
        public int MFG_ID { get; set; }
        public int TYRE_MODEL_ID { get; set; }
        public string Tyre_SizeID { get; set; }
        public int TYRE_PATTERNID { get; set; }
    }
}
