using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// GRN row of the GRN view/print listing; filled only from USP_GRN_Listing_For_View_Print.
    /// </summary>
    public class GRNViewPrintList
    {
        public string GRNNo { get; set; }
        public DateTime GRNDate { get; set; }
        public string ManualGRNNo { get; set; }
        public string POCode { get; set; }
        public string VendorCode { get; set; }
        public string VendorName { get; set; }
        public string BRCD { get; set; }
    }
}
