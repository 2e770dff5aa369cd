using System;
using System.Collections.Generic;

namespace TorbeTra.Models
{
    /// <summary>
    /// Porter rate master row: BRCD is the branch that entered it, Location the place it applies to.
    /// </summary>
    public class OBLELIN_Porter_Expense
    {
        public int ID { get; set; }
        public string BRCD { get; set; }
        public string Location { get; set; }
        public string Porter_Type { get; set; }
        public string NameOfStation { get; set; }
        public string RateType { get; set; }
        public decimal Rate { get; set; }
        public string ActiveFlag { get; set; }
        public string EntryBy { get; set; }
        public DateTime EntryDate { get; set; }
    }
}
