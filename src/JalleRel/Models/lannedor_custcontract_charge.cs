using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Contract services: transport modes, matrix types and rate types as comma lists, and the ODA flags.
    /// </summary>
    public class lannedor_custcontract_charge
    {
        public string contractid { get; set; }
        public string Custcode { get; set; }
        public string trans_type { get; set; }
        public string matrix_type { get; set; }
        public string rate_type { get; set; }
        public string service_type { get; set; }
        public bool IsPerPieceRate { get; set; }
        public bool ODA1Applied { get; set; }
        public bool ODA2Applied { get; set; }
    }
}
