using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Voucher tracker row; filled only from the view.
    /// </summary>
    public class vw_VoucherTracker
    {
    }
}
