using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Service tax and cess rates in force on a date.
    /// </summary>
    public class TaxRate
    {
        public DateTime Date { get; set; }
        public double ServiceTaxRate { get; set; }
        public double EduCessRate { get; set; }
        public double HEduCessRate { get; set; }
        public double SbcRate { get; set; }
        public double KKCRate { get; set; }
    }
}
