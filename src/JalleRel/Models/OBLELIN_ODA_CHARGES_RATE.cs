using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// ODA (out of delivery area) base rate of a contract per ODA type and transport mode.
    /// </summary>
    public class OBLELIN_ODA_CHARGES_RATE
    {
        public string contractid { get; set; }
        public string ODAType { get; set; }
        public string trans_type { get; set; }
        public string ratetype { get; set; }
        public decimal rate { get; set; }
    }
}
