/*
 * Property bag for one ODA exception rate row of a vendor contract, like the handling exception
 * model but without its Type property. XmlSerializer writes its root element as DocumentElement
 * instead of the class name.
 */
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;


namespace JalleRel.Models
{
    [XmlRoot("DocumentElement")]
    [XmlType("DocumentElement")]
    public class Oblelin_Vendor_Contract_ODA_Exeception_Rate
    {
        public int SrNo { get; set; }
        public int ID { get; set; }
        public string VendorCode { get; set; }
        public string ContractCD { get; set; }
        public decimal Rate { get; set; }
        public string EntryBy { get; set; }
        public string RateType { get; set; }
        public string UpdateBy { get; set; }
        public string Comment { get; set; }
        public string DistancefromBranch { get; set; }
        public string ExeceptionBasis { get; set; }
        public string NameofCnor { get; set; }
        public string CnorPinCode { get; set; }
        public string Pincode { get; set; }
        public string CustCode { get; set; }
        public string CustName { get; set; }
        /// <summary>
        /// Carries a batch of rows of this same type; null until assigned, and nothing here stops
        /// it from holding the row that owns it.
        /// </summary>
        public List<Oblelin_Vendor_Contract_ODA_Exeception_Rate> ListODAExeceptionBasis { get; set; }
    }
}
