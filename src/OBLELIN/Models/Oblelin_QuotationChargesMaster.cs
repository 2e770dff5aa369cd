/*
 * Holds one row of quotation charge amounts, all decimal apart from the optional Id, with no
 * logic. The XmlRoot and XmlType attributes make XmlSerializer name the element DocumentElement,
 * and each public property is written as a child element of the same name.
 */
using System.Web;
using System.Xml.Serialization;

namespace OBLELIN.Models
{
    [XmlRoot("DocumentElement")]
    [XmlType("DocumentElement")]
    public class Oblelin_QuotationChargesMaster
    {
        public long? Id { get; set; }
        public decimal Docket_Chrg { get; set; }
        public decimal Freight_Chrg { get; set; }
        public decimal Volumetric_Weight { get; set; }
        public decimal Minimum_Fright { get; set; }
        public decimal Appointment_Chrg { get; set; }
        public decimal Overnight_Chrg { get; set; }
        public decimal ToPay_Chrg { get; set; }
        public decimal Free_Storage { get; set; }
        public decimal Demurrage_Chrg { get; set; }
        public decimal Fuel_Chrg { get; set; }
        public decimal COD_DOD_DACC_Chrg { get; set; }
        public decimal Special_Chrg { get; set; }
        public decimal Redelivery_Chrg { get; set; }
        public decimal Chargeable_Weight { get; set; }
    }
}
