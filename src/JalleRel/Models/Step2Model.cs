using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Docket entry step 2: the billing party and its contract for the transport mode.
    /// </summary>
    public class Step2Model
    {
        public string PARTY_CODE { get; set; }
        public string CUSTNM { get; set; }
        public string ContractID { get; set; }
        public string rate_type { get; set; }
        public string service_type { get; set; }
        public string gstpaidby { get; set; }
    }
}
