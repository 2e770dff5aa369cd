using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// BA service tax rate row, valid from startdate to EndDate.
    /// </summary>
    public class OBLELIN_BA_ServiceTax
    {
        public int SrNo { get; set; }
        public DateTime startdate { get; set; }
        public DateTime EndDate { get; set; }
        public decimal ServiceTax { get; set; }
    }
}
