using System;
using System.Collections.Generic;

namespace TorbeTra.Models
{
    /// <summary>
    /// Branch expense report row (view/print list, status summary, approval dashboard) and staff/vendor pick-list row (Code, Name).
    /// </summary>
    public class OBLELIN_Branch_Expance
    {
        public string BillNo { get; set; }
        public DateTime BillDate { get; set; }
        public string BRCD { get; set; }
        public int ExpenseType { get; set; }
        public string ExpenseName { get; set; }
        public string EmpName { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal ApprovedAmount { get; set; }
        public int Bill_Status_ID { get; set; }
        public string Bill_Status { get; set; }
        public int BillCount { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
