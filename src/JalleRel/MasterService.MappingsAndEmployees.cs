/*
 * Serves master-data screens (loading and unloading vendor mappings, vendor and customer employee
 * mappings, PDC limits and attached vendors, docket series, pickup-request branch changes, leave,
 * feelings, news and employee location changes), each method handing its inputs to one stored
 * procedure or inline query. Reads usually turn the first returned table into a typed list through
 * DataRowToObject.CreateListFromTable. Most writes first pass the statement text to
 * SaveRequestServices with every single quote doubled, then execute, and read success from a
 * STATUS column or the first cell. The methods keep no fields of their own. The only shared state
 * they touch is files under folderPath, which some writes rewrite or delete and
 * GetLocationBayMappingObject builds on demand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.IO;
using System.Web.Configuration;
using Microsoft.ApplicationBlocks.Data;
using TorbeTra.Classes;
using TorbeTra.ViewModels;
using JalleRel.Models;

namespace JalleRel {
    #region Master

    #region LoadingUnloading Charges

    public partial class MasterService : IMasterService {
        public List<JalleRel.Models.OBLELIN_LoadingUnLoading_VendorType_Mapping> GetLoadingUnLoadingVendorTypeMappingList(string Loadingtype, string Location, string DocumentType) {
            string sql = "USP_GetLoadingUnLoadingVendorTypeMappingList @p0,@p1,@p2";
            DataTable dt1 = GF.GetDataTableFromSP(sql, Loadingtype, Location, DocumentType);
            var list = DataRowToObject.CreateListFromTable<JalleRel.Models.OBLELIN_LoadingUnLoading_VendorType_Mapping>(dt1);
            return list;
        }

        //If Required to Add new Vendor type in Mapping
        public bool InsertLoadingUnLoadingVendorTypeMapping(string XML, string branch) {
            // Stays false unless the first row's STATUS column reads exactly "1"; an empty result,
            // a "0" or any other text all report failure.
            bool Flag = false;
            // The XML and branch are embedded as quoted literals, and this one statement string is
            // used both for the request record and for execution.
            string sql = "exec USP_InsertLoadingUnLoading_VendorType_Mapping '" + XML + "','" + branch + "'";
            // SaveRequestServices receives the statement with each single quote doubled, so exec X
            // 'a','b' is passed as exec X ''a'',''b''; its return value is ignored, and it runs
            // before execution, so it is reached even if the procedure then fails.
            int s = GF.SaveRequestServices(sql.Replace("'", "''"), "InsertLoadingUnLoadingVendorTypeMapping", "", "");
            DataTable dt = GF.GetDataTableFromSP(sql);
            if (dt.Rows.Count > 0 && dt.Rows[0]["STATUS"].ToString() == "1")
            { Flag = true; }
            return Flag;
        }

        public List<JalleRel.Models.OBLELIN_LoadingUnLoading_Charges> GetLoadingUnloadingDataList(TorbeTra.ViewModels.LoadingUnloadingDataChange objData) {
            // Both dates go through FormateDate before binding, while branch, type and document
            // number are bound unchanged as @p2 to @p4.
            string sql = "EXEC USP_LoadingUnloadingDataListForUpdatation @p0,@p1,@p2,@p3,@p4";
            DataTable dt1 = GF.GetDataTableFromSP(sql, GF.FormateDate(objData.FromDate), GF.FormateDate(objData.ToDate), objData.Branch, objData.Type, objData.DocumentNo);
            var list = DataRowToObject.CreateListFromTable<JalleRel.Models.OBLELIN_LoadingUnLoading_Charges>(dt1);
            return list;
        }

        #endregion LoadingUnloading Charges

        #region Vendor Employee Mapping

        public List<TorbeTra.Models.Oblelin_VendorEmployeeMapping> GetVendorEmployeeMappingList() {
            // Reads the whole mapping table with no filter; WITH(NOLOCK) lets the read proceed
            // without waiting on writers' locks, so it may include rows not yet committed.
            string sql = "SELECT * FROM Oblelin_VendorEmployeeMapping WITH(NOLOCK)";
            DataTable dt1 = GF.GetDataTableFromSP(sql);
            var list = DataRowToObject.CreateListFromTable<TorbeTra.Models.Oblelin_VendorEmployeeMapping>(dt1);
            return list;
        }

        public bool InsertVendorEmployeeMapping(string XML, string UserName) {
            // Same record-then-execute flow as InsertLoadingUnLoadingVendorTypeMapping, reporting
            // true only when the first row's STATUS is "1".
            bool Flag = false;
            string sql = "exec USP_InsertVendor_Employee_Mapping '" + XML + "','" + UserName + "'";
            int s = GF.SaveRequestServices(sql.Replace("'", "''"), "InsertVendorEmployeeMapping", "", "");
            DataTable dt = GF.GetDataTableFromSP(sql);
            if (dt.Rows.Count > 0 && dt.Rows[0]["STATUS"].ToString() == "1")
            { Flag = true; }
            return Flag;
        }

        #endregion Vendor Employee Mapping

        #region Docket Missorting

        public string Check_DocketNo_GCView(string DocketNo) {
            // The result depends only on whether the procedure call throws: any completed call
            // yields "Done", whatever rows USP_Check_DocketNo returns.
            string Doc = "Done";
            try {
                DataTable dtDocket = new DataTable();
                string sql = "EXEC USP_Check_DocketNo @p0";
                dtDocket = GF.GetDataTableFromSP(sql, DocketNo);
                Doc = "Done";

                return Doc;
            }

            catch (Exception ex) {
                // The exception text gets a retry prompt appended, e.g. "Not found--Please Enter
                // Another Docket No.", so callers tell success apart by comparing against "Done".
                Doc = ex.Message + "--Please Enter Another Docket No.";
                return Doc;
            }
        }

        #endregion Docket Missorting

        #region Map Employees

        public List<lannedor_CUSTHDR> GetEmployeeForMapping(string searchTerm, string Location) {
            // Search term and location are bound as @p0 and @p1, and the rows come back as
            // lannedor_CUSTHDR models.
            string sql = "exec [USP_GetEmployeeForMapping] @p0,@p1 ";
            DataTable dt1 = GF.GetDataTableFromSP(sql, searchTerm, Location);
            var list = DataRowToObject.CreateListFromTable<lannedor_CUSTHDR>(dt1);
            return list;
        }

        public DataTable CustomerEmployeeMappingSubmit(string CustCode, string XML, string BaseUserName, string CustEmpType) {
            // Unlike most writes here, no SaveRequestServices call comes first, and the
            // procedure's table is returned unexamined, so judging success is left to the caller.
            string Qry = "exec usp_Map_Customer_To_Employee @p0,@p1,@p2,@p3";
            DataTable dt = GF.GetDataTableFromSP(Qry, CustCode, XML, BaseUserName, CustEmpType);
            return dt;
        }

        #endregion Map Employees

        #region PDC MAX Limit

        public DataTable GePRSDRSMaxList(string PDCType, string BRANCH) {
            // PDC type and branch are embedded as quoted literals, and the raw table is returned
            // as is.
            string sql = "exec USP_GET_PRDDRSMaxLimitList '" + PDCType + "','" + BRANCH + "'";
            DataTable dt1 = GF.GetDataTableFromSP(sql);
            return dt1;
        }

        public List<JalleRel.Models.lannedor_Vehicle_Type> GetVehicleTypeList() {
            // Lists only vehicle types whose ActiveFlag is 'Y', selecting just Type_Code and
            // Type_Name; it queries the table on every call, unlike GetVehicleTypeObject, which
            // serves a file.
            string sql = "select Type_Code,Type_Name from lannedor_Vehicle_Type where ActiveFlag='Y'";
            DataTable dt1 = GF.GetDataTableFromSP(sql);
            var list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_Vehicle_Type>(dt1);
            return list;
        }

        public DataTable AddPRSDRSMaxLimit(string InnerXml, string PDCType, string BRCD, string BaseUserName) {
            // The XML rows, PDC type, branch and user are bound as @p0 to @p3, and whatever table
            // the procedure produces is returned.
            string sql = "EXEC USP_AddPRSDRSMaxLimit @p0,@p1,@p2,@p3";

            DataTable dt1 = GF.GetDataTableFromSP(sql, InnerXml, PDCType, BRCD, BaseUserName);
            return dt1;
        }

        public List<JalleRel.Models.lannedor_VENDOR_HDR> GetVenratetype(string VENDORCODE) {
            // Both columns come from correlated subqueries on Lannedor_Master_General, matching
            // the vendor's RateType under code type PDCRATETYP with StatusCode 'Y'. When no active
            // code matches, RateType and RateID are null but the vendor row is still returned; an
            // unknown vendor code gives an empty list.
            string sql = "select   (select   CodeDesc from Lannedor_Master_General where CodeId=RateType and CodeType='PDCRATETYP' and StatusCode='Y') as RateType, (select   CodeId from Lannedor_Master_General where CodeId = RateType and CodeType = 'PDCRATETYP' and StatusCode = 'Y') as RateID from lannedor_VENDOR_HDR where VENDORCODE=@p0";
            DataTable dt1 = GF.GetDataTableFromSP(sql, VENDORCODE);
            var list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_VENDOR_HDR>(dt1);
            return list;
        }
        #endregion PDC MAX Limit

        #region PDC Attached Vendor

        public List<JalleRel.Models.PDC_attached_vendor_master> GetPDCAttachedvendorDetails() {
            // Returns the attached-vendor rows from USP_GetPDCAttachedvendorDetails, mapped to
            // PDC_attached_vendor_master.
            string sql = "exec USP_GetPDCAttachedvendorDetails";
            DataTable dt1 = GF.GetDataTableFromSP(sql);
            var list = DataRowToObject.CreateListFromTable<JalleRel.Models.PDC_attached_vendor_master>(dt1);
            return list;
        }
        public List<JalleRel.Models.PDC_attached_vendor_master> GetPDCAttachedvendorDetailsDatetable() {
            // Maps to the same model as GetPDCAttachedvendorDetails but calls the Datatables
            // procedure, so the two lists differ only in what each procedure returns.
            string sql = "exec USP_GetPDCAttachedvendorDetailsDatatables";
            DataTable dt1 = GF.GetDataTableFromSP(sql);
            var list = DataRowToObject.CreateListFromTable<JalleRel.Models.PDC_attached_vendor_master>(dt1);
            return list;
        }

        public bool AddEditPDCattachedvendor(string MstDetails, string BaseUserName, string BaseLocationCode, string Xml_Mst) {
            bool Result = false;
            // The literal '1' in the fourth position is what this method sends to
            // USP_AddEditPDCattachedvendor; AddEditContractualvendor calls the same procedure with
            // '2' and no fifth XML argument.
            string Qry = "EXEC USP_AddEditPDCattachedvendor'" + MstDetails + "','" + BaseUserName + "','" + BaseLocationCode + "','1','" + Xml_Mst + "'";
            int s = GF.SaveRequestServices(Qry.Replace("'", "''"), "AddEditPDCattachedvendor", "", "");
            DataSet ds = GF.GetDataSetFromSP(Qry);
            // The checks run left to right and stop at the first failure, so a null data set, no
            // tables or no rows all give false rather than throwing; only a first cell of exactly
            // "1" counts as success.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0].ToString() == "1") {
                Result = true;
            }
            return Result;
        }
        public List<JalleRel.Models.CYGNYS_PDC_Attached_Vendor_Kg_Rate> GETPDCAttachedVendorDetails(int id) {

            // The int id is written inside quotes, so 42 becomes exec
            // USP_GET_PDCAttachedVendorDetails '42'.
            string sql = "exec USP_GET_PDCAttachedVendorDetails '" + id + "'";

            DataTable dt1 = GF.GetDataTableFromSP(sql);
            var list = DataRowToObject.CreateListFromTable<JalleRel.Models.CYGNYS_PDC_Attached_Vendor_Kg_Rate>(dt1);
            return list;
        }
        public List<JalleRel.Models.lannedor_rutmas> GetRoutemodewiseDetails(string Mode) {
            // Only routes whose RUTMOD equals the mode are listed, and RUTNM is rebuilt as code,
            // colon, name: route R01 named North comes back with RUTCD "R01" and RUTNM
            // "R01:North".
            string sql = "SELECT RUTCD,RUTCD +':'+RUTNM as RUTNM  FROM lannedor_rutmas (NOLOCK)    where RUTMOD=@p0";
            DataTable dt1 = GF.GetDataTableFromSP(sql, Mode);
            var list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_rutmas>(dt1);
            return list;
        }
        #endregion PDC Attached Vendor

        #region Contractual Attached Vendor
        public List<JalleRel.Models.PDC_attached_vendor_master> GetContractualdvendorDetails() {
            // Contractual vendors share the PDC_attached_vendor_master model with the
            // attached-vendor lists.
            string sql = "exec USP_GetContractualvendorDetails";
            DataTable dt1 = GF.GetDataTableFromSP(sql);
            var list = DataRowToObject.CreateListFromTable<JalleRel.Models.PDC_attached_vendor_master>(dt1);
            return list;
        }
        public List<JalleRel.Models.PDC_attached_vendor_master> GetContractualdvendorDetailsDatatables() {
            // Same model as GetContractualdvendorDetails, filled from the Datatables procedure.
            string sql = "exec USP_GetContractualvendorDetailsDatatables";
            DataTable dt1 = GF.GetDataTableFromSP(sql);
            var list = DataRowToObject.CreateListFromTable<JalleRel.Models.PDC_attached_vendor_master>(dt1);
            return list;
        }

        public bool AddEditContractualvendor(string MstDetails, string BaseUserName, string BaseLocationCode) {
            bool Result = false;
            // Same procedure as AddEditPDCattachedvendor, with '2' in the fourth position and only
            // four arguments; success is again a first cell of "1".
            string Qry = "EXEC USP_AddEditPDCattachedvendor'" + MstDetails + "','" + BaseUserName + "','" + BaseLocationCode + "','2'";
            int s = GF.SaveRequestServices(Qry.Replace("'", "''"), "AddEditPDCattachedvendor", "", "");
            DataSet ds = GF.GetDataSetFromSP(Qry);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0].ToString() == "1") {
                Result = true;
            }
            return Result;
        }

        #endregion Contractual Attached Vendor

        #region Docket Series

        public List<lannedor_DCR_Header> GetSeriasList(string BookCode, string IsSuffix, string SuffixChar, string SrFrom, string Location, string UserName, string CompanyCode) {
            // All seven filters are bound positionally as @p0 to @p6, in signature order.
            string sql = "EXEC USP_GetSeriasList @p0,@p1,@p2,@p3,@p4,@p5,@p6 ";
            DataTable dt1 = GF.GetDataTableFromSP(sql, BookCode, IsSuffix, SuffixChar, SrFrom, Location, UserName, CompanyCode);
            var list = DataRowToObject.CreateListFromTable<lannedor_DCR_Header>(dt1);
            return list;
        }

        public List<lannedor_CUSTHDR> GetMappedCustomerForSeries(string Location, string UserName) {
            // Location and user name are embedded as quoted literals rather than bound.
            string sql = "exec USP_GetMappedCustomerForSeries '" + Location + "','" + UserName + "'";
            DataTable dt1 = GF.GetDataTableFromSP(sql);
            var list = DataRowToObject.CreateListFromTable<lannedor_CUSTHDR>(dt1);
            return list;
        }

        public DataTable InsertCustomerSeries(string XML, string UserName, string Location, string CompnayCode) {
            // This concatenated text is used only for the request record; the execution below
            // binds the same four values as @p0 to @p3.
            string sql = "exec USP_SeriasAddToCustomer '" + XML + "','" + UserName + "','" + Location + "','" + CompnayCode + "'";
            int s = GF.SaveRequestServices(sql.Replace("'", "''"), "InsertCustomerSeries", "", "");
            // The procedure's table is returned without any status check.
            DataTable dt = GF.GetDataTableFromSP("exec USP_SeriasAddToCustomer @p0,@p1,@p2,@p3", XML, UserName, Location, CompnayCode);
            return dt;
        }

        //Docket-Series-SubCustomer
        public List<OBLELIN.Models.OBLELIN_Docket_CustSeries_DET> Getdktseriessubcustomer(string Cust) {
            // Returns the sub-customer book-code rows for one customer code.
            string sql = "EXEC USP_Get_SubCustomer_BookCode @p0";
            DataTable dt1 = GF.GetDataTableFromSP(sql, Cust);
            var list = DataRowToObject.CreateListFromTable<OBLELIN.Models.OBLELIN_Docket_CustSeries_DET>(dt1);
            return list;
        }
        //Docket-Series-SubCustomer For Edit-Series
        public List<OBLELIN.Models.OBLELIN_Docket_CustSeries_DET> Getdktseriescriteriasubcustomer(string SrFrom, string BookCode) {
            // A header row matches when either its BookCode or its SrFrom equals the given value,
            // and the inner join drops mappings whose customer has no lannedor_CUSTHDR row;
            // CustCode is built as code:name, e.g. "C10:Alpha".
            string sql = "SELECT (CustMapping.CustomerCode+':'+Cust.CUSTNM) as CustCode,CustomerCode,*  FROM OBLELIN_Docket_CustSeries_HDR CustMapping INNER JOIN lannedor_CUSTHDR Cust ON CustMapping.CustomerCode = Cust.CUSTCD where CustMapping.BookCode= @p0 or CustMapping.SrFrom = @p1";
            // BookCode is bound first because the query uses @p0 for BookCode and @p1 for SrFrom,
            // the reverse of the method's parameter order.
            DataTable dt1 = GF.GetDataTableFromSP(sql, BookCode, SrFrom);
            var list = DataRowToObject.CreateListFromTable<OBLELIN.Models.OBLELIN_Docket_CustSeries_DET>(dt1);
            return list;
        }

        //Docket-Series-SubCustomer(INSERT DATA IN TABLE)
        public DataTable AddEditdktseriessubcustomer(string InnerXml, string BRCD, string CustCode, string BaseUserName) {
            string sql = "EXEC USP_AddEditdktseriessubcustomer @p0,@p1,@p2,@p3";
            // XML, branch, customer and user are bound as @p0 to @p3, and the procedure's table is
            // returned unexamined.
            DataTable dt1 = GF.GetDataTableFromSP(sql, InnerXml, BRCD, CustCode, BaseUserName);
            return dt1;
        }

        public DataTable GeMappingCustList(string Cust) {
            // The first column shows the sub-customer as code:name, while * still carries the raw
            // mapping columns; only sub-customers present in lannedor_CUSTHDR appear.
            string sql = "SELECT  (CustMapping.SubCustCode+':'+Cust.CUSTNM) as SubCustCode ,* FROM OBLELIN_CUST_To_CUST_Mapping CustMapping INNER JOIN lannedor_CUSTHDR Cust ON CustMapping.SubCustCode = Cust.CUSTCD where CustMapping.CustCode= @p0";
            DataTable dt1 = GF.GetDataTableFromSP(sql, Cust);
            return dt1;
        }

        public DataTable AddEditMappincust(string InnerXml, string BRCD, string CustCode, string BaseUserName) {
            string sql = "EXEC USP_AddEditCustToCustMapping @p0,@p1,@p2,@p3";
            // Same binding pattern as AddEditdktseriessubcustomer, against the
            // customer-to-customer mapping procedure.
            DataTable dt1 = GF.GetDataTableFromSP(sql, InnerXml, BRCD, CustCode, BaseUserName);
            return dt1;
        }

        #endregion Docket Series

        #region PRQ

        public List<JalleRel.Models.OBLELINPickupRequest> GETPRQBRCDList(string DocketNo) {
            // The docket number is embedded as a quoted literal, and the rows come back as
            // pickup-request models.
            string sql = "exec USP_PRQ_BRCD_ChangeList '" + DocketNo + "'";
            DataTable dt1 = GF.GetDataTableFromSP(sql);
            var list = DataRowToObject.CreateListFromTable<JalleRel.Models.OBLELINPickupRequest>(dt1);
            return list;
        }

        public DataTable PRQ_BRCD_Chnage_Submit(string ChangeBRCD, string PRQNo, string BaseUserName) {
            // Branch, request number and user are quoted into one statement that is recorded first
            // and then executed unchanged.
            string sql = "exec USP_PRQ_BRCD_Chnage_Submit '" + ChangeBRCD + "','" + PRQNo + "','" + BaseUserName + "'";
            int s = GF.SaveRequestServices(sql.Replace("'", "''"), "PRQ_BRCD_Chnage_Submit", "", "");

            DataTable dt1 = GF.GetDataTableFromSP(sql);
            return dt1;
        }
        #endregion PRQ

        #region LMS

        public string InsertLeaveDetails(string Xml_Mst_Details) {
            string UserId = "";
            string sql = "";
            try {
                // ReplaceSpecialCharacters is applied to the XML before it is quoted into the
                // statement.
                sql = "exec Usp_OBLELIN_LeaveDetail_Insert '" + Xml_Mst_Details.ReplaceSpecialCharacters() + "'";
                int s = GF.SaveRequestServices(sql.Replace("'", "''"), "InsertLeaveDetails", "", "");
                // Returns the first cell of the first row as text; an empty result makes Rows[0]
                // throw, and the catch below sends that exception on to the caller.
                UserId = GF.GetDataTableFromSP(sql).Rows[0][0].ToString();
            }
            catch (Exception ex) {
                throw ex;
            }
            return UserId;
        }

        public List<OBLELIN_Leave_Master> GetLeaveObject(string userId, string type) {
             // User id and type are bound as @p0 and @p1.
             string sql = "exec USP_LeaveDetail_List @p0,@p1";
            DataTable dt1 = GF.GetDataTableFromSP(sql, userId, type);
            var list = DataRowToObject.CreateListFromTable<JalleRel.Models.OBLELIN_Leave_Master>(dt1);
            return list;
        }

        public string LeaveApprovReject(string id, string userId, string type, string Approv_Reject_By) {
            // Starts at "0" and changes only when the first row's STATUS is "1", so callers always
            // receive exactly "0" or "1".
            string Flag = "0";
            string sql = "exec USP_ApprovOrRejectUserLeave '" + id + "','" + userId + "','" + type + "','" + Approv_Reject_By + "'";
            int s = GF.SaveRequestServices(sql.Replace("'", "''"), "LeaveApprovReject", "", "");
            // The text above is only for the request record; the procedure itself runs with the
            // four values bound as @p0 to @p3.
            DataTable dt = GF.GetDataTableFromSP("exec USP_ApprovOrRejectUserLeave @p0,@p1,@p2,@p3", id, userId, type, Approv_Reject_By);
            if (dt.Rows.Count > 0 && dt.Rows[0]["STATUS"].ToString() == "1")
            { Flag = dt.Rows[0]["STATUS"].ToString(); }
            return Flag;
        }
      

        #endregion LMS


        public List<JalleRel.Models.OBLELIN_Designation_Mapping> GetDesignationMappingList() {
            // The LEFT JOIN starts from active HIERARCHY codes, so each category appears once per
            // mapping row, or once with null SrNo, Active, Entryby and Entrydt and an empty
            // Designation when it has no mapping.
            string sql = "SELECT CDM.SrNo,WMG.CodeId AS Category,ISNULL(CDM.Designation,'') AS Designation,CDM.Active,CDM.Entryby,CDM.Entrydt FROM Lannedor_Master_General WMG WITH(NOLOCK) LEFT JOIN OBLELIN_Designation_Mapping CDM WITH(NOLOCK) ON CDM.Category = WMG.CodeId WHERE CodeType='HIERARCHY'  AND WMG.StatusCode = 'Y'";
            DataTable dt1 = GF.GetDataTableFromSP(sql);
            var list = DataRowToObject.CreateListFromTable<JalleRel.Models.OBLELIN_Designation_Mapping>(dt1);
            return list;
        }

        public string InsertDesignationMappingDetails(string Xml_Mst_Details, string userName) {
            string UserId = "";
            string sql = "";
            try {
                // As in InsertLeaveDetails, the XML passes through ReplaceSpecialCharacters, and
                // the user name is quoted in as a second literal.
                sql = "exec USP_InsertDesignationMapping '" + Xml_Mst_Details.ReplaceSpecialCharacters() + "','" + userName + "'";
                int s = GF.SaveRequestServices(sql.Replace("'", "''"), "InsertDesignationMappingDetails", "", "");
                // The first cell of the first row is returned, so an empty result throws and the
                // catch passes the exception on.
                UserId = GF.GetDataTableFromSP(sql).Rows[0][0].ToString();
            }
            catch (Exception ex) {
                throw ex;
            }
            return UserId;
        }

        public DataTable InsertZoneDetail(string XML_Det, string BaseUserName) {
            string sql = "exec USP_Insert_Zone_Details '" + XML_Det + "','" + BaseUserName + "'";
            int s = GF.SaveRequestServices(sql.Replace("'", "''"), "InsertZoneDetail", "", "");
            // Execution binds the XML and user; the table is returned without a status check.
            DataTable dt = GF.GetDataTableFromSP("exec USP_Insert_Zone_Details @p0,@p1", XML_Det, BaseUserName);
            // Lannedor_Master_General.xml under folderPath is deleted after every call, whether or
            // not the save succeeded; File.Delete does not throw when the file is already absent.
            File.Delete(folderPath + @"Lannedor_Master_General.xml");
            return dt;
        }

        public string CNoteReBookProcessList(string Cnote, string Branch) {
            string sql = "EXEC GetListReBookCNote @p0,@p1";

            DataTable dtDocket = new DataTable();
            // Cnote and branch are bound as @p0 and @p1.
            dtDocket = GF.GetDataTableFromSP(sql, Cnote, Branch);
            string jsonData = "";
            if (dtDocket.Rows.Count > 0)
            {
                // Only the first column of the first row is kept, as text; with no rows the method
                // returns an empty string.
                jsonData = dtDocket.Rows[0][0].ToString();
            }

            return jsonData;
        }

        // 14720
        public List<DocketCounterDelivery> GetCounterDeliveryList(DocketCounterDelivery WMD, string Location) {
            string sql = "exec USP_CounterDeliveryList @p0,@p1,@p2,@p3";
            DataTable dtDocket = new DataTable();
            // FromDate and ToDate from the filter object pass through FormateDate, while its
            // DOCKNO and the separate location are bound as @p2 and @p3.
            dtDocket = GF.GetDataTableFromSP(sql, GF.FormateDate(WMD.FromDate), GF.FormateDate(WMD.ToDate), WMD.DOCKNO, Location);
            var list = DataRowToObject.CreateListFromTable<DocketCounterDelivery>(dtDocket);
            return list;
        }
        public DataTable GetCounterDeliverySubmit(string XML_Det, string BaseUserName) {
            // Built only for the request record; the update itself runs below with the XML and
            // user bound as @p0 and @p1.
            string sql = "exec usp_XML_CounterDelivery_Update '" + XML_Det + "','" + BaseUserName + "'";
            int s = GF.SaveRequestServices(sql.Replace("'", "''"), "CounterDeliverySubmit", "", "");

            DataTable dtDocket = new DataTable();
            dtDocket = GF.GetDataTableFromSP("exec usp_XML_CounterDelivery_Update @p0,@p1", XML_Det, BaseUserName);
            return dtDocket;
        }
        //End 14720

        #region Feelings
        public List<OBLELIN_User_Feelings> GetFeelingDetails(string UserId) {
            // The user id is embedded as a quoted literal.
            string sql = "exec USP_GetUserFeelingsDetails '" + UserId + "'";
            DataTable dtDocket = new DataTable();
            dtDocket = GF.GetDataTableFromSP(sql);
            var list = DataRowToObject.CreateListFromTable<OBLELIN_User_Feelings>(dtDocket);
            return list;
        }
        public List<OBLELIN_User_Feelings> GetPendingFeelingDetails() {
            // Takes no filter; all pending rows the procedure returns are mapped to
            // OBLELIN_User_Feelings.
            string sql = "exec USP_PendingFeelingDetails";

            DataTable dtDocket = new DataTable();
            dtDocket = GF.GetDataTableFromSP(sql);
            return DataRowToObject.CreateListFromTable<OBLELIN_User_Feelings>(dtDocket);
        }
        public List<OBLELIN_User_Feelings> GetSharedFeelingDetails() {
            // Same mapping as GetPendingFeelingDetails, fed by the shared-feelings procedure.
            string sql = "exec USP_GetSharedFeelingDetails";

            DataTable dtDocket = new DataTable();
            dtDocket = GF.GetDataTableFromSP(sql);
            return DataRowToObject.CreateListFromTable<OBLELIN_User_Feelings>(dtDocket);
        }
        public bool InsertFeeling(string XML, string EditFlag, string EntryBy) {
            bool Result = false;
            // This text is recorded through SaveRequestServices, while execution binds XML, edit
            // flag and user as @p0 to @p2.
            string Qry = "exec Usp_InsertFeelingMaster_NewPortal '" + XML + "','" + EditFlag + "','" + EntryBy + "'";

            int s = GF.SaveRequestServices(Qry.Replace("'", "''"), "InsertFeeling", "", "");
            DataSet ds = GF.GetDataSetFromSP("exec Usp_InsertFeelingMaster_NewPortal @p0,@p1,@p2", XML, EditFlag, EntryBy);
            // Success needs a first cell of "1"; then, if a second table exists with rows, those
            // rows are written to OBLELIN_User_Feelings.xml under folderPath, and otherwise the
            // file is left as it was.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0].ToString() == "1") {
                Result = true;
                if (ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0) {
                    var lstData = DataRowToObject.CreateListFromTable<OBLELIN_User_Feelings>(ds.Tables[1]);
                    GF.SerializeParams(lstData, folderPath + @"OBLELIN_User_Feelings.xml");
                }
            }
            return Result;
        }

        public bool ShareRejectFeeling(string XML, string EditFlag, string EntryBy) {
            bool Result = false;
            // Mirrors InsertFeeling: record, execute with bound values, and on "1" write a
            // non-empty second table to OBLELIN_User_Feelings.xml.
            string Qry = "exec Usp_ShareRejectFeelingMaster_NewPortal '" + XML + "','" + EditFlag + "','" + EntryBy + "'";

            int s = GF.SaveRequestServices(Qry.Replace("'", "''"), "ShareRejectFeeling", "", "");
            DataSet ds = GF.GetDataSetFromSP("exec Usp_ShareRejectFeelingMaster_NewPortal @p0,@p1,@p2", XML, EditFlag, EntryBy);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0].ToString() == "1") {
                Result = true;
                if (ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0) {
                    var lstData = DataRowToObject.CreateListFromTable<OBLELIN_User_Feelings>(ds.Tables[1]);
                    GF.SerializeParams(lstData, folderPath + @"OBLELIN_User_Feelings.xml");
                }
            }
            return Result;
        }

        public bool ShareFeeling(long feelingId, string EntryBy) {
            bool Result = false;
            // '2' is the action code this method sends to Usp_ShareRejectFeeling for the given
            // feeling id; RejectFeeling sends '3'.
            string Qry = "exec Usp_ShareRejectFeeling '" + feelingId + "','2','" + EntryBy + "'";

            int s = GF.SaveRequestServices(Qry.Replace("'", "''"), "ShareRejectFeeling", "", "");
            DataSet ds = GF.GetDataSetFromSP(Qry);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0].ToString() == "1") {
                Result = true;
            }
            return Result;
        }

        public bool RejectFeeling(long feelingId, string EntryBy) {
            bool Result = false;
            // Identical to ShareFeeling except for action code '3'.
            string Qry = "exec Usp_ShareRejectFeeling '" + feelingId + "','3','" + EntryBy + "'";

            int s = GF.SaveRequestServices(Qry.Replace("'", "''"), "ShareRejectFeeling", "", "");
            DataSet ds = GF.GetDataSetFromSP(Qry);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0].ToString() == "1") {
                Result = true;
            }
            return Result;
        }

        public bool ActiveInactiveFeeling(long feelingId, bool StatusCode, string EntryBy) {
            bool Result = false;
            // The bool is concatenated through its ToString form, so the procedure receives the
            // text 'True' or 'False', not 1 or 0.
            string Qry = "exec Usp_ActiveInactiveFeeling '" + feelingId + "','" + StatusCode + "','" + EntryBy + "'";

            int s = GF.SaveRequestServices(Qry.Replace("'", "''"), "ShareRejectFeeling", "", "");
            DataSet ds = GF.GetDataSetFromSP(Qry);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0].ToString() == "1") {
                Result = true;
            }
            return Result;
        }

        #endregion Feelings

        #region

        public List<Oblelin_NewsAndBulletins> GetNewsAndBulletinDetails() {
            // Takes no filter and maps every returned row to Oblelin_NewsAndBulletins.
            string sql = "exec USP_GetNewsAndBulletinDetails";

            DataTable dtDocket = new DataTable();
            dtDocket = GF.GetDataTableFromSP(sql);
            return DataRowToObject.CreateListFromTable<Oblelin_NewsAndBulletins>(dtDocket);
        }

        public bool AddEditNewsAndBulletinDetails(string XML, string EntryBy) {
            bool Result = false;
            string Qry = "exec Usp_AddEdit_NewsAndBulletinDetails_NewPortal '" + XML + "','" + EntryBy + "'";

            int s = GF.SaveRequestServices(Qry.Replace("'", "''"), "AddEditNews", "", "");
            // XML and user are bound for execution; true only when the first cell of the first
            // table is "1".
            DataSet ds = GF.GetDataSetFromSP("exec Usp_AddEdit_NewsAndBulletinDetails_NewPortal @p0,@p1", XML, EntryBy);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0].ToString() == "1") {
                Result = true;
            }
            return Result;
        }
        #endregion

        #region Get Educational Details
        public List<OBLELIN_User_EducationalDetails> GetUserEducationalDetails(string strUserId) {
            // The user id is embedded as a quoted literal.
            string sql = "exec USP_GetUserEducationalDetails '" + strUserId + "'";

            DataTable dtDocket = new DataTable();
            dtDocket = GF.GetDataTableFromSP(sql);
            return DataRowToObject.CreateListFromTable<OBLELIN_User_EducationalDetails>(dtDocket);
        }
        #endregion

        // 14666 Location Chnage
        public DataTable Employe_Loction_Chnage_Submit(string Userid, string Tolocation, string BaseUserName) {
            // The quoted text is only recorded; the location change itself runs below with user,
            // target location and entry user bound as @p0 to @p2.
            string sql = "exec USP_Employe_Loction_Chnage_Submit '" + Userid + "','" + Tolocation + "','" + BaseUserName + "'";
            int s = GF.SaveRequestServices(sql.Replace("'", "''"), "Employe_Loction_Chnage_Submit", "", "");

            DataTable dt = GF.GetDataTableFromSP("exec USP_Employe_Loction_Chnage_Submit @p0,@p1,@p2", Userid, Tolocation, BaseUserName);
            return dt;
        }
        public List<OBLELIN_master_LocationBayMapping> GetLocationBayMappingObject() {
            // The XML file at this path works as a cache: only when it is missing is
            // Sp_GetLocationBayMappingObject run and its rows written there through
            // SerializeParams.
            string xmlFile = folderPath + @"OBLELIN_master_LocationBayMapping.xml";
            if (!File.Exists(xmlFile)) {
                string sql = "exec Sp_GetLocationBayMappingObject";
                DataTable dt = GF.GetDataTableFromSP(sql);
                var createdTbl = DataRowToObject.CreateListFromTable<OBLELIN_master_LocationBayMapping>(dt);
                GF.SerializeParams(createdTbl, folderPath + @"OBLELIN_master_LocationBayMapping.xml");
            }
            // Runs on every call, so the result is always what DeserializeParams produces from the
            // file, whether it was just written or already existed.
            var lstLocationBayMapping = GF.DeserializeParams<OBLELIN_master_LocationBayMapping>(folderPath + @"OBLELIN_master_LocationBayMapping.xml");
            return lstLocationBayMapping;
        }
    }

    #endregion Master

    #region AppMaster

    #endregion AppMaster
}
