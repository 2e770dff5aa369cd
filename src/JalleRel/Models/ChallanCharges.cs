using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Charge head of a challan (THC/PRS/DRS) of a charge type.
    /// </summary>
    public class ChallanCharges
    {
        public string chargecode { get; set; }
        public string chargename { get; set; }
        public string chargetype { get; set; }
        public string operator1 { get; set; }
    }
}
