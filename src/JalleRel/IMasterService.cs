/*
 * Declares the WCF service contract through which clients reach master data, mappings, user and
 * module rights, fleet, document-series and accounting operations; the implementing service class
 * must supply every member. Results come back in three shapes: typed lists or single objects from
 * the imported model namespaces, ADO.NET DataTable or DataSet results, and bare bool or string
 * replies. Most write operations take their rows as an XML string, plus a free-text mode flag and
 * the acting user name, so the caller builds the XML and the service interprets it. The contract
 * asks for no session and marks no operation as initiating or terminating, so each call stands
 * alone at this level.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using JalleRel.Models;
using JalleRel.ViewModels;
using OBLELIN.Models;
using TorbeTra.ViewModels;

namespace JalleRel
{
    /// <summary>
    /// With no Name or Namespace given, the interface name becomes the contract name under WCF's
    /// default namespace. Only members marked [OperationContract] are exposed. Each operation name
    /// becomes part of its SOAP action and each parameter name becomes a message element, so
    /// renaming or reordering either changes the wire contract for every existing client proxy.
    /// </summary>
    [ServiceContract]
    public interface IMasterService
    {
        /// <summary>
        /// The DataTable's columns are not fixed by the contract, so callers must read them by name
        /// from the reply. WCF can serialize a DataTable only when its TableName is set. All five
        /// arguments, including the year, travel as text with no conversion.
        /// </summary>
        [OperationContract]
        DataTable GetExcelData(string MethodName, string BaseUserName, string BaseCompanyCode, string BaseLocationCode, string BaseYearVal);

        /// <summary>
        /// IsLogin is a real bool and is serialized as an XML boolean. Userid and Type are free
        /// text, and the contract declares no allowed values for them.
        /// </summary>
        [OperationContract]
        List<VW_GetUserMenuRights> GetMenuListWithRights(string Userid, bool IsLogin, string Type);

        /// <summary>
        /// Takes the same IsLogin bool as GetMenuListWithRights but no user id, so nothing in the
        /// request lets its result vary per user.
        /// </summary>
        [OperationContract]
        List<OBLELIN_Master_Menu> GetMenusList(bool IsLogin);

        /// <summary>
        /// isNewPortal is declared as a string, so WCF applies no boolean conversion to it. The
        /// exact text the caller sends is the text the service receives.
        /// </summary>
        [OperationContract]
        DataTable InsertMenuRights(string XML, string UserId, string isNewPortal, string UserName);

        /// <summary>
        /// Shares its parameter and return type with GetUserDetailsForUserMasterList below. WCF
        /// cannot overload by name alone, so each needs its own distinct operation name.
        /// </summary>
        [OperationContract]
        List<LanneDor_Master_Users> GetUserDetails(string userId);

        [OperationContract]
        List<LanneDor_Master_Users> GetUserDetailsForUserMasterList(string userId);

        /// <summary>
        /// Both XML strings travel in one request message. A large pair is bounded by the binding's
        /// message-size quota, which is set in configuration rather than here.
        /// </summary>
        [OperationContract]
        DataTable InsertUser(string XML, string EditFlag, string EduXml);

        [OperationContract]
        string GetLoginUserType(string VendorType, string Username);

        /// <summary>
        /// Returns a string rather than a bool, so the caller must compare the reply text to decide
        /// the outcome.
        /// </summary>
        [OperationContract]
        string CheckUserPasswordExpired(string Username);

        /// <summary>
        /// Returns a DataSet, so one reply can carry several result tables. Callers pick those
        /// tables by name or index.
        /// </summary>
        [OperationContract]
        DataSet CheckValidUserforLogin(string Username, string Loccode, string FinYear, string CompanyCode);

        /// <summary>
        /// Takes no argument, so the request itself does not say whose profile is wanted.
        /// </summary>
        [OperationContract]
        List<LanneDor_Master_Users> GetUserDetailsforUserProfile();

        [OperationContract]
        List<vw_Get_Finacial_Years> GetFinacialYearDetails();

        [OperationContract]
        List<LANNEDOR_COMPANY_MASTER> GetComapanyDetails();

        [OperationContract]
        List<Lannedor_Master_General> GetGeneralMasterObject();

        [OperationContract]
        List<Lannedor_Master_General> GetChargesForQuatation();

        [OperationContract]
        List<OBLELIN_Master_Items> GetItemsObject();

        [OperationContract]
        List<OBLELIN_Customer_Item_Mapping> GetItemFromCustomer(string CustomerCode, string TransType);

        [OperationContract]
        List<OBLELIN_Master_VolumetricBox> GetVolumetricBoxObject();

        [OperationContract]
        List<VW_Hierarchy> GetGeneralMasterHRCHY();

        /// <summary>
        /// flag is an unconstrained string that selects the write mode. Finyear travels as text
        /// alongside it.
        /// </summary>
        [OperationContract]
        DataTable AddEditGeneralMaster(string XML, string flag, string Finyear);

        /// <summary>
        /// The duplicate check answers with a string, not a bool, so the decision is carried by
        /// whatever text the service returns.
        /// </summary>
        [OperationContract]
        string CheckDuplicateGeneralMaster(string CodeType, string CodeDesc);

        [OperationContract]
        List<LanneDor_Master_CodeTypes> GetCodetypesMasterList();

        [OperationContract]
        List<Lannedor_Master_General> GetColumnSplitMasterObject(string Type);

        [OperationContract]
        List<Lannedor_Master_General> GetGSTTypeFromStateandVendor(string statePrefix, string VendorCode);

        [OperationContract]
        List<LanneDor_Master_Users> GetManagerFromDesignationandLocation(string Category, string Location);

        [OperationContract]
        List<Lannedor_Master_General> GetDesignationFromCategory(string Category);

        /// <summary>
        /// GetWorkingLocationsNewPortal below repeats these two parameters and adds UserName. It is
        /// a separate operation because a second method with the same name would need an explicit
        /// Name.
        /// </summary>
        [OperationContract]
        List<ChgangeLoc> GetWorkingLocations(string BaseLocationCode, string MainLocCode);

        [OperationContract]
        List<ChgangeLoc> GetWorkingLocationsNewPortal(string BaseLocationCode, string MainLocCode, string UserName);

        [OperationContract]
        List<ChgangeCompany> GetCompanyMappedToEmployee(string UserId);

        [OperationContract]
        List<Lannedor_State> GetStateListFromGSTType(string LocLevel, string LocCode);

        [OperationContract]
        List<Lannedor_State> GetITCStateListFromGSTType(string LocLevel, string LocCode);

        [OperationContract]
        List<Lannedor_State> GetStateMasterObject();

        [OperationContract]
        List<Lannedor_State_Document> GetStateMasterDocumentObject();

        /// <summary>
        /// The main and detail XML are sent together in one call, so a header and its lines reach
        /// the service in the same request.
        /// </summary>
        [OperationContract]
        DataTable AddEditStateMaster(string XML_Main, string XML_Detail);

        [OperationContract]
        List<lannedor_citymaster> GetCityMasterObject();

        [OperationContract]
        List<Lannedor_master_CityLocationMapping> GetCityMasterObjectCoLoader();

        [OperationContract]
        DataTable AddEditCityMaster(string XML);

        [OperationContract]
        List<lannedor_location> GetLocationDetails();

        [OperationContract]
        List<lannedor_location> GetLocationAsPerZoneDetails();

        /// <summary>
        /// Takes the same two parameters as GetLocationListFromState but returns an untyped
        /// DataTable instead of a typed list.
        /// </summary>
        [OperationContract]
        DataTable GetLocationListByState(string StateCode, string searchTerm);

        [OperationContract]
        List<lannedor_location> GetLocCodeLocationDetails();

        [OperationContract]
        List<lannedor_location> GetLocationListFromState(string StateCode, string searchTerm);

        /// <summary>
        /// Answers only true or false, so no message or generated key reaches the caller through
        /// this operation.
        /// </summary>
        [OperationContract]
        bool InsertLocation(string XML, string EditFlag, string EntryBy);

        [OperationContract]
        List<lannedor_location> GetRegionList(string LocCode, string Type);

        [OperationContract]
        List<lannedor_pincode_master> GetPincodeMasterObject();

        [OperationContract]
        List<lannedor_pincode_master> VW_GetPincodeWithArea();

        [OperationContract]
        DataTable AddEditPincodeMaster(string XML);

        [OperationContract]
        List<lannedor_GRPMST> GetCustomerGroupMasterObject();

        [OperationContract]
        DataTable AddEditCustomerGroupMaster(string XML);

        [OperationContract]
        bool InsertLocationBayMapping(string XML, string EditFlag, string EntryBy);

        [OperationContract]
        List<OBLELIN_Master_Items> GetItemMasterObject();

        /// <summary>
        /// The base financial year, location and user name arrive as ordinary arguments. Whatever
        /// identity the caller passes is what the service receives.
        /// </summary>
        [OperationContract]
        DataTable AddEditItemMaster(string XML_Main, string EditFlag, string BaseFinYear, string BaseLocationCode, string BaseUserName);

        [OperationContract]
        List<OBLELIN_Master_VolumetricBox> GetVolumetricBoxMasterObject();

        [OperationContract]
        DataTable AddEditVolumetricBoxMaster(string XML_Main, string EditFlag, string BaseFinYear, string BaseLocationCode, string BaseUserName);

        [OperationContract]
        List<Lannedor_Route_Schedule_Hdr> GetRutScheduleMstDetails();

        [OperationContract]
        List<Lannedor_Route_Schedule_Hdr> GetRutScheduleMstDetailsEdit();

        [OperationContract]
        List<Lannedor_Route_Schedule_Hdr> GetRutScheduleDETDetails(string id);

        [OperationContract]
        List<lannedor_rutmas> GetRuteCodeName();

        [OperationContract]
        List<lannedor_rutmas> GetRuteCodeNameEdit();

        /// <summary>
        /// Carries the schedule header and its detail rows as two XML strings in one request, plus
        /// the edit flag, year and user.
        /// </summary>
        [OperationContract]
        DataTable AddEditRuteSchedule(string HdrXML, string XML, string Entry_EditFlag, string Finyear, string BaseUserName);

        /// <summary>
        /// DocketCounterDelivery is sent as a complex argument and returned as a list of the same
        /// type. Its members must therefore be serializable by the data contract serializer on both
        /// sides.
        /// </summary>
        [OperationContract]
        List<DocketCounterDelivery> AddRemoveGetCounterDeliveryList(DocketCounterDelivery WMD, string Location);

        /// <summary>
        /// AddRemove is an int, while the rows themselves travel as XML in XML_Det.
        /// </summary>
        [OperationContract]
        DataTable GetAddRemoveCounterDeliverySubmit(string XML_Det, string BaseUserName, int AddRemove);

        [OperationContract]
        List<OBLELIN_Customer_Pincode_Mapping> GetCustomerPincodeMappingObj(int Srno);

        [OperationContract]
        DataTable AddEditCustomerPincodeMapping(string XML, string BaseUserName);

        [OperationContract]
        List<CreditNoteModelList> CreditNoteDocketList(string BIllno);

        /// <summary>
        /// One of the few operations with typed values: CurrentRate is a decimal and EffectedDate a
        /// DateTime. The data contract serializer writes a DateTime with its Kind, so local, UTC
        /// and unspecified values arrive marked differently.
        /// </summary>
        [OperationContract]
        string UpdateCurrentDieselRate(decimal CurrentRate, DateTime EffectedDate);

        [OperationContract]
        List<OBLELIN_Customer_Item_Mapping> GetCustomerMappingItemMasterObject();

        [OperationContract]
        bool InsertCustomerMappingItemMaster(string XML, string CustomerCode, string branch);

        [OperationContract]
        List<lannedor_VENDOR_HDR> GetVendorObject();

        /// <summary>
        /// Unlike UpdateCurrentDieselRate, the date range here is plain text. Its format is
        /// whatever the caller writes, and WCF does not check it.
        /// </summary>
        [OperationContract]
        List<DeductionNoteModelList> DeductionNote(string FromDate, string ToDate, string BillingParty, string DeductionNoteNo, string MRSNO);

        /// <summary>
        /// FinYear, the location and the docket/bill XML all travel as strings in one request.
        /// </summary>
        [OperationContract]
        DataTable DeductionNote_Process(string FinYear, string MR_Location, string Xml_Dkt_Bill);

        [OperationContract]
        List<SIM_BaseTrack_RegisterMobile> GetDetailsObject();

        [OperationContract]
        DataTable Submit_SIM_BaseTrack(string InnerXmlData, string BaseUserName);

        [OperationContract]
        List<SIM_BaseTrack_RegisterMobile> GetSIMBaseObject();

        /// <summary>
        /// Takes the mobile number and consent value as plain strings, with the acting user name,
        /// and answers with a DataTable.
        /// </summary>
        [OperationContract]
        DataTable EditConcent(string MobileNumber, string Concent, string BaseUserName);

        [OperationContract]
        List<Vehicle_Trip_DetList> Get_SIMBase_VehicleTrip_Det();

        [OperationContract]
        List<Lannedor_Master_General> GetGeneralMasterObjectCompanyWise();

        /// <summary>
        /// DiscountRatio is a decimal, so it crosses the wire without text conversion, while the
        /// docket number and location are strings.
        /// </summary>
        [OperationContract]
        DataTable InsertUpdateDemurrageRequest(string DOCKNO, string RequestLocation, string EntryBy, decimal DiscountRatio);

        [OperationContract]
        List<DocketHistory> GET_DOCK_HISTORY(string DOCKNO);

        /// <summary>
        /// DocketDiscFilterViewModel from TorbeTra.ViewModels is the whole filter argument, so both
        /// client and service need matching definitions of that type.
        /// </summary>
        [OperationContract]
        List<LanneDor_DiscountDam> GET_PENDING_DOCK_LIST(DocketDiscFilterViewModel model);

        /// <summary>
        /// SubmitDemurrageChargesChange and RejectDemurrageChargesChange below have identical
        /// parameter lists. Which action is taken is chosen by the operation called, not by a flag,
        /// although DMStatus still travels with both.
        /// </summary>
        [OperationContract]
        DataTable SubmitDemurrageChargesChange(string DOCKNO, decimal FinalDamurrageAmt, decimal DDiscount, decimal DCAmount, decimal DAmt, string Remark, int DMStatus, string EntryBy);

        [OperationContract]
        DataTable RejectDemurrageChargesChange(string DOCKNO, decimal FinalDamurrageAmt, decimal DDiscount, decimal DCAmount, decimal DAmt, string Remark, int DMStatus, string EntryBy);

        /// <summary>
        /// DiscountRatio is decimal here as in InsertUpdateDemurrageRequest, and the mail address
        /// is passed in MailId1 as text.
        /// </summary>
        [OperationContract]
        DataTable USP_SQL_DEM_DISC_Mail(string DOCKNO, string EntryBy, decimal DiscountRatio, string MailId1);

        /// <summary>
        /// Unlike the list-returning Get…Object operations, this one answers with a single int for
        /// a FirstName argument.
        /// </summary>
        [OperationContract]
        int GetEmployeeMasterObject(String FirstName);

        [OperationContract]
        DataTable AddEditEmployeeMaster(string XML);

        /// <summary>
        /// GSTPer is a string, so a percentage is sent as text rather than as a number.
        /// </summary>
        [OperationContract]
        List<ITCCreditNoteModelList> ITCNote(string FromDate, string ToDate, string CustomerId, string GSTType, string GSTPer, string BillNo);

        [OperationContract]
        List<ITCNoteModeVendorlList> ITCNoteVendorDetail(string FromDate, string ToDate, string VendorCode, string GSTType, string GSTPer, string BillNo);

        [OperationContract]
        List<lannedor_VENDOR_HDR> Vendor_master_Details(string Vendor_HDR);

        [OperationContract]
        List<LanneDor_Master_Users> GetAllUserDetails();

        [OperationContract]
        List<LanneDor_Master_Users> GetCustomerListFromSearch(string Serach);

        [OperationContract]
        List<ITCSetupList> ITCSetupDetail(string FromDate, string ToDate, string State, string Type, string Status);

        [OperationContract]
        List<ITCStatusMast> GetItcStatusMasterObject();

        [OperationContract]
        List<ITCStatusMast> GetItcStatusMasterForCurrent();

        [OperationContract]
        List<lannedor_acctinfo> GetTDSAccountDetails();

        [OperationContract]
        List<OblelinCustomerGSTDetails> GetCustomerGSTStateList(string CustomerCode);

        // MasterService.svc.cs, MasterService.CustomersAndVendors.cs, MasterService.MappingsAndEmployees.cs
        [OperationContract]
        DataTable AddEditWorkGroup(int GROUPCODE, string GROUPDESC, bool FLAG, string ENTRY_BY,string Asset_Type);

        /// <summary>
        /// Returns a string for a single description, matching the other duplicate checks in this
        /// contract that answer with text.
        /// </summary>
        [OperationContract]
        string CheckDuplicateWorkGroup(string GRPDESC);

        [OperationContract]
        List<Lannedor_Fleet_TaskTypeMst> GetTaskTypeObject();

        [OperationContract]
        List<lannedor_acctinfo> GetAcctTaskTypeObject();

        /// <summary>
        /// TaskTypeId is an int and ActiveFlag a real bool here. AddEditGeneralTask further down
        /// sends its ACTIVE_FLAG as a string instead.
        /// </summary>
        [OperationContract]
        DataTable AddEditTaskType(int TaskTypeId, string TaskType, string AccCode, bool ActiveFlag, string EntryBy);

        [OperationContract]
        List<VehicleKm> GetVehicleKmObject();

        /// <summary>
        /// Takes the current kilometre reading as a decimal and the vehicle's internal number as an
        /// int, with no user argument.
        /// </summary>
        [OperationContract]
        DataTable AddEditVehicleKmMaster(decimal TMP_CURRENT_KM_READ, int Veh_Internal_No);

        /// <summary>
        /// The return type is written fully qualified, so it resolves to JalleRel.Models regardless
        /// of the other using directives.
        /// </summary>
        [OperationContract]
        List<JalleRel.Models.Lannedor_Fleet_JobApprovalMailSettings> GetMailSettingObject();

        [OperationContract]
        DataTable AddEditMailSettingMaster(string SMTP_Server, string From_Address, string From_To, string Update_By);

        [OperationContract]
        List<Lannedor_Fleet_JS_Approval_Hrchy_Amt> GetJobsheetApprovedAmountObject();

        /// <summary>
        /// Carries two separate decimal amounts, LOC_APPROVE_AMT and LOC_APPROVE_AMT_BANK, along
        /// with an int Id and the hierarchy code.
        /// </summary>
        [OperationContract]
        DataTable AddEditJobsheetApprovedAmountMaster(int Id,string LOC_HRCHY_CODE, decimal LOC_APPROVE_AMT, string JS_TYPE, string UPDATE_BY, decimal LOC_APPROVE_AMT_BANK);

        [OperationContract]
        List<LANNEDOR_FLEET_GENERALTASKMST> GetTaskListObject();

        [OperationContract]
        List<LANNEDOR_FLEET_GENERALTASKMST> GetGeneralTaskListObject(string GRPCD);

        /// <summary>
        /// The group and task codes are decimals, while ACTIVE_FLAG and TASKTYP are strings.
        /// </summary>
        [OperationContract]
        DataTable AddEditGeneralTask(decimal W_GRPCD, decimal TASKCD, string TASKDESC, decimal LABOUR_HRS, string ACTIVE_FLAG, string ENTRY_BY, string TASKTYP);

        /// <summary>
        /// The date range is passed as text, alongside an optional-looking PartID string. The
        /// contract itself does not make any of the three optional.
        /// </summary>
        [OperationContract]
        List<Lannedor_Fleet_spareParthdr> GetSparePartObject(string Fromdate, string Todate, string PartID);

        [OperationContract]
        List<LANNEDOR_FLEET_SPAREPARTDET> GetSparePartDETObject(string PartID);

        [OperationContract]
        List<lannedor_PO_SKU_Master> GetWorkGroupListObject();

        /// <summary>
        /// Takes no input, so its reply depends only on service-side state.
        /// </summary>
        [OperationContract]
        DataTable GetNewPartId();

        /// <summary>
        /// The spare-part header travels as a whole object. Vendor detail rows go through
        /// AddEditSparePartDet one row per call, so a header and its details are separate requests.
        /// No transaction flow is declared to tie them together.
        /// </summary>
        [OperationContract]
        DataTable AddEditSparePart(Lannedor_Fleet_spareParthdr WFSHM, string AddEdit);

        [OperationContract]
        DataTable AddEditSparePartDet(string Part_ID, string Vendorcode, string Vendor_Part_No, string Manufacturer, decimal Cost, string Leadtime, string AddEdit);

        [OperationContract]
        List<VW_FLEET_JS_APPROVAL_AMT_MATRIX> GetJobsheetApprovedAmountMatrixObject();

        [OperationContract]
        DataTable AddEditJobsheetApprovedAmountMatrixMaster(decimal Approved_Id, string Approver_UserId, string CC_UserId, string UPDATE_BY);

        [OperationContract]
        List<SMTaskList> GetSmTaskList();

        [OperationContract]
        List<SMTask> GetVehicleType();

        [OperationContract]
        List<SMTask> GetVehiclaDetforSmTask(int Id);

        [OperationContract]
        List<Lannedor_Fleet_SM_Task_Hdr> GetSmTask(int Id);

        [OperationContract]
        List<Lannedor_Fleet_SM_Task_Det> GetSmTaskDet(int Id);

        [OperationContract]
        List<TaskTypeList> GetTaskTypeList();

        /// <summary>
        /// The task header is sent as an object. Each task line then needs its own AddEditSMTaskDet
        /// call with thirteen scalar arguments, whose names and order are part of the message.
        /// </summary>
        [OperationContract]
        DataTable AddEditSMTask(Lannedor_Fleet_SM_Task_Hdr WFSHM, string AddEdit);

        [OperationContract]
        DataTable AddEditSMTaskDet(string W_GRPCD, string TASKDESC, string TASKTYP, string T_UOM, decimal SERVICE_INTERVALS_DAY, decimal SERVICE_INTERVALS_KMS, decimal ADV_NOTIFICATION_DAY, decimal ADV_NOTIFACATION_KMS, string ACTIVE_FLAG, string ENTRY_BY, int SMTask_Id,int Task_Id,decimal Estimated_Hrs);

        /// <summary>
        /// Brcd and BRCD differ only in case. XML element names are case-sensitive, so they remain
        /// two distinct message parts.
        /// </summary>
        [OperationContract]
        List<lannedor_acctinfo> OpeningBalanceCriteria(string Brcd, string Accountcat, string AccountCode, string BRCD);

        [OperationContract]
        DataTable GetsetopnigBalancecategory(string Category);

        [OperationContract]
        DataTable GetsetopnigBalance();

        [OperationContract]
        DataTable InsertSetOpeningBalnace(string XML);

        /// <summary>
        /// The cheque number and both date bounds are strings; the dates are not typed.
        /// </summary>
        [OperationContract]
        List<LANNEDOR_chq_det> ChqPrintDetailLIST(string CHQNO, string DATEFROM, string DATETO);

        [OperationContract]
        DataTable AddCustomerGroupBusinessTypeMapping(string strxml);

        [OperationContract]
        List<Lannedor_Vendor_Service_Mapping_master> GetVendorServiceList(string Vendorcode, string ServiceCode);

        /// <summary>
        /// DeleteVendoerServiceMapping and AddVendoerServiceMapping below take the same three
        /// strings, so the operation called is what separates removal from addition.
        /// </summary>
        [OperationContract]
        DataTable DeleteVendoerServiceMapping(string mode, string Code, string VenCode);

        [OperationContract]
        DataTable AddVendoerServiceMapping(string mode, string Code, string VenCode);

        [OperationContract]
        List<LanneDor_Master_Service> GetServiceList();

        [OperationContract]
        List<vw_ServiceList_Mapping> GetServiceListForUserModule();

        [OperationContract]
        List<vw_UserList_Mapping> GetUserListForUserModule();

        [OperationContract]
        List<vw_ModuleList_Mapping> GetModuleList();

        [OperationContract]
        List<Lannedor_Cust_Service_Mapping> GetCustServiceList();

        [OperationContract]
        List<Lannedor_Cust_Location_Mapping> GetCustLocationList();

        [OperationContract]
        List<Lannedor_Service_Location_Mapping> GetServiceLocationList();

        [OperationContract]
        List<Lannedor_User_Service_Mapping> GetUserServiceList();

        [OperationContract]
        List<Lannedor_User_Module_Mapping> GetUserModuleList();

        /// <summary>
        /// Both selectors are free strings, and the contract declares no allowed values for MapType
        /// or Mode.
        /// </summary>
        [OperationContract]
        List<MappingService> GetMappingServiceList(string MapType, string Mode);

        [OperationContract]
        List<lannedor_CUSTHDR> GetCustomerList(string Type, string Name);

        [OperationContract]
        List<lannedor_CUSTHDR> GetCustomerMasterObject();

        /// <summary>
        /// The explicit Name lets this overload live beside the parameterless
        /// GetCustomerMasterObject. Without it, the two operations would share one name and the
        /// service host would reject the contract when it loads.
        /// </summary>
        [OperationContract(Name = "GetCustomerMasterObjectByCustCode")]
        List<lannedor_CUSTHDR> GetCustomerMasterObject(string CustCode);

        [OperationContract]
        List<lannedor_CUSTHDR> GetCustomerListingNew(string searchTerm, string GRPCD, string state);

        /// <summary>
        /// Same as GetCustomerListingNew except for the added LocCode, which sits between GRPCD and
        /// state. Positional callers of the two differ in argument order.
        /// </summary>
        [OperationContract]
        List<lannedor_CUSTHDR> GetCustomerListingNew_NEW(string searchTerm, string GRPCD, string LocCode, string state);

        [OperationContract]
        List<lannedor_CUSTHDR> GetCustomerMasterObject1(string searchTerm, string Location, string Paybas);

        [OperationContract]
        List<lannedor_CUSTHDR> GetCustomerMaster_OctroiBill(string searchTerm, string Location, string Paybas);

        /// <summary>
        /// Three XML payloads (customer, GST details and auto-bill settings) travel in one message
        /// with the user name. String and string are the same type here.
        /// </summary>
        [OperationContract]
        DataTable AddEditCustomerMaster(String XML, string GSTDetailsXML, string AutoBillGenerationDetailsXML, String Username);

        [OperationContract]
        List<Oblelin_CustomerBillCycleSetting> GetDetailsFromCycleType(string id, string CustomerCode);

        [OperationContract]
        DataTable GetGSTWiseStateDetails(string GSTNo, string CustCode);

        [OperationContract]
        List<lannedor_master_CustAddresses> GetAddressObject();

        [OperationContract]
        DataTable AddEditAddress(string XML, string Entry_EditFlag, string Finyear);

        /// <summary>
        /// The address id is checked as text and the answer is a string, not a bool.
        /// </summary>
        [OperationContract]
        string CheckDuplicateAddressCode(string AddID);

        [OperationContract]
        List<lannedor_master_CustAddr_Mapping> GetCustAddrressMappingObject();

        [OperationContract]
        DataTable AddEditCustAddressMapping(string XML, string Entry_EditFlag, string Finyear);

        [OperationContract]
        List<lannedor_VENDOR_HDR> GetVendorObjectWithoutBlacklisted(string BaseLocationCode);

        [OperationContract]
        DataTable GetVendorByState(string searchTerm, string State);

        [OperationContract]
        List<lannedor_VENDOR_DET> GetVendorDetObject();

        [OperationContract]
        List<Oblelin_Vendor_Document> GetVendorDoc(string VendorId);

        /// <summary>
        /// Four XML payloads, for header, detail, GST and documents, go in a single request. Large
        /// document XML counts against the same message-size quota as the rest.
        /// </summary>
        [OperationContract]
        DataTable InsertVendor(string XML, string DetXML, string GSTXML, string VendorDocXML, string EditFlag, string EntryBy);

        /// <summary>
        /// Takes the same (flag, Code) pair as GetGstNovendorcode below. This one returns an
        /// untyped DataTable and the other returns a typed GST list.
        /// </summary>
        [OperationContract]
        DataTable GetStateWiseGSTDetails(string flag, string Code);

        [OperationContract]
        List<OblelinCustomerGSTDetails> GetGstNovendorcode(string flag, string Code);

        [OperationContract]
        List<Lannedor_master_OptimumRouteMaster> GetOptimumRouteObject();

        /// <summary>
        /// Like the other Insert… operations returning bool, only success or failure reaches the
        /// caller.
        /// </summary>
        [OperationContract]
        bool InsertOptimalRoute(string XML, string EditFlag, string EntryBy);

        [OperationContract]
        List<Lannedor_master_LocationConnection> GetLocationConnectionObject();

        [OperationContract]
        bool InsertLocationConnection(string XML, string EditFlag, string EntryBy);

        [OperationContract]
        List<lannedor_location> GetDestinationLocationsWithHQTR(string Prefix);

        [OperationContract]
        List<lannedor_Vehicle_Type> GetVehicleTypeDetails();

        [OperationContract]
        DataTable AddEditVehicleTypeMaster(string XML, string Entry_EditFlag, string Finyear);

        [OperationContract]
        List<lannedor_Delivery_Zone> GetDeliveryZoneObject();

        [OperationContract]
        DataTable AddEditDeliveryZone(string XML, string Entry_EditFlag, string Finyear);

        [OperationContract]
        string CheckDuplicateDeliveryZone(string ZoneName, string Location);

        [OperationContract]
        List<lannedor_Master_Airport> GetAirportMasterObject();

        [OperationContract]
        DataTable AddEditAirportMaster(string XML, string Entry_EditFlag, string Finyear);

        [OperationContract]
        List<lannedor_Master_Flight_Schedule_Det> GetFlight_ScheduleDetails();

        [OperationContract]
        List<lannedor_Master_Flight_Schedule_Hdr> GetFlightDetails();

        /// <summary>
        /// Header and detail XML go in one request, but the reply is just a bool, unlike AddEditRut
        /// and AddEditRutCity, which return DataTables.
        /// </summary>
        [OperationContract]
        bool AddEditFlight_Schedule(string HdrXML, string XML, string Entry_EditFlag, string Finyear);

        [OperationContract]
        List<JalleRel.Models.OBLELIN_LoadingUnLoading_VendorType_Mapping> GetLoadingUnLoadingVendorTypeMappingList(string Loadingtype, string Location, string DocumentType);

        [OperationContract]
        bool InsertLoadingUnLoadingVendorTypeMapping(string XML, string branch);

        /// <summary>
        /// The whole LoadingUnloadingDataChange view model from TorbeTra.ViewModels is the
        /// argument, so its members must match on both ends.
        /// </summary>
        [OperationContract]
        List<JalleRel.Models.OBLELIN_LoadingUnLoading_Charges> GetLoadingUnloadingDataList(TorbeTra.ViewModels.LoadingUnloadingDataChange objData);

        /// <summary>
        /// TorbeTra.Models is not among the using directives, so the fully qualified name is how
        /// this type is reached.
        /// </summary>
        [OperationContract]
        List<TorbeTra.Models.Oblelin_VendorEmployeeMapping> GetVendorEmployeeMappingList();

        [OperationContract]
        bool InsertVendorEmployeeMapping(string XML, string UserName);

        [OperationContract]
        string Check_DocketNo_GCView(string DocketNo);

        [OperationContract]
        List<lannedor_CUSTHDR> GetEmployeeForMapping(string searchTerm, string Location);

        [OperationContract]
        DataTable CustomerEmployeeMappingSubmit(string CustCode, string XML, string BaseUserName, string CustEmpType);

        [OperationContract]
        DataTable GePRSDRSMaxList(string PDCType, string BRANCH);

        [OperationContract]
        List<JalleRel.Models.lannedor_Vehicle_Type> GetVehicleTypeList();

        /// <summary>
        /// The rows come in InnerXml, and PDCType and BRCD travel beside them as separate strings.
        /// </summary>
        [OperationContract]
        DataTable AddPRSDRSMaxLimit(string InnerXml, string PDCType, string BRCD, string BaseUserName);

        [OperationContract]
        List<JalleRel.Models.lannedor_VENDOR_HDR> GetVenratetype(string VENDORCODE);

        [OperationContract]
        List<JalleRel.Models.PDC_attached_vendor_master> GetPDCAttachedvendorDetails();

        [OperationContract]
        List<JalleRel.Models.PDC_attached_vendor_master> GetPDCAttachedvendorDetailsDatetable();

        /// <summary>
        /// Two XML strings, MstDetails and Xml_Mst, plus the user and location go in one call, and
        /// only a bool comes back.
        /// </summary>
        [OperationContract]
        bool AddEditPDCattachedvendor(string MstDetails, string BaseUserName, string BaseLocationCode, string Xml_Mst);

        /// <summary>
        /// Keyed by an int id, while most other lookups in this contract take string codes.
        /// </summary>
        [OperationContract]
        List<JalleRel.Models.CYGNYS_PDC_Attached_Vendor_Kg_Rate> GETPDCAttachedVendorDetails(int id);

        [OperationContract]
        List<JalleRel.Models.lannedor_rutmas> GetRoutemodewiseDetails(string Mode);

        [OperationContract]
        List<JalleRel.Models.PDC_attached_vendor_master> GetContractualdvendorDetails();

        [OperationContract]
        List<JalleRel.Models.PDC_attached_vendor_master> GetContractualdvendorDetailsDatatables();

        [OperationContract]
        bool AddEditContractualvendor(string MstDetails, string BaseUserName, string BaseLocationCode);

        [OperationContract]
        List<lannedor_DCR_Header> GetSeriasList(string BookCode, string IsSuffix, string SuffixChar, string SrFrom, string Location, string UserName, string CompanyCode);

        [OperationContract]
        List<lannedor_CUSTHDR> GetMappedCustomerForSeries(string Location, string UserName);

        [OperationContract]
        DataTable InsertCustomerSeries(string XML, string UserName, string Location, string CompnayCode);

        /// <summary>
        /// The element type is qualified with OBLELIN.Models even though that namespace is also
        /// imported, which pins it to that namespace.
        /// </summary>
        [OperationContract]
        List<OBLELIN.Models.OBLELIN_Docket_CustSeries_DET> Getdktseriessubcustomer(string Cust);

        [OperationContract]
        List<OBLELIN.Models.OBLELIN_Docket_CustSeries_DET> Getdktseriescriteriasubcustomer(string SrFrom, string BookCode);

        [OperationContract]
        DataTable AddEditdktseriessubcustomer(string InnerXml, string BRCD, string CustCode, string BaseUserName);

        [OperationContract]
        DataTable GeMappingCustList(string Cust);

        [OperationContract]
        DataTable AddEditMappincust(string InnerXml, string BRCD, string CustCode, string BaseUserName);

        [OperationContract]
        List<JalleRel.Models.OBLELINPickupRequest> GETPRQBRCDList(string DocketNo);

        [OperationContract]
        DataTable PRQ_BRCD_Chnage_Submit(string ChangeBRCD, string PRQNo, string BaseUserName);

        /// <summary>
        /// Returns a string rather than a bool or DataTable, so the caller reads the outcome from
        /// text.
        /// </summary>
        [OperationContract]
        string InsertLeaveDetails(string Xml_Mst_Details);

        [OperationContract]
        List<OBLELIN_Leave_Master> GetLeaveObject(string userId, string type);

        /// <summary>
        /// The leave id is a string here, although the feeling operations below key their records
        /// by long.
        /// </summary>
        [OperationContract]
        string LeaveApprovReject(string id, string userId, string type, string Approv_Reject_By);

        [OperationContract]
        List<JalleRel.Models.OBLELIN_Designation_Mapping> GetDesignationMappingList();

        [OperationContract]
        string InsertDesignationMappingDetails(string Xml_Mst_Details, string userName);

        [OperationContract]
        DataTable InsertZoneDetail(string XML_Det, string BaseUserName);

        [OperationContract]
        string CNoteReBookProcessList(string Cnote, string Branch);

        [OperationContract]
        List<DocketCounterDelivery> GetCounterDeliveryList(DocketCounterDelivery WMD, string Location);

        [OperationContract]
        DataTable GetCounterDeliverySubmit(string XML_Det, string BaseUserName);

        [OperationContract]
        List<OBLELIN_User_Feelings> GetFeelingDetails(string UserId);

        [OperationContract]
        List<OBLELIN_User_Feelings> GetPendingFeelingDetails();

        [OperationContract]
        List<OBLELIN_User_Feelings> GetSharedFeelingDetails();

        [OperationContract]
        bool InsertFeeling(string XML, string EditFlag, string EntryBy);

        /// <summary>
        /// Handles sharing or rejecting through an XML payload and edit flag. ShareFeeling and
        /// RejectFeeling below do the same per single record, keyed by a long id.
        /// </summary>
        [OperationContract]
        bool ShareRejectFeeling(string XML, string EditFlag, string EntryBy);

        [OperationContract]
        bool ShareFeeling(long feelingId, string EntryBy);

        [OperationContract]
        bool RejectFeeling(long feelingId, string EntryBy);

        /// <summary>
        /// StatusCode is a typed bool, so the active/inactive choice is sent as an XML boolean, not
        /// as text.
        /// </summary>
        [OperationContract]
        bool ActiveInactiveFeeling(long feelingId, bool StatusCode, string EntryBy);

        [OperationContract]
        List<Oblelin_NewsAndBulletins> GetNewsAndBulletinDetails();

        [OperationContract]
        bool AddEditNewsAndBulletinDetails(string XML, string EntryBy);

        [OperationContract]
        List<OBLELIN_User_EducationalDetails> GetUserEducationalDetails(string strUserId);

        /// <summary>
        /// Both the employee and the target location are passed as strings, with the acting user
        /// name.
        /// </summary>
        [OperationContract]
        DataTable Employe_Loction_Chnage_Submit(string Userid, string Tolocation, string BaseUserName);

        [OperationContract]
        List<OBLELIN_master_LocationBayMapping> GetLocationBayMappingObject();
        // MasterService.RoutesAndVehicles.cs, MasterService.VendorContractsAndDcr.cs, MasterService.AccountsAndRights.cs
        [OperationContract]
        List<Lannedor_master_CityLocationMapping> GetCityMappingLocationObject();

        /// <summary>
        /// The Entry_EditFlag and Finyear pair appears across many AddEdit operations in this
        /// contract, always as free strings.
        /// </summary>
        [OperationContract]
        DataTable AddEditCityLocationMapping(string XML, string Entry_EditFlag, string Finyear);

        [OperationContract]
        List<lannedor_rutmas_City> GetRutMstCityDetails();

        [OperationContract]
        List<lannedor_ruttran_City> GetRutTranCityDetails();

        [OperationContract]
        DataTable AddEditRutCity(string HdrXML, string XML, string Entry_EditFlag, string Finyear);

        [OperationContract]
        List<lannedor_rutmas> GetRutMstDetails();

        [OperationContract]
        List<lannedor_ruttran> GetRutTranDetails();

        /// <summary>
        /// Route header and route detail rows travel as two XML strings in one request, as in
        /// AddEditRutCity above.
        /// </summary>
        [OperationContract]
        DataTable AddEditRut(string HdrXML, string XML, string Entry_EditFlag, string Finyear);

        [OperationContract]
        List<lannedor_VEHICLE_HDR> GetVehicleObject();

        [OperationContract]
        List<lannedor_Vehicle_Type> GetVehicleTypeObject();

        [OperationContract]
        bool InsertVehicle(string XML, string EditFlag, string EntryBy);

        [OperationContract]
        List<LANNEDOR_FLEET_TYREPATTERN> GetTyrePatternList();

        /// <summary>
        /// The tyre pattern id is an int, while InsertUpdateTyreSize below takes its id as a
        /// string, so callers of the two must supply different types.
        /// </summary>
        [OperationContract]
        bool InsertUpdateTyrePattern(string XML, int TYRE_PATTERNID);

        [OperationContract]
        List<LANNEDOR_FLEET_TYRESIZEMST> GetTyreSizeList();

        [OperationContract]
        bool InsertUpdateTyreSize(string XML, string TYRE_SIZEID);

        [OperationContract]
        List<LANNEDOR_FLEET_TYREMFG> GetTYREMFGList();

        /// <summary>
        /// Takes only the XML and no separate id, unlike the pattern, size and model operations.
        /// </summary>
        [OperationContract]
        bool InsertUpdateTYREMFG(string XML);

        [OperationContract]
        List<LANNEDOR_FLEET_TYREMODELMST> GetTyreModelList();

        [OperationContract]
        bool InsertUpdateTyreModel(string XML, int TYRE_ModelID);

        [OperationContract]
        List<LANNEDOR_FLEET_TYREPOS> GetTYREPOSList();

        [OperationContract]
        bool InsertUpdateTYREPOS(string XML);

        [OperationContract]
        List<LANNEDOR_FLEET_TYREMST> GetTyreMSTList();

        [OperationContract]
        bool InsertTyreMst(string XML, string EditFlag, string EntryBy);

        [OperationContract]
        List<LanneDor_Master_Receiver> GetReceiverObject();

        [OperationContract]
        DataTable AddEditReceiver(string XML, string Entry_EditFlag, string Finyear);

        [OperationContract]
        List<lannedor_GODOWNMST> GetWarehouseObject();

        [OperationContract]
        DataTable AddEditWarehouse(string XML, string Entry_EditFlag, string Finyear);

        [OperationContract]
        string CheckDuplicateWarehouse(string loccode, string Name);

        /// <summary>
        /// Method plus four positional strings. The contract gives param1 to param4 no meaning
        /// beyond their position, and the reply is a DataSet that may hold several tables.
        /// </summary>
        [OperationContract]
        DataSet GetData(string Method, string param1, string param2, string param3, string param4);

        [OperationContract]
        List<lannedor_Pincode_Loc_Master> GetPincodeLocationObject();

        [OperationContract]
        List<Lannedor_Emp_Company> GetEmpCompanyObject(string EmployeeCode);

        [OperationContract]
        DataTable AddEditEmployeeCompany(string XML);

        [OperationContract]
        List<Lannedor_Loc_Company> GetLocCompanyObject(string LocCode);

        /// <summary>
        /// The Name gives this DataSet-returning overload its own wire name beside the
        /// list-returning GetLocCompanyObject(string), which WCF requires for overloads in one
        /// contract.
        /// </summary>
        [OperationContract(Name = "GetLocCompanyObjectByCode")]
        DataSet GetLocCompanyObject(string Code, string Type);

        [OperationContract]
        DataTable EmpLocCheckExists(string Code, string Type);

        [OperationContract]
        DataTable AddEditLocationCompany(string XML);

        [OperationContract]
        List<lannedor_rules_docket> GetRule();

        [OperationContract]
        List<Lannedor_Modules_Rules> GetModuleRule();

        [OperationContract]
        List<Lannedor_Date_Rules> GetDateRule(string ModuleCode);

        /// <summary>
        /// Returns one object rather than a list. GetRuleObjectPaybas below narrows the same Key
        /// lookup with a Paybas value.
        /// </summary>
        [OperationContract]
        lannedor_rules_docket GetRuleObject(string Key);

        [OperationContract]
        lannedor_rules_docket GetRuleObjectPaybas(string Key, string Paybas);

        [OperationContract]
        List<OBLELIN_Manage_Modules> GetField();

        [OperationContract]
        OBLELIN_Manage_Modules GetFieldObject(string Key);

        [OperationContract]
        List<Lannedor_Vendor_Contract_Summary_Ver1> GetVendorNameInVendorContract(string Flag, string VendorType);

        /// <summary>
        /// Returns a DataSet for a vendor code, while the typed contract lookups below each return
        /// a single list per contract basis.
        /// </summary>
        [OperationContract]
        DataSet GetVendorContractDetails(string VendorCode);

        [OperationContract]
        List<Lannedor_Vendor_Contract_Summary_Ver1> GetVendorContractObject(string VendorCode);

        [OperationContract]
        List<Lannedor_Vendor_Contract_DocketBased> GetVendorContractDocketObject(string VendorCode);

        [OperationContract]
        List<Lannedor_Vendor_Contract_DocketBased> GetVendorContractDocketChargesObject(string ContractID, string ChargeType);

        [OperationContract]
        List<Lannedor_Vendor_Contract_CityBased> GetVendorContractCityObject(string VendorCode);

        [OperationContract]
        List<Lannedor_Vendor_Contract_DistanceBased> GetVendorContractDistanceObject(string VendorCode);

        [OperationContract]
        List<Lannedor_Vendor_Contract_RouteBased> GetVendorContractRouteObject(string VendorCode);

        [OperationContract]
        DataTable AddEditVendorContract(string XML, string Flag);

        [OperationContract]
        DataTable AddEditVendorContractBased(string XML, string Flag, string Type, string XmlDC, string VendorCode);

        /// <summary>
        /// Eight strings in one call, four of them XML payloads. The BA, ODA and handling variants
        /// below share this shape and differ only in the name of the third parameter.
        /// </summary>
        [OperationContract]
        DataTable AddEditBAVendorContractConnectivity(string XML, string NormalTypeXML, string ExeceptionBasis, string SlabExeceptionBasis, string Flag, string Type, string XmlDC, string VendorCode);

        [OperationContract]
        DataTable AddEditODAVendorContractConnectivity(string XML, string NormalTypeXML, string ODAExeceptionBasis, string SlabExeceptionBasis, string Flag, string Type, string XmlDC, string VendorCode);

        [OperationContract]
        DataTable AddEditHandlingVendorContractConnectivity(string XML, string NormalTypeXML, string HandlingExeceptionBasis, string SlabExeceptionBasis, string Flag, string Type, string XmlDC, string VendorCode);

        [OperationContract]
        List<vw_DocumentName_DCR> GetDCRNameObject();

        [OperationContract]
        string CheckBookCode(string DocType, string BookCode);

        /// <summary>
        /// Both the series start and TotalLeaf are strings, so numeric checks depend entirely on
        /// the service's own parsing.
        /// </summary>
        [OperationContract]
        string CheckValidDCRSeries(string DocType, string DRSStartFrom, string TotalLeaf);

        [OperationContract]
        DataTable AddUpdateDCR(string doc_array, string UserName);

        [OperationContract]
        List<AlloteLocation> GetAlloteLocationDetails(string Location);

        [OperationContract]
        DataTable DCRAlloteList(string dcr_date_from, string dcr_date_to, string alloted_by, string doc_type);

        /// <summary>
        /// doc_key is an int here, while DCRReallocationDetail further down takes DOC_KEY as a
        /// string.
        /// </summary>
        [OperationContract]
        DataTable DCRAllote(int doc_key, string alloted_by, string alloted_to, string empcd);

        /// <summary>
        /// The Name separates this two-argument overload from the parameterless GetDCRNameObject,
        /// which returns a different list type.
        /// </summary>
        [OperationContract(Name = "GetDCRNameObjectByDOC_TYPE")]
        List<vw_DCR_Register> GetDCRNameObject(string DOC_TYPE, string SR);

        [OperationContract]
        List<vw_DCR_Register> GetNewPersonAssignedObject(string Loccode, string Category);

        [OperationContract]
        List<vw_DCR_Register> GetDCRSplitObject(string DocKey);

        [OperationContract]
        List<vw_DCR_Management_History> GetDCRHistoryObject(string DocKey);

        /// <summary>
        /// Twelve positional arguments mixing int, decimal and string. Their order and names are
        /// fixed by the contract, so any change must be mirrored in every client proxy.
        /// </summary>
        [OperationContract]
        DataTable DCRSplitDetail(int DOC_KEY, string BookCode, string LastDocNo, int diffQty, string Suffix, string DOC_NEW_SR_FROM, decimal TOT_LEAF, string AllotedBy, string Alloted_To, string Alloted_Type, int Business_Type_ID, string BaseUserName);

        [OperationContract]
        DataTable DCRReallocationDetail(string DOC_KEY, string Alloted_By, string Alloted_Type_ID, string Alloted_To, string BaseUserName);

        /// <summary>
        /// Kg is passed as a string, not as a number.
        /// </summary>
        [OperationContract]
        List<lannedor_RateMatrix> GetRateMatrixObject(string FromCity, string ToCity, string Kg);

        [OperationContract]
        List<LANNEDOR_FLEET_WORKGROUPMST> GetWorkGroupObject();

        [OperationContract]
        DataTable DeleteMappingService(string MapType, string OppCode, string Code);

        [OperationContract]
        DataTable AddMappingService(string MapType, string OppCode, string Code, string Name, string UserName, string Scode);

        /// <summary>
        /// l2 is the only decimal among l1, l2 and l3; the other two travel as strings.
        /// </summary>
        [OperationContract]
        DataTable Assign_View_TrackRights(string UserId, string l1, decimal l2, string l3);

        [OperationContract]
        List<Lannedor_View_Track> Get_ListOfReportsView(string user);

        [OperationContract]
        List<ModuleAcessModel> Get_ListOfModulRights(string user);

        [OperationContract]
        List<ModuleAcessModel> GetLevel1(string strLevel, string ParentCode, string ModuleCode);

        /// <summary>
        /// haseAccess is a string rather than a bool, so WCF sends the caller's exact text.
        /// </summary>
        [OperationContract]
        DataTable AssignModuleRight(string M1, string M2, string M3, string M4, string userid, string haseAccess);

        [OperationContract]
        List<LANNEDOR_chq_det> ChqDepositeCriteria(string CHQNO, string DATEFROM, string DATETO, string COLBRCD, string DATETYPE, string COMPANY_CODE, string TableName);

        [OperationContract]
        DataTable CashBankAccount(string BRCD, string Category);

        [OperationContract]
        DataTable InsertChequeTransaction(string Voucherno, string TransDate, string Chqindex, string FinYear, string Narration, string empcd, string BankCode, string COMPANY_CODE);

        /// <summary>
        /// Takes no argument, so nothing in the request narrows what it acts on.
        /// </summary>
        [OperationContract]
        DataTable DeleteHandlingChrge();

        [OperationContract]
        DataTable InsertHandlingChrge(string detail_XML, string Branch, string Type, string BaseUserName);

        [OperationContract]
        List<lannedor_HandlingCharge> GetHandlingChrgeLoad();

        /// <summary>
        /// Keyed by an int Id. InsertLoadingChrge below takes its rows as XML instead.
        /// </summary>
        [OperationContract]
        DataTable DeleteHandlingChrgeLoad(int Id);

        [OperationContract]
        DataTable InsertLoadingChrge(string detail_XML, string Type, string Branch, string LoadingBy, string BaseUserName);

        /// <summary>
        /// Both the rates are decimals, but the date and IsCustomer are strings.
        /// UpdatecustomerCharges below is keyed by an int Id and carries no user name.
        /// </summary>
        [OperationContract]
        DataTable InsertCustomerLoadingChrge(string brcdCode, string Type, string LoadingBy, string RateType, decimal Rate, decimal Customercharge, string CustomerCode, string IsCustomer, string username, string date);

        [OperationContract]
        DataTable UpdatecustomerCharges(int Id, string brcdCode, string Type, string LoadingBy, string RateType, decimal Rate, decimal Customercharge, string CustomerCode);

        [OperationContract]
        List<lannedor_VENDOR_HDR> getBranchWiseLoadingUnloadingVendorListJson();

        [OperationContract]
        List<OBLELIN_THC_Financial_Details> GetLoadingCharge(string brdc, string loadingby, string chargeType, string TypeModule, string Vendorcode, string loadunloadType);

        [OperationContract]
        List<OBLELIN_THC_Financial_Details> GetBrachWiseMathadiCharge(string BRCD, string LoadingBy, string ContractType, string Type);

        [OperationContract]
        List<OBLELIN_THC_Financial_Details> GetChargesFromCNoteNo(string DockNo, string RateType, string LoadType, string LoadingBy, string TypeModule, string Vendorcode, string BRCD);

        [OperationContract]
        DataTable GetKMListDetail(string VhNo, string type);

        /// <summary>
        /// The kilometre values are decimals and the internal number an int. VEHNO and VehicleNo
        /// are two separate string parameters in the message.
        /// </summary>
        [OperationContract]
        DataTable ChangeKM(string VEHNO, decimal Current_KM_Read, decimal PRS_DRS_THC_KM, int VEH_INTERNAL_NO, decimal f_issue_startkm, string KMChgTyp, string VehicleNo, string VSlipNo);

        [OperationContract]
        List<LANNEDOR_GROUPS> Get_AccountGroupList(string Id);

        [OperationContract]
        List<Lannedor_Master_General> GetAccountCategoryList();

        /// <summary>
        /// Insert_Account_Master and usp_Update_Account_Master below have identical parameter
        /// lists, so the operation chosen decides between insert and update.
        /// </summary>
        [OperationContract]
        DataTable Insert_Account_Master(string AccountCode, string AccountDescription, string AccGroup, string Category, string BRCD, string BaseUserName, string ACTIVEFLAG, string AccountNo, string BankLocationCode, string company_acccode);

        [OperationContract]
        DataTable usp_Update_Account_Master(string AccountCode, string AccountDescription, string AccGroup, string Category, string BRCD, string BaseUserName, string ACTIVEFLAG, string AccountNo, string BankLocationCode, string company_acccode);

        [OperationContract]
        List<LANNEDOR_GROUPS> Get_AccountGroupListAll(string Id);

        [OperationContract]
        List<lannedor_Groups> GroupMainCategoryList();

        /// <summary>
        /// GetGroupListObject and AddEditGetGroupListObject below take the same three strings and
        /// both return DataTables.
        /// </summary>
        [OperationContract]
        DataTable GetGroupListObject(string searchTerm, string Maincategory, string locationCode);

        [OperationContract]
        DataTable AddEditGetGroupListObject(string searchTerm, string Maincategory, string locationCode);

        [OperationContract]
        DataTable GetGroupEntrytoEdit(string mainGroup, string GroupCodeforMainGroup, string GroupCode, string CompanyCode);

        [OperationContract]
        DataTable EditGroupEntry(string GroupCode, string main_category, string Parentcode, string GroupDescription, string CompanyGroupCode, string UserName, string CompanyCode);

        [OperationContract]
        DataTable AddGroupEntry(string GroupDescription, string ParentCode, string CompanyGroupCode, string MainCategory, string UserName, string CompanyCode);

        [OperationContract]
        DataTable GetByCustomerServiceList();

        [OperationContract]
        List<lannedor_CUSTHDR> GetByCustomerList();

        [OperationContract]
        List<lannedor_CUSTHDR> CustServiceList();

        [OperationContract]
        List<lannedor_CUSTHDR> MappingServiceList(string MapType, string Mode);

        [OperationContract]
        DataTable DeleteCustMappingService(string MapType, string OppCode, string Code);

        [OperationContract]
        DataTable AddCustMappingService(string MapType, string OppCode, string Code, string Name, string UserName, string Scode);

        [OperationContract]
        List<lannedor_CUSTHDR> MappingCustomerListByService(string MapType, string Mode, string ServiceCode);

        [OperationContract]
        List<lannedor_acctinfo> CustomerTypeList();

        [OperationContract]
        List<lannedor_VENDOR_HDR> GetEffectiveVendorTypeList();

        [OperationContract]
        DataTable GetSettingOpeningBalanceList(string partytyp, string VenType, string partyCode, string Account, string Location, string YearSuffix);

        /// <summary>
        /// The opening debit and credit amounts are strings, so no decimal typing protects them on
        /// the wire.
        /// </summary>
        [OperationContract]
        DataTable SettingOpeningBalance(string Type, string OpenDebit, string OpenCredit, string AccCode, string PartyCode, string Location, string UserName, string CompanyCode, string YearSuffix);

        /// <summary>
        /// LedgerSumbitType, SubLedgerSumbitType and PndLedgerSumbitType share one signature. The
        /// operation name alone tells the service which of the three was requested.
        /// </summary>
        [OperationContract]
        DataTable LedgerSumbitType(string TransType, string Ledger, string LedgerType, string BaseFinYear, string BaseUserName, string BaseCompanyCode);

        [OperationContract]
        DataTable SubLedgerSumbitType(string TransType, string Ledger, string LedgerType, string BaseFinYear, string BaseUserName, string BaseCompanyCode);

        [OperationContract]
        DataTable PndLedgerSumbitType(string TransType, string Ledger, string LedgerType, string BaseFinYear, string BaseUserName, string BaseCompanyCode);

        [OperationContract]
        List<lannedor_pincode_master> GetPincodeList();

        [OperationContract]
        List<lannedor_pincode_master> GetAreaList();

        /// <summary>
        /// Returns a single access object for a user and module name pair, not a list.
        /// </summary>
        [OperationContract]
        Oblelin_Master_Voucher_BackDate_Access GetVoucherBackDateAccess(string Username, string ModuleName);

        /// <summary>
        /// Type is an int, while ReportType and ReportSubType are strings.
        /// </summary>
        [OperationContract]
        List<OBLELIN_Master_Reports> GetReportList(string ReportType, string ReportSubType, string UserName, int Type);

        /// <summary>
        /// The rights rows travel as XML together with location, user and company as separate
        /// strings.
        /// </summary>
        [OperationContract]
        DataTable Add_Report_Rights(string XML, string Location, string UserName, string CompanyCode);
    }
}
