/*
 * Plain property bag for one trip route header row, with no logic of its own; each value is
 * whatever its loader sets.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Trip route header; also cached as App_Data/lannedor_trip_rutmas.xml.
    /// </summary>
    public class lannedor_trip_rutmas
    {
        public string RUTCD { get; set; }
        public string RUTNM { get; set; }
        /// <summary>
        /// Decimal, so fractional route lengths keep exact values.
        /// </summary>
        public decimal RUTKM { get; set; }
        public string RUTSTBR { get; set; }
        public string RUTENDBR { get; set; }
        public string ACTIVEFLAG { get; set; }
    }
}
