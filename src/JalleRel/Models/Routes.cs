using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Route offered for a THC.
    /// </summary>
    public class Routes
    {
        public string RUTCD { get; set; }
        public string RUTNM { get; set; }
    }
}
