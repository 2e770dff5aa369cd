using System;
using System.Collections.Generic;

namespace OBLELIN.Models
{
    /// <summary>
    /// Vendor of the PO/WO vendor search.
    /// </summary>
    public class lannedor_GENERAL_WorkASSET_HDR
    {
        public string Vendorcode { get; set; }
        public string Vendorname { get; set; }
    }
}
