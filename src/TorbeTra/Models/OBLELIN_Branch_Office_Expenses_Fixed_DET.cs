using System;
using System.Collections.Generic;

namespace TorbeTra.Models
{
    /// <summary>
    /// Fixed office-expense head offered on an office expense bill.
    /// </summary>
    public class OBLELIN_Branch_Office_Expenses_Fixed_DET
    {
        public int ChargeID { get; set; }
        public string ChargeName { get; set; }
        public string Acccode { get; set; }
        public decimal Amount { get; set; }
    }
}
