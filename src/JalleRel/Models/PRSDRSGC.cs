using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Docket offered for a PRS or DRS challan.
    /// </summary>
    public class PRSDRSGC
    {
        public string DOCKNO { get; set; }
        public string DOCKSF { get; set; }
        public DateTime DOCKDT { get; set; }
        public string ORGNCD { get; set; }
        public string DESTCD { get; set; }
        public string PAYBAS { get; set; }
        public int PKGSNO { get; set; }
        public decimal ACTUWT { get; set; }
    }
}
