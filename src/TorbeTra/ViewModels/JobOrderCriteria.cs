using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Filter of the job order view list.
    /// </summary>
    public class JobOrderCriteria
    {
        public string JobOrderNo { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string OrderStatus { get; set; }
    }
}
