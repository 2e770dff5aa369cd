using System;
using System.Collections.Generic;

namespace TorbeTra.Models
{
    /// <summary>
    /// Tea expense master row: a user of a branch with its tea amount; IsMapped marks a user on the branch's list.
    /// </summary>
    public class OBLELIN_Tea_Expense_Master
    {
        public int ID { get; set; }
        public string BRCD { get; set; }
        public string UserId { get; set; }
        public string Name { get; set; }
        public decimal Amount { get; set; }
        public bool IsMapped { get; set; }
    }
}
