/*
 * Declares the WCF contract for fleet operations. It covers vehicles and drivers, trip sheets from
 * opening through operational and financial close, fuel slips, enroute expenses, job orders with
 * approval and cancellation, routes, fuel brands and cards, checklists, vehicle documents, and
 * tyres from fitment through removal, claim, remould and sale. Every member is a request-reply
 * [OperationContract], and the contract keeps no state. Most writes send their rows as XML strings
 * and return a DataTable whose columns only the implementation defines. Many operations also take
 * the acting user, location, company or financial year explicitly.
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
    /// The interface name, method names and parameter names all become part of the message
    /// contract. Renaming any of them, including spellings such as GetVechicalKM or Serach, changes
    /// what existing clients must send.
    /// </summary>
    [ServiceContract]
    public interface IFleetService
    {
        /// <summary>
        /// Takes nothing and returns nothing. Because the operation is request-reply, not one-way,
        /// the caller still blocks until the reply arrives.
        /// </summary>
        [OperationContract]
        void DoWork();

        [OperationContract]
        List<Lannedor_Master_General> GetSelectedVechical();

        [OperationContract]
        List<LANNEDOR_FLEET_DRIVERMST> GetValidDriverList(string driverName, string BranCode, string Flag, string VechicalNo);

        /// <summary>
        /// This overload shares the method name GetValidDriverList with the four-parameter
        /// operation above. WCF needs a unique operation name per contract, so Name renames this
        /// one on the wire to GetValidDriverListByDriverName. Without it, opening the service host
        /// fails. Clients call it by that wire name, and it returns vehicle headers instead of
        /// driver records.
        /// </summary>
        [OperationContract(Name = "GetValidDriverListByDriverName")]
        List<lannedor_VEHICLE_HDR> GetValidDriverList(string driverName, string BranCode, string VendorType);

        /// <summary>
        /// System.Data.DataTable and the unqualified DataTable used later name the same type. The
        /// full qualification changes nothing on the wire.
        /// </summary>
        [OperationContract]
        System.Data.DataTable GetDriverDetails_New(string Driver_Id);

        [OperationContract]
        System.Data.DataTable GetVechicalKM(string VechicalNo);

        [OperationContract]
        List<Lannedor_Fleet_CheckList_Detail> GetFleetCheckList();

        [OperationContract]
        List<Lannedor_Master_General> GetFuelVendor(string BranchCode);

        /// <summary>
        /// Takes location, financial year, document kind and company as strings and returns the
        /// result as a DataTable rather than a plain string.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LanneDor_SP_GetNextDocumentCode(String LocCode, String FinYear, String Document, String BaseCompanyCode);

        /// <summary>
        /// Valdity_dt is a DateTime and Driver_Id an int. Both are value types, so the caller must
        /// always supply a value even for a new driver.
        /// </summary>
        [OperationContract]
        System.Data.DataTable Insert_Lannedor_Fleet_Drivermst_Attached(int Driver_Id, string Driver_Name, string License_No, DateTime Valdity_dt, string Manual_Driver_Code, string ActiveFlag, string EntryBy);

        [OperationContract]
        List<Lannedor_Fleet_Triprule> Get_CheckTripRule();

        /// <summary>
        /// Opening a trip sends six XML payloads in one call, XML through XML5, so all of the
        /// trip's parts reach the service together.
        /// </summary>
        [OperationContract]
        System.Data.DataTable Insert_TripOpen(string username, string XML, string XML1, string XML2, string XML3, string XML4, string XML5, string BaseLocationCode);

        [OperationContract]
        List<LANNEDOR_FLEET_VEHICLE_ISSUE> GetTripSheetData(string IssueID, string FirstDate1, string LastDate1, string BaseLocationCode, string TripsheetFlag, string VehNo, string BaseCompanyCode, string CloseType);

        [OperationContract]
        List<LANNEDOR_TRIPSHEET_ADVEXP> Get_WTRSADV(string TripSheetNo);

        [OperationContract]
        LANNEDOR_FLEET_VEHICLE_ISSUE DetailsFromId(string id);

        /// <summary>
        /// Operational close takes five XML payloads plus trip sheet, location and company.
        /// Operationally_Financial_Close below takes four payloads and only the trip sheet number,
        /// so the two are separate operations with different inputs.
        /// </summary>
        [OperationContract]
        System.Data.DataTable TripOperationally_Close(string XML, string XML1, string XML2, string XML3, string XML4, string TripsheetNo, string Location, string Company);

        [OperationContract]
        System.Data.DataTable Operationally_Financial_Close(string XML, string XML1, string XML2, string XML3, string TripsheetNo);

        [OperationContract]
        List<LANNEDOR_TRIPSHEET_ADVEXP> DetailsForTrpAdvExp(string id);

        [OperationContract]
        List<Lannedor_Trip_Expense_Master> GetNatureofexp();

        [OperationContract]
        List<lannedor_VENDOR_HDR> Get_VendHDR_List(string Brcd);

        [OperationContract]
        List<LANNEDOR_FLEET_FUELBRAND> Get_Brand_List();

        [OperationContract]
        List<Lannedor_Master_General> Get_FuelType_List();

        [OperationContract]
        List<LANNEDOR_FLEET_ENROUTE_EXP> Get_TripExp_List(string VSlipNo);

        [OperationContract]
        List<Lannedor_Fleet_Triprule> Get_Lannedor_Fleet_Trip();

        [OperationContract]
        System.Data.DataTable Get_FuelSlipData(string NO);

        [OperationContract]
        System.Data.DataTable Get_Oil_SlipData(string NO);

        [OperationContract]
        List<LANNEDOR_FLEET_ENROUTE_EXP> Get_Other_EnrouteExp_Details(string id);

        /// <summary>
        /// Approval and rejection travel as two separate strings in the same call. The contract
        /// does not stop a caller from setting both.
        /// </summary>
        [OperationContract]
        System.Data.DataTable USP_Trip_Other_Approve_Reject(string TripsheetNo, string IsApprove, string IsReject);

        [OperationContract]
        System.Data.DataTable Check_Is_DriverSetllementDone(string TripsheetNo);

        /// <summary>
        /// Has the same seven filters as GetTripFuelListForEntryList. This one returns a DataTable,
        /// while the other returns typed rows.
        /// </summary>
        [OperationContract]
        System.Data.DataTable Get_TripFuelListForEntry(string TripSheetNo, string FromDate, string ToDate, string TripActionType, string BaseLocationCode, string TripFTType, string BaseCompanyCode);

        [OperationContract]
        System.Data.DataTable Get_FuelSlip_By_Id(string Id);

        [OperationContract]
        System.Data.DataTable Get_FuelSlip_Row_By_ID(string Id, string brcd);

        /// <summary>
        /// One fuel slip per call. Quantity, rate and amount are decimals, so the amount is passed
        /// in by the caller rather than computed in the contract. SLIPTYPE is an int whose accepted
        /// values are fixed only by the implementation.
        /// </summary>
        [OperationContract]
        System.Data.DataTable USP_FLEET_INSERT_FUELSLIP_DETAILS(string VSlipNo, string FUELSLIPNO, string FUELVENDOR, decimal QUANTITYINLITER, decimal RATE, decimal AMOUNT, string BaseUserName, string BaseLocationCode, string VehicleNo, int SLIPTYPE, string BaseCompanyCode, string BaseFinYear, string yearSuffix);

        /// <summary>
        /// Looks a fuel slip up by its int SrNo. The update operation below takes the same number
        /// as SRNO to pick the row it changes.
        /// </summary>
        [OperationContract]
        System.Data.DataTable Usp_Get_Fuel_Edit_Record(int SrNo);

        /// <summary>
        /// Mirrors the insert's fuel fields but drops the slip type, company and year parameters
        /// and adds SRNO to identify the existing row.
        /// </summary>
        [OperationContract]
        System.Data.DataTable USP_FLEET_UPDATE_FUELSLIP_DETAILS(string VSlipNo, string FUELSLIPNO, string FUELVENDOR, decimal QUANTITYINLITER, decimal RATE, decimal AMOUNT, string BaseUserName, string BaseLocationCode, string VehicleNo, int SRNO);

        [OperationContract]
        System.Data.DataTable USP_FLEET_THC_FUEL_QUERY(string THCNO, string FromDate, string ToDate, string BaseLocationCode, string BaseCompanyCode);

        [OperationContract]
        List<LANNEDOR_FLEET_WORKGROUPMST> Get_AllWorkGroupList(string Type);

        [OperationContract]
        List<Lannedor_Fleet_TaskTypeMst> Get_TaskTypeList();

        [OperationContract]
        List<LANNEDOR_FLEET_GENERALTASKMST> Get_TaskDescriptionList(string GRPCD);

        [OperationContract]
        List<lannedor_PO_SKU_Master> Get_SKU_MasterList();

        [OperationContract]
        List<Lannedor_Fleet_spareParthdr> Get_SpareParthdrList(string W_GRPDC);

        [OperationContract]
        List<lannedor_VENDOR_HDR> Get_Vendor_List(string BaseLocation);

        [OperationContract]
        List<lannedor_VEHICLE_HDR> Get_Vehicles_List(string searchTerm);

        /// <summary>
        /// Saves a job order from five XML payloads, for header, details, service details and
        /// estimated spares, plus one more XML. The branch, financial year, company and year value
        /// are passed alongside.
        /// </summary>
        [OperationContract]
        System.Data.DataTable AddJobOrder(string Job_OrderHdrInsertUpdate, string Job_OrderDetInsertUpdate, string Job_OrderDetInsertUpdate1, string SMJob_OrderDetInsert, string Job_EstSparePart, string BRCD, string FIN_YEAR, string XML, string CompanyCode, string YearValFirst);

        /// <summary>
        /// Closing takes the job order number plus three XML payloads and the acting user, branch
        /// and year.
        /// </summary>
        [OperationContract]
        System.Data.DataTable CloseJobOrder(string JOB_ORDER_NO, string UJHdrCXML, string UJTIUXML, string UJActSPXML, string UserName, string BRCD, string FIN_YEAR);

        [OperationContract]
        System.Data.DataTable GetValid_Vehicle_NO(string Vehicle_NO);

        [OperationContract]
        System.Data.DataTable GetVW_JOBSHEET_SUMMARY(string NO);

        /// <summary>
        /// The header and advance lists use model types from another namespace, named in full. The
        /// detail and spare-estimate lists use the types imported at the top of the file.
        /// </summary>
        [OperationContract]
        List<OBLELIN.Models.LANNEDOR_FLEET_PM_JOBORDER_HDR> Get_JOBORDER_HDRList(string No);

        [OperationContract]
        List<LANNEDOR_FLEET_PM_JOBORDER_DET> Get_JOBORDER_DETList(string No);

        [OperationContract]
        List<LANNEDOR_FLEET_PM_JOBORDER_SPARE_EST_DET> Get_SPARE_EST_DETList(string No);

        [OperationContract]
        List<OBLELIN.Models.OBLELIN_Job_Order_AdvanceEntry> Get_JOBORDER_Advance(string No);

        /// <summary>
        /// Checks a job order number and returns a plain string. GetValid_JobOrder_NO and
        /// GetValid_JOB_ORDER_NO below return a DataTable for similar input.
        /// </summary>
        [OperationContract]
        string Get_ValidJobOrderNo(String NO);

        [OperationContract]
        System.Data.DataTable GetSparePart_NO(string Type);

        [OperationContract]
        System.Data.DataTable GetValid_JobOrder_NO(string No);

        [OperationContract]
        System.Data.DataTable ServiceCentreType_Changes(string No, string SERVICE_CENTER_TYPE, string VENDOR_CODE, string WS_LOCCODE);

        /// <summary>
        /// Has the same six filters as Get_GenerateApproveList. The two differ only in operation
        /// name.
        /// </summary>
        [OperationContract]
        System.Data.DataTable Get_ApproveList(string JobNo, string FromDate, string ToDate, string JobCardType, string BaseLocationCode, string BaseCompanyCode);

        [OperationContract]
        System.Data.DataTable Get_GenerateApproveList(string JobNo, string FromDate, string ToDate, string JobCardType, string BaseLocationCode, string BaseCompanyCode);

        [OperationContract]
        System.Data.DataTable Get_dtCheckAmt(string JobNo, string UserName);

        [OperationContract]
        System.Data.DataTable Get_dtLoginUsesDet(string UserName);

        /// <summary>
        /// vLoc_Level is a double, unlike the decimal amounts elsewhere in this contract. Callers
        /// must convert explicitly if they hold it as a decimal.
        /// </summary>
        [OperationContract]
        System.Data.DataTable Get_dtEmails(string JobNo, double vLoc_Level);

        [OperationContract]
        System.Data.DataTable Get_dtEmails_1(string JobNo, double vLoc_Level);

        [OperationContract]
        System.Data.DataTable GetValid_JOB_ORDER_NO(string JOB_ORDER_NO, string Company_Code);

        /// <summary>
        /// Cancellation sends the job orders as XML together with user, company and location.
        /// </summary>
        [OperationContract]
        System.Data.DataTable JobOrder_Cancel(string XML, string UserName, string CompanyCode, string BaseLocationCode);

        [OperationContract]
        System.Data.DataTable Get_JobOrderClose(string JobOrderNo, string FromDt, string ToDt, string CardType, string BRCD, string CompanyCode);

        [OperationContract]
        System.Data.DataTable Get_VehicleIssueSlipQuery(string VSlipId, string FromDt, string ToDt, string UpdClose, string BRCD, string TripsheetFlag, string CompanyCode);

        [OperationContract]
        List<LANNEDOR_FLEET_VEHICLE_ISSUE> Get_IssueslipData(string TripSheetNo);

        [OperationContract]
        List<LANNEDOR_TRIPSHEET_ADVEXP> Get_VehicleAdvanceData(string TripSheetNo);

        /// <summary>
        /// Takes a year string and returns a string.
        /// </summary>
        [OperationContract]
        string FineYear(string Year);

        [OperationContract]
        List<Account_Cash_Bank_Code> Get_adv_acccodeList(String Type, String Location);

        [OperationContract]
        List<ChgangeLoc> TopBranch();

        [OperationContract]
        List<Lannedor_Master_General> Get_DriverList(String Search);

        [OperationContract]
        List<lannedor_VEHICLE_HDR> Get_VehicleList(String Search, String baselocation);

        [OperationContract]
        List<vm_JobTripViewPrint> Get_JobOrderViewPrintList(string TripSheetNo, string FromDate, string ToDate, string Status, string BaseCompanyCode);

        [OperationContract]
        List<lannedor_trip_rutmas> GetTripRutMstDetails();

        [OperationContract]
        List<lannedor_trip_ruttran> GetTripRutTranDetails();

        /// <summary>
        /// Entry_EditFlag is passed as a string. The same operation serves both adding and editing
        /// a route, driven by that flag.
        /// </summary>
        [OperationContract]
        System.Data.DataTable AddEditTranRut(string HdrXML, string XML, string Entry_EditFlag, string Finyear);

        [OperationContract]
        List<lannedor_VEHICLE_HDR> GetVEHICLEList();

        [OperationContract]
        List<lannedor_VEHICLE_HDR> GetVEHICLE(string VehNo);

        [OperationContract]
        List<lannedor_VEHICLE_HDR> GetOdometerResion();

        [OperationContract]
        DataTable GetVEHNOCUKM(string VehNo);

        /// <summary>
        /// Tran_No is a decimal and VEH_INTERNAL_NO an int. The two odometer readings are decimals,
        /// while the reading date travels as a string.
        /// </summary>
        [OperationContract]
        DataTable TyreOdometersubmit(decimal Tran_No, int VEH_INTERNAL_NO, decimal Last_Km_Reading, decimal Odometer_Reading, string Odometer_Reading_Dt, string Odometer_Reason);

        [OperationContract]
        List<LanneDor_Master_CodeTypes> GetVehiclePartList();

        [OperationContract]
        string CheckDuplicatePartName(string CodeDesc);

        [OperationContract]
        System.Collections.Generic.List<TorbeTra.ViewModels.FuelBrandModel> GetFuelBrandList();

        [OperationContract]
        System.Collections.Generic.List<Lannedor_Master_General> GetFuelType();

        /// <summary>
        /// Insert and update of a fuel brand share the same five parameters and both return only a
        /// bool.
        /// </summary>
        [OperationContract]
        bool Fleet_Fuel_Insert_LANNEDOR_FLEET_FUELBRAND(int Fuel_Brand_ID, string Fuel_Brand_Name, string VendorCode, string Fuel_Type_ID, string Active_Flag);

        [OperationContract]
        bool Fleet_Fuel_Update_LANNEDOR_FLEET_FUELBRAND(int Fuel_Brand_ID, string Fuel_Brand_Name, string VendorCode, string Fuel_Type_ID, string Active_Flag);

        [OperationContract]
        System.Collections.Generic.List<TorbeTra.ViewModels.LANNEDOR_FLEET_FUELCARD> GetFuelCardList();

        [OperationContract]
        System.Collections.Generic.List<Lannedor_Master_General> GetFuelBrandFromType(string Serach);

        [OperationContract]
        System.Collections.Generic.List<lannedor_acctinfo> GetAccountCode();

        [OperationContract]
        List<lannedor_acctinfo> GetGroupCode();

        /// <summary>
        /// Fuel card insert and update also share one parameter list. Issue and expiry dates travel
        /// as strings here.
        /// </summary>
        [OperationContract]
        bool Fleet_Fuel_Insert_LANNEDOR_FLEET_FUELCARD(int Fuel_Card_ID, string Manual_Fuel_Card_No, string VendorCode, string Issue_Date, string Expiry_Date, string Vehicle_No, string Fuel_Type_ID, int Fuel_Brand_ID, string Active_Flag, string acccode);

        [OperationContract]
        bool Fleet_Fuel_Update_LANNEDOR_FLEET_FUELCARD(int Fuel_Card_ID, string Manual_Fuel_Card_No, string VendorCode, string Issue_Date, string Expiry_Date, string Vehicle_No, string Fuel_Type_ID, int Fuel_Brand_ID, string Active_Flag, string acccode);

        [OperationContract]
        System.Collections.Generic.List<TorbeTra.ViewModels.LANNEDOR_FLEET_CHECKLIST_MST> GetListOfCheckList();

        [OperationContract]
        System.Collections.Generic.List<Lannedor_Master_General> GetCheckList_Category();

        [OperationContract]
        System.Collections.Generic.List<Lannedor_Master_General> GetCheckList_Document();

        /// <summary>
        /// Adding a checklist takes the acting location, while EditCheckList below takes a company
        /// code and a decimal chk_id instead.
        /// </summary>
        [OperationContract]
        System.Data.DataTable AddCheckList(string chk_cat, string Chk_Desc, string Chk_Document_Shown, string ActiveFlag, string BaseUserName, string BaseLocationCode);

        [OperationContract]
        System.Data.DataTable EditCheckList(decimal chk_id, string chk_cat, string Chk_Desc, string Chk_Document_Shown, string ActiveFlag, string BaseUserName, string BaseCompanyCode);

        [OperationContract]
        System.Collections.Generic.List<TorbeTra.ViewModels.LANNEDOR_FLEET_DOCU_TYPE_MST> GetDocumentTypeList(string DOCU_TYPE_ID, string DOCU_TYPE);

        [OperationContract]
        System.Collections.Generic.List<Lannedor_Master_General> GetRENEW_AUTH_ID();

        /// <summary>
        /// Insert and update of a document type differ only in the int DOCU_TYPE_ID that the update
        /// takes first.
        /// </summary>
        [OperationContract]
        System.Data.DataTable Insert_Docu_Type(string DOCU_TYPE, string DECS, string APPLICABLE_STATE, int RENEW_AUTH_ID, string COST_CAPTURED, string ACTIVE_FLAG);

        [OperationContract]
        System.Data.DataTable Update_Docu_Type(int DOCU_TYPE_ID, string DOCU_TYPE, string DECS, string APPLICABLE_STATE, int RENEW_AUTH_ID, string COST_CAPTURED, string ACTIVE_FLAG);

        [OperationContract]
        List<vw_FleetFuelList> GetTripFuelListForEntryList(string TripSheetNo, string FromDate, string ToDate, string TripActionType, string BaseLocationCode, string TripFTType, string BaseCompanyCode);

        [OperationContract]
        List<LANNEDOR_FLEET_VEHICLE_ISSUE> Get_DriverDetail(string TripSheetNo);

        [OperationContract]
        System.Collections.Generic.List<LANNEDOR_FLEET_DRIVERMST> GetDriverMstDetails();

        [OperationContract]
        System.Collections.Generic.List<LANNEDOR_FLEET_DRIVER_DOCDET> GetDriverDetDetails();

        [OperationContract]
        string GetMaxDriverCode();

        [OperationContract]
        DataTable GetFileName(int Id, string FileName);

        /// <summary>
        /// Takes a driver view model plus a string array. The array crosses the wire as an ordered
        /// list of strings, and the model type must be serializable by WCF.
        /// </summary>
        [OperationContract]
        DataTable AddEditDriver(DriverViewModel DVM, string[] array);

        [OperationContract]
        List<vw_TRIPROUTEEXP_VIEW> GetTripRutExpenceDetails(string Id, string RutCD);

        [OperationContract]
        List<Lannedor_Trip_Expense_Master> GetTripRutExpence();

        /// <summary>
        /// One operation covers add and edit, chosen by the Flag string. ID is an int and STDRate a
        /// decimal.
        /// </summary>
        [OperationContract]
        System.Data.DataTable AddEditTripRutExpence(int ID, string RutExpCD, string RutCD, string VT, string FEC, decimal STDRate, string Flag, string Username);

        [OperationContract]
        string CheckDuplicateFuelTypeCode(string RutCD, string VT, string FEC);

        /// <summary>
        /// Enroute expenses arrive as one XML string for a single trip sheet, with branch, year,
        /// company and user passed separately.
        /// </summary>
        [OperationContract]
        System.Data.DataTable AddInsert_EnroutExpance(string XML, string mBranchCode, string mTripSheetNo, string mFinYear, string mYearVal, string BaseCompanyCode, string Username);

        [OperationContract]
        DataTable GetTripRutFuelDetails(string Id);

        /// <summary>
        /// RateId is an int and RutCharge a decimal.
        /// </summary>
        [OperationContract]
        DataTable AddEditDieselRate(int RateId, string route_code, decimal RutCharge, string UserName);

        /// <summary>
        /// Follows the same add-or-edit shape as AddEditTripRutExpence, but carries a decimal KMPL
        /// in place of the expense code and rate.
        /// </summary>
        [OperationContract]
        DataTable AddEditTripRouteFuelExp(int ID, string RutExpCD, string RutCD, string VT, decimal KMPL, string Flag, string Username);

        [OperationContract]
        List<vw_TRIPROUTEFuelEXP_VIEW> GetTripRutFuelExpenceDetails(string Id, string RutCD);

        [OperationContract]
        string CheckDuplicateVehicleTypeCode(string Id, string RutCD, string VT);

        [OperationContract]
        List<LANNEDOR_FLEET_DOCUMENT_DET> GetDOCUTYPE_LIS();

        [OperationContract]
        List<LANNEDOR_FLEET_DOCUMENT_DET> GetDOCMGT_STATE();

        /// <summary>
        /// Saves one vehicle document in fifteen parameters. START_DT and EXPRITY_DT are DateTime
        /// values, so a real date is always sent for both. DOCU_COST stays a string while
        /// REMINDER_IN_DAYS is a decimal. Flag together with DOCU_ID lets the same operation both
        /// add and edit.
        /// </summary>
        [OperationContract]
        System.Data.DataTable DocumentEntrysubmit(string RENEWAL_AUTU_NAME, string DOCUMENT_NO, DateTime START_DT, DateTime EXPRITY_DT, decimal REMINDER_IN_DAYS, string APPLICABLE_STATE, string DOCU_COST, string REMARKS, string FILENAME, string BaseUserName, string ENTER_BY, int vehicleno, string Flag, int DOCU_TYPE_ID, int DOCU_ID);

        [OperationContract]
        List<LANNEDOR_FLEET_DOCUMENT_DET> GetVehicle_Active();

        [OperationContract]
        List<LANNEDOR_FLEET_DOCUMENT_DET> GetVehicle_InActive();

        /// <summary>
        /// Document lists are keyed by int vehicle and type ids, while DocumentEntrysubmit takes
        /// the vehicle as an int named vehicleno.
        /// </summary>
        [OperationContract]
        List<LANNEDOR_FLEET_DOCUMENT_DET> GetEditDocumentEntryList(int VEHNO, int TypeId);

        [OperationContract]
        List<LANNEDOR_FLEET_DOCUMENT_DET> DocumentDetailLIST(int VEHNOActive, int DOC_TYPE_ID);

        [OperationContract]
        List<LANNEDOR_FLEET_DOCUMENT_DET> DocumentDetailLISTAll();

        [OperationContract]
        System.Data.DataTable GetTyreRemovalDetail(string Id);

        [OperationContract]
        List<VW_TyreDetails_New> GetTyreRemovalList(string Id);

        [OperationContract]
        List<VW_TyreDetails_New> GetTyreRemovalListForHome(string Id);

        /// <summary>
        /// The removal date is a DateTime here. UpdateDismountTyre and UpdateTyre below take their
        /// dates as ChkDate strings, so each of these operations expects a different date form.
        /// </summary>
        [OperationContract]
        System.Data.DataTable EditTyreRemoval(string TrucNo, decimal Removal_KM, string TYRE_ID, string UserName, decimal Distance, decimal Per_KM_Cost, string LocCode, DateTime RemovalDt, decimal LifeOfTyre);

        [OperationContract]
        List<TyreDetail> GetTyreDetailByTruck(String Id);

        /// <summary>
        /// Interchange passes both the current and the new vehicle number with the odometer
        /// reading, as a decimal, at the time of the swap.
        /// </summary>
        [OperationContract]
        System.Data.DataTable EditTyreInterchange(string TyreId, string VEHNO, string NEWVEHNO, decimal ODO, string CmpCode, string UserName);

        [OperationContract]
        List<lannedor_VEHICLE_HDR> GetVehicleBasedonTyreSize(string VehicleNo);

        [OperationContract]
        List<VW_TyreDetails_New> GetTyreDetailVehicleWIse(string CheckVhNo);

        [OperationContract]
        List<VW_TyreDetails_New> GetTyreDetailBranchWIse(string BaseLocation);

        [OperationContract]
        List<VW_TyreDetails_New> GetTyreDetailBranchWIseBasedonVehicle(string BaseLocation, string VehicelNo);

        [OperationContract]
        System.Data.DataTable UpdateDismountTyre(string CheckVhNo, decimal RemovalKM, string TYRE_ID, string BaseUserName, decimal DistanceCovered, decimal PerKMCost, string BaseLocationCode, string ChkDate, decimal LifeOfTyre);

        [OperationContract]
        System.Data.DataTable UpdateTyre(string CheckVhNo, string ChkDate, decimal RemovalKM, string TYRE_ID, string BaseUserName, string BaseLocationCode, decimal LifeOfTyre);

        [OperationContract]
        System.Data.DataTable GetValid_Fitment(string TruckNo);

        [OperationContract]
        List<LANNEDOR_FLEET_TYREMST_HISTORY> GetOldTyreList();

        /// <summary>
        /// LifeofTyreRemaining is a decimal passed with the action and suffix strings for one tyre.
        /// </summary>
        [OperationContract]
        System.Data.DataTable Internalsubmit(string TYRE_ID, string Suffix, string Actions, string UserName, string BaseLocation, decimal LifeofTyreRemaining);

        [OperationContract]
        List<LANNEDOR_FLEET_TYREMST_HISTORY> GetTyresListClaim(string TYRE_ID);

        [OperationContract]
        List<LANNEDOR_FLEET_TYREMST_HISTORY> GetTyresListRemold(string TYRE_ID);

        [OperationContract]
        List<LANNEDOR_FLEET_TYREMST_HISTORY> GetTyresListSale(string TYRE_ID);

        /// <summary>
        /// Claim, remould and sale each have their own list and submit operation. Each submit takes
        /// the tyre id and CLAIM_REMOLD_SALE_ID, and Dist_Covered is passed as a decimal.
        /// </summary>
        [OperationContract]
        System.Data.DataTable Claimsubmit(string TYRE_ID, string CLAIM_REMOLD_SALE_ID, string ClaimDT, string BaseLocationCode, string VENDORCODE, string TYRE_STATUS, string ACTIONS, decimal CLAIM_AMT, string Remark, string TYRE_ACTIVEFLAG, string Suffix, decimal Dist_Covered, string BaseUserName);

        [OperationContract]
        System.Data.DataTable TyreRemoldsubmit(string TYRE_ID, string CLAIM_REMOLD_SALE_ID, string ClaimDT, string BaseLocationCode, string VENDORCODE, string TYRE_STATUS, string ACTIONS, string Suffix, decimal Dist_Covered, string BaseUserName);

        /// <summary>
        /// ChequeDate is a non-nullable DateTime, so a value is always sent even when only
        /// CashAmount applies. The cheque, cash and pay amounts are separate decimals and are not
        /// reconciled in the contract.
        /// </summary>
        [OperationContract]
        System.Data.DataTable TyreSalesubmit(string TYRE_ID, string CLAIM_REMOLD_SALE_ID, string VENDORCODE, string TYRE_STATUS, decimal SALE_AMT, string MobileNo, string BaseLocationCode, string PaymentMode, string CashLedger, string ChequeNo, DateTime ChequeDate, decimal ChequeAmount, decimal CashAmount, string Accode, string BankLedger, decimal PayAmount, string BaseUserName);

        [OperationContract]
        List<UpdateRemoldTyreList> Get_RemoldList(string FromDate, string ToDate, string VendorCode, string BillNo);

        [OperationContract]
        List<RemoldTyreList_DET> Get_RemoldListDet(string id);

        /// <summary>
        /// Bill and voucher numbers are generated per branch and financial year and come back in a
        /// DataTable. NextVoucherno further down takes the same two inputs.
        /// </summary>
        [OperationContract]
        System.Data.DataTable GENERATE_BILLNO(string Brcd, string Finyear);

        [OperationContract]
        System.Data.DataTable GENERATE_VoucherNO(string Brcd, string Finyear);

        /// <summary>
        /// REMOLD_AMT is a double while the tax, TDS and net amounts are decimals. C# has no
        /// implicit conversion between the two, so callers convert explicitly. The bill and voucher
        /// numbers are passed in by the caller.
        /// </summary>
        [OperationContract]
        System.Data.DataTable UpdateRemoldTyreSubmit(int SR_NO, string TYRE_ID, string BILL_NO, string CLAIM_REMOLD_SALE_ID, string STATUS, string VendorCode, double REMOLD_AMT, string Rejection, string REMOLD_YN, string BaseLocationCode, decimal StaxOnAmount, string GSTType, decimal GSTPercentage, decimal NETAMT, string StateCode, decimal StaxRate, decimal TDSRate, decimal TDSAmount, string TDSAcccode, string TDSAccdesc, string PANNO, string BaseUserName, string BaseCompanyCode, string BaseFinYear, string Voucher_NO, string VENDORBILLNO);

        [OperationContract]
        System.Data.DataTable UpdateRemoldTyreGSTSubmit(string BILL_NO, string BaseLocationCode, string BaseFinYear, string BaseUserName, string BaseCompanyCode, string VoucherNo, decimal NETAMT);

        [OperationContract]
        List<RemoldTyreList_DET> Get_ClaimTyreList(string FromDate, string ToDate, string VendorCode, string BillNo);

        /// <summary>
        /// ChequeDate is a string in this claim submit, unlike TyreSalesubmit, which takes a
        /// DateTime.
        /// </summary>
        [OperationContract]
        System.Data.DataTable UpdateClimeTyreSubmit(int SR_NO, string TYRE_ID, string CLAIM_REMOLD_SALE_ID, string VendorCode, string STATUS, double REMOLD_AMT, string Rejection, string REMOLD_YN, string BaseLocationCode, string PaymentMode, string ChequeNo, string ChequeDate, decimal ChequeAmount, decimal CashAmount, string CashLedger, string BankLedgerName, decimal NetPay, string BaseUserName);

        [OperationContract]
        List<RemoldTyreBillPayment> Get_RemoldTyreBillPaymentList(string FromDate, string ToDate, string VendorCode, string BillNo);

        [OperationContract]
        System.Data.DataTable NextVoucherno(string Brcd, string Finyear);

        /// <summary>
        /// Voucher payment is spread over three operations: the payment detail row, then the bill
        /// detail, then the bill header. Each takes the voucher and bill numbers, and pendamt is a
        /// double.
        /// </summary>
        [OperationContract]
        System.Data.DataTable InsertInToLANNEDOR_VENDORBILL_PAYDET(string voucherNo, decimal CurrentAmt, double pendamt, string BILLNO);

        [OperationContract]
        System.Data.DataTable UpdateVendorbill_det(decimal CurrentAmt, string selectDate, string voucherNo, string BILLNO);

        [OperationContract]
        System.Data.DataTable UpdateVendorbill_hdr(decimal CurrentAmt, string selectDate, string voucherNo, string BILLNO);

        /// <summary>
        /// Takes all payment details as one XML string and returns a plain string.
        /// </summary>
        [OperationContract]
        string Remold_Tyre_Bill_payments(string Xml_Other_Details);

        [OperationContract]
        List<LANNEDOR_FLEET_VEHICLE_ISSUE> Get_TripSheetView_List_By_Id(string TreepId, string Type, string FromDate, string ToDate, string TripSheetStatus, string Branch, string Driverwise, string Vehiclewise);

        [OperationContract]
        List<Lannedor_Master_General> GetBranchFrom(String Serach);

        /// <summary>
        /// Takes a criteria view model plus the company code. The model must be serializable by WCF
        /// for the call to succeed.
        /// </summary>
        [OperationContract]
        System.Data.DataTable GetJobOrderViewList(TorbeTra.ViewModels.JobOrderCriteria VM, string CompanyCode);

        [OperationContract]
        List<LANNEDOR_FLEET_DRIVERMST> GetFreeDriverForTrip(string BRCD,string UserName);

        [OperationContract]
        List<TyreDetailsList> Get_TyreDetailsViewprint(string Document, string VendorCode, string FromDate, string ToDate, string BaseLocationCode, string BillType);

        [OperationContract]
        string CheckJoborderbalnaceLocationchangeDetail(string JobOrderNo);

        /// <summary>
        /// Takes the dockets as one XML string and returns the outcome as a DataTable.
        /// </summary>
        [OperationContract]
        System.Data.DataTable JobOrderBalanceLocatonChange_Submit(string XML_DocketNo);
    }
}
