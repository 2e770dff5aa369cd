/*
 * Declares a WCF service contract whose operations are all request-reply calls, each published
 * under its method name unless an OperationContract Name overrides it. Most reads take filter
 * values or a query object and return lists of model types. Most writes take XML text plus
 * location, financial year and user values and return a DataTable or string that the caller reads
 * for the outcome. The contract holds no state and sets no call order, so any ordering between
 * calls rests with callers and the implementation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using JalleRel.Models;
using JalleRel.ViewModels;
using OBLELIN.Models;

namespace JalleRel
{
    /// <summary>
    /// No Name or Namespace is given, so WCF publishes the contract under the interface name in its
    /// default namespace; changing either breaks every existing client binding at once.
    /// </summary>
    [ServiceContract]
    public interface IPaymentService
    {
        /// <summary>
        /// With the default wrapped message format, parameter names such as VendorCode become
        /// element names on the wire, so renaming a parameter here changes what clients must send.
        /// </summary>
        [OperationContract]
        VendorContractDetails GetVendorContract(string VendorCode);

        /// <summary>
        /// The query object travels as a serialized data type, so the fields it exposes are what
        /// callers can filter on; adding or removing its members changes the request schema.
        /// </summary>
        [OperationContract]
        List<BABillEntyGC> GetDocketList(BABillEntyQuery BBQ);

        [OperationContract]
        List<OBLELIN_BA_ServiceTax> GetBAStax(string DocumentDate);

        /// <summary>
        /// This overload and the one taking int? would both map to the operation name
        /// GetBAStaxList, which WCF rejects when the host opens; only one of them may keep the
        /// default name.
        /// </summary>
        [OperationContract]
        List<OBLELIN_BA_ServiceTax> GetBAStaxList(int id);

        /// <summary>
        /// A DataTable's columns are not described by the contract, so callers and the
        /// implementation must agree on column names outside it; WCF also needs the table to have a
        /// TableName before it can serialize it.
        /// </summary>
        [OperationContract]
        DataTable GetVendorServiceNoAndPanNo(string VendorCode);

        /// <summary>
        /// Clients see this operation as GetBAStaxListById, not as an overload, and may send a null
        /// id because the parameter is nullable.
        /// </summary>
        [OperationContract(Name = "GetBAStaxListById")]
        List<OBLELIN_BA_ServiceTax> GetBAStaxList(int? id);

        [OperationContract]
        List<Lannedor_Master_General> GetTDSLedger();

        /// <summary>
        /// The three XML arguments are opaque strings to the contract, so their structure is never
        /// checked at the service boundary, and a caller can send any text.
        /// </summary>
        [OperationContract]
        DataTable Insert_BA_BillEntry_Data(string Xml_PAY_Mst, string Xml_PAY_Det, string Xml_GSTCharges, string EntryType, string Location, string FinYear, string CurrentEmployeeID);

        /// <summary>
        /// LOcation keeps its mixed casing as a wire element name; clients built against this
        /// contract send it spelled exactly so.
        /// </summary>
        [OperationContract]
        DataTable Insert_BillEntry(string Xml_PAY_Mst, string Xml_PAY_Det, string Xml_GST_Det, string EntryType, string LOcation, string BaseYearVal, string FinYear, string CurrentEmployeeID);

        /// <summary>
        /// List results go out as serialized collections, and generated clients may receive them as
        /// arrays rather than List instances.
        /// </summary>
        [OperationContract]
        List<VW_THC_AdvancePayment> PaymentList(AdvancePaymentFilter APF);

        [OperationContract]
        List<lannedor_master_charge> ListCharge(string ChargeType);

        [OperationContract]
        List<VW_THC_BalancePayment> BalancePaymentList(AdvancePaymentFilter APF);

        [OperationContract]
        List<Lannedor_Master_General> GetFTLVehiclefromContract(string VendorCode, string ContractId, string ContractType);

        [OperationContract]
        List<Lannedor_Master_General> LedgerListFromCategory(string Category, string Location, string VehicleNo, string ModuleType);

        /// <summary>
        /// The result is a string rather than a bool, so what a duplicate looks like is set by the
        /// implementation and not by the contract.
        /// </summary>
        [OperationContract]
        string Duplicate_ChqNO(string Chqno, string ChqDate);

        /// <summary>
        /// Netamt is a binary Double, unlike the decimal amounts taken by other operations, so
        /// fractional amounts may not arrive exactly.
        /// </summary>
        [OperationContract]
        string DR_VR_Trn_Halt(Double Netamt, string Trn_date, string FinYear, string Location);

        /// <summary>
        /// This is the only operation that returns a bool; every other check answers with a string
        /// or a DataTable.
        /// </summary>
        [OperationContract]
        bool IsValidDocument(string DocumentNo);

        /// <summary>
        /// Unlike the other insert operations, this one returns a string, so callers cannot read a
        /// result row from it.
        /// </summary>
        [OperationContract]
        string Insert_Advance_Balance_BillEntry_Data(string Xml_PAY_Det, string EntryType, string xmlDocGSTCha, string CurrentBranchCode, string FinYear, string CurrentEmployeeID);

        [OperationContract]
        List<BABillEntyTripSheet> GetTripsheetBySearch(string SearchTerm);

        [OperationContract]
        List<Lannedor_Master_General> GetFuelSlipVehicle();

        [OperationContract]
        List<VendorDetails> GetVendorTypeLedger(string Vendor);

        [OperationContract]
        List<FuelSlipBillEntyTripSheet> GetFuelSlipTripSheet(FuelBillEntyQuery FBE);

        [OperationContract]
        List<POBillEntry> GetPOForBillEntry(FuelBillEntyQuery FBE);

        /// <summary>
        /// SerachTerm is the wire element name as spelled; a client that sends a corrected spelling
        /// would have its value left unbound.
        /// </summary>
        [OperationContract]
        List<lannedor_acctinfo> GetLedgerBySerach(string SerachTerm);

        [OperationContract]
        List<lannedor_acctinfo> GetLedgerByother();

        [OperationContract]
        List<OtherBillEntryLedger> InsertSundryFTLExcel(string xmlDoc);

        [OperationContract]
        List<lannedor_acctinfo> GetLedgerByother_new();

        [OperationContract]
        List<JOBBillEntryDetails> GetJOBForBillEntry(FuelBillEntyQuery FBE);

        /// <summary>
        /// This operation takes the shared query object plus branch and company values as separate
        /// parameters, so those two are not read from the query object.
        /// </summary>
        [OperationContract]
        List<GRNBillEntryDetails> GetGRNForBillEntry(FuelBillEntyQuery FBE, string BRCD, string CompanyCode);

        [OperationContract]
        List<GRNBillEntryDetails> GetPOGRNForBillEntryDetails(string PONo);

        [OperationContract]
        List<GRNBillEntryDetails> GetPOGRNForBillEntry(string PONo);

        /// <summary>
        /// Percentage is a decimal, so the value a caller sends arrives at the implementation
        /// without binary rounding.
        /// </summary>
        [OperationContract]
        List<OblelinChargesHeader> GetGSTDynamicCharges(string DocumentType, string GSTType, decimal Percentage);

        [OperationContract]
        List<FinalizeBillDetails> FinalizeBillList(FinalizeBillQuery FBQ, string FinYear);

        [OperationContract]
        List<JOBBillEntryDetails> GetLoadBillEntry(FuelBillEntyQuery FBE);

        [OperationContract]
        List<JOBBillEntryDetails> GetMonthlyLoadBillEntry(FuelBillEntyQuery FBE);

        /// <summary>
        /// The fully qualified return type must be serializable by WCF's data contract serializer,
        /// or the call fails when the reply is built.
        /// </summary>
        [OperationContract]
        List<TorbeTra.ViewModels.lannedor_acctrans_Model> GetCBSReport();

        [OperationContract]
        List<ConnectivityBillEntryDetails> GetVendorWiseTHCforConnectivityBillEntry(FuelBillEntyQuery FBE, string BaseLocationCode);

        [OperationContract]
        List<BillList> BillEntryListEXE(BillEntryPaymentFilter BEPF, string Fromdate, string Todate, string BillType);

        /// <summary>
        /// This operation and BillEntryListEXE take identical parameters and differ only by
        /// operation name, so a client picks the behavior by which name it calls.
        /// </summary>
        [OperationContract]
        List<BillList> BillEntryList(BillEntryPaymentFilter BEPF, string Fromdate, string Todate, string BillType);

        [OperationContract]
        List<TorbeTra.ViewModels.DNM_DNCancellationList> DebitNoteEntryList(BillEntryPaymentFilter BEPF);

        [OperationContract]
        DataTable GetVendorOutStanding(string VendorCode, string FinYear);

        [OperationContract]
        DataTable Insert_BillEntry_Payment_Data(string Xml_PAY_MST, string Xml_PAY_Det, string EntryType, string BaseLocationCode, string BaseUserName, string BaseFinYear, string Xml_DebitNote);

        /// <summary>
        /// This signature matches Insert_BillEntry_Payment_Data exactly; the two are separate
        /// operations only because their names differ.
        /// </summary>
        [OperationContract]
        DataTable Insert_BillEntry_Payment_Data_Exe(string Xml_PAY_MST, string Xml_PAY_Det, string EntryType, string BaseLocationCode, string BaseUserName, string BaseFinYear, string Xml_DebitNote);

        [OperationContract]
        DataTable Get_BillNo(string Brcd, string date);

        [OperationContract]
        DataTable Insert_Agent_BillEntry(string userName, string brcd, string XML);

        /// <summary>
        /// Each numbered variant is a distinct operation, and the numeric suffix is part of the
        /// published name.
        /// </summary>
        [OperationContract]
        DataTable Insert_lannedor_oct_det_0(string DocNo);

        [OperationContract]
        DataTable Insert_lannedor_oct_det_1(string BillNo);

        [OperationContract]
        DataTable Insert_lannedor_oct_det_2(string OBillNo);

        [OperationContract]
        DataTable Insert_lannedor_oct_det_3(string BillNo, string DocNo, decimal OCtAmount, string ReciptNo, string Reciptdt, decimal Hnd_Declval, string DrpAgent, string BillDate);

        [OperationContract]
        DataTable Insert_lannedor_oct_det_4(string BillNo, string DocNo, decimal OCtAmount, string ReciptNo, string Reciptdt, string DrpAgent, string BillDate);

        [OperationContract]
        DataTable Insert_lannedor_oct_det_5(string DocNo);

        [OperationContract]
        DataTable Insert_lannedor_oct_det_6(string BillNo, string FinYear);

        /// <summary>
        /// Finear and FirstFinear are wire names as spelled and must stay unchanged for existing
        /// callers.
        /// </summary>
        [OperationContract]
        string checkDocketNo(string DockNo, string Finear, string FirstFinear);

        [OperationContract]
        List<Lannedor_Master_General> GeTOctroiVendor(string Prefix);

        [OperationContract]
        DataTable InsertOctroiBillPayment(string BaseLocationCode, string Xml_OctBillHeader, string Xml_OctBillDetail, string BaseFinYear, string Businesstype);

        [OperationContract]
        List<BillEntryPaymentList> Get_VendorBillPaymentListView(string BillNo, string VendorCode, string FromDate, string ToDate, string BaseLocationCode, string VBillNo, string BillType, string BillTyp, string VoucherNo);

        [OperationContract]
        List<TorbeTra.ViewModels.GRNViewPrintList> Get_GRNViewList(string Type, string VendorCode, string FromDate, string ToDate, string GRNCode, string ManualGRNCode);

        [OperationContract]
        List<lannedor_GENERAL_POASSET_HDR> Get_POViewList(string Type, string VendorCode, string FromDate, string ToDate, string GRNCode, string BaseLocationCode);

        [OperationContract]
        DataTable GetSKUItemDetails(string SKUID);

        [OperationContract]
        DataTable GetSKUID();

        [OperationContract]
        DataTable InsertSKUMASTERADD(string XML, string EntryBy, string SKUID);

        [OperationContract]
        DataTable UpdateSKUMASTERADD(string XML, string EntryBy);

        [OperationContract]
        List<lannedor_PO_SKU_Master> GetSKUItemListFromSearch(string Serach);

        [OperationContract]
        List<lannedor_GENERAL_POASSET_HDR> GetPOData(string FilterType, string VendorCode, string FirstDate1, string LastDate1, string POCode, string ManualPO, string BaseLocationCode);

        [OperationContract]
        List<lannedor_GENERAL_POASSET_HDR> GetWOData(string FilterType, string VendorCode, string FirstDate1, string LastDate1, string POCode, string ManualPO, string BaseLocationCode);

        [OperationContract]
        DataTable GetPOAprovalLimit(string UserName);

        /// <summary>
        /// POcodeList carries several codes in one string; the contract does not define the
        /// separator, so the caller and the implementation must agree on it.
        /// </summary>
        [OperationContract]
        DataTable ApprovePO(string POcodeList, string UserName, string approveDate, string POorWo);

        [OperationContract]
        List<lannedor_GENERAL_POASSET_HDR> GETPOForGRNGENERATION(string FromDate, string ToDate, string POCode, string ManualPOCode, string VendCd, string POType, string Approval_YN, string BranchCode, string CompanyCode);

        /// <summary>
        /// This operation takes the same filters as GETPOForGRNGENERATION minus CompanyCode, so any
        /// company filtering is left to the implementation.
        /// </summary>
        [OperationContract]
        List<lannedor_GENERAL_POASSET_HDR> GETPOForGRNGENERATIONForPH(string FromDate, string ToDate, string POCode, string ManualPOCode, string VendCd, string POType, string Approval_YN, string BranchCode);

        [OperationContract]
        List<lannedor_GENERAL_POASSET_det> GetPODetData(string pocode);

        [OperationContract]
        List<lannedor_GENERAL_POASSET_HDR> GetPODetailFromPocode(string pocode);

        [OperationContract]
        DataTable InsertGRN(string Xml_ReqMST, string Xml_ReqDET, string Xml_StkDET, string LocationCode, string finYear, string type);

        [OperationContract]
        DataTable InsertSTNGRNData(string Xml_ReqMST, string Xml_ReqDET, string Xml_StockDET, string BaseLocationCode, string BaseFinYear, string type);

        /// <summary>
        /// NO is an int, so a missing value from the caller binds as zero rather than null.
        /// </summary>
        [OperationContract]
        DataTable CheckExistanceBox(string SKUID, string BaseCompanyCode, int NO);

        [OperationContract]
        string GetPrefix(string ItemCode);

        [OperationContract]
        string GetVenderCodeFromSTN(string STNNO);

        [OperationContract]
        List<BillUnSubmissionModel> Get_BillUnSubmissionList(string BillNo, string VendorName, string BillType, string FromDate, string ToDate, string BaseLocationCode, string VBillNo);

        [OperationContract]
        DataTable BillUnSubmissionSubmit(string billno, string BaseUserName, string VoucherDate);

        [OperationContract]
        List<lannedor_GENERAL_POASSET_HDR> Get_GRNBillEntryList(string FromDate, string ToDate, string GRNCode);

        [OperationContract]
        DataTable GetMRApprovalDT(string FromDate, string ToDate, string MRNo, string FinYear, string BRCD, string CustomeCode);

        /// <summary>
        /// MRApproval and MRRejection share one signature; only the operation called determines
        /// whether the records in XML are approved or rejected.
        /// </summary>
        [OperationContract]
        DataTable MRApproval(string XML, string BRCD, string UserName, string FinYear);

        [OperationContract]
        DataTable MRRejection(string XML, string BRCD, string UserName, string FinYear);

        /// <summary>
        /// Id is a string even though other id parameters in this contract are ints, so no numeric
        /// check happens at the boundary.
        /// </summary>
        [OperationContract]
        List<lannedor_pdchdr> GetPRSDRSAttachedVendorBillEntry(FuelBillEntyQuery FBE, string Id);
    }
}
