using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Trip (en-route) expense head with its polarity.
    /// </summary>
    public class Lannedor_Trip_Expense_Master
    {
        public int ID { get; set; }
        public string Trip_Exp_Header { get; set; }
        public string Polarity { get; set; }
    }
}
