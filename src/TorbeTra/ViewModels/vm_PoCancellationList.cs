using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Asset purchase order that can still be cancelled (no GRN, not cancelled).
    /// </summary>
    public class vm_PoCancellationList
    {
        public string pocode { get; set; }
        public DateTime podate { get; set; }
        public string vendorcode { get; set; }
        public string vendorname { get; set; }
        public string loccode { get; set; }
        public decimal totalamt { get; set; }
        public string POSTATUS { get; set; }
    }
}
