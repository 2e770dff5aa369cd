/*
 * One task line tied to its job order by JOB_ORDER_NO, with the decimal costs EST_COST and
 * ACT_COST held side by side.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Task line of a workshop job order.
    /// </summary>
    public class LANNEDOR_FLEET_PM_JOBORDER_DET
    {
        public string JOB_ORDER_NO { get; set; }
        public string W_GRPCD { get; set; }
        public string TASKCD { get; set; }
        public string TASKDESC { get; set; }
        public string T_REMARKS { get; set; }
        public decimal EST_COST { get; set; }
        public decimal ACT_COST { get; set; }
    }
}
