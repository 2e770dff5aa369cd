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
    }
}
