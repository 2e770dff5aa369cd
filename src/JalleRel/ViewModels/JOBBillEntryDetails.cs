using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Job order and load/unload row for bill entry; filled only from the listing procedures.
    /// </summary>
    public class JOBBillEntryDetails
    {
    }
}
