using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Vendor to service mapping row.
    /// </summary>
    public class Lannedor_Vendor_Service_Mapping_master
    {
        public string vendorcode { get; set; }
        public string vendor_service_code { get; set; }
    }
}
