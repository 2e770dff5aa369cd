using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// PO/GRN row for bill entry; filled only from the listing procedures.
    /// </summary>
    public class GRNBillEntryDetails
    {
    }
}
