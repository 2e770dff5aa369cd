/*
 * Property bag for one handling exception rate row of a vendor contract; it has the same scalar
 * properties as the BA connectivity exception-basis model plus DistancefromBranch, and carries no
 * behaviour.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;

namespace JalleRel.Models
{
    public class Oblelin_Vendor_Contract_Handling_Exeception_Rate
    {
        public int SrNo { get; set; }
        public int ID { get; set; }
        public string VendorCode { get; set; }
        public string ContractCD { get; set; }
        public decimal Rate { get; set; }
        public string EntryBy { get; set; }
        public string RateType { get; set; }
        public string Type { get; set; }
        public string UpdateBy { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Stored as a string, so no numeric range is kept.
        /// </summary>
        public string DistancefromBranch { get; set; }
        public string ExeceptionBasis { get; set; }
        public string NameofCnor { get; set; }
        public string CnorPinCode { get; set; }
        public string Pincode { get; set; }
        public string CustCode { get; set; }
        public string CustName { get; set; }
        /// <summary>
        /// Nested batch of rows of this type; null until assigned.
        /// </summary>
        public List<Oblelin_Vendor_Contract_Handling_Exeception_Rate> ListHandingExeceptionBasis { get; set; }
    }
}
