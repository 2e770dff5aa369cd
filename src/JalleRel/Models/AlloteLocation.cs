using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Location a DCR book can be allotted to.
    /// </summary>
    public class AlloteLocation
    {
        public string LocCode { get; set; }
        public string LocName { get; set; }
    }
}
