using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// FTL (full truck load) type with its capacity in kg.
    /// </summary>
    public class FTLType
    {
        public string ftltype { get; set; }
        public double maxcapacity { get; set; }
    }
}
