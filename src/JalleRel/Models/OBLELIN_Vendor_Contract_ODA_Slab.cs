/*
 * Property bag for one ODA slab row of a vendor contract, matching the handling slab model except
 * that it has no separate RateType.
 */
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;

namespace JalleRel.Models
{
    public class OBLELIN_Vendor_Contract_ODA_Slab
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
        /// Nested batch of ODA slab rows; null until set.
        /// </summary>
        public List<OBLELIN_Vendor_Contract_ODA_Slab> SlabODA { get; set; }
    }
}
