/*
 * Holds a quotation contact person: name, an optional company code and company name, phone and
 * email, an active flag, and two mirrored office address groups, serialized under a
 * DocumentElement XML root.
 */
using System.Xml.Serialization;

namespace JalleRel.Models {
    [XmlRoot("DocumentElement")]
    [XmlType("DocumentElement")]
    public class Oblelin_Quotation_Master_Contact {
    
        public long ContactCode { set; get; }
        public string FirstName { set; get; }
        public string LastName { set; get; }
        /// <summary>
        /// Nullable, so a contact can exist without a company code; serialized element names follow
        /// this exact spelling.
        /// </summary>
        public long? CompnyCode { set; get; }
        public string CompanyName { set; get; }
        public string MobileNumber { set; get; }
        public string EmailId { set; get; }
        public bool activeflag { set; get; }
        public string EntryBy { set; get; }
        public string UpdateBy { set; get; }
        public string ClientName { set; get; }
        public string ClientLegalEntity { set; get; }
        public string ROfficeAddress { set; get; }
        public string ROfficeAddressLat { set; get; }
        public string ROfficeAddressLng { set; get; }
        /// <summary>
        /// Unlike the company class, the R and C groups here keep city and state only as codes,
        /// with no name fields, and RCity and CCity read as 0 when unset.
        /// </summary>
        public decimal RCity { set; get; }
        public string RPincode { set; get; }
        public string RState { set; get; }
        public string RFaxNo { set; get; }
        public string RTelNo { set; get; }
        public string COfficeAddress { set; get; }
        public string COfficeAddressLat { set; get; }
        public string COfficeAddressLng { set; get; }
        public decimal CCity { set; get; }
        public string CPincode { set; get; }
        public string CState { set; get; }
        public string CFaxNo { set; get; }
        public string CTelNo { set; get; }
        public string CompanyEmail { set; get; }
        public string CustomerCode { set; get; }
    }
}
