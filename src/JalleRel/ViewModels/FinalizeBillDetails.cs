using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// THC/PDC row for bill finalization; filled only from USP_THC_PDC_FOR_FINALIZATION_NewPortal.
    /// </summary>
    public class FinalizeBillDetails
    {
        public string DocNo { get; set; }
        public string DocType { get; set; }
        public string BillNo { get; set; }
        public DateTime BillDate { get; set; }
        public string VendorCode { get; set; }
        public string VendorName { get; set; }
        public decimal Amount { get; set; }
    }
}
