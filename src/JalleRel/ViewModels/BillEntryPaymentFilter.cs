using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Filter of the vendor bill and debit note listings for payment.
    /// </summary>
    public class BillEntryPaymentFilter
    {
        public string BillNo { get; set; }
        public string VendorCode { get; set; }
        public string LocationCode { get; set; }
        public string VBillNo { get; set; }
    }
}
