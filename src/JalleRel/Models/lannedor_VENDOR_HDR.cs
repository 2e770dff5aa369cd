using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Vendor header row; RateType/RateID carry the vendor's PDC rate type.
    /// </summary>
    public class lannedor_VENDOR_HDR
    {
        public string VENDORCODE { get; set; }
        public string VENDORNAME { get; set; }
        public string RateType { get; set; }
        public string RateID { get; set; }
    }
}
