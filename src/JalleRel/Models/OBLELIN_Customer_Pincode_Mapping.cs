using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Pincode served for a customer from a location.
    /// </summary>
    public class OBLELIN_Customer_Pincode_Mapping
    {
        public int Srno { get; set; }
        public string CustCode { get; set; }
        public string Pincode { get; set; }
        public string LocCode { get; set; }
    }
}
