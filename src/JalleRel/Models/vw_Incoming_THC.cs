/*
 * Holds an incoming THC header. THCDT is a DateTime, but Openkm, DEPT_DT and ARRV_DT are strings,
 * so the kilometre reading and the departure and arrival values stay as unparsed text.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Incoming THC header.
    /// </summary>
    public class vw_Incoming_THC
    {
        public string THCNO { get; set; }
        public DateTime THCDT { get; set; }
        public string THCBR { get; set; }
        public string TOBH_CODE { get; set; }
        public string routecd { get; set; }
        public string vehno { get; set; }
        public string VendorCode { get; set; }
        public string Sealno_out { get; set; }
        public string Openkm { get; set; }
        public string DEPT_DT { get; set; }
        public string ARRV_DT { get; set; }
    }
}
