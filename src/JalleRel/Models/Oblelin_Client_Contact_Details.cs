/*
 * Stores one contact person for a company, with a flag for whether the contact handles GST
 * matters.
 */
using System.Xml.Serialization;

namespace JalleRel.Models {
    [XmlRoot("DocumentElement")]
    [XmlType("DocumentElement")]
    public class Oblelin_Client_Contact_Details {
        public long CompanyCode { get; set; }
        public long Id { get; set; }
        public string PersonName { get; set; }
        public string Designation { get; set; }
        /// <summary>
        /// Both phone numbers are numeric rather than text, so any display formatting is left to
        /// the caller.
        /// </summary>
        public decimal MobileNo { get; set; }
        public decimal TelephoneNo { get; set; }
        public string Email { get; set; }
        public bool IsGSTRelated { get; set; }
    }
}
