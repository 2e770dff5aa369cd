using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Spare part estimate line of a workshop job order, with the actual quantity and cost at close.
    /// </summary>
    public class LANNEDOR_FLEET_PM_JOBORDER_SPARE_EST_DET
    {
        public string JOB_ORDER_NO { get; set; }
        public string PART_CODE { get; set; }
        public decimal QTY { get; set; }
        public decimal COST_UNIT { get; set; }
        public decimal EST_COST { get; set; }
        public decimal ACT_QTY { get; set; }
        public decimal ACT_COST { get; set; }
    }
}
