/*
 * Holds a relationship manager master record: designation, owning company and location as code and
 * name pairs, two mobile and two office numbers, an address, email, active flag and a mail
 * signature.
 */
using System.Xml.Serialization;

namespace JalleRel.Models {
    [XmlRoot("DocumentElement")]
    [XmlType("DocumentElement")]
    public class Oblelin_Quotation_Master_RelationshipManager {
        /// <summary>
        /// Same long type as MangerCode on Oblelin_Quotation_Master_Company, which holds this value
        /// as nullable.
        /// </summary>
        public long ManagerCode { set; get; }
        public string ManagerName { set; get; }
        public string Designation { set; get; }
        public string OwnerCompany { set; get; }
        public string OwnerCompanyName { set; get; }
        public string Location { set; get; }
        public string LocationName { set; get; }
        public string MobileNumber { set; get; }
        public string MobileNumber2 { set; get; }
        public string OfficeNumber { set; get; }
        public string OfficeNumber2 { set; get; }
        public string Address { set; get; }
        public string EmailId { set; get; }
        public bool activeflag { set; get; }
        public string EntryBy { set; get; }
        public string UpdateBy { set; get; }
        public string MailSignature { set; get; }
    }
}
