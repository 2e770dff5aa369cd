using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// THC row for connectivity bill entry; filled only from USP_GetVendorWiseTHCListforConnectivityBill.
    /// </summary>
    public class ConnectivityBillEntryDetails
    {
        public string THCNo { get; set; }
        public DateTime THCDate { get; set; }
        public string VehicleNo { get; set; }
        public string VendorCode { get; set; }
        public string BRCD { get; set; }
        public decimal Amount { get; set; }
    }
}
