/*
 * Holds contract header fields as strings. The rate row classes carry matching CONTRACTCD and
 * VendorCode properties, so rows can be matched to a header by those two values.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Vendor contract header.
    /// </summary>
    public class Lannedor_Vendor_Contract_Summary_Ver1
    {
        public string CONTRACTCD { get; set; }
        public string VendorCode { get; set; }
        public string VendorName { get; set; }
        public string VendorType { get; set; }
        public string ContractType { get; set; }
        public string EntryBy { get; set; }
    }
}
