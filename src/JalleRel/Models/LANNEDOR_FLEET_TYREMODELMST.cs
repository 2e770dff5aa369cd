using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Tyre model master row.
    /// </summary>
    public class LANNEDOR_FLEET_TYREMODELMST
    {
        public int TYRE_MODEL_ID { get; set; }
        public string MODEL_NO { get; set; }
    }
}
