/*
 * Property bag for one BA connectivity rate row of a vendor contract, with no behaviour. Its XML
 * attributes make XmlSerializer write the root element as DocumentElement rather than the class
 * name.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;

namespace JalleRel.Models
{
    [XmlRoot("DocumentElement")]
    [XmlType("DocumentElement")]
    public class Lannedor_Vendor_Contract_BA_Connectivity
    {
        public int SrNo { get; set; }
        public int ID { get; set; }
        public string VendorCode { get; set; }
        public string ContractCD { get; set; }
        public string ConnectivityType { get; set; }
        /// <summary>
        /// Both limits default to 0, and nothing here checks that LowerLimit is at most UpperLimit,
        /// so any ordering comes from whoever fills them.
        /// </summary>
        public decimal LowerLimit { get; set; }
        public decimal UpperLimit { get; set; }
        public decimal Rate { get; set; }
        public string EntryBy { get; set; }
        public string RateType { get; set; }
        public string UpdateBy { get; set; }
        public string Comment { get; set; }
        public string Type { get; set; }
        public string ExeceptionBasis { get; set; }
        public string NameofCnor { get; set; }
        public string CnorPinCode { get; set; }
        public string Pincode { get; set; }
        public string CustCode { get; set; }
        public string CustName { get; set; }
        /// <summary>
        /// Carries a batch of rows of this same type; it is null until assigned.
        /// </summary>
        public List<Lannedor_Vendor_Contract_BA_Connectivity> BAConnectivity { get; set; }
    }
}
