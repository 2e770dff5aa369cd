using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Checked row of an uploaded sundry bill entry sheet; filled only from OBLELIN_USP_CheckOtherUploadExcelData.
    /// </summary>
    public class OtherBillEntryLedger
    {
    }
}
