/*
 * Holds one octroi bill awaiting finalization. BGNDT is not nullable, so a NULL date maps to
 * DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Octroi bill waiting for finalization.
    /// </summary>
    public class OctroiFinalizationBill
    {
        public string BillNO { get; set; }
        public DateTime BGNDT { get; set; }
        public string BBRCD { get; set; }
        public string PTMSCD { get; set; }
        public string PTMSNM { get; set; }
        public decimal BILLAMT { get; set; }
    }
}
