using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Vendor detail of a fleet spare part.
    /// </summary>
    public class LANNEDOR_FLEET_SPAREPARTDET
    {
        public string Part_ID { get; set; }
        public string Vendorcode { get; set; }
        public string Vendor_Part_No { get; set; }
        public string Manufacturer { get; set; }
        public decimal Cost { get; set; }
        public string Leadtime { get; set; }
    }
}
