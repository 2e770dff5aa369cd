/*
 * Plain data holder for one contract increase row; it has no logic, so every value comes from
 * whoever sets its properties.
 */
namespace TorbeTra.Models
{
    using Microsoft.ApplicationBlocks.Data;
    using Newtonsoft.Json;
    using System;
    using System.Data.SqlClient;
    using System.Xml.Serialization;
    /// <summary>
    /// XmlSerializer writes and expects DocumentElement as the root element name rather than the
    /// class name.
    /// </summary>
    [XmlRootAttribute("DocumentElement"), XmlType("DocumentElement")]
    public class OBLELIN_Contract_DieselHike_HDR
    {
        public int Srno { get; set; }
        public string CustCode { get; set; }
        public string ContractId { get; set; }
        public string NewContractId { get; set; }
        public DateTime EffectiveDate { get; set; }
        public string IncreaseType { get; set; }
        public decimal IncreaseRate { get; set; }
        public bool RateApplied { get; set; }
        public string EntryBy { get; set; }
        public DateTime EntryDate { get; set; }
    }
}
