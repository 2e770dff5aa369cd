using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Filter of the THC/PDC list for bill finalization.
    /// </summary>
    public class FinalizeBillQuery
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string VendorCode { get; set; }
        public string DocumentNo { get; set; }
        public string Location { get; set; }
        public string LocationLevel { get; set; }
    }
}
