/*
 * Holds one THC advance row. ContractAmt, AdvanceAmt, AdvancePaid and PendingAdvance are stored
 * independently, so PendingAdvance is not recomputed here from AdvanceAmt minus AdvancePaid.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// THC row of the advance payment listing.
    /// </summary>
    public class VW_THC_AdvancePayment
    {
        public string DocNo { get; set; }
        public DateTime DocDate { get; set; }
        public string DocType { get; set; }
        public string VendorCode { get; set; }
        public string VendorName { get; set; }
        public string VehicleNo { get; set; }
        public decimal ContractAmt { get; set; }
        public decimal AdvanceAmt { get; set; }
        public decimal AdvancePaid { get; set; }
        public decimal PendingAdvance { get; set; }
    }
}
