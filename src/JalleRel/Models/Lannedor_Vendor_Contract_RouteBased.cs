/*
 * Property bag for one route-based vendor contract rate, keyed by RouteCode instead of a city
 * pair, with the same charge and audit fields as the city-based model; XmlSerializer writes its
 * root as DocumentElement.
 */
using System;
using System.Web;
using System.Xml.Serialization;

namespace JalleRel.Models
{
    [XmlRoot("DocumentElement")]
    [XmlType("DocumentElement")]
    public class Lannedor_Vendor_Contract_RouteBased
    {
        public string RouteCode { get; set; }
        public decimal Min_Charge { get; set; }
        public string TransMode { get; set; }
        public string CONTRACTCD { get; set; }
        public decimal Chg_Rate { get; set; }
        public string EntryBy { get; set; }
        public string VendorCode { get; set; }
        public DateTime UpdateDt { get; set; }
        /// <summary>
        /// Declared long, unlike the int ID of the slab models.
        /// </summary>
        public long ID { get; set; }
        public decimal Max_Charge { get; set; }
        public string UpdateBy { get; set; }
        public string FTL_Type { get; set; }
        public DateTime EntryDt { get; set; }
        public string Rate_Type { get; set; }
    }
}
