/*
 * Property bag for one BA connectivity slab row: a pin code, a lower and upper limit, and a rate
 * with its rate type.
 */
using System.Collections.Generic;
using System.Web;

namespace JalleRel.Models
{
    public class Lannedor_Vendor_Contract_BA_Connectivity_Slab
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
        /// Nested batch of slab rows; null until set.
        /// </summary>
        public List<Lannedor_Vendor_Contract_BA_Connectivity_Slab> SlabBAConnectivity { get; set; }
    }
}
