/*
 * Holds a route code with its from and to locations and a decimal distance, which reads 0 when
 * unset.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Optimum route between two locations.
    /// </summary>
    public class Lannedor_master_OptimumRouteMaster
    {
        public string RouteCode { get; set; }
        public string FromLoc { get; set; }
        public string ToLoc { get; set; }
        public decimal Distance { get; set; }
    }
}
