using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// A docket delivered offline on the tab (JSON key DRS_Delivered_Json).
    /// </summary>
    public class Lannedor_DRS_DocketNo_Delivered
    {
        public string DOCKNO { get; set; }
        public string DRS { get; set; }
        public string DOCKSF { get; set; }
        public string DELYDATE { get; set; }
        public string DELYTIME { get; set; }
        public string DELYPERSON { get; set; }
    }
}
