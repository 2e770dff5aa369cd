/*
 * Holds a company's tax identity and GST setup: identification numbers, nature of invoice, service
 * region, and for each of IGST, CGST, SGST and UTGST a charge amount with an applicable flag.
 */
using System.Xml.Serialization;

namespace JalleRel.Models {
    [XmlRoot("DocumentElement")]
    [XmlType("DocumentElement")]
    public class Oblelin_GST_ContactCompliance_Header {
        public long CompanyCode { get; set; }
        public string CompanyIDNo { get; set; }
        public string PANNo { get; set; }
        public string TANNo { get; set; }
        public string NatureOfINV { get; set; }
        public string ServiceRegion { get; set; }
        /// <summary>
        /// Each amount is independent of its matching applicable flag below, and nothing here
        /// zeroes an amount when its flag is false.
        /// </summary>
        public decimal IGSTChargeAmount { get; set; }
        public decimal CGSTChargeAmount { get; set; }
        public decimal SGSTChargeAmount { get; set; }
        public decimal UTGSTChargeAmount { get; set; }
        public bool IsIGSTApplicable { get; set; }
        public bool IsCGSTApplicable { get; set; }
        public bool IsSGSTApplicable { get; set; }
        public bool IsUTGSTApplicable { get; set; }
        public string NameinPAN { get; set; }
        public string IECCode { get; set; }
    }
}
