/*
 * Holds one fixed office-expense master row of a branch as plain properties.
 */
using System;
using System.Collections.Generic;

namespace TorbeTra.Models
{
    /// <summary>
    /// Fixed office-expense master row of a branch.
    /// </summary>
    public class OBLELIN_Master_Office_Fixed_Expenses
    {
        public int ID { get; set; }
        public string BRCD { get; set; }
        public string ExpenseName { get; set; }
        public string Acccode { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// ActiveFlag is a string, not a bool, so its values pass through unchanged.
        /// </summary>
        public string ActiveFlag { get; set; }
        public string EntryBy { get; set; }
    }
}
