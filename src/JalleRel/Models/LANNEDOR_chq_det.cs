/*
 * One cheque row: index, number, date, amount, bank name and COLBRCD, plus the deposit fields
 * DepoFlag, Depo_Voucherno and DepoBankCode.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Cheque collected at a branch and its deposit.
    /// </summary>
    public class LANNEDOR_chq_det
    {
        public int Chqindex { get; set; }
        public string Chqno { get; set; }
        /// <summary>
        /// Non-nullable, so an unset cheque date reads as DateTime.MinValue.
        /// </summary>
        public DateTime Chqdt { get; set; }
        public decimal Chqamt { get; set; }
        public string Banknm { get; set; }
        public string COLBRCD { get; set; }
        public string DepoFlag { get; set; }
        public string Depo_Voucherno { get; set; }
        public string DepoBankCode { get; set; }
    }
}
