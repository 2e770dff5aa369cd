using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Checked row of an uploaded sundry bill entry sheet; filled only from OBLELIN_USP_CheckOtherUploadExcelData.
    /// </summary>
    public class OtherBillEntryLedger
    {
        public string Acccode { get; set; }
        public string Accdesc { get; set; }
        public decimal Amount { get; set; }
        public string Narration { get; set; }
        public string IsValid { get; set; }
    }
}
