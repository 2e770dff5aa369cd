using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Docket row offered for a loading sheet or manifest at a branch.
    /// </summary>
    public class LoadingSheetDatatable
    {
        public string DOCKNO { get; set; }
        public string DOCKSF { get; set; }
        public DateTime DOCKDT { get; set; }
        public string ORGNCD { get; set; }
        public string DESTCD { get; set; }
        public int PKGSNO { get; set; }
        public decimal ACTUWT { get; set; }
    }
}
