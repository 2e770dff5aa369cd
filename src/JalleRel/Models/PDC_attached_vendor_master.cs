using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Attached vendor (PDC or contractual) of a location.
    /// </summary>
    public class PDC_attached_vendor_master
    {
        public int Id { get; set; }
        public string VendorCode { get; set; }
        public string VendorName { get; set; }
        public string RateType { get; set; }
        public string BRCD { get; set; }
    }
}
