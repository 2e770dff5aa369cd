using System;
using System.Collections.Generic;

namespace TorbeTra.Models
{
    /// <summary>
    /// Branch accounting master row: an expense head (type) of a branch with its limit and ledger; also the shape of the expense-type, bill-status and sub-head pick lists.
    /// </summary>
    public class OBLELIN_Branch_Accounting_Master
    {
        public int ID { get; set; }
        public string BRCD { get; set; }
        public string LocName { get; set; }
        public int ExpenseType { get; set; }
        public string ExpenseName { get; set; }
        public decimal MaxLimit { get; set; }
        public string Acccode { get; set; }
        public string ActiveFlag { get; set; }
        public string EntryBy { get; set; }
        public int Bill_Status_ID { get; set; }
        public string Bill_Status { get; set; }
    }
}
