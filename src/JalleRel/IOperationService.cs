/*
 * Declares the WCF contract that clients call to reach the operations service. Each method marked
 * OperationContract becomes a remote request-reply operation named after the method. Most
 * arguments are plain strings, including dates, amounts, flags and whole XML payloads, so the
 * format of each string is an agreement between the caller and the implementation that the
 * contract never checks. Replies come back as untyped DataTable or DataSet, as scalars, or as
 * lists of types from JalleRel.Models, TorbeTra.ViewModels, JalleRel.ViewModels and
 * OBLELIN.Models, and WCF must be able to serialize every one of them. The interface holds no
 * state and requires no order of calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using JalleRel.Models;
using TorbeTra.ViewModels;

namespace JalleRel
{
    /// <summary>
    /// ServiceContract sets no Name or Namespace here, so WCF publishes the contract under the
    /// interface name and its default namespace. Renaming the interface therefore changes what
    /// existing client proxies bind to, not just the C# type name.
    /// </summary>
    [ServiceContract]
    public interface IOperationService
    {
        /// <summary>
        /// All ten parameters are strings, so DateFrom, DateTo and MFDate reach the service as
        /// text, and DestinationList and DocketList each arrive as one string however many entries
        /// they hold. The date format and any separator used inside the lists are agreed between
        /// the caller and the implementation; a mismatch still compiles.
        /// </summary>
        [OperationContract]
        List<LoadingSheetDatatable> DocketListForMFGeneration(string BaseLocationCode, string NextStop, string TransferMode, string DateFrom, string DateTo, string DestinationList, string DocketList, string MFDate, string LoadingBy, string RateType);

        [OperationContract]
        List<OBLELIN_Internal_Movement> InternalDocumentListForMFGeneration(string BaseLocationCode, string NextStop, string DateFrom, string DateTo);

        /// <summary>
        /// Returns the same element type, LoadingSheetDatatable, as DocketListForMFGeneration. A
        /// client can pass either result to the same handling code, whether it chose dockets by
        /// filter or by TCNO.
        /// </summary>
        [OperationContract]
        List<LoadingSheetDatatable> DocketListFromLSForMFGeneration(string TCNO);

        /// <summary>
        /// Four separate XML payloads travel as strings next to scalar context such as BaseFinYear
        /// and BaseCompanyCode. The reply is an untyped DataTable whose columns are not fixed by
        /// this contract, so a change in the returned columns breaks clients only at run time.
        /// </summary>
        [OperationContract]
        System.Data.DataTable MFGeneration(string BaseLocationCode, string LsDate, string xmlTCHDR, string xmlTCTRN,string xmlWTDS, string xmlTCTRNIM, string BaseFinYear, string Type, string BaseCompanyCode);

        [OperationContract]
        System.Data.DataTable ListLsForMF(string BaseLocationCode);

        [OperationContract]
        System.Data.DataTable DRSUpdateList(string BaseLocationCode, string DateFrom, string DateTo, string DRSNoList);

        /// <summary>
        /// GetUpdateDRSSummaryList and GetDRSDevelieryList have the same signature, taking DRSNo
        /// and returning vw_DRS_Summary lists. They remain two distinct wire operations, so a
        /// client must call the exact name it needs.
        /// </summary>
        [OperationContract]
        List<vw_DRS_Summary> GetUpdateDRSSummaryList(string DRSNo);

        [OperationContract]
        List<vw_DRS_Summary> GetDRSDevelieryList(string DRSNo);

        /// <summary>
        /// Insert_DRS_Update_Single and InsertUpdateDRS both take an employee code and an XML
        /// string and return bool. A false reply carries no reason, so a caller cannot tell which
        /// part of the payload failed.
        /// </summary>
        [OperationContract]
        bool Insert_DRS_Update_Single(string empcd, string XML);

        /// <summary>
        /// GetUpdateDRSList and GetUpdateSingleDRSList, declared further down, return the same
        /// vw_dockets_for_drs_updation_New element type. Screens built on one list can therefore
        /// reuse their row handling for the other.
        /// </summary>
        [OperationContract]
        List<vw_dockets_for_drs_updation_New> GetUpdateDRSList(string DRSNo, string UnloadBy, string Ratetype, string Brcd);

        [OperationContract]
        List<Lannedor_Master_General> GetDeliveryResion();

        [OperationContract]
        bool InsertUpdateDRS(string empcd, string XML);

        /// <summary>
        /// Nine string filters with no typed dates. Empty or unused filters are still sent as
        /// strings, and how the implementation treats an empty value is not fixed by the contract.
        /// </summary>
        [OperationContract]
        DataTable THCArrivalStockUpdateList(string incomingat, string fromdt, string todt, string thcno, string departedfrom, string vehno, string Dockno, string Type, string TransportMode);

        [OperationContract]
        List<vw_Incoming_THC> GetTHCDetailsObject(string THCNO);

        [OperationContract]
        List<vw_Stock_For_Update> GetStockUpdateObject(string THCNO, string BRCD);

        /// <summary>
        /// With 22 parameters of mixed types, the arrival date travels as DateTime while arrvtm is
        /// a separate string, and Charge, Rate and Amt are decimals. In WCF's default message
        /// format the parameter names and their order make up the request body. Renaming,
        /// reordering or retyping any of them changes the message, so generated client proxies must
        /// be refreshed together with it.
        /// </summary>
        [OperationContract]
        DataTable AddEditTHCArrivalDetails(string thcno, string brcd, DateTime arrvdt, string arrvtm, string seal, string sealstatus, string inremark, string empcd, string latearrival, string openkm, string closekm, string Seal_in_Reason, decimal Charge, decimal Rate, string LoadingBy, string ChargeType, string VendorCode, string VendorName, bool IsMathadi, string SlipNo, decimal Amt,DateTime date);

        [OperationContract]
        DataTable AddEditStockUpdateDetails(string thcno, string brcd, string Xml);

        [OperationContract]
        string GetSealNoDetails(string thc);

        /// <summary>
        /// IsFTLChallan is the only typed flag; DOCTYP and the three detail payloads are strings.
        /// Both the header and the detail data must be serialized by the caller into HDR_DETAILS
        /// and DET_DETAILS before the call.
        /// </summary>
        [OperationContract]
        System.Data.DataTable ChallanEntry(string HDR_DETAILS, string DET_DETAILS, string findetval, string BaseLocationCode, string BaseFinYear, string DOCTYP, string BaseCompanyCode, bool IsFTLChallan);

        [OperationContract]
        List<VendorType> GetVendorType(string RouteMode);

        [OperationContract]
        List<JalleRel.Models.lannedor_Delivery_Zone> GetDeliveryZone(string Location);

        /// <summary>
        /// The Vendors element type is written here with its TorbeTra.ViewModels qualifier and
        /// appears unqualified in the next operation. Both are return types that WCF must serialize
        /// to the client.
        /// </summary>
        [OperationContract]
        List<TorbeTra.ViewModels.Vendors> GetVendorsFromVendorType(string VendorType, string Location, string Username, string documentType);

        [OperationContract]
        List<Vendors> GetVendorsForChallanFromRouteVendType(string RouteMode, string RouteName, string VendType, string Location, string THCType);

        [OperationContract]
        List<lannedor_VEHICLE_HDR> GetVehicleFromVendor(string VendorType, string Vendor);

        [OperationContract]
        List<Routes> GetRouteFromRouteType(string RouteType, string Location, string IsEmpty);

        [OperationContract]
        List<Tripsheet> GetTripsheetFromVehicle(string VehicleNo);

        [OperationContract]
        List<VehicleType> GetVehicleTypeFromVehicle(string VehicleNo);

        /// <summary>
        /// Shares the route, vendor and location filter set with
        /// GetVendorsForChallanFromRouteVendType and adds VehicleNo, VendorCode and THCType. A
        /// client typically already holds these values from the vendor lookup before asking for
        /// vehicle types.
        /// </summary>
        [OperationContract]
        List<VehicleType> GetVehicleTypesForChallanFromRouteVendType(string VehicleNo, string RouteMode, string RouteName, string vendor_type, string VendorCode, string Location, string THCType);

        [OperationContract]
        List<AssignAssetBranchWise> GetBranchWiseTablet(string AsOnDate, string BrachCode,string type,string assetCode,string EmpCode);

        [OperationContract]
        List<FTLType> GetFTLTypeFromVehicle(string VehicleNo);

        [OperationContract]
        List<vw_Vehicles> GetVehicleDetails(string VehicleNo);

        [OperationContract]
        List<vw_Vehicles> GetVehicleStartKM(string VehicleNo);

        [OperationContract]
        List<Drivers> GetDriverDetailsFromTripsheet(string TripsheetNo);

        [OperationContract]
        List<Lannedor_Master_General> GetAirport(string Location);

        [OperationContract]
        List<Lannedor_Master_General> GetFlights(string AirLine,string Airport);

        /// <summary>
        /// The scheduled time comes back as a string, not a DateTime or TimeSpan, so the caller
        /// must parse it. The contract gives no format for that text.
        /// </summary>
        [OperationContract]
        string GetFlightSchTime(string Flight, string Airport);

        [OperationContract]
        List<TorbeTra.ViewModels.BookedBy> GetBookcedBy(string BookcedByTYpe,string Location,string Username);

        /// <summary>
        /// GCFilter is a complex argument, so WCF serializes the whole object into the request.
        /// Every member it carries must be serializable, and changes to its shape affect this
        /// operation's message.
        /// </summary>
        [OperationContract]
        List<PRSDRSGC> GetDocketListfromPRSDRS(GCFilter GC, string Location);

        [OperationContract]
        List<MFDetails> GeMFListFromRoute(string Route,string IsBCProcess);

        [OperationContract]
        List<ChallanCharges> GetChargesDetails(string ChargeType);

        [OperationContract]
        List<RouteSchedule> GetRouteScheduleDetails(string RouteCode, string DatDay, string DatTime);

        /// <summary>
        /// Returns a DataSet, so several tables can come back in one reply. Which table holds what,
        /// and in what order, is known only to the implementation and its callers, not to this
        /// contract.
        /// </summary>
        [OperationContract]
        DataSet GetContractDetails(string THCTYPE,string VendorCode, string RouteCode,string RouteMODE, string FTL_Type,string Vehicle, string From_City, string To_City);

        /// <summary>
        /// Takes the same RouteCode argument as StandardContractAmount further down, but this one
        /// returns a decimal while that one returns a string. The two replies need different
        /// handling on the client.
        /// </summary>
        [OperationContract]
        decimal GetStandardContract(string RouteCode);

        [OperationContract]
        DataTable Get_ODA_Docket_Charges(string Dockno, int Type);

        [OperationContract]
        List<JalleRel.Models.lannedor_location> GetDestinationLocations(string Prefix);

        [OperationContract]
        List<JalleRel.Models.lannedor_location> GetDestinationLocations_With_HQTR(string Prefix);

        /// <summary>
        /// GetStep1Details takes only a location and returns Step1Model. GetStep2Details receives
        /// its input as a single XML string and returns Step2Model.
        /// </summary>
        [OperationContract]
        Step1Model GetStep1Details(string Location);

        [OperationContract]
        Step2Model GetStep2Details(string strXML);

        /// <summary>
        /// The date is returned as text rather than DateTime, so any comparison or arithmetic on
        /// the client first needs parsing in the agreed format.
        /// </summary>
        [OperationContract]
        string GetServerDate();

        [OperationContract]
        List<QuickDocketBalancecharges> GetDocketChargesDetails(string Dockno);

        [OperationContract]
        List<QuickDocketBalancecharges> GetDocketChargesDetailsForquotation(string TransportType);

        [OperationContract]
        List<lannedor_custcontract_servicecharges> GetContractServiceChargessDetails(string ContractId, string TransType);

        /// <summary>
        /// The argument and the return value share a type. Because WCF serializes the argument,
        /// changes the service makes to it never reach the caller's original object; only the
        /// returned ContractKeys carries them. The same holds for GetFOVCharge and GetServiceTax
        /// below.
        /// </summary>
        [OperationContract]
        ContractKeys ExecuteContractLocationFreight(ContractKeys ckeys);

        [OperationContract]
        FOVCharge GetFOVCharge(FOVCharge fov);

        [OperationContract]
        DocketServiceTax GetServiceTax(DocketServiceTax dst);

        [OperationContract]
        DataTable CheckCustomerOutstandingForDocketEntry(string LocationCode, string CustomerCode,decimal DKTTotal);

        [OperationContract]
        string GetBACode(string dockno);

        [OperationContract]
        double GetFTLMaxCapacity(string ftltype);

        /// <summary>
        /// Takes three doubles and returns one. As a remote operation, each call is a full service
        /// round trip, so calling it once per row multiplies network calls by the number of rows.
        /// </summary>
        [OperationContract]
        double GetProRataCharge(double freightcharge, double chargedweight, double maxcapacity);

        /// <summary>
        /// The time of day is split into int hours and int minutes, and the result is an int count
        /// of days. GetLocationCutoffDays takes the same inputs without contractid.
        /// </summary>
        [OperationContract]
        int GetContractCutoffDays(string contractid, string loccode, int hours, int minutes, string transmode);

        [OperationContract]
        int GetLocationCutoffDays(string loccode, int hours, int minutes, string transmode);

        [OperationContract]
        int GetODADays(string contractid, string cityname, double chargedweight, long pkgsno);

        /// <summary>
        /// DateTime goes in and DateTime comes out, with loccode and the bool flag_rec as the only
        /// other inputs. The caller must use the returned value, since the argument is a serialized
        /// copy.
        /// </summary>
        [OperationContract]
        DateTime AddHolidaysToEDD(DateTime dt, string loccode, bool flag_rec);

        [OperationContract]
        DataTable GetStandardCharges(string strXMLCharges);

        [OperationContract]
        DataTable Get_SpecialHandlingCharge(string PKGS, string ACTUWT, string ContractID);

        /// <summary>
        /// CheckDocketNo and GetRedeliveryCharges each return one Lannedor_Master_General object
        /// rather than a list. Any status or amount they report has to fit that model's members.
        /// </summary>
        [OperationContract]
        Lannedor_Master_General CheckDocketNo(string dockno ,string loccode, string Username, string type);

        [OperationContract]
        Lannedor_Master_General GetRedeliveryCharges(string dockno, string ContractId,string ACTUWT);

        /// <summary>
        /// IsAvailableDocket, IsSerialDocket and IsVoidDocument answer with a bare bool. A false
        /// reply cannot say why, so callers that need a reason must get it from another operation.
        /// </summary>
        [OperationContract]
        bool IsAvailableDocket(string dockno, string loccode);

        [OperationContract]
        bool IsSerialDocket(string dockno);

        [OperationContract]
        bool IsVoidDocument(string dockno, string doctype);

        [OperationContract]
        DataTable Get_Pincode_Matrix_CHarges(string PinCode);

        [OperationContract]
        DataTable Get_Pincode_Matrix_Rate(decimal KM_From_Location, decimal CHRGWT);

        [OperationContract]
        DataTable GetEwayBillDetails(string EwayBill);

        [OperationContract]
        DataTable ListOFTHCDepartures(string BaseLocationCode, string THCNo, string MFNo, string DockNo, string FromDate, string ToDate);

        [OperationContract]
        DataTable Get_THC_For_Departure_Summary(string THCNO, string baseloction);

        [OperationContract]
        DataTable Get_MF_For_OutgoingTHC(string THCNO);

        /// <summary>
        /// Like the arrival operation, departure takes a DateTime deptdt and a separate string
        /// depttm. Per-consignment data goes in through the xmlTC string, and the reply is an
        /// untyped DataTable.
        /// </summary>
        [OperationContract]
        DataTable Usp_do_THC_Departure(string thcno, DateTime deptdt, string depttm, string sealno, string outremark, string empcd, string brcd, string xmlTC);

        [OperationContract]
        DataTable get_ListOFSingleCNoteUpdat(string DOCKNO);

        [OperationContract]
        DataTable get_ListOFCNoteUpdat(string DOCKNO, string baselocation);

        [OperationContract]
        List<vw_dockets_for_drs_updation_New> GetUpdateSingleDRSList(string DOCKNO,string DRSCode);

        [OperationContract]
        List<vw_Master_General> GetSingleDRSResion();

        [OperationContract]
        List<vw_Master_General> GetDeliveryControlLoc();

        [OperationContract]
        string GetDKTStatusForSingleCNotUpdate(string dockno);

        [OperationContract]
        DataTable usp_Generate_PO_Asset_Details(string Xml_POASSET_HDR_Detail,  string Xml_PO_Detail, string FinalYear);

        /// <summary>
        /// OBLELIN.Models has no using directive in this file, so every type from it is written
        /// fully qualified. Removing the qualifier would fail to compile unless that namespace is
        /// imported.
        /// </summary>
        [OperationContract]
        List<OBLELIN.Models.lannedor_GENERAL_WorkASSET_HDR> GetVenderListSearch(string Serach);

        /// <summary>
        /// dtUnitType and the tyre lookups that follow take no parameters and return untyped
        /// DataTables, so their columns are fixed only by the implementation.
        /// </summary>
        [OperationContract]
        DataTable dtUnitType();

        [OperationContract]
        DataTable Get_GeneralAsset(string MatCat,string FabricSheet);

        [OperationContract]
        DataTable GetTyreModel();

        [OperationContract]
        DataTable GetTyreMFG();

        [OperationContract]
        DataTable GetTyreSize();

        [OperationContract]
        DataTable GetTyreType();

        [OperationContract]
        DataTable GetSpareParts(string MatCat);

        [OperationContract]
        DataTable Get_StationaryAsset(string MatCat);

        [OperationContract]
        DataTable Get_FixAsset();

        [OperationContract]
        string WorkOrder_Done(string fin_year, string PONO);

        [OperationContract]
        DataTable POFROMsrno();

        /// <summary>
        /// Shares its first three payload parameters with usp_Generate_PO_Asset_Details and adds
        /// terms_condition. Both are separate operations, so a client must choose one by name.
        /// </summary>
        [OperationContract]
        DataTable POGenerationWithSerilaNo(string Xml_POASSET_HDR_Detail,string Xml_PO_Detail, string FinalYear, string terms_condition);

        /// <summary>
        /// GetPOData, GetWOData and GetDataForPOEdit take the same seven filters and return the
        /// same OBLELIN.Models list type. The last one names its manual number parameter ManualPONo
        /// instead of ManualPO, and that name is part of its message.
        /// </summary>
        [OperationContract]
        List<OBLELIN.Models.lannedor_GENERAL_POASSET_HDR> GetPOData(string FilterType,string VendorCode,string FirstDate1,string LastDate1,string POCode, string ManualPO, string BaseLocationCode);

        [OperationContract]
        List<OBLELIN.Models.lannedor_GENERAL_POASSET_HDR> GetWOData(string FilterType, string VendorCode, string FirstDate1, string LastDate1, string POCode, string ManualPO, string BaseLocationCode);

        [OperationContract]
        DataTable GetPOAprovalLimit(string UserName);

        /// <summary>
        /// The PO codes to approve arrive as one string, POcodeList, and POorWo is a string, so the
        /// separator and the accepted values are set between the caller and the implementation.
        /// </summary>
        [OperationContract]
        DataTable ApprovePO(string POcodeList,string UserName,string approveDate,string POorWo);

        [OperationContract]
        List<OBLELIN.Models.lannedor_GENERAL_POASSET_HDR> GetDataForPOEdit(string FilterType, string VendorCode, string FirstDate1, string LastDate1, string POCode, string ManualPONo, string BaseLocationCode);

        [OperationContract]
        DataTable GetPODetails(string POCode);

        [OperationContract]
        DataTable GetPODetDetails(string POCode);

        [OperationContract]
        DataTable GetSKUPOUpdate(string XML1, string XML2, string EntryBy, string terms_condition, string remarks, string Specification, string PaymentTerms);

        [OperationContract]
        List<JalleRel.Models.lannedor_BILLMST> GetBillForSubmission(TorbeTra.ViewModels.BillingFilterViewModel model,string Loccode, string CompanyCode, string UserID,string Finyear);

        [OperationContract]
        DataTable SubmissionDone(string XMLStr, string BSUBEMPCD, string BILLSUBTO, string SUBTOTEL, string SubDate, string Location, string CompanyCode);

        [OperationContract]
        List<JalleRel.Models.lannedor_CUSTHDR> GetCustomerListFromSearch(string Serach);

        [OperationContract]
        List<JalleRel.Models.lannedor_BILLMST> GetBillForCollection(TorbeTra.ViewModels.BillingFilterViewModel model, string Loccode, string CompanyCode, string UserID, string BaseFinYear, string CurrCurrFinYear);

        [OperationContract]
        DataTable CollectionDone(string GenXml, string Xml_Chq_Det, string Xml_BillMR_DET, string Xml_MRHDR, string BaseFinYear, string Location, string CompanyCode, string UserId);

        [OperationContract]
        List<JalleRel.Models.lannedor_acctinfo> GetSecurityLedger(string Branch);

        [OperationContract]
        List<JalleRel.Models.lannedor_acctinfo> GetTDSLedger(string Branch);

        [OperationContract]
        List<JalleRel.Models.Lannedor_Master_General> Get_Bill_Type_List();

        [OperationContract]
        List<JalleRel.Models.lannedor_BILLMST> GetBillCollection_FromBillNo(string BillNo);

        /// <summary>
        /// Despite being a check, the reply is a string rather than a bool. Callers must compare it
        /// against whatever text the implementation returns.
        /// </summary>
        [OperationContract]
        string Duplicate_BillNO_Check(string BILLNO);

        [OperationContract]
        string GetLocation(string lococde);

        /// <summary>
        /// Collection_Process_old and Collection_Process are both exposed. Their signatures differ
        /// only by the trailing BillColType1 string, so a client calls whichever name matches the
        /// argument list it builds.
        /// </summary>
        [OperationContract]
        DataTable Collection_Process_old(string MR_Location, string Xml_Dkt_Bill, string Xml_Chq_Det, string Xml_BillMR_DET, string Xml_MRHDR, string FinYear, string EntryBy, string BillColType, string BillColType1);

        [OperationContract]
        DataTable Collection_Process(string MR_Location, string Xml_Dkt_Bill, string Xml_Chq_Det, string Xml_BillMR_DET, string Xml_MRHDR, string FinYear, string EntryBy, string BillColType);

        [OperationContract]
        DataTable InsertmanualDebitCreditVoucher(string XML, string XMLArticle);

        [OperationContract]
        List<JalleRel.Models.lannedor_acctinfo> GetTDSSectionList();

        [OperationContract]
        List<JalleRel.Models.lannedor_acctinfo> GetTDSSectionList_NewPortal(string BRCD, string UserName, string Type);

        [OperationContract]
        DataTable GetCostTypeFromAccountCode(string AccountCode);

        [OperationContract]
        DataTable GetAccountCodeisValidorNot(string AccountCode, string CodeType);

        [OperationContract]
        List<JalleRel.Models.lannedor_CUSTHDR> GetCustomerUserVehicleDriverListFromSearch(string Serach, string Type);

        [OperationContract]
        List<JalleRel.Models.lannedor_acctinfo> GetAccountCodeListFromSearch(string Serach);

        /// <summary>
        /// The amount ToTAMT and the financial-year values are strings. DR_VR_Trn_Halt, declared
        /// further down, takes a similar set in a different order with different names, so the two
        /// cannot be swapped without changing the arguments.
        /// </summary>
        [OperationContract]
        DataTable GetDR_VR_Trn_Halt(string ToTAMT, string BaseLocationCode, string FIN_Start, string fin_year, string BaseCompanyCode);

        [OperationContract]
        DataTable GetContraVoucherSubmit(string Xml_Acccode_Details, string Xml_Other_Details);

        [OperationContract]
        DataTable GetLedgerAccountFromPaymode(string Paymode);

        [OperationContract]
        DataTable InsertJournalVoucher(string XML, string XMLArticle);

        [OperationContract]
        DataTable InsertMJV(string XML, string XMLArticle);

        [OperationContract]
        DataTable InsertSpecialCostVoucher(string XML, string XMLArticle);

        [OperationContract]
        DataTable GetChequeNoDuplicateorNot(string ChequeNo, string ChequeDate);

        /// <summary>
        /// PaymentAmount is the only typed value; the cheque data, the dates and the
        /// ChqueEntry_YN_14 flag are all strings whose format the caller must match.
        /// </summary>
        [OperationContract]
        DataTable GetAdviceGenerationSubmit(string AdviceDt, string AdviceType, string RaisedOn, string RaisedBy, decimal PaymentAmount, string reason, string PayMode, string enclosed, string BaseFinYear, string AdvGenByCd, string fromAcccode, string ChequeNo, string ChequeDate, string ChqueEntry_YN_14, string COMPANY_CODE,string Adviceno);

        /// <summary>
        /// Unlike most list operations here, this one and GetAdviceCancellationList take their date
        /// range as DateTime. Client code must build real DateTime values instead of formatted
        /// strings.
        /// </summary>
        [OperationContract]
        List<OBLELIN.Models.LANNEDOR_Advice_Hdr> GetAdivceAcknowledgementList(DateTime datefrom, DateTime dateto, string Adviceno, string raisedon, string transtable, string CompanyCode);

        [OperationContract]
        DataTable GetAdviceAcknowledgementSubmit(string Adviceno, string EntryBy, string accdate1, string BaseLocationCode, string BaseLocationCode1, string EntryBy1, string Toacccode, string accdatedp, string Year);

        [OperationContract]
        List<OBLELIN.Models.LANNEDOR_Advice_Hdr> GetAdviceCancellationList(DateTime FromDate, DateTime ToDate,string VoucherNo);

        [OperationContract]
        DataTable GetAdviceCancellationSubmit(string entryby, DateTime Cancel_Date, string Cancel_Reason, string Adviceno,string BaseFinancialYear);

        /// <summary>
        /// GetRebateRate returns a double. getServicetaxrate returns a decimal, and
        /// GetServiceTaxRate, declared further down, returns a DataTable. The last two names differ
        /// only in letter case, so callers must use the exact name.
        /// </summary>
        [OperationContract]
        double GetRebateRate(DateTime date);

        [OperationContract]
        decimal getServicetaxrate();

        [OperationContract]
        DataTable GetChequeDetail(string Chqno, string ChqDate);

        [OperationContract]
        DataTable checkBounceDetail(string Chqno, string ChqDate);

        [OperationContract]
        List<TorbeTra.ViewModels.Cheque_det> ListChqBounceDocument(string Chqno, string ChqDate);

        [OperationContract]
        List<TorbeTra.ViewModels.Cheque_det> ListChqDetail(string Chqno, string ChqDate);

        [OperationContract]
        List<TorbeTra.ViewModels.Cheque_det> ListChqDeposit(string Chqno, string ChqDate,string fin_year);

        /// <summary>
        /// Chq_Bounce_Updation and Chq_Reoffer_Updation1 have identical parameter lists and both
        /// return a string status.
        /// </summary>
        [OperationContract]
        string Chq_Bounce_Updation(string Chqno, string ChqDate, string BounceDate, string UserName, string FinYear, string SubYear);

        [OperationContract]
        string Chq_Reoffer_Updation1(string Chqno, string ChqDate, string BounceDate, string UserName, string FinYear, string SubYear);

        [OperationContract]
        List<JalleRel.Models.lannedor_location> BankLocationList(string branchCode);

        [OperationContract]
        List<JalleRel.Models.lannedor_location> RoLocationList(string Ro);

        [OperationContract]
        List<JalleRel.Models.lannedor_location> LocationROWiseBANKList(string Code,string branchCode);

        [OperationContract]
        string getAccountDesc(string ATableName, string Code);

        [OperationContract]
        DataTable gettranjaction(string transTable, string Bankcode,string Fromdate);

        [OperationContract]
        DataTable getopening(string openTable, string Bankcode);

        [OperationContract]
        DataTable getTotal_transactional(string transTable, string Bankcode, string Fromdate,string Todate);

        [OperationContract]
        List<TorbeTra.ViewModels.lannedor_acctrans_Model> GetAccountTranCreaditList(string transTable, string Bankcode, string Fromdate, string Todate, string TranType,string ChequeNo, string compayCode);

        [OperationContract]
        List<TorbeTra.ViewModels.lannedor_acctrans_Model> GetAccountTranDebitList(string transTable, string Bankcode, string Fromdate, string Todate, string TranType, string ChequeNo, string compayCode);

        /// <summary>
        /// srno is the only decimal among otherwise string inputs. UpdateBankReModule_06_07 drops
        /// transTable and srno, and UpdateBankReModule_det keeps only the cheque number and date.
        /// </summary>
        [OperationContract]
        DataTable UpdateBankReModule(string transTable, string clearDate, string commet, decimal srno, string chkno, string chqdate, string ChqIssueddate);

        [OperationContract]
        DataTable UpdateBankReModule_06_07(string clearDate, string commet, string chkno, string chqdate,string ChqIssueddate);

        [OperationContract]
        DataTable UpdateBankReModule_det(string chkno, string chqdate);

        [OperationContract]
        List<TorbeTra.ViewModels.lannedor_acctrans_TDS_Model> GetTDSReconlicationList(string VR, string MR, string Fromdate, string Todate,string CustNo);

        [OperationContract]
        DataTable AddTDSReclocation(string FileName, string ReceiveDate, string SRNO);

        /// <summary>
        /// Takes DateTime bounds alongside string filters such as RO, LO and BillType, and returns
        /// typed OctroiFinalizationBill rows rather than a DataTable.
        /// </summary>
        [OperationContract]
        List<TorbeTra.ViewModels.OctroiFinalizationBill> GetOctrioFizaBillList(DateTime FromDate, DateTime ToDate, string PartyCode, string DocketNo,string FinYear, string hidType, string RO, string LO,string BillType);

        [OperationContract]
        DataTable AddOctroiBill(string BillType, string  OctroiBill, string Finyear);

        [OperationContract]
        string Tracking_Report_Name(string Type);

        [OperationContract]
        List<lannedor_pdchdr> GetPRSData(string PRSNo, string TYP);

        [OperationContract]
        DataTable GetServiceTaxRate();

        [OperationContract]
        DataTable Duplicate_ChqNO(string Chqno, string ChqDate);

        [OperationContract]
        DataTable DR_VR_Trn_Halt(string Brcd, string Trn_date, string FIN_Start, string fin_year, string Netamt);

        [OperationContract]
        List<JalleRel.Models.lannedor_CUSTHDR> GetCustmer_Type(string CUSTCD, string CUSTType);

        [OperationContract]
        List<JalleRel.Models.lannedor_CUSTHDR> GetCustmer(string CUSTCD);

        [OperationContract]
        string ManualVouchersRule(string Ruletype);

        [OperationContract]
        DataTable FindOutSystemAccountCode(string CompanyCode, string BranchCode);

        [OperationContract]
        bool CheckLocation(string LocCode);

        [OperationContract]
        string NextVoucherno(string loccode, string finyear);

        [OperationContract]
        List<JalleRel.Models.lannedor_CUSTHDR> GetCustomerListFromSearch_BranchWise(string Serach, string Location);

        [OperationContract]
        List<JalleRel.Models.lannedor_CUSTHDR> GetCustomerUserVehicleDriverListFromSearch_BranchWise(string Serach, string Type, string Location);

        [OperationContract]
        string CheckEditDocketAvilable(string XMLDocket);

        [OperationContract]
        List<OBLELIN.Models.LanneDor_Master_Docket> Get_master_docket(string dockno);

        [OperationContract]
        List<OBLELIN.Models.LanneDor_Master_Docket_Invoice> GetDocketInvoice(string dockno);

        [OperationContract]
        List<OBLELIN.Models.LanneDor_Master_Docket_Charges> GetFinEditStep4(string dockno);

        [OperationContract]
        List<JalleRel.Models.lannedor_THC_SUMMARY> GetTHCEditList(string FromDate, string ToDate, string THCNo, string FinYear, string Type);

        [OperationContract]
        List<JalleRel.Models.lannedor_THC_SUMMARY> GetPDCEditList(string FromDate, string ToDate, string THCNo, string FinYear, string Type, string BaseLocationCode);

        [OperationContract]
        List<JalleRel.Models.lannedor_THC_SUMMARY> GetTHCEditDetail(string THCNo);

        [OperationContract]
        List<JalleRel.Models.lannedor_THC_SUMMARY> GetPDCEditDetail(string THCNo);

        [OperationContract]
        string StandardContractAmount(string RouteCode);

        [OperationContract]
        List<JalleRel.Models.lannedor_THC_SUMMARY> GetTHCCharge(string THCNo);

        [OperationContract]
        List<JalleRel.Models.lannedor_master_charge> GetchargeCodeList();

        [OperationContract]
        string UpdateFINDET(string findetval, string THCNo);

        /// <summary>
        /// UpdateTHCSUMMARY and UpdatePDCSUMMARY share one signature: decimal amounts, string
        /// payment dates, and a HidEditedFiled string that is passed through unchanged. Only the
        /// operation name decides which one the service runs.
        /// </summary>
        [OperationContract]
        string UpdateTHCSUMMARY(decimal Contamt, decimal Advamt, string Advamtpdat, string Balamtpdat, string HidEditedFiled, string THCNo);

        [OperationContract]
        string UpdatePDCSUMMARY(decimal Contamt, decimal Advamt, string Advamtpdat, string Balamtpdat, string HidEditedFiled, string THCNo);

        [OperationContract]
        DataTable PRSArrivalList(string fromdt, string todt, string DocNo, string UnloadBy, string RateType, string BaseLocationCode);

        [OperationContract]
        List<TorbeTra.ViewModels.PRSArrivalsDetailViewModel> GetPDCDetailsObject(string PDCNO, string RateType, string UnloadBy, string BaseLocationCode);

        /// <summary>
        /// Mixes an XML string, PRS_DETAILS, with a serialized view model, PRSAVM. The reply is a
        /// DataSet, so the caller must know which table holds which result.
        /// </summary>
        [OperationContract]
        DataSet UpdatePRSArrival(string PRS_DETAILS, TorbeTra.ViewModels.PRSArrivalsViewModel PRSAVM, string UserId);

        [OperationContract]
        List<JalleRel.ViewModels.POGRNGenerationDetails> GetPOGRNGeneration(JalleRel.ViewModels.FuelBillEntyQuery FBE, string CompanyCode);

        [OperationContract]
        List<JalleRel.ViewModels.POGRNGenerationDetails> GetGRNGenerationDetails(string PONo);

        [OperationContract]
        string CheckTyreNowithManufacturer(string TyreNo,string MFGID);

        [OperationContract]
        List<JalleRel.ViewModels.POGRNGenerationDetails> GetIteamCode();

        [OperationContract]
        List<JalleRel.ViewModels.POBillEntry> GRNGenerationReAssignList(JalleRel.ViewModels.FuelBillEntyQuery FBE);

        [OperationContract]
        DataTable InsertGRNGenerationReAssign(string XML1,string BaseLocationCode, string UserName, string Baseyear, string SKUID);

        [OperationContract]
        List<JalleRel.ViewModels.POBillEntry> GetGRNGenerationList(JalleRel.ViewModels.FuelBillEntyQuery FBE);

        [OperationContract]
        DataTable InsertGRNGenerationAssign(string XML1, string BaseLocationCode, string UserName, string Baseyear, string SKUID);

        [OperationContract]
        List<JalleRel.Models.OBLELIN_FixAssetType> Get_GRNASSIGNREASSIGNVIEWPRINPrintListView(string DocumentNo, string FromDate , string ToDate , string TYPE);

        [OperationContract]
        DataTable GetPOAdvancData(string PONo, string FromDate , string ToDate);

        [OperationContract]
        DataTable ChecPONo(string PoNo);

        /// <summary>
        /// Takes 14 parameters: amounts as decimals, ChequeDate as a string, and cheque rows again
        /// as XML in XML_Chq_Det. Every name and position is part of the message clients must send.
        /// </summary>
        [OperationContract]
        DataTable sp_Insert_PurchseOrderDetail_For_Advance_Payment(string pocode, decimal PO_AMOUNT, decimal PO_advamt, decimal pendamt, decimal ChequeAmount,decimal CashAmount, string ChequeDate, string PaymentMode, string ChequeNo, string BankLedger, string CashLedger, string BaseUserName, string BaseFinYear, string XML_Chq_Det);

        [OperationContract]
        DataTable GetPDCRatePerGram(string BranchCode, string VehicleType, string UserName,string PDCType);

        [OperationContract]
        DataTable GetPRQHistoryDT(string FromDate, string ToDate, string PRQNo, string CustCode, string Driver, string Super, string LocCode, string Status, string CompanyCode,string Type);

        [OperationContract]
        DataTable SubmitPRQ(string XML, string FinYear, string UserName ,string CompanyCode, string BRCD,string Type);

        [OperationContract]
        DataTable SubmitPRQRequest(string xmlDoc1, string BRCD, string UserName, string FinYear,string Type);

        [OperationContract]
        DataTable GetOriginStateCodeDocket(string Paybase, string ORGNCD, string PartyCode, string DestCD,string UserName, string Location);

        [OperationContract]
        List<JalleRel.Models.lannedor_BILLMST> GetBillForDebitNote(string vendorCode);

        [OperationContract]
        string InsertDebitNoteDetails(string Xml_Mst_Details, string Xml_Det_Details, string xmlDocGSTCha);

        [OperationContract]
        DataTable DocketHOVerificationSubmit(string DocumentNo, string BaseUserName);

        [OperationContract]
        List<OBLELIN.Models.LanneDor_Master_Docket> GetDocketForHOVerification(TorbeTra.ViewModels.BillingFilterViewModel model);

        [OperationContract]
        DataTable Internal_Movement_Insert(string XML1, string BRCD, string UserName, string basefinyear, string BaseCompanyCode);

        /// <summary>
        /// Accepts two XML payloads at once, PRQXML and QuickDocketXML, and returns a DataSet. One
        /// call can therefore carry both document kinds and report several result tables.
        /// </summary>
        [OperationContract]
        DataSet SubmitHoldDocketSeries(string PRQXML, string QuickDocketXML, string BRCD, string UserName,  string FinYear, string CompanyCode, string Type);

        /// <summary>
        /// The same LanneDor_Master_Docket_List type serves as the filter argument and as the
        /// element type of the returned list, as it does in EDocketViewList.
        /// </summary>
        [OperationContract]
        List<TorbeTra.ViewModels.LanneDor_Master_Docket_List> GetEDocketApprovedList(TorbeTra.ViewModels.LanneDor_Master_Docket_List WMD, string Location,string BaseUserName);

        [OperationContract]
        string EDocketApprovedNO(string dockno, string Username, string type, string CancelComment);

        [OperationContract]
        DataTable GetEDocketCompletionListDT(string FromDate, string ToDate, string DOCKNO, string PARTY_CODE, string BaseLocationCode, string BaseCompanyCode);

        [OperationContract]
        List<TorbeTra.ViewModels.LanneDor_Master_Docket_List> EDocketViewList(TorbeTra.ViewModels.LanneDor_Master_Docket_List WMD, string Location);

        [OperationContract]
        DataTable USPGETCHEQUEDETAILS(string cheqno, string Cheqdate);

        [OperationContract]
        List<TorbeTra.ViewModels.CHQ_Register_Details_DET> GETCHEQLIST(string cheqno, string cheqdate);

        [OperationContract]
        string CNoteReBookProcessList(string Cnote, string Branch);

        [OperationContract]
        DataSet GetRebookDocketDetails(string DockNo,string BranchType);

        [OperationContract]
        List<TorbeTra.ViewModels.EwayBillUpdatePartB> GetEwayBillList(string DocNo,string TCNo);

        [OperationContract]
        DataTable InsertPartBOutput(string Xml, string DocNo,string tcno);

        [OperationContract]
        List<TorbeTra.ViewModels.Cheque_det> ListCashMRDocument(string MRNo);

        [OperationContract]
        string CashMRCancellation(string MRNo, string UserName, string FinYear);

        /// <summary>
        /// Takes no arguments and returns a string, so everything it acts on is decided on the
        /// service side.
        /// </summary>
        [OperationContract]
        string TokenDateExtende();

        /// <summary>
        /// InsertCreditNoteDetails and InsertITCNoteDetails share one signature of two XML strings
        /// and return a string result. Unlike InsertDebitNoteDetails, they take no separate detail
        /// payload.
        /// </summary>
        [OperationContract]
        string InsertCreditNoteDetails(string Xml_Mst_Details, string xmlDocGSTCha);

        [OperationContract]
        string InsertITCNoteDetails(string Xml_Mst_Details, string xmlDocGSTCha);

        [OperationContract]
        string GetITCAcccode(string BillNo);

        /// <summary>
        /// WithCreditNote is a typed bool, while BillNo and PTMSCD are strings. The reply is a
        /// typed CreditNoteModel list from JalleRel.ViewModels.
        /// </summary>
        [OperationContract]
        List<JalleRel.ViewModels.CreditNoteModel> GetCreateNoteForCollection(string BillNo, bool  WithCreditNote, string PTMSCD);

        [OperationContract]
        string InsertCartoonBoxNO(string xmlDocCartoonBox, string EntryBy);

        [OperationContract]
        DataTable GetCoLoaderCharges(string VendorCode, string TransMode, string FromCity, string ToCity, decimal Amt);

        [OperationContract]
        DataTable CheckCustomerDocketNo(string dockno, string Username);

        [OperationContract]
        List<JalleRel.Models.OBLELIN_Internal_Movement> GetFMDIMList(string BaseLocationCode);

        /// <summary>
        /// Takes a single master-details XML string and returns a string, like the other Insert
        /// operations that report their outcome as text.
        /// </summary>
        [OperationContract]
        string InsertITCSetupDetails(string Xml_Mst_Details);
    }
}
