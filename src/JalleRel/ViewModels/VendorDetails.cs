using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Vendor ledger row (account, PAN and service tax number).
    /// </summary>
    public class VendorDetails
    {
        public string Acccode { get; set; }
        public string Accdesc { get; set; }
        public string Pan_no { get; set; }
        public string servtaxno { get; set; }
        public string AcctHead { get; set; }
    }
}
