/*
 * Lists a service name with its HSNSACCD code for a company, one row per Id, under an XML root
 * named DocumentElement.
 */
using System.Xml.Serialization;

namespace JalleRel.Models {
    [XmlRoot("DocumentElement")]
    [XmlType("DocumentElement")]
    public class Oblelin_GST_ContactCompliance_Code_Service {
        public long CompanyCode { get; set; }
        public long Id { get; set; }
        public string ServiceName { get; set; }
        public string HSNSACCD { get; set; }
    }
}
