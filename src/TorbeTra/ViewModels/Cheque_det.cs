/*
 * Holds one cheque with its money receipt and deposit details as plain properties.
 */
using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Cheque detail row; filled only from the procedures.
    /// </summary>
    public class Cheque_det
    {
        public string Chqno { get; set; }
        public DateTime Chqdt { get; set; }
        public decimal ChqAmt { get; set; }
        public string BankName { get; set; }
        public string MRSNO { get; set; }
        public DateTime MRSDT { get; set; }
        public string PTMSCD { get; set; }
        public decimal MRSAMT { get; set; }
        public string PayMode { get; set; }
        public string Cancelled { get; set; }
        /// <summary>
        /// No column spelled exactly BillNO is needed, because DataRowToObject falls back to a
        /// case-insensitive match and a BillNo column fills it.
        /// </summary>
        public string BillNO { get; set; }
        public decimal NetRecd { get; set; }
        public string Bounced { get; set; }
        public string Availabe_FOR_USE_YN { get; set; }
        public string DepoFlag { get; set; }
        public string Depo_Voucherno { get; set; }
        public string DepoBankCode { get; set; }
        /// <summary>
        /// Not nullable, so a row with a NULL DepoDate maps to DateTime.MinValue.
        /// </summary>
        public DateTime DepoDate { get; set; }
    }
}
