using System;
using System.Collections.Generic;

namespace OBLELIN.Models
{
    /// <summary>
    /// Docket series allotted to a customer; CustCode is the customer code with its name.
    /// </summary>
    public class OBLELIN_Docket_CustSeries_DET
    {
        public string CustCode { get; set; }
        public string CustomerCode { get; set; }
        public string BookCode { get; set; }
        public string SrFrom { get; set; }
        public string SrTo { get; set; }
        public string CUSTNM { get; set; }
    }
}
