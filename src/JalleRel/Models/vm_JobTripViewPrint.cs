using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Job order row of the view/print list.
    /// </summary>
    public class vm_JobTripViewPrint
    {
        public string JOB_ORDER_NO { get; set; }
        public DateTime JOB_ORDER_DT { get; set; }
        public string VEHNO { get; set; }
        public string ORDER_STATUS { get; set; }
        public string BRCD { get; set; }
    }
}
