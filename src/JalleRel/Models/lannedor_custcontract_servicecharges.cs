using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Contract service charges per transport mode, with the booking cut-off.
    /// </summary>
    public class lannedor_custcontract_servicecharges
    {
        public string contractid { get; set; }
        public string trans_type { get; set; }
        public string gstpaidby { get; set; }
        public int cutoff_trdays { get; set; }
        public int cutoff_hrs { get; set; }
        public int cutoff_min { get; set; }
        public string isNewZoneContractApplied { get; set; }
    }
}
