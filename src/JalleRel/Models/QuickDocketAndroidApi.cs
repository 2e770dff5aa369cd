/*
 * Defines the request and response shapes for a quick docket call and a delivery location lookup,
 * plus contract template rates. A QuickDocket_Request carries station, weight, package count,
 * origin, destination, user and company. A QuickDocket_Response returns a status, a message, a
 * docket number and a list of barcode serial entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Web;
using System.Xml.Serialization;

namespace JalleRel.Models {
    public class QuickDocketAndroidApi {
    }

    public class GetDelieveryLocationResponse {
        /// <summary>
        /// Success is a string, not a bool, so callers compare text rather than test a flag.
        /// </summary>
        public string Success { get; set; }
        public string Message { get; set; }
        public List<GetDelieveryLocation> LocationList { get; set; }
    }

    public class GetDelieveryLocation {
        public string LocCode { get; set; }
        public string LocName { get; set; }
    }

    /// <summary>
    /// With DataContractSerializer only DataMember-tagged members are written, so a new property
    /// here must also be tagged to be carried; all seven are tagged now.
    /// </summary>
    [DataContract]
    public class QuickDocket_Request {
        [DataMember]
        public string StationCode { get; set; }
        [DataMember]
        public decimal Weight { get; set; }
        [DataMember]
        public int PKGS { get; set; }
        [DataMember]
        public string Orgncd { get; set; }
        [DataMember]
        public string Destcd { get; set; }
        [DataMember]
        public string EntryBy { get; set; }
        [DataMember]
        public string CompanyCode { get; set; }
    }

    public class QuickDocket_Response {
        public string Success { get; set; }
        public string Message { get; set; }
        public string DockNo { get; set; }
        public List<QuickDocket_BarCodeSerial> BarCodeSerial { set; get; }
    }

    public class QuickDocket_BarCodeSerial {
        public string DockNo { set; get; }
        public string BCSerialNo { set; get; }
        public string StationCode { set; get; }
        /// <summary>
        /// PkgSrNo (int) and PKGSNO (decimal) are separate properties, and setting one does not
        /// change the other.
        /// </summary>
        public int PkgSrNo { set; get; }
        public string ORGNCD { set; get; }
        public string REASSIGN_DESTCD { set; get; }
        public decimal PKGSNO { set; get; }
    }
    public class ContractTemplateRates {
        public string fromloc { set; get; }
        public string toloc { set; get; }
        public string ratetype { set; get; }
        public string loc_reg { set; get; }
        /// <summary>
        /// Each of the three modes has a rate and a trdays value, both decimal.
        /// </summary>
        public decimal Air_rate { set; get; }
        public decimal Air_trdays { set; get; }
        public decimal Express_rate { set; get; }
        public decimal Express_trdays { set; get; }
        public decimal Train_rate { set; get; }
        public decimal Train_trdays { set; get; }
    }
}
