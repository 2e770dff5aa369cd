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
    [ServiceContract]
    public interface IMasterService
    {
        [OperationContract]
        DataTable GetExcelData(string MethodName, string BaseUserName, string BaseCompanyCode, string BaseLocationCode, string BaseYearVal);

        [OperationContract]
        List<VW_GetUserMenuRights> GetMenuListWithRights(string Userid, bool IsLogin, string Type);

        [OperationContract]
        List<OBLELIN_Master_Menu> GetMenusList(bool IsLogin);

        [OperationContract]
        DataTable InsertMenuRights(string XML, string UserId, string isNewPortal, string UserName);

        [OperationContract]
        List<LanneDor_Master_Users> GetUserDetails(string userId);

        [OperationContract]
        List<LanneDor_Master_Users> GetUserDetailsForUserMasterList(string userId);

        [OperationContract]
        DataTable InsertUser(string XML, string EditFlag, string EduXml);

        [OperationContract]
        string GetLoginUserType(string VendorType, string Username);

        [OperationContract]
        string CheckUserPasswordExpired(string Username);

        [OperationContract]
        DataSet CheckValidUserforLogin(string Username, string Loccode, string FinYear, string CompanyCode);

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

        [OperationContract]
        DataTable AddEditGeneralMaster(string XML, string flag, string Finyear);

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

        [OperationContract]
        DataTable GetLocationListByState(string StateCode, string searchTerm);

        [OperationContract]
        List<lannedor_location> GetLocCodeLocationDetails();

        [OperationContract]
        List<lannedor_location> GetLocationListFromState(string StateCode, string searchTerm);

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

        [OperationContract]
        DataTable AddEditRuteSchedule(string HdrXML, string XML, string Entry_EditFlag, string Finyear, string BaseUserName);

        [OperationContract]
        List<DocketCounterDelivery> AddRemoveGetCounterDeliveryList(DocketCounterDelivery WMD, string Location);

        [OperationContract]
        DataTable GetAddRemoveCounterDeliverySubmit(string XML_Det, string BaseUserName, int AddRemove);

        [OperationContract]
        List<OBLELIN_Customer_Pincode_Mapping> GetCustomerPincodeMappingObj(int Srno);

        [OperationContract]
        DataTable AddEditCustomerPincodeMapping(string XML, string BaseUserName);

        [OperationContract]
        List<CreditNoteModelList> CreditNoteDocketList(string BIllno);

        [OperationContract]
        string UpdateCurrentDieselRate(decimal CurrentRate, DateTime EffectedDate);

        [OperationContract]
        List<OBLELIN_Customer_Item_Mapping> GetCustomerMappingItemMasterObject();

        [OperationContract]
        bool InsertCustomerMappingItemMaster(string XML, string CustomerCode, string branch);

        [OperationContract]
        List<lannedor_VENDOR_HDR> GetVendorObject();

        [OperationContract]
        List<DeductionNoteModelList> DeductionNote(string FromDate, string ToDate, string BillingParty, string DeductionNoteNo, string MRSNO);

        [OperationContract]
        DataTable DeductionNote_Process(string FinYear, string MR_Location, string Xml_Dkt_Bill);

        [OperationContract]
        List<SIM_BaseTrack_RegisterMobile> GetDetailsObject();

        [OperationContract]
        DataTable Submit_SIM_BaseTrack(string InnerXmlData, string BaseUserName);

        [OperationContract]
        List<SIM_BaseTrack_RegisterMobile> GetSIMBaseObject();

        [OperationContract]
        DataTable EditConcent(string MobileNumber, string Concent, string BaseUserName);

        [OperationContract]
        List<Vehicle_Trip_DetList> Get_SIMBase_VehicleTrip_Det();

        [OperationContract]
        List<Lannedor_Master_General> GetGeneralMasterObjectCompanyWise();

        [OperationContract]
        DataTable InsertUpdateDemurrageRequest(string DOCKNO, string RequestLocation, string EntryBy, decimal DiscountRatio);

        [OperationContract]
        List<DocketHistory> GET_DOCK_HISTORY(string DOCKNO);

        [OperationContract]
        List<LanneDor_DiscountDam> GET_PENDING_DOCK_LIST(DocketDiscFilterViewModel model);

        [OperationContract]
        DataTable SubmitDemurrageChargesChange(string DOCKNO, decimal FinalDamurrageAmt, decimal DDiscount, decimal DCAmount, decimal DAmt, string Remark, int DMStatus, string EntryBy);

        [OperationContract]
        DataTable RejectDemurrageChargesChange(string DOCKNO, decimal FinalDamurrageAmt, decimal DDiscount, decimal DCAmount, decimal DAmt, string Remark, int DMStatus, string EntryBy);

        [OperationContract]
        DataTable USP_SQL_DEM_DISC_Mail(string DOCKNO, string EntryBy, decimal DiscountRatio, string MailId1);

        [OperationContract]
        int GetEmployeeMasterObject(String FirstName);

        [OperationContract]
        DataTable AddEditEmployeeMaster(string XML);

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

        // MasterService.svc.cs, MasterService.2.cs, MasterService.2.svc.cs
        [OperationContract]
        DataTable AddEditWorkGroup(int GROUPCODE, string GROUPDESC, bool FLAG, string ENTRY_BY,string Asset_Type);

        [OperationContract]
        string CheckDuplicateWorkGroup(string GRPDESC);

        [OperationContract]
        List<Lannedor_Fleet_TaskTypeMst> GetTaskTypeObject();

        [OperationContract]
        List<lannedor_acctinfo> GetAcctTaskTypeObject();

        [OperationContract]
        DataTable AddEditTaskType(int TaskTypeId, string TaskType, string AccCode, bool ActiveFlag, string EntryBy);

        [OperationContract]
        List<VehicleKm> GetVehicleKmObject();

        [OperationContract]
        DataTable AddEditVehicleKmMaster(decimal TMP_CURRENT_KM_READ, int Veh_Internal_No);

        [OperationContract]
        List<JalleRel.Models.Lannedor_Fleet_JobApprovalMailSettings> GetMailSettingObject();

        [OperationContract]
        DataTable AddEditMailSettingMaster(string SMTP_Server, string From_Address, string From_To, string Update_By);

        [OperationContract]
        List<Lannedor_Fleet_JS_Approval_Hrchy_Amt> GetJobsheetApprovedAmountObject();

        [OperationContract]
        DataTable AddEditJobsheetApprovedAmountMaster(int Id,string LOC_HRCHY_CODE, decimal LOC_APPROVE_AMT, string JS_TYPE, string UPDATE_BY, decimal LOC_APPROVE_AMT_BANK);

        [OperationContract]
        List<LANNEDOR_FLEET_GENERALTASKMST> GetTaskListObject();

        [OperationContract]
        List<LANNEDOR_FLEET_GENERALTASKMST> GetGeneralTaskListObject(string GRPCD);

        [OperationContract]
        DataTable AddEditGeneralTask(decimal W_GRPCD, decimal TASKCD, string TASKDESC, decimal LABOUR_HRS, string ACTIVE_FLAG, string ENTRY_BY, string TASKTYP);

        [OperationContract]
        List<Lannedor_Fleet_spareParthdr> GetSparePartObject(string Fromdate, string Todate, string PartID);

        [OperationContract]
        List<LANNEDOR_FLEET_SPAREPARTDET> GetSparePartDETObject(string PartID);

        [OperationContract]
        List<lannedor_PO_SKU_Master> GetWorkGroupListObject();

        [OperationContract]
        DataTable GetNewPartId();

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

        [OperationContract]
        DataTable AddEditSMTask(Lannedor_Fleet_SM_Task_Hdr WFSHM, string AddEdit);

        [OperationContract]
        DataTable AddEditSMTaskDet(string W_GRPCD, string TASKDESC, string TASKTYP, string T_UOM, decimal SERVICE_INTERVALS_DAY, decimal SERVICE_INTERVALS_KMS, decimal ADV_NOTIFICATION_DAY, decimal ADV_NOTIFACATION_KMS, string ACTIVE_FLAG, string ENTRY_BY, int SMTask_Id,int Task_Id,decimal Estimated_Hrs);

        [OperationContract]
        List<lannedor_acctinfo> OpeningBalanceCriteria(string Brcd, string Accountcat, string AccountCode, string BRCD);

        [OperationContract]
        DataTable GetsetopnigBalancecategory(string Category);

        [OperationContract]
        DataTable GetsetopnigBalance();

        [OperationContract]
        DataTable InsertSetOpeningBalnace(string XML);

        [OperationContract]
        List<LANNEDOR_chq_det> ChqPrintDetailLIST(string CHQNO, string DATEFROM, string DATETO);

        [OperationContract]
        DataTable AddCustomerGroupBusinessTypeMapping(string strxml);

        [OperationContract]
        List<Lannedor_Vendor_Service_Mapping_master> GetVendorServiceList(string Vendorcode, string ServiceCode);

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

        [OperationContract]
        List<MappingService> GetMappingServiceList(string MapType, string Mode);

        [OperationContract]
        List<lannedor_CUSTHDR> GetCustomerList(string Type, string Name);

        [OperationContract]
        List<lannedor_CUSTHDR> GetCustomerMasterObject();

        [OperationContract(Name = "GetCustomerMasterObjectByCustCode")]
        List<lannedor_CUSTHDR> GetCustomerMasterObject(string CustCode);

        [OperationContract]
        List<lannedor_CUSTHDR> GetCustomerListingNew(string searchTerm, string GRPCD, string state);

        [OperationContract]
        List<lannedor_CUSTHDR> GetCustomerListingNew_NEW(string searchTerm, string GRPCD, string LocCode, string state);

        [OperationContract]
        List<lannedor_CUSTHDR> GetCustomerMasterObject1(string searchTerm, string Location, string Paybas);

        [OperationContract]
        List<lannedor_CUSTHDR> GetCustomerMaster_OctroiBill(string searchTerm, string Location, string Paybas);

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

        [OperationContract]
        DataTable InsertVendor(string XML, string DetXML, string GSTXML, string VendorDocXML, string EditFlag, string EntryBy);

        [OperationContract]
        DataTable GetStateWiseGSTDetails(string flag, string Code);

        [OperationContract]
        List<OblelinCustomerGSTDetails> GetGstNovendorcode(string flag, string Code);

        [OperationContract]
        List<Lannedor_master_OptimumRouteMaster> GetOptimumRouteObject();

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

        [OperationContract]
        bool AddEditFlight_Schedule(string HdrXML, string XML, string Entry_EditFlag, string Finyear);

        [OperationContract]
        List<JalleRel.Models.OBLELIN_LoadingUnLoading_VendorType_Mapping> GetLoadingUnLoadingVendorTypeMappingList(string Loadingtype, string Location, string DocumentType);

        [OperationContract]
        bool InsertLoadingUnLoadingVendorTypeMapping(string XML, string branch);

        [OperationContract]
        List<JalleRel.Models.OBLELIN_LoadingUnLoading_Charges> GetLoadingUnloadingDataList(TorbeTra.ViewModels.LoadingUnloadingDataChange objData);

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

        [OperationContract]
        DataTable AddPRSDRSMaxLimit(string InnerXml, string PDCType, string BRCD, string BaseUserName);

        [OperationContract]
        List<JalleRel.Models.lannedor_VENDOR_HDR> GetVenratetype(string VENDORCODE);

        [OperationContract]
        List<JalleRel.Models.PDC_attached_vendor_master> GetPDCAttachedvendorDetails();

        [OperationContract]
        List<JalleRel.Models.PDC_attached_vendor_master> GetPDCAttachedvendorDetailsDatetable();

        [OperationContract]
        bool AddEditPDCattachedvendor(string MstDetails, string BaseUserName, string BaseLocationCode, string Xml_Mst);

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

        [OperationContract]
        string InsertLeaveDetails(string Xml_Mst_Details);

        [OperationContract]
        List<OBLELIN_Leave_Master> GetLeaveObject(string userId, string type);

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

        [OperationContract]
        bool ShareRejectFeeling(string XML, string EditFlag, string EntryBy);

        [OperationContract]
        bool ShareFeeling(long feelingId, string EntryBy);

        [OperationContract]
        bool RejectFeeling(long feelingId, string EntryBy);

        [OperationContract]
        bool ActiveInactiveFeeling(long feelingId, bool StatusCode, string EntryBy);

        [OperationContract]
        List<Oblelin_NewsAndBulletins> GetNewsAndBulletinDetails();

        [OperationContract]
        bool AddEditNewsAndBulletinDetails(string XML, string EntryBy);

        [OperationContract]
        List<OBLELIN_User_EducationalDetails> GetUserEducationalDetails(string strUserId);

        [OperationContract]
        DataTable Employe_Loction_Chnage_Submit(string Userid, string Tolocation, string BaseUserName);

        [OperationContract]
        List<OBLELIN_master_LocationBayMapping> GetLocationBayMappingObject();
    }
}
