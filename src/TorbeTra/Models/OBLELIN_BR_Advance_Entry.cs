using System;
using System.Collections.Generic;

namespace TorbeTra.Models
{
    /// <summary>
    /// Branch advance line (one advance to a staff member) with its bill.
    /// </summary>
    public class OBLELIN_BR_Advance_Entry
    {
        public string BillNo { get; set; }
        public DateTime BillDate { get; set; }
        public string BRCD { get; set; }
        public int Bill_Status_ID { get; set; }
        public int SrNo { get; set; }
        public string EmpCode { get; set; }
        public string EmpName { get; set; }
        public decimal Amount { get; set; }
        public string Remarks { get; set; }
    }
}
