using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Vendor bill payment view row; filled only from usp_VendorBillPaymentListView.
    /// </summary>
    public class BillEntryPaymentList
    {
    }
}
