using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Docket series book (DCR) of a location, with the customer it is allotted to.
    /// </summary>
    public class lannedor_DCR_Header
    {
        public string BookCode { get; set; }
        public string SrFrom { get; set; }
        public string SrTo { get; set; }
        public string Location { get; set; }
        public string CustomerCode { get; set; }
    }
}
