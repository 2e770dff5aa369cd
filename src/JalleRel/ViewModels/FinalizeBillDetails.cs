using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// THC/PDC row for bill finalization; filled only from USP_THC_PDC_FOR_FINALIZATION_NewPortal.
    /// </summary>
    public class FinalizeBillDetails
    {
    }
}
