/*
 * Holds one branch expense bill header as plain properties, with the expense and status names
 * beside their ids.
 */
using System;
using System.Collections.Generic;

namespace TorbeTra.Models
{
    /// <summary>
    /// Branch expense bill header with its type and status names.
    /// </summary>
    public class OBLELIN_Branch_Expenses_EntryHDR
    {
        public int ID { get; set; }
        public string BillNo { get; set; }
        public string BRCD { get; set; }
        public int ExpenseType { get; set; }
        public string ExpenseName { get; set; }
        public DateTime BillDate { get; set; }
        public int Month { get; set; }
        public int Year { get; set; }
        public string EmpCode { get; set; }
        public string EmpName { get; set; }
        public string Remarks { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal ApprovedAmount { get; set; }
        public int Bill_Status_ID { get; set; }
        /// <summary>
        /// Bill_Status holds the name beside Bill_Status_ID; they are separate properties, and
        /// nothing keeps them in step.
        /// </summary>
        public string Bill_Status { get; set; }
        public string RejectRemarks { get; set; }
        public string VoucherNo { get; set; }
        public string EntryBy { get; set; }
        /// <summary>
        /// An int, so a NULL count mapped through DataRowToObject becomes 0, the same as a real
        /// zero.
        /// </summary>
        public int TotalCount { get; set; }
    }
}
