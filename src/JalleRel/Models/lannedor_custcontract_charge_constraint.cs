using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Charge of a contract's other-charge matrix with the criteria it varies by (from, to, mode, rate type, slab type).
    /// </summary>
    public class lannedor_custcontract_charge_constraint
    {
        public string contractid { get; set; }
        public string chargetype { get; set; }
        public string chargecode { get; set; }
        public string chargename { get; set; }
        public string varybyloc { get; set; }
        public string operator1 { get; set; }
        public decimal chargerate { get; set; }
        public string use_from { get; set; }
        public string use_to { get; set; }
        public string use_trans_type { get; set; }
        public string use_rate_type { get; set; }
        public string basedon { get; set; }
        public string slab_type { get; set; }
    }
}
