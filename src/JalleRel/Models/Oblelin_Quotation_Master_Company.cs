/*
 * Holds a quotation company master record: a manager link, a street address, city, state and
 * country codes with their names, two mirrored office address groups, KYC images and customer
 * personal details. XmlSerializer writes each public property as an element named after it under a
 * DocumentElement root, so renaming a property changes the XML that is read and written.
 */
using System.Xml.Serialization;

namespace JalleRel.Models {
    [XmlRoot("DocumentElement")]
    [XmlType("DocumentElement")]
    public class Oblelin_Quotation_Master_Company {

        public long CompanyCode { set; get; }
        public string CompanyName { set; get; }
        /// <summary>
        /// Nullable, so the value can be absent rather than 0; its long type matches ManagerCode on
        /// Oblelin_Quotation_Master_RelationshipManager.
        /// </summary>
        public long? MangerCode { set; get; }
        public string ManagerName { set; get; }
        public string AddressStreet1 { set; get; }
        public string AddressStreet2  { set; get; }
        /// <summary>
        /// CityCode is a nullable decimal, while RCity and CCity below are non-nullable and read as
        /// 0 when unset.
        /// </summary>
        public decimal? CityCode { set; get; }
        public string CityName { set; get; }
        public string StateCode { set; get; }
        public string StateName { set; get; }
        public string CountryCode { set; get; }
        public string CountryName { set; get; }
        public string MobileNumber { set; get; }
        public string EmailId { set; get; }
        public bool activeflag { set; get; }
        public string EntryBy { set; get; }
        public string UpdateBy { set; get; }
        public string ClientName { set; get; }
        public string ClientLegalEntity { set; get; }
        public string ROfficeAddress { set; get; }
        /// <summary>
        /// The Lat and Lng fields are strings, not numbers, so nothing here checks their form.
        /// </summary>
        public string ROfficeAddressLat { set; get; }
        public string ROfficeAddressLng { set; get; }

        public decimal RCity { get; set; }
        public string RCityName { set; get; }
        public string RPincode { set; get; }
        public string RState { set; get; }
        public string RStateName { set; get; }
        public string RFaxNo { set; get; }
        public string RTelNo { set; get; }

        public string COfficeAddress { set; get; }
        public string COfficeAddressLat { set; get; }
        public string COfficeAddressLng { set; get; }

        public decimal CCity { get; set; }
        public string CCityName { set; get; }
        public string CPincode { set; get; }
        public string CState { set; get; }
        public string CStateName { set; get; }
        public string CFaxNo { set; get; }
        public string CTelNo { set; get; }
        public string CompanyEmail { set; get; }
        public string CustomerCode { set; get; }
        /// <summary>
        /// The three image fields are strings, and how an image is held in them is up to the
        /// caller.
        /// </summary>
        public string Photo { set; get; }
        public string AdharImage { set; get; }
        public string PanImage { set; get; }
        public bool IsKYC { set; get; }
        public string Ownership { set; get; }
        public string Industry { set; get; }
        /// <summary>
        /// The birth and anniversary dates are strings, not DateTime, so no date parsing happens in
        /// this class.
        /// </summary>
        public string CustBirthDate { set; get; }
        public string CustEmailID { set; get; }
        public string CustMobileNumber { set; get; }
        public string CustAadharNo { set; get; }
        public string AnniversaryDate { set; get; }
        public string Pincode { set; get; }
    }
}
