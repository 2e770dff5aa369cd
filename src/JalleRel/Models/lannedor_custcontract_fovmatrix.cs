using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// FOV (risk) slab of a contract: invoice value from/to and the rate.
    /// </summary>
    public class lannedor_custcontract_fovmatrix
    {
        public string risktype { get; set; }
        public decimal slabfrom { get; set; }
        public decimal slabto { get; set; }
        public decimal fovrate { get; set; }
        public string ratetype { get; set; }
    }
}
