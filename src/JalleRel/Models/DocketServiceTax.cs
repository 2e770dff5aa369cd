/*
 * Plain holder for one docket's service tax: callers set the date, service type, mode, payer and
 * sub total, and read the rates and amounts back from the same instance. No member computes
 * anything, so the amounts stay zero until something outside assigns them.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Service tax of a docket: sub total and payer in, rates after rebate and tax amounts out.
    /// </summary>
    public class DocketServiceTax
    {
        /// <summary>
        /// Non-nullable, so an unset date reads as DateTime.MinValue.
        /// </summary>
        public DateTime Date { get; set; }
        public string ServiceType { get; set; }
        public string TransMode { get; set; }
        public string StaxPayer { get; set; }
        public double SubTotal { get; set; }
        public double ExceedAmount { get; set; }
        public double StdSTaxRate { get; set; }
        public double StdEduCessRate { get; set; }
        public double StdHEduCessRate { get; set; }
        public double STaxRate { get; set; }
        public double EduCessRate { get; set; }
        public double HEduCessRate { get; set; }
        public double SbcRate { get; set; }
        public double KKCRate { get; set; }
        public double ServiceTax { get; set; }
        public double SBCess { get; set; }
        public double KKCAmount { get; set; }
        public double EduCess { get; set; }
        public double HEduCess { get; set; }
    }
}
