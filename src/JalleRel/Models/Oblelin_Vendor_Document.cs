using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Document row of a vendor (data only; no file upload).
    /// </summary>
    public class Oblelin_Vendor_Document
    {
        public string VendorCode { get; set; }
        public string DocumentName { get; set; }
        public string DocumentNo { get; set; }
    }
}
