/*
 * Holds one loading sheet header: the vehicle and its papers, up to two drivers, the vendors, the
 * route, the totals, and the cancel and update stamps. It is a flat set of auto-properties with no
 * computation, so totals such as DocketWeight, DocketCount or CapacityUtilization are only what a
 * caller stored. Nothing here keeps them consistent with each other or with the docket rows.
 * Value-type fields start at zero, false or DateTime.MinValue until set.
 */
namespace TorbeTra.Models
{
    using Microsoft.ApplicationBlocks.Data;
    using Newtonsoft.Json;
    using System;
    using System.Data.SqlClient;
    using System.Xml.Serialization;

    public class OBLELIN_LoadingTellySheet_Header
    {
        public string LTSToLocation { get; set; }
        public string RCBookNo { get; set; }
        /// <summary>
        /// Id is an int set by the caller. LTSNo further down is the string property that the
        /// docket and manifest row types also carry under the same name.
        /// </summary>
        public int Id { get; set; }
        public string LTSSF { get; set; }
        public decimal DocketWeight { get; set; }
        public decimal LoadingRate { get; set; }
        /// <summary>
        /// Each DateTime here is non-nullable, so an unset permit, insurance, fitness, registration
        /// or licence date reads as DateTime.MinValue, not null.
        /// </summary>
        public DateTime PermitDate { get; set; }
        public string ChasisNo { get; set; }
        public int DocketCount { get; set; }
        public DateTime EntryDate { get; set; }
        public string VendorCode { get; set; }
        public DateTime Driver2LicenceDate { get; set; }
        public decimal WeightLoaded { get; set; }
        public string Driver2Name { get; set; }
        public string Driver1IssueByRTO { get; set; }
        public string Driver2IssueByRTO { get; set; }
        public string Driver1LicenceNo { get; set; }
        public string SealNo { get; set; }
        public string Loading_VendorCode { get; set; }
        /// <summary>
        /// CancelledBy and CancelledDate are separate from IsCancelled, and this class does not
        /// require them to agree.
        /// </summary>
        public string CancelledBy { get; set; }
        public decimal CapacityKG { get; set; }
        public DateTime InsuranceDate { get; set; }
        public string Driver1MobileNo { get; set; }
        public string Driver2MobileNo { get; set; }
        public string RouteType { get; set; }
        public string RouteCode { get; set; }
        public string Driver2LicenceNo { get; set; }
        public string EntryBy { get; set; }
        public string VendorPANNo { get; set; }
        public DateTime UpdatedDate { get; set; }
        public string LTSFromLocation { get; set; }
        public DateTime FitnessDate { get; set; }
        public string RouteName { get; set; }
        public int DocketPackages { get; set; }
        public string VendorType { get; set; }
        public int LTSType { get; set; }
        public string FTLType { get; set; }
        public string VehicleNo { get; set; }
        public string VendorName { get; set; }
        public DateTime CancelledDate { get; set; }
        public string OutgoingRemarks { get; set; }
        public DateTime LTSDate { get; set; }
        public decimal CapacityUtilization { get; set; }
        public bool IsCancelled { get; set; }
        public DateTime RegistrationDate { get; set; }
        public string LoadedBy { get; set; }
        public string Loading_VendorName { get; set; }
        /// <summary>
        /// IsUpdated, UpdatedBy and UpdatedDate are independent fields; setting one does not set
        /// the others.
        /// </summary>
        public bool IsUpdated { get; set; }
        public decimal LoadingCharge { get; set; }
        public decimal VehicleFreeSpace { get; set; }
        public string VehicleType { get; set; }
        public string TripsheetNo { get; set; }
        public string Driver1Name { get; set; }
        public DateTime Driver1LicenceDate { get; set; }
        public string LTSNo { get; set; }
        public string LoadedRateType { get; set; }
        public string UpdatedBy { get; set; }
        public string Supervisor { get; set; }
        public decimal StartKM { get; set; }
        public string EngineNo { get; set; }
    }
}
