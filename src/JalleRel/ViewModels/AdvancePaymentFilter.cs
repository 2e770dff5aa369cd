/*
 * Carries the filter values for the payment listings. FromDate and ToDate are non-nullable, so an
 * unset range reads DateTime.MinValue. Every other criterion is a string that stays null when not
 * given.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Filter of the THC/PRS/DRS advance and balance payment listings.
    /// </summary>
    public class AdvancePaymentFilter
    {
        public string DocType { get; set; }
        public string Type { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string VendorCode { get; set; }
        public string SDocNo { get; set; }
        public string MDocNo { get; set; }
        public string BaseLocation { get; set; }
        public string ContractSubtype { get; set; }
        public string GSTType { get; set; }
        public string StateCode { get; set; }
    }
}
