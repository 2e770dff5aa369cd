using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Delivery status of a docket; passed through to the app as the procedure returns it.
    /// </summary>
    public class Lannedor_DocketNo_Del_Status
    {
        public string DOCKNO { get; set; }
        public string DOCKSF { get; set; }
        public string DRS { get; set; }
        public string Delivered { get; set; }
        public string DELYDATE { get; set; }
        public string DELYTIME { get; set; }
        public string DELYPERSON { get; set; }
    }
}
