/*
 * Holds one driver incentive expense line with the same properties as
 * OBLELIN_Branch_Expenses_EntryDET, so the same column names fill it.
 */
using System;
using System.Collections.Generic;

namespace TorbeTra.Models
{
    /// <summary>
    /// Driver incentive (TSP) expense bill line.
    /// </summary>
    public class OBLELIN_DriverIncentiveTSP_Expense_DET
    {
        public string BillNo { get; set; }
        public int SrNo { get; set; }
        public int ExpenseType { get; set; }
        public int ChargeID { get; set; }
        public string Particular { get; set; }
        public string DocumentNo { get; set; }
        public string EmpCode { get; set; }
        public string EmpName { get; set; }
        /// <summary>
        /// A NULL date mapped through DataRowToObject arrives as DateTime.MinValue, not as null.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public decimal Qty { get; set; }
        public decimal Rate { get; set; }
        public decimal Amount { get; set; }
        public decimal ApprovedAmount { get; set; }
        public string Remarks { get; set; }
    }
}
