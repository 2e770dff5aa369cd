using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Reply to a tab delivery; STATUS is "1" when the DRS update was done.
    /// </summary>
    public class Lannedor_DRS_DocketNo_Delivered_Response
    {
        public string MESSAGE { get; set; }
        public string STATUS { get; set; }
    }
}
