using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Weight-slab rate of an attached vendor.
    /// </summary>
    public class CYGNYS_PDC_Attached_Vendor_Kg_Rate
    {
        public int Id { get; set; }
        public decimal FromKg { get; set; }
        public decimal ToKg { get; set; }
        public decimal Rate { get; set; }
    }
}
