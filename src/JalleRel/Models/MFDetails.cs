using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Manifest offered for a THC, with its dockets' totals.
    /// </summary>
    public class MFDetails
    {
        public string TCNO { get; set; }
        public DateTime TCDT { get; set; }
        public string TCBR { get; set; }
        public string TOBH_CODE { get; set; }
        public int Dockets { get; set; }
        public int PKGSNO { get; set; }
        public decimal ACTUWT { get; set; }
    }
}
