using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// THC row for connectivity bill entry; filled only from USP_GetVendorWiseTHCListforConnectivityBill.
    /// </summary>
    public class ConnectivityBillEntryDetails
    {
    }
}
