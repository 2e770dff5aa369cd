using System;
using System.Collections.Generic;

namespace OBLELIN.Models
{
    /// <summary>
    /// Advance paid against a workshop job order.
    /// </summary>
    public class OBLELIN_Job_Order_AdvanceEntry
    {
        public string JOB_ORDER_NO { get; set; }
        public DateTime Adv_Date { get; set; }
        public decimal Adv_Amt { get; set; }
        public string Adv_Acccode { get; set; }
    }
}
