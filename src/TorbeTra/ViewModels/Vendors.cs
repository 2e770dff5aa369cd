using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Vendor offered for a challan.
    /// </summary>
    public class Vendors
    {
        public string VendorCode { get; set; }
        public string VendorName { get; set; }
    }
}
