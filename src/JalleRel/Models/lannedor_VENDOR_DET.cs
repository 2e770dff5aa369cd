using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Vendor detail row; VENDORBRCD lists the vendor's branches, comma separated.
    /// </summary>
    public class lannedor_VENDOR_DET
    {
        public string VENDORCODE { get; set; }
        public string VENDORBRCD { get; set; }
    }
}
