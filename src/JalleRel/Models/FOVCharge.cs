using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// FOV (risk) charge of a docket: criteria in, slab rate and charge out.
    /// </summary>
    public class FOVCharge
    {
        public string ChargeRule { get; set; }
        public string BaseCode { get; set; }
        public string ContractID { get; set; }
        public string RiskType { get; set; }
        public double DeclareValue { get; set; }
        public string FlagFOV { get; set; }
        public double FOVRate { get; set; }
        public double FOVCharged { get; set; }
        public string FOVRateType { get; set; }
    }
}
