using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Vendor contract row; filled only from Usp_GetVendorContractDetail.
    /// </summary>
    public class VendorContractDetails
    {
        public string ContractId { get; set; }
        public string VendorCode { get; set; }
        public string VendorName { get; set; }
        public string ContractType { get; set; }
    }
}
