using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Vehicle type pick list row of the SM task screen.
    /// </summary>
    public class SMTask
    {
        public string TYPE_CODE { get; set; }
        public string TYPE_NAME { get; set; }
    }
}
