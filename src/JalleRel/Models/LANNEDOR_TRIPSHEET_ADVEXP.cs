using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Advance paid against a trip sheet; ADate is the advance date as text.
    /// </summary>
    public class LANNEDOR_TRIPSHEET_ADVEXP
    {
        public string ADate { get; set; }
        public string TripSheetNo { get; set; }
        public DateTime AdvDate { get; set; }
        public string adv_acccode { get; set; }
        public decimal AdvAmt { get; set; }
        public DateTime EntryDt { get; set; }
    }
}
