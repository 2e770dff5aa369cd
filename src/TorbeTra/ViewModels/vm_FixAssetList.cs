using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Asset purchase order row of the PO view/print listing.
    /// </summary>
    public class vm_FixAssetList
    {
        public string pocode { get; set; }
        public DateTime podate { get; set; }
        public string vendorcode { get; set; }
        public string vendorname { get; set; }
        public string loccode { get; set; }
        public decimal totalamt { get; set; }
        public string POSTATUS { get; set; }
        public string GRNNO { get; set; }
    }
}
