using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Docket entry step 1: the booking branch.
    /// </summary>
    public class Step1Model
    {
        public string LocCode { get; set; }
        public string LocName { get; set; }
        public string loccity { get; set; }
        public string cutoff_yn { get; set; }
        public DateTime DOCKDT { get; set; }
    }
}
