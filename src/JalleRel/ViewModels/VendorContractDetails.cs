using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Vendor contract row; filled only from Usp_GetVendorContractDetail.
    /// </summary>
    public class VendorContractDetails
    {
    }
}
