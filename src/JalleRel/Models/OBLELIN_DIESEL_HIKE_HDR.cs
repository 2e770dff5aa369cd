/*
 * Describes a diesel hike as a percentage, base and current diesel rates, and an effective date
 * range, with XmlSerializer using DocumentElement as the root element name.
 */
using System.Xml.Serialization;

namespace JalleRel.Models {
    [XmlRoot("DocumentElement")]
    [XmlType("DocumentElement")]
    public class OBLELIN_DIESEL_HIKE_HDR
    {
        public int srno { set; get; }
        public decimal DieselHikePercentage { set; get; }
        /// <summary>
        /// Both dates are plain strings, so their format is whatever the caller supplies and
        /// nothing here parses them.
        /// </summary>
        public string EffectedDate { set; get; }
        public decimal CurrentDieselRate { set; get; }
        public string EffectedEndDate { set; get; }
        public decimal BaseDieselRate { set; get; }
    }
}
