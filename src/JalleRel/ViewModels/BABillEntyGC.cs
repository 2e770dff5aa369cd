using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Docket row of the BA/franchise docket listing for bill entry.
    /// </summary>
    public class BABillEntyGC
    {
        public string DOCKNO { get; set; }
        public DateTime DOCKDT { get; set; }
        public string ORGNCD { get; set; }
        public string DESTCD { get; set; }
        public int PKGSNO { get; set; }
        public decimal CHRGWT { get; set; }
        public decimal DKTTOT { get; set; }
    }
}
