/*
 * Plain data classes with only auto-properties and no logic, built from model types in the OBLELIN
 * and JalleRel namespaces. Several classes hold the fields of one row and also a list of their own
 * type, so one instance can carry an edited row next to the full set of rows. Others pair a single
 * docket with a list of dockets. Nothing here validates or initialises a property, so every list
 * and reference starts out null and every DateTime starts at its default until a caller sets it.
 */
using System.Data.SqlClient;
using System.Collections.Generic;
using JalleRel.Models;
using System.Security.Cryptography;
using JalleRel.ViewModels;
using System;
using OBLELIN.Models;


namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Holds a Text string and a Value string as a pair. Nothing here sets them, checks them or
    /// links one to the other.
    /// </summary>
    public class SubReasons
    {
        public string Text
        { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Puts a CNoteNonDeliveryCriteria object next to a list of dockets. Both start null, so a
    /// reader must check DocketList before iterating it.
    /// </summary>
    public class CNoteNonDeliveryreasonUpdateViewModel
    {
        public CNoteNonDeliveryCriteria Criteria { get; set; }

        public List<OBLELIN.Models.LanneDor_Master_Docket> DocketList { get; set; }
    }
    /// <summary>
    /// Wraps a single CnoteNo string and holds no other state.
    /// </summary>
    public class ServiceTaxRemove
    {
        public string CnoteNo { get; set; }
    }
    /// <summary>
    /// Pairs one LANNEDOR_VENDORBILL_HDR in ObjWVBill with a list of the same type in ListWVBill.
    /// Nothing here links the single header to any entry in the list.
    /// </summary>
    public class OctroiBill_VendorChange
    {
        public JalleRel.Models.LANNEDOR_VENDORBILL_HDR ObjWVBill { get; set; }
        public List<JalleRel.Models.LANNEDOR_VENDORBILL_HDR> ListWVBill { get; set; }
    }

    /// <summary>
    /// Mixes free-text strings with one docket and a list of CalenderEvent entries. COD, DACC,
    /// Reason and DOCKET_DELY_REASON have no format enforced here.
    /// </summary>
    public class CustomergeneratemailviewModel
    {
        public string CnoteNo { get; set; }
        public string COD { get; set; }
        public string DACC { get; set; }
        public List<OBLELIN.Models.CalenderEvent> DktCal { get; set; }
        public OBLELIN.Models.LanneDor_Master_Docket Dkt { get; set; }
        public string Reason { get; set; }
        public string DOCKET_DELY_REASON { get; set; }
    }
    /// <summary>
    /// Self-referencing row model: one instance can describe a single CNote with its Location,
    /// Message and SrNo, while ShortageCNote holds rows of the same shape. Nothing stops a nested
    /// row from having its own non-null ShortageCNote.
    /// </summary>
    public class ShortageCNoteReassign
    {
        public string CNote { get; set; }
        public string Location { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// SrNo is a plain int, so an unset row reads as 0 rather than null.
        /// </summary>
        public int SrNo { get; set; }
        public List<ShortageCNoteReassign> ShortageCNote { get; set; }
    }
    /// <summary>
    /// Uses the same row-plus-list shape as ShortageCNoteReassign, with the row fields and COFList
    /// of the same type on one class.
    /// </summary>
    public class OBLELIN_COF_Entry
    {
        public int SrNo { get; set; }
        public string COFNo { get; set; }
        public string DocketNo { get; set; }

        public string Description { get; set; }
        public List<OBLELIN_COF_Entry> COFList { get; set; }
    }

    /// <summary>
    /// Keeps the docket number as a separate string from Dkt. Nothing here keeps CnoteNo and Dkt in
    /// step, or ties either one to an entry in DktList.
    /// </summary>
    public class ExpectedDeliveryDateChange
    {
        public string CnoteNo { get; set; }

        public OBLELIN.Models.LanneDor_Master_Docket Dkt { get; set; }

        public List<OBLELIN.Models.LanneDor_Master_Docket> DktList { get; set; }
    }

    public class LanneDor_Master_Docket_Invoice_EwayBillDateChange
    {
        /// <summary>
        /// SrNo is decimal here and in Demurrage_Charges_Discount but int in the other row models.
        /// </summary>
        public decimal SrNo { get; set; }
        public string DOCKNO { get; set; }
        public string DOCKDT { get; set; }
        public string ORGNCD { get; set; }
        public string REASSIGN_DESTCD { get; set; }
        public string EWayBillNo { get; set; }
        /// <summary>
        /// EWayBillExpiredDate and CDELDT are non-nullable, so an unset value reads as
        /// DateTime.MinValue rather than null. DOCKDT, by contrast, is held as a string.
        /// </summary>
        public DateTime EWayBillExpiredDate { get; set; }

        public DateTime CDELDT { get; set; }
    }

    /// <summary>
    /// Shortage, pilferage, damage and extra quantities are nullable decimals, so a missing figure
    /// stays null instead of reading as zero. Each group pairs its weight and package counts, plus
    /// cartons for pilferage, with a free-text reason.
    /// </summary>
    public class DepsReportingviewModel
    {

        public string CnoteNo { get; set; }
        public string PODImagePath { get; set; }
        public string DOCKSF { get; set; }
        public decimal? ShortageWt { get; set; }
        public decimal? ShortagePkg { get; set; }
        public string ShortageReason { get; set; }
        public decimal? PilferageWt { get; set; }
        public decimal? PilferageCarton { get; set; }
        public decimal? PilferagePkg { get; set; }
        public string PilferageReason { get; set; }
        public decimal? DamageWt { get; set; }
        public decimal? DamagePkg { get; set; }
        public string DamageReason { get; set; }
        public decimal? PKGSNO { get; set; }
        public decimal? ACTUWT { get; set; }
        public decimal? ExtraWt { get; set; }
        public decimal? ExtraPkg { get; set; }
        public string ExtraReason { get; set; }



    }

    /// <summary>
    /// Self-referencing through DocketApprovalList. IsAppointmentApproved and IsAppointmentRejected
    /// are two independent bools, and this class does not tie them together.
    /// </summary>
    public class Appointment_Approval
    {

        public List<Appointment_Approval> DocketApprovalList { get; set; }
        public string DocketNo { get; set; }
        public string IsChecked { get; set; }
        public string DOCKDT { get; set; }
        public string ORGNCD { get; set; }
        public string ORGN_DEST { get; set; }
        public string PARTY_CODE { get; set; }
        public string party_name { get; set; }
        public string ApprovedType { get; set; }
        public bool IsAppointmentApproved { get; set; }
        public bool IsAppointmentRejected { get; set; }
        public string BillingParty { get; set; }
        /// <summary>
        /// FromDate and ToDate are non-nullable DateTime values that default to DateTime.MinValue.
        /// DOCKDT and EddDate in the same class are strings.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string PartyCode { get; set; }
        public string PartyName { get; set; }
        public string EddDate { get; set; }

    }

    public class DocketMomentWithoutTHC
    {

        /// <summary>
        /// The bool Checked and the string IsChecked are separate properties, and nothing here
        /// keeps them in agreement.
        /// </summary>
        public bool Checked { get; set; }
        public string DocketNo { get; set; }
        public string DOCKSF { get; set; }
        public string IsChecked { get; set; }
        public string DOCKDT { get; set; }
        public string ORGNCD { get; set; }
        public string REASSIGN_DESTCD { get; set; }
        public string PARTY_CODE { get; set; }
        public string TOBH_CODE { get; set; }
        public string party_name { get; set; }
        public string ApprovedType { get; set; }
        public string BillingParty { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string PartyCode { get; set; }
        public string PartyName { get; set; }
        public string EddDate { get; set; }

        public string NextBrcd { get; set; }
        /// <summary>
        /// NOPKGS, CFTWT, ACTUWT, Rate and DKTAMT are nullable, so an unset figure stays null
        /// instead of becoming 0.
        /// </summary>
        public decimal? NOPKGS { get; set; }
        public decimal? CFTWT { get; set; }
        public decimal? ACTUWT { get; set; }

        public decimal? Rate { get; set; }
        public string RateType { get; set; }

        public decimal? DKTAMT { get; set; }

    }

    /// <summary>
    /// Every property except Checked is a string, including Rate, LoadingCharge and MathadiAmt, so
    /// any numeric parsing falls to the code that reads them.
    /// </summary>
    public class lannedorTHCSUMMARY
    {

        public bool Checked { get; set; }
        public string THCNO { get; set; }
        public string THCDT { get; set; }
        public string sourcehb { get; set; }
        public string tobh_code { get; set; }
        public string routename { get; set; }
        public string vehno { get; set; }
        public string NextBrcd { get; set; }
        public string IsBCProcess { get; set; }
        public string LoadingCharge { get; set; }
        public string RateType { get; set; }
        public string LoadingBy { get; set; }
        public string Rate { get; set; }
        public string VendorName { get; set; }
        public string VendorCode { get; set; }
        public string IsMathadi { get; set; }
        public string MathadiSlipNo { get; set; }
        public string MathadiDate { get; set; }
        public string MathadiAmt { get; set; }
        public string MF_TransportMode { get; set; }
    }

    /// <summary>
    /// Carries docket rows and THC summary rows in two independent lists. Nothing links an entry in
    /// one list to an entry in the other.
    /// </summary>
    public class DocketTHCViewModel
    {
        public List<DocketMomentWithoutTHC> DocketMomentWithoutTHCList { get; set; }
        public List<lannedorTHCSUMMARY> THCSummaryList { get; set; }

    }

    /// <summary>
    /// Uses the same row-plus-list shape, with SaleList holding SalesRegister rows. EntryDate is a
    /// string, not a DateTime.
    /// </summary>
    public class SalesRegister
    {
        public int Srno { get; set; }
        public int ID { get; set; }
        public string Uploadfile { get; set; }
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string Branch { get; set; }
        public string SalesType { get; set; }
        public string ComplaintBox { get; set; }
        public string EntryBy { get; set; }
        public string EntryDate { get; set; }
        public List<SalesRegister> SaleList { get; set; }
    }

    /// <summary>
    /// Amounts are plain decimals with no computation between them. FinalDamurrageAmt, for example,
    /// is not derived here from DamurrageAmount and Discount, so every figure holds whatever the
    /// caller assigns.
    /// </summary>
    public class Demurrage_Charges_Discount
    {
        public decimal SrNo { get; set; }
        public string FinalDamurrageAmtValues { get; set; }
        public string DDays { get; set; }
        public decimal DCAmount { get; set; }
        public decimal DDiscount { get; set; }
        public decimal DAmt { get; set; }
        public string DOCKNO { get; set; }
        public decimal DamurrageDays { get; set; }
        public decimal DamurrageAmount { get; set; }
        public decimal Discount { get; set; }
        public decimal DiscountAmt { get; set; }
        public decimal FinalDamurrageAmt { get; set; }
        /// <summary>
        /// Self-referencing list, so one instance can carry a single docket's figures and the whole
        /// row set.
        /// </summary>
        public List<Demurrage_Charges_Discount> DktList { get; set; }
    }
}
