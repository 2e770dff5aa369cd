using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Docket checked before a POD upload; passed through to the app as the check procedure returns it.
    /// </summary>
    public class Lannedor_FM_Scan_Documents_Android
    {
        public string DOCKNO { get; set; }
        public string DOCKSF { get; set; }
        public DateTime DOCKDT { get; set; }
        public string ORGNCD { get; set; }
        public string DESTCD { get; set; }
        public int PKGSNO { get; set; }
        public string PODLink { get; set; }
    }
}
