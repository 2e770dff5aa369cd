using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// PO, GRN and asset listing row for bill entry and asset assignment; filled only from procedures.
    /// </summary>
    public class POBillEntry
    {
    }
}
