using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Undelivered docket row; passed through to the app as the procedure returns it.
    /// </summary>
    public class UnDiliverdGC
    {
        public string DOCKNO { get; set; }
        public string DOCKSF { get; set; }
        public DateTime DOCKDT { get; set; }
        public string ORGNCD { get; set; }
        public string DESTCD { get; set; }
        public int PKGSNO { get; set; }
        public decimal ACTUWT { get; set; }
        public string CURRENT_STATUS { get; set; }
        public string CURRENT_LOCATION { get; set; }
    }
}
