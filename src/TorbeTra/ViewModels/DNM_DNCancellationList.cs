using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Vendor debit note row with the amount still to adjust.
    /// </summary>
    public class DNM_DNCancellationList
    {
        public string DNNo { get; set; }
        public DateTime DNDate { get; set; }
        public string VendorCode { get; set; }
        public decimal Amount { get; set; }
        public decimal AdjustedAmt { get; set; }
        public decimal PendingAmt { get; set; }
    }
}
