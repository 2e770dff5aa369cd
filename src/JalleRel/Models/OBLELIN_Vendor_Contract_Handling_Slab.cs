/*
 * Property bag for one handling slab row of a vendor contract: pin code, lower and upper limit,
 * rate, and slab rate type.
 */
using System.Collections.Generic;
using System.Web;

namespace JalleRel.Models
{
    public class OBLELIN_Vendor_Contract_Handling_Slab
    {
        public int SrNo { get; set; }
        public int ID { get; set; }
        public string VendorCode { get; set; }
        public string ContractCD { get; set; }
        public string SlabPinCode { get; set; }
        public decimal SlabLowerLimit { get; set; }
        public decimal SlabUpperLimit { get; set; }
        public decimal SlabRate { get; set; }
        public string SlabRateType { get; set; }
        /// <summary>
        /// A second rate type, held apart from SlabRateType.
        /// </summary>
        public string RateType { get; set; }
        /// <summary>
        /// Nested batch of handling slab rows; null until set.
        /// </summary>
        public List<OBLELIN_Vendor_Contract_Handling_Slab> SlabODA { get; set; }
    }
}
