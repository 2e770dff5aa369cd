/*
 * Holds one account transaction row with its cheque details; the cheque dates are kept as strings.
 */
using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Account transaction row (bank reconciliation and CBS lists), keyed by srno.
    /// </summary>
    public class lannedor_acctrans_Model
    {
        /// <summary>
        /// srno is a decimal, so an integer column converts through Convert.ChangeType, with 42
        /// becoming 42m.
        /// </summary>
        public decimal srno { get; set; }
        public string voucherno { get; set; }
        public string acccode { get; set; }
        public decimal debit { get; set; }
        public decimal credit { get; set; }
        public string Chqno { get; set; }
        public string chqdate { get; set; }
        public string chqcleardate { get; set; }
        public string ChqIssueddate { get; set; }
        public string Comment { get; set; }
        public string voucher_cancel { get; set; }
    }
}
