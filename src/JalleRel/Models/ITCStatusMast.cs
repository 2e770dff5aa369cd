using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// ITC status row; filled only from the procedures.
    /// </summary>
    public class ITCStatusMast
    {
        public string Status { get; set; }
        public string StatusName { get; set; }
    }
}
