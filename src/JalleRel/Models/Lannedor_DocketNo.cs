using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Docket row of the app lists (POD list, DRS dockets).
    /// </summary>
    public class Lannedor_DocketNo
    {
        public string DOCKNO { get; set; }
        public string DOCKSF { get; set; }
        public string DRS { get; set; }
        public string PODLink { get; set; }
    }
}
