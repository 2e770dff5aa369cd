/*
 * Property bag linking a vendor contract's BA pin code to a branch pin code, with three flags for
 * whether connectivity, Mathadi and other expense apply. XmlSerializer writes its root as
 * DocumentElement.
 */
using System;
using System.Web;
using System.Xml.Serialization;

namespace JalleRel.Models
{
    [XmlRoot("DocumentElement")]
    [XmlType("DocumentElement")]
    public class Lannedor_Vendor_Contract_Define_BA_Area
    {
        public int SrNo { get; set; }
        public int ID { get; set; }
        public string VendorCode { get; set; }
        public string ContractCD { get; set; }
        public string BAPinCode { get; set; }
        public string BranchPinCode { get; set; }
        public string EntryBy { get; set; }
        /// <summary>
        /// Kept as a string, so no numeric range applies here.
        /// </summary>
        public string Distance { get; set; }
        public Boolean ApplicabilityofConnectivity { get; set; }
        public Boolean ApplicabilityofMathadi { get; set; }
        public Boolean ApplicabilityofOtherExpense { get; set; }
        public string UpdateBy { get; set; }
        public string Comment { get; set; }
    }
}
