/*
 * Holds one submitted bill row with its amount and two dates, BillDate and BSBDT. Both dates are
 * non-nullable, so a missing date reads DateTime.MinValue, and BillStatus is a free string.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Submitted customer bill row of the un-submission listing.
    /// </summary>
    public class BillUnSubmissionModel
    {
        public string BillNo { get; set; }
        public DateTime BillDate { get; set; }
        public string BBRCD { get; set; }
        public string PTMSCD { get; set; }
        public string PTMSNM { get; set; }
        public decimal BILLAMT { get; set; }
        public DateTime BSBDT { get; set; }
        public string BILLSUBTO { get; set; }
        public string BillStatus { get; set; }
    }
}
