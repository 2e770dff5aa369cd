using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// PRS with its arrival details; LoadingCharge is capped at MaxLimit unless unloaded by A, XX5 or XX8.
    /// </summary>
    public class PRSArrivalsDetailViewModel
    {
        public string PDCNO { get; set; }
        public DateTime PDCDT { get; set; }
        public string VEHNO { get; set; }
        public int PKGSNO { get; set; }
        public decimal ACTUWT { get; set; }
        public string RateType { get; set; }
        public decimal Rate { get; set; }
        public string UnloadBy { get; set; }
        public decimal LoadingCharge { get; set; }
        public decimal MaxLimit { get; set; }
        public DateTime ArrivalDT { get; set; }
        public string VendorCode_new { get; set; }
        public string VendorName_new { get; set; }
    }
}
