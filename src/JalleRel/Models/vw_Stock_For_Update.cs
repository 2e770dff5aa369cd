using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Docket of an arrived THC still to be taken into stock.
    /// </summary>
    public class vw_Stock_For_Update
    {
        public string THCNO { get; set; }
        public string TCNO { get; set; }
        public string DOCKNO { get; set; }
        public string DOCKSF { get; set; }
        public string ORGNCD { get; set; }
        public string DESTCD { get; set; }
        public int PKGSNO { get; set; }
        public decimal ACTUWT { get; set; }
    }
}
