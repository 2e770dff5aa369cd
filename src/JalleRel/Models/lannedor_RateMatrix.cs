using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Rate matrix row; filled only from the procedures.
    /// </summary>
    public class lannedor_RateMatrix
    {
        public string FromCity { get; set; }
        public string ToCity { get; set; }
        public decimal FromKg { get; set; }
        public decimal ToKg { get; set; }
        public decimal Rate { get; set; }
    }
}
