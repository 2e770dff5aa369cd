using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Standard expense of a trip route for a vehicle type.
    /// </summary>
    public class vw_TRIPROUTEEXP_VIEW
    {
        public int ID { get; set; }
        public string RutExpCD { get; set; }
        public string Trip_Exp_Header { get; set; }
        public string RutCD { get; set; }
        public string RUTNM { get; set; }
        public string VT { get; set; }
        public string FEC { get; set; }
        public decimal STDRate { get; set; }
    }
}
