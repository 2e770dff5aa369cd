/*
 * Plain data classes for the views: internal movements, counter delivery of dockets, docket lists,
 * customer contract visibility, loading sheets, e-way bill updates and responses, docket discounts
 * and history, cash MRs, vouchers, credit notes, agent bills and driver attendance filters. Each
 * class holds only auto-implemented properties with no logic, so values are set and read entirely
 * by other code. Several classes pair a single record with a list so one object can carry both an
 * edited item and a grid of rows. No list here is initialized, so each stays null until assigned.
 */
using JalleRel.Models;
using System;
using System.Collections.Generic;
using System.Web;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Two pairs of one list and one item. Code adding to either list must create it first, since
    /// both start null.
    /// </summary>
    public class InternalMovementViewModel
    {
        public List<OBLELIN_Internal_Movement> IntMovementList { get; set; }
        public OBLELIN_Internal_Movement objIntMovement { get; set; }

        public List<OBLELIN_TCTRN_IM> TCTRNList { get; set; }
        public OBLELIN_TCTRN_IM objTCTRN { get; set; }
    }

    /// <summary>
    /// One instance serves both as a grid row and, through ListDCD, as a container of rows.
    /// DOCKDate is text while FromDate and ToDate are DateTime, which default to DateTime.MinValue
    /// when unset.
    /// </summary>
    public class DocketCounterDelivery
    {
        public string SRNo { get; set; }
        public bool chked { get; set; }
        public string DOCKNO { get; set; }
        public string DOCKDate { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string Docksf { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public decimal DelPkgs { get; set; }
        public decimal DelWts { get; set; }
        public string ReceivedBy { get; set; }
        public string ContactNo { get; set; }
        public decimal Pen_DelPkgs { get; set; }
        public decimal Pen_DelWts { get; set; }
        public string PARTY_CODE { get; set; }
        /// <summary>
        /// Stored as an int rather than a bool, so it can hold more than two states. No values are
        /// checked here.
        /// </summary>
        public int AddRemove { get; set; }
        public string Reason { get; set; }
        /// <summary>
        /// The list holds this same type, so rows may nest further lists with no depth limit set by
        /// the type.
        /// </summary>
        public List<DocketCounterDelivery> ListDCD { get; set; }

    }
    /// <summary>
    /// DCD has its own ListDCD, so two separate lists can be reached from this wrapper. Filling one
    /// does not fill the other.
    /// </summary>
    public class DocketCounterDeliveryViewModel
    {
        public DocketCounterDelivery DCD { get; set; }
        public  List<DocketCounterDelivery> ListDCD { get; set; }

    }


    /// <summary>
    /// FromDate and ToDate are strings here, unlike the DateTime range in DocketCounterDelivery, so
    /// no format or order is enforced by this class.
    /// </summary>
    public class LanneDor_Master_Docket_List
    {
        public string DOCKNO { get; set; }
        public string DOCKDate { get; set; }
        public string ORGNCD { get; set; }
        public string Destination { get; set; }
        public string Consinor { get; set; }

        public string Consinee { get; set; }
        public string DESTCD { get; set; }
        public string from_loc { get; set; }
        
        public string FromDate { get; set; }
        public string ToDate{ get; set; }
        public string to_loc { get; set; }
        public string PARTY_CODE { get; set; }
        public string party_name { get; set; }
        public string party_as { get; set; }
        public int SrNo { get; set; }
        public bool IsApproved { get; set; }
        public bool IsCancelledAllowed { get; set; }
        public string CancelReason { get; set; }
        public string Email { get; set; }
        public string EmailSecond { get; set; }
        public string Message { get; set; }

        public bool IsDocketGenerated { get; set; }
        public bool IsDocketCompleted { get; set; }
      
        /// <summary>
        /// Self-typed list, following the same row-and-container pattern as DocketCounterDelivery.
        /// </summary>
        public List<LanneDor_Master_Docket_List> ListDCD { get; set; }

    }

    public class CustomerContractVisibility
    {
        public int Srno { get; set; }
        public string CustCode { get; set; }
        public string CustName { get; set; }
        public string ContractType { get; set; }
        public string PortalType { get; set; }
        public string Department { get; set; }
        public string Label { get; set; }
        public string ContactPerson { get; set; }
        public string EmailID { get; set; }
        public string ContactNo { get; set; }
        public string Labels { get; set; }
        public string CodeId { get; set; }
        public string CodeDesc { get; set; }
        public string UserId { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// Self-typed list, so one instance can carry both a form's values and the rows shown
        /// beneath it.
        /// </summary>
        public List<CustomerContractVisibility> CCVList { get; set; }
    }
    public class LoadingTellySheetDetailsViewModel
    {
        /// <summary>
        /// The header type is written with its namespace, while the row type is unqualified.
        /// </summary>
        public TorbeTra.Models.OBLELIN_LoadingTellySheet_Header CLH { get; set; }
        public List<LoadingSheetDatatable> CLDD { get; set; }
    }

    public class EwayBillUpdatePartB
    {
        /// <summary>
        /// RNo is 64-bit, unlike the int serial numbers elsewhere in this file.
        /// </summary>
        public Int64 RNo { get; set; }
        public string EWayBillNo { get; set; }
        public string VehicleNo { get; set; }
        public string OriginStateCode { get; set; }
        /// <summary>
        /// Both DOCKDT and DDate are DateTime values, so each is DateTime.MinValue unless set.
        /// </summary>
        public DateTime DOCKDT { get; set; }
        public string ROUTE_MODE { get; set; }
        public string DocType { get; set; }
        public string from_loc { get; set; }
        public string DOCKNO { get; set; }
        public DateTime DDate { get; set; }
    }

    /// <summary>
    /// Every field, including enteredDate, is a string, and none is parsed or checked here.
    /// </summary>
    public class VehiclListDetails
    {
        public string vehicleNo { get; set; }
        public string fromPlace { get; set; }
        public string updMode { get; set; }
        public string fromState { get; set; }
        public string transDocNo { get; set; }
        public string enteredDate { get; set; }
    }

    public class Oblelin_EWayBill_Response
    {
        public int SRNo { get; set; }
        public string Response { get; set; }
        public string EwayBillNo { get; set; }
        public DateTime EntryDate { get; set; }
        public string VehicleNo { get; set; }
        public string DOCKNO { get; set; }
        /// <summary>
        /// Nothing here ties status to ErrorMsg; either can be set without the other.
        /// </summary>
        public int status { get; set; }
        public string ErrorMsg { get; set; }
    }
    public class DocketHistory
    {
        public int Id { get; set; }
        public string Dockno { get; set; }
        public string DMBRCD { get; set; }
        public int DMDays { get; set; }
        /// <summary>
        /// Amounts and discount fields are int, so fractional values cannot be held.
        /// </summary>
        public int DMAmount { get; set; }
        public int DiscountType { get; set; }
        public int DiscountRatio { get; set; }
        public int Discount { get; set; }
        public int DiscountAttampt { get; set; }
        public string Remarks { get; set; }
        public bool IsActive { get; set; }
        public string EntryBy { get; set; }
        /// <summary>
        /// EntryDate and Entry_Date both hold an entry time, as DateTime and as text. Nothing here
        /// keeps them in agreement.
        /// </summary>
        public DateTime EntryDate { get; set; }
        public int DMStatus { get; set; }

        public string DAMBILLNO { get; set; }
        public string Branch { get; set; }
        public string Entry_Date { get; set; }
    }
    public class DocketDiscFilterViewModel
    {
        /// <summary>
        /// Nothing here requires FromDate to be on or before ToDate.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string DocketNo { get; set; }
        public string userId { get; set; }
    }

    public class DocketDiscViewModel
    {
        public List<OBLELIN.Models.LanneDor_DiscountDam> DocketList { get; set; }
        /// <summary>
        /// The date bounds are strings here, whereas the filter model uses DateTime.
        /// </summary>
        public string DATEFROM { get; set; }
        public string DATETO { get; set; }
        public string UserId { get; set; }
    }

    public class DocketDiscList
    {
        
        public string DocketNo { get; set; }
        public string Origin { get; set; }
        public string PayBas { get; set; }
        public int DMDays { get; set; }
        public int DMAmount { get; set; }
        public int DiscountType { get; set; }
        public int DiscountRatio { get; set; }
        public int Discount { get; set; }
        /// <summary>
        /// FinalAmt is stored, not computed from DMAmount and Discount, so it holds whatever the
        /// caller assigns.
        /// </summary>
        public int FinalAmt { get; set; }
        public string Remarks { get; set; }
        public string DAMBILLNO { get; set; }
        /// <summary>
        /// DiscLimit is decimal while the amounts it would be compared with are int.
        /// </summary>
        public decimal DiscLimit { get; set; }
        /// <summary>
        /// A string, not a bool, so any text can be stored and no flag values are enforced.
        /// </summary>
        public String IsdiscApproveavail { get; set; }
       
    }
    public class CashMRViewModel
    {
        /// <summary>
        /// Pairs one cheque record for the form with a list for the document grid.
        /// </summary>
        public Cheque_det CashMRDetail { get; set; }
        public List<Cheque_det> ListCashMRDocument { get; set; }
    }
    public class VoucherTrackerViewModel
    {
        public string VoucherNoumber { get; set; }
        /// <summary>
        /// Carries the voucher number as typed alongside the model loaded for it. Nothing here ties
        /// the two together.
        /// </summary>
        public vw_VoucherTracker VoucherModel { get; set; }
    }
    public class CreaditCnotViewModel
    {
        /// <summary>
        /// Holds location options, the list of credit notes and the single credit note being shown.
        /// </summary>
        public List<ChgangeLoc> ListLocation { get; set; }
        public List<vw_CreaditCnotViewList> ListCraditCnot { get; set; }
        public vw_CreaditCnotView CreaditCnotModel { get; set; }
    }
    public class OctroiAgentBillViewModel
    {
        /// <summary>
        /// Groups one bill model with five separately filled lists for different bill and print
        /// grids.
        /// </summary>
        public AgentBillModel AgentBillModel { get; set; }
        public List<AgentBillList> ListAgentBill { get; set; }
        public List<CustomerBillList> ListCustBill { get; set; }
        public List<AgentVoucherBillList> ListAgntVohrBill { get; set; }
        public List<GRNViewPrintList> ListGRNViewPrint { get; set; }
        public List<OBLELIN.Models.lannedor_GENERAL_POASSET_HDR> ListPOViewPrint { get; set; }
    }
    public class Driver_Attendence_ViewPrint
    {
        /// <summary>
        /// Filter criteria only. DriverNo and Location are free text, and the date range is
        /// unchecked.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string DriverNo { get; set; }
        public string Location { get; set; }
    }
}
