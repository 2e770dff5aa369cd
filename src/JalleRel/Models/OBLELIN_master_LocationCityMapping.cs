/*
 * Maps a location code to a city, with an active flag and audit fields, and XmlSerializer writes
 * it under a DocumentElement root element.
 */
using System;
using System.Xml.Serialization;

namespace JalleRel.Models {
    [XmlRoot("DocumentElement")]
    [XmlType("DocumentElement")]
    public class OBLELIN_master_LocationCityMapping
    {
        public long Code { set; get; }
        public string LocCode { set; get; }
        public string City { set; get; }
        public string CityName { set; get; }
        public string EntryBy { set; get; }
        public DateTime EntryDate { set; get; }
        public string ActiveFlag { set; get; }
        /// <summary>
        /// Non-nullable, so an update date that is never set reads as DateTime.MinValue.
        /// </summary>
        public DateTime UpdateDate { set; get; }
        public string UpdateBy { set; get; }
    }
}
