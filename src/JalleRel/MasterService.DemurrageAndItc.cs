/*
 * Wraps stored procedures behind the master-data service: location bay mapping, items, volumetric
 * boxes, route schedules, counter delivery, customer mappings, vendors, deduction and ITC notes,
 * SIM tracking, demurrage approvals and employees. Each method builds an EXEC statement by string
 * concatenation, with text arguments quote-escaped through SqlText, and runs it through the shared
 * GF helper, which returns a DataTable or DataSet; rows are then mapped to model lists by
 * DataRowToObject. Many write methods first hand a further-escaped copy of the statement to
 * GF.SaveRequestServices, so the request is logged before it runs. Several lists are cached as XML
 * files under App_Data: readers create a missing file from the database and then deserialize it,
 * and some writers rewrite or delete that file after a successful save.
 */
using Microsoft.ApplicationBlocks.Data;
using TorbeTra.Classes;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data.SqlClient;
using System.Data;
using TorbeTra.ViewModels;
using TorbeTra.Models;
using System.Web;
using System.IO;
using JalleRel.ViewModels;
using JalleRel.Models;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Dynamic;
using OBLELIN.Models;

namespace JalleRel
{
    public partial class MasterService : IMasterService
    {
        /// <summary>
        /// One helper instance per service object, used for every database call, request log and
        /// XML cache read or write in this class.
        /// </summary>
        private TorbeTra.Classes.GeneralFuncations GF = new TorbeTra.Classes.GeneralFuncations();

        /// <summary>
        /// Resolved from HttpContext.Current when the instance is built, so the service has to be
        /// created inside an ASP.NET request. Every cache file name is appended straight to this
        /// path.
        /// </summary>
        public string folderPath = HttpContext.Current.Server.MapPath("~/App_Data/");

        /// <summary>
        /// Doubles each single quote so a value can sit between the quotes of a concatenated EXEC
        /// statement: O'Neil becomes O''Neil. A null argument ends up as empty text between the
        /// quotes once concatenated.
        /// </summary>
        private static string SqlText(object value)
        {
            string text = Convert.ToString(value);
            return text == null ? null : text.Replace("'", "''");
        }


        #region Location Master

        /// <summary>
        /// Success requires a first table whose first row's first column is the text "1"; any other
        /// outcome returns false and leaves the cache file as it was.
        /// </summary>
        public bool InsertLocationBayMapping(string XML, string EditFlag, string EntryBy)
        {
            bool Success = false;
            string strSQL = "exec Usp_InsertLocationBayMapping_NewPortal '" + SqlText(XML) + "','" + SqlText(EditFlag) + "','" + SqlText(EntryBy) + "'";
            // The whole statement is escaped again before logging, so a value O'Neil appears as
            // O''Neil in strSQL and as O''''Neil in the logged text. The returned count is not
            // checked, and logging happens before the procedure runs.
            int intA = GF.SaveRequestServices(strSQL.Replace("'", "''"), "InsertLocationBayMapping", "", "");

            System.Data.DataSet DsDs = GF.GetDataSetFromSP(strSQL);
            // Each condition guards the next, so a null set, no tables or an empty first table
            // fall through to false without throwing.
            if (DsDs != null && DsDs.Tables.Count > 0 && DsDs.Tables[0] != null && DsDs.Tables[0].Rows.Count > 0 && DsDs.Tables[0].Rows[0][0].ToString() == "1")
            {
                Success = true;
                // The cache is rewritten from table 1 only when at least three tables come back
                // and tables 1 and 2 both have rows.
                if (DsDs.Tables.Count > 2 && DsDs.Tables[1].Rows.Count > 0 && DsDs.Tables[2].Rows.Count > 0)
                {
                    List<OBLELIN_master_LocationBayMapping> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<OBLELIN_master_LocationBayMapping>(DsDs.Tables[1]);
                    GF.SerializeParams(data, folderPath + "OBLELIN_master_LocationBayMapping.xml");
                }
                else
                {
                    // Any other successful result removes the cached mapping file, so the next
                    // reader that checks for the file has to rebuild it.
                    File.Delete(folderPath + "OBLELIN_master_LocationBayMapping.xml");
                }
            }

            return Success;
        }


        #endregion


        #region Item Master

        /// <summary>
        /// Always queries the database and maps the rows; it neither reads nor writes the item
        /// cache file.
        /// </summary>
        public List<OBLELIN_Master_Items> GetItemMasterObject()
        {

            string strSQL = "exec USP_ItemMaster_List";

            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);

            List<OBLELIN_Master_Items> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<OBLELIN_Master_Items>(dtData);

            return data;
        }


        /// <summary>
        /// Sends the item XML with the caller's year, location and user as five quoted arguments
        /// and refreshes the item cache only on a "Done" result.
        /// </summary>
        public System.Data.DataTable AddEditItemMaster(string XML_Main, string EditFlag, string BaseFinYear, string BaseLocationCode, string BaseUserName)
        {

            string strSQL = "exec Usp_InsertCodeForItemDetails '" + SqlText(XML_Main) + "','" + SqlText(EditFlag) + "','" + SqlText(BaseFinYear) + "','" + SqlText(BaseLocationCode) + "','" + SqlText(BaseUserName) + "'";


            System.Data.DataSet DsDs = GF.GetDataSetFromSP(strSQL);

            // The save counts as done only when the first row's TranXaction column equals "Done".
            // In that case table 1, the refreshed item list, is rewritten as the item cache.
            if (DsDs.Tables[0] != null && DsDs.Tables[0].Rows.Count > 0 && DsDs.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
            {

                List<OBLELIN_Master_Items> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<OBLELIN_Master_Items>(DsDs.Tables[1]);

                GF.SerializeParams(data, folderPath + "OBLELIN_Master_Items.xml");
            }

            // Table 0 is returned whether or not the save succeeded, so the caller reads the
            // TranXaction status from it.
            System.Data.DataTable dt = DsDs.Tables[0];

            return dt;
        }

        #endregion



        #region Volumetric Box Master

        /// <summary>
        /// Reads the box list straight from the database each call, independent of the XML cache
        /// that AddEditVolumetricBoxMaster writes.
        /// </summary>
        public List<OBLELIN_Master_VolumetricBox> GetVolumetricBoxMasterObject()
        {

            string strSQL = "exec USP_VolumetricBoxMaster_List";

            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);

            List<OBLELIN_Master_VolumetricBox> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<OBLELIN_Master_VolumetricBox>(dtData);


            return data;
        }


        /// <summary>
        /// Mirrors AddEditItemMaster with the box procedure; table 0 goes back to the caller in
        /// every case.
        /// </summary>
        public System.Data.DataTable AddEditVolumetricBoxMaster(string XML_Main, string EditFlag, string BaseFinYear, string BaseLocationCode, string BaseUserName)
        {

            string strSQL = "exec Usp_InsertCodeForVolumetricBoxDetails '" + SqlText(XML_Main) + "','" + SqlText(EditFlag) + "','" + SqlText(BaseFinYear) + "','" + SqlText(BaseLocationCode) + "','" + SqlText(BaseUserName) + "'";


            System.Data.DataSet DsDs = GF.GetDataSetFromSP(strSQL);

            // Same "Done" check as the item master, and table 1 is cached as the box list.
            if (DsDs.Tables[0] != null && DsDs.Tables[0].Rows.Count > 0 && DsDs.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
            {

                List<OBLELIN_Master_VolumetricBox> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<OBLELIN_Master_VolumetricBox>(DsDs.Tables[1]);

                GF.SerializeParams(data, folderPath + "OBLELIN_Master_VolumetricBox.xml");
            }

            System.Data.DataTable dt = DsDs.Tables[0];

            return dt;
        }

        #endregion




        #region Route Schedule

        /// <summary>
        /// Header list for new schedules; GetRutScheduleMstDetailsEdit below maps the edit
        /// procedure's rows into the same model.
        /// </summary>
        public List<Lannedor_Route_Schedule_Hdr> GetRutScheduleMstDetails()
        {
            string strSQL = "exec GetRutSchedule";
            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);
            List<Lannedor_Route_Schedule_Hdr> Rroutehdr = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Route_Schedule_Hdr>(dtData);
            return Rroutehdr;
        }

        public List<Lannedor_Route_Schedule_Hdr> GetRutScheduleMstDetailsEdit()
        {
            string strSQL = "exec GetRutScheduleEdit";
            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);
            List<Lannedor_Route_Schedule_Hdr> Rroutehdr = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Route_Schedule_Hdr>(dtData);
            return Rroutehdr;
        }

        /// <summary>
        /// The id is escaped and quoted; the detail rows are mapped into the header model type.
        /// </summary>
        public List<Lannedor_Route_Schedule_Hdr> GetRutScheduleDETDetails(string id)
        {
            string strSQL = "exec GetRutScheduleDet'" + SqlText(id) + "'";
            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);
            List<Lannedor_Route_Schedule_Hdr> Rroutehdr = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Route_Schedule_Hdr>(dtData);
            return Rroutehdr;
        }

        /// <summary>
        /// The plain and Edit variants differ only in the procedure name and both return route
        /// master rows.
        /// </summary>
        public List<lannedor_rutmas> GetRuteCodeName()
        {
            string strSQL = "exec USP_GetRutecode ";
            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);
            List<lannedor_rutmas> Rute = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_rutmas>(dtData);
            return Rute;
        }

        public List<lannedor_rutmas> GetRuteCodeNameEdit()
        {
            string strSQL = "exec USP_GetRutecodeEdit ";
            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);
            List<lannedor_rutmas> Rute = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_rutmas>(dtData);
            return Rute;
        }


        /// <summary>
        /// Logs the statement, runs it and returns table 0 of the result; no cache file is touched
        /// for schedules.
        /// </summary>
        public System.Data.DataTable AddEditRuteSchedule(string HdrXML, string XML, string Entry_EditFlag, string Finyear, string BaseUserName)
        {
            string strSQL = "exec [usp_InsertUpdate_RuteSchedule] '" + SqlText(HdrXML) + "','" + SqlText(XML) + "','" + SqlText(Entry_EditFlag) + "','" + SqlText(Finyear) + "','" + SqlText(BaseUserName) + "'";
            int intA = GF.SaveRequestServices(strSQL.Replace("'", "''"), "AddEditRuteSchedule", "", "");
            System.Data.DataSet DsDs = GF.GetDataSetFromSP(strSQL);
            System.Data.DataTable dt = DsDs.Tables[0];
            return dt;
        }


        #endregion


        #region Counter Delivery Generation

        /// <summary>
        /// Both dates go through GF.FormateDate before escaping, and the procedure receives the
        /// dates, docket number and add/remove flag in that order.
        /// </summary>
        public List<DocketCounterDelivery> AddRemoveGetCounterDeliveryList(DocketCounterDelivery WMD, string Location)
        {
            string strSQL = "exec USP_AddRemoveCounterDeliveryList '" + SqlText(GF.FormateDate(WMD.FromDate)) + "','" + SqlText(GF.FormateDate(WMD.ToDate)) + "','" + SqlText(WMD.DOCKNO) + "','" + SqlText(WMD.AddRemove) + "'";
            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);
            List<DocketCounterDelivery> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<DocketCounterDelivery>(dtData);
            return data;
        }

        /// <summary>
        /// AddRemove is an int, so its text holds no quote and is concatenated without escaping;
        /// the statement is logged before the submit runs.
        /// </summary>
        public System.Data.DataTable GetAddRemoveCounterDeliverySubmit(string XML_Det, string BaseUserName, int AddRemove)
        {
            string strSQL = "exec usp_AddRemoveCounterDeliverySubmit '" + SqlText(XML_Det) + "','" + SqlText(BaseUserName) + "','" + AddRemove.ToString() + "'";
            int intA = GF.SaveRequestServices(strSQL.Replace("'", "''"), "CounterDeliverySubmit", "", "");
            System.Data.DataTable dt = GF.GetDataTableFromSP(strSQL);
            return dt;
        }

        #endregion



        #region Customer_Pincode_Mapping

        /// <summary>
        /// Srno is an int, so it is quoted without SqlText.
        /// </summary>
        public List<OBLELIN_Customer_Pincode_Mapping> GetCustomerPincodeMappingObj(int Srno)
        {
            string strSQL = "EXEC USP_GetCustomerPincodeMappingList '" + Srno + "'";
            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);
            List<OBLELIN_Customer_Pincode_Mapping> Customer_Pincode_Mapping = TorbeTra.Classes.DataRowToObject.CreateListFromTable<OBLELIN_Customer_Pincode_Mapping>(dtData);


            return Customer_Pincode_Mapping;
        }

        /// <summary>
        /// Logs first, then returns the procedure's first table unchanged.
        /// </summary>
        public System.Data.DataTable AddEditCustomerPincodeMapping(string XML, string BaseUserName)
        {

            string strSQL = "EXEC USP_AddEditCustomerPincodeMapping '" + SqlText(XML) + "','" + SqlText(BaseUserName) + "'";
            int intA = GF.SaveRequestServices(strSQL.Replace("'", "''"), "AddEditCustomerPincodeMapping", "", "");
            System.Data.DataTable dt = GF.GetDataTableFromSP(strSQL);
            return dt;

        }

        #endregion

        #region CreditNote

        /// <summary>
        /// Maps the credit-note docket rows for one bill number.
        /// </summary>
        public List<CreditNoteModelList> CreditNoteDocketList(string BIllno)
        {
            string strSQL = "exec CreditNoteDocketList '" + SqlText(BIllno) + "'";
            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);
            List<CreditNoteModelList> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<CreditNoteModelList>(dtData);
            return data;
        }


        #endregion

        #region Update Diesel Rate


        /// <summary>
        /// Runs the rate update once, as a parameterised call, and returns "1" without looking at
        /// the result table.
        /// </summary>
        public string UpdateCurrentDieselRate(decimal CurrentRate, DateTime EffectedDate)
        {
            string status = "1";

            // CurrentRate and EffectedDate are turned into text with the server's current culture
            // for the request log only; the procedure gets them as typed values.
            string strSQL = "exec USP_DIEASEL_RATE '" + CurrentRate + "','" + EffectedDate + "'";
            int intA = GF.SaveRequestServices(strSQL.Replace("'", "''"), "UpdateCurrentDieselRate", "", "");
            // Values are passed as @p0 and @p1 here, so no quoting or escaping applies to this
            // call.
            System.Data.DataTable dtData = GF.GetDataTableFromSP("exec USP_DIEASEL_RATE @p0,@p1", CurrentRate, EffectedDate);

            return status;
        }

        #endregion

        #region   Customer Item Mapping

        /// <summary>
        /// Fresh database read; this mapping has no XML cache.
        /// </summary>
        public List<OBLELIN_Customer_Item_Mapping> GetCustomerMappingItemMasterObject()
        {

            string strSQL = "exec USP_CustomerMappingItemMaster_List";

            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);

            List<OBLELIN_Customer_Item_Mapping> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<OBLELIN_Customer_Item_Mapping>(dtData);

            return data;
        }

        /// <summary>
        /// Returns true only when the first row's STATUS column reads "1"; an empty result returns
        /// false.
        /// </summary>
        public bool InsertCustomerMappingItemMaster(string XML, string CustomerCode, string branch)
        {
            bool status = false;

            string strSQL = "exec Usp_InsertCodeForCustomerMappingItemDetails '" + SqlText(XML) + "','" + SqlText(CustomerCode) + "','" + SqlText(branch) + "'";
            int intA = GF.SaveRequestServices(strSQL.Replace("'", "''"), "Usp_InsertCodeForCustomerMappingItemDetails", "", "");
            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);
            if (dtData.Rows.Count > 0 && dtData.Rows[0]["STATUS"].ToString() == "1")
            {
                status = true;
            }
            return status;
        }

        #endregion

        #region Vendor Master 
        /// <summary>
        /// Read-through cache: the database is queried only when the vendor file is missing. Both
        /// paths end by deserializing the file, so even the first call returns what was just
        /// written to disk. Deleting the file forces a reload.
        /// </summary>
        public List<lannedor_VENDOR_HDR> GetVendorObject()
        {
            string path = folderPath + "lannedor_VENDOR_HDR.xml";
            if (!File.Exists(path))
            {
                string strSQL = "exec Sp_GetVendorObject";

                System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);

                List<lannedor_VENDOR_HDR> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_VENDOR_HDR>(dtData);

                GF.SerializeParams(data, folderPath + "lannedor_VENDOR_HDR.xml");
            }


            List<lannedor_VENDOR_HDR> ListDetails = GF.DeserializeParams<lannedor_VENDOR_HDR>(folderPath + "lannedor_VENDOR_HDR.xml");

            return ListDetails;
        }
        #endregion

        #region Deduction Note

        /// <summary>
        /// All five filters, including the dates, go as escaped text in the order from, to, billing
        /// party, note number, MR number.
        /// </summary>
        public List<DeductionNoteModelList> DeductionNote(string FromDate, string ToDate, string BillingParty, string DeductionNoteNo, string MRSNO)
        {
            string strSQL = "exec GET_DEDUCATION_NOTE_LIST '" + SqlText(FromDate) + "','" + SqlText(ToDate) + "','" + SqlText(BillingParty) + "','" + SqlText(DeductionNoteNo) + "','" + SqlText(MRSNO) + "'";
            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);
            List<DeductionNoteModelList> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<DeductionNoteModelList>(dtData);
            return data;
        }


        /// <summary>
        /// The procedure receives location, XML and then financial year, which is not the order of
        /// this method's parameters.
        /// </summary>
        public System.Data.DataTable DeductionNote_Process(string FinYear, string MR_Location, string Xml_Dkt_Bill)
        {
            string strSQL = "exec [usp_OBLELIN_CREDIT_NOTE_GENERATION] '" + SqlText(MR_Location) + "','" + SqlText(Xml_Dkt_Bill) + "','" + SqlText(FinYear) + "'";
            int intA = GF.SaveRequestServices(strSQL.Replace("'", "''"), "DeductionNoteEdit", "", "");
            System.Data.DataTable dt = GF.GetDataTableFromSP(strSQL);

            return dt;
        }


        #endregion

        #region SIM Base Track Details

        /// <summary>
        /// Uses the same procedure and mapping as GetSIMBaseObject below, so the two return the
        /// same list.
        /// </summary>
        public List<SIM_BaseTrack_RegisterMobile> GetDetailsObject()
        {
            string strSQL = "EXEC USP_Get_SIMTrack_List";

            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);

            List<SIM_BaseTrack_RegisterMobile> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<SIM_BaseTrack_RegisterMobile>(dtData);

            return data;
        }

        /// <summary>
        /// Caches table 1 as the SIM list only on a "Done" result, and returns table 0 in every
        /// case.
        /// </summary>
        public System.Data.DataTable Submit_SIM_BaseTrack(string InnerXmlData, string BaseUserName)
        {

            string strSQL = "EXEC USP_Submit_SIMBaseTrackDetail '" + SqlText(InnerXmlData) + "','" + SqlText(BaseUserName) + "'";


            System.Data.DataSet DsDs = GF.GetDataSetFromSP(strSQL);

            if (DsDs.Tables[0] != null && DsDs.Tables[0].Rows.Count > 0 && DsDs.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
            {

                List<SIM_BaseTrack_RegisterMobile> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<SIM_BaseTrack_RegisterMobile>(DsDs.Tables[1]);

                GF.SerializeParams(data, folderPath + "SIM_BaseTrack_RegisterMobile.xml");
            }

            System.Data.DataTable dt = DsDs.Tables[0];

            return dt;
        }


        public List<SIM_BaseTrack_RegisterMobile> GetSIMBaseObject()
        {
            string strSQL = "EXEC USP_Get_SIMTrack_List";

            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);

            List<SIM_BaseTrack_RegisterMobile> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<SIM_BaseTrack_RegisterMobile>(dtData);

            return data;
        }

        /// <summary>
        /// Updates consent for one mobile number and returns the first table of the result; no log
        /// entry and no cache refresh.
        /// </summary>
        public System.Data.DataTable EditConcent(string MobileNumber, string Concent, string BaseUserName)
        {

            string strSQL = "EXEC USP_Update_ConcentStatus '" + SqlText(MobileNumber) + "','" + SqlText(Concent) + "','" + SqlText(BaseUserName) + "'";


            System.Data.DataSet DsDs = GF.GetDataSetFromSP(strSQL);
            return DsDs.Tables[0];
        }

        /// <summary>
        /// Plain mapping of the vehicle trip rows.
        /// </summary>
        public List<Vehicle_Trip_DetList> Get_SIMBase_VehicleTrip_Det()
        {

            string strSQL = "EXEC USP_GetSIMBase_VehicleTrip_Det";

            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);

            List<Vehicle_Trip_DetList> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Vehicle_Trip_DetList>(dtData);

            return data;
        }

        #endregion


      

        #region Master Branch COmpany WISE for Vehicle Outscan

        /// <summary>
        /// Same read-through file cache as GetVendorObject, stored in its own file.
        /// </summary>
        public List<Lannedor_Master_General> GetGeneralMasterObjectCompanyWise()
        {
            string path = folderPath + "OBLELIN_Master_General_Company.xml";

            if (!File.Exists(path))
            {
                string strSQL = "exec USP_GeneralMaster_Company_List";

                System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);

                List<Lannedor_Master_General> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dtData);

                GF.SerializeParams(data, folderPath + "OBLELIN_Master_General_Company.xml");
            }

            List<Lannedor_Master_General> ListDetails = GF.DeserializeParams<Lannedor_Master_General>(folderPath + "OBLELIN_Master_General_Company.xml");

            return ListDetails;
        }
        #endregion


        #region Demurrages Discount  

        /// <summary>
        /// The ratio goes third, before EntryBy, although it is the last parameter here; as a
        /// decimal it is written with the server's culture.
        /// </summary>
        public DataTable InsertUpdateDemurrageRequest(string DOCKNO, string RequestLocation, string EntryBy, decimal DiscountRatio)
        {
            string strSQL = "exec Usp_InsertUpdate_DemurrageRequest '" + SqlText(DOCKNO) + "','" + SqlText(RequestLocation) + "','" + DiscountRatio + "','" + SqlText(EntryBy) + "'";
            System.Data.DataSet DsDs = GF.GetDataSetFromSP(strSQL);
            return DsDs.Tables[0];
        }

        #endregion

        #region  DEMURRAGE DOCKET HISTORY

        /// <summary>
        /// The docket's history rows are mapped in the order the procedure returns them.
        /// </summary>
        public List<DocketHistory> GET_DOCK_HISTORY(string DOCKNO)
        {

            string strSQL = "exec [GET_DOCK_HISTORY] '" + SqlText(DOCKNO) + "'";
            DataTable DTable = new DataTable();
            DTable = GF.GetDataTableFromSP(strSQL);
            List<DocketHistory> StatusHistory = TorbeTra.Classes.DataRowToObject.CreateListFromTable<DocketHistory>(DTable);
            return StatusHistory;
        }

        #region Demurrage and Discount Approvals

        /// <summary>
        /// The last two procedure arguments are always the literal null, so only user and docket
        /// filter the list.
        /// </summary>
        public List<LanneDor_DiscountDam> GET_PENDING_DOCK_LIST(DocketDiscFilterViewModel model)
        {
            string strSQL = "";
            strSQL = "exec [GET_PENDING_DOCK_LIST] '" + SqlText(model.userId) + "','" + SqlText(model.DocketNo) + "',null,null";

            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);

            List<LanneDor_DiscountDam> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LanneDor_DiscountDam>(dtData);

            return data;
        }


        /// <summary>
        /// DMStatus is an int and goes unquoted; the decimals are written with the server's culture
        /// inside quotes. The statement is logged before it runs.
        /// </summary>
        public DataTable SubmitDemurrageChargesChange(string DOCKNO, decimal FinalDamurrageAmt, decimal DDiscount, decimal DCAmount, decimal DAmt, string Remark, int DMStatus, string EntryBy)
        {
            string strSQL = "EXEC USP_UpdateDocketChargesDamurrageAmt1 '" + SqlText(DOCKNO) + "','" + FinalDamurrageAmt + "','" + DDiscount + "','" + DCAmount + "','" + DAmt + "','" + SqlText(Remark) + "'," + DMStatus + ",'" + SqlText(EntryBy) + "'";

            int intA = GF.SaveRequestServices(strSQL.Replace("'", "''"), "SubmitDemurrageChargesChange", "", "");

            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);
            return dtData;
        }

        /// <summary>
        /// Same argument shape as SubmitDemurrageChargesChange but calls the reject procedure.
        /// </summary>
        public DataTable RejectDemurrageChargesChange(string DOCKNO, decimal FinalDamurrageAmt, decimal DDiscount, decimal DCAmount, decimal DAmt, string Remark, int DMStatus, string EntryBy)
        {
            string strSQL = "EXEC USP_RejectDocketChargesDamurrageAmt '" + SqlText(DOCKNO) + "','" + FinalDamurrageAmt + "','" + DDiscount + "','" + DCAmount + "','" + DAmt + "','" + SqlText(Remark) + "'," + DMStatus + ",'" + SqlText(EntryBy) + "'";

            int intA = GF.SaveRequestServices(strSQL.Replace("'", "''"), "RejectDemurrageChargesChange", "", "");

            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);
            return dtData;

        }

        /// <summary>
        /// Passes docket, user, ratio and mail id in that order and returns the result table.
        /// </summary>
        public DataTable USP_SQL_DEM_DISC_Mail(string DOCKNO, string EntryBy, decimal DiscountRatio, string MailId1)
        {
            DataTable dt = new DataTable();
            string strSQL = "EXEC USP_SQL_DEM_DISC_Mail '" + SqlText(DOCKNO) + "','" + SqlText(EntryBy) + "','" + DiscountRatio + "','" + SqlText(MailId1) + "'";
            dt = GF.GetDataTableFromSP(strSQL);
            return dt;
        }

        #endregion
        #endregion

        #region Employee Master

        /// <summary>
        /// Returns the first column of the first row as an int. Any exception, such as no rows, a
        /// null value or non-numeric text, yields 0 instead of propagating.
        /// </summary>
        public int GetEmployeeMasterObject(String FirstName)
        {

            try
            {
                string strSQL = "exec USP_EmployeeMaster_List '" + SqlText(FirstName) + "'";
                System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);
                return Convert.ToInt32(dtData.Rows[0][0]);
            }
            catch (Exception ex)
            {
                return 0;
            }

           
        }

        /// <summary>
        /// Returns table 0 of the result; nothing is logged or cached.
        /// </summary>
        public System.Data.DataTable AddEditEmployeeMaster(string XML)
        {

            string strSQL = "exec Usp_InsertEmployeeMaster '" + SqlText(XML) + "'";


            System.Data.DataSet DsDs = GF.GetDataSetFromSP(strSQL);




            System.Data.DataTable dt = DsDs.Tables[0];

            return dt;
        }

        #endregion

        #region ITC Invoice Generation

        /// <summary>
        /// Six filters are sent as escaped text in parameter order, including GSTPer as text.
        /// </summary>
        public List<ITCCreditNoteModelList> ITCNote(string FromDate, string ToDate, string CustomerId, string GSTType, string GSTPer,string BillNo)
        {
            string strSQL = "exec USP_GetCustomerBillListForITCInvoiceBooking '" + SqlText(FromDate) + "','" + SqlText(ToDate) + "','" + SqlText(CustomerId) + "','" + SqlText(GSTType) + "','" + SqlText(GSTPer) + "','" + SqlText(BillNo) + "'";
            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);
            List<ITCCreditNoteModelList> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<ITCCreditNoteModelList>(dtData);
            return data;
        }


        /// <summary>
        /// Vendor counterpart of ITCNote, same filter order.
        /// </summary>
        public List<ITCNoteModeVendorlList> ITCNoteVendorDetail(string FromDate, string ToDate, string VendorCode, string GSTType, string GSTPer, string BillNo)
        {
            string strSQL = "exec USP_GetVendorBillListForITCInvoiceBooking '" + SqlText(FromDate) + "','" + SqlText(ToDate) + "','" + SqlText(VendorCode) + "','" + SqlText(GSTType) + "','" + SqlText(GSTPer) + "','" + SqlText(BillNo) + "'";
            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);
            List<ITCNoteModeVendorlList> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<ITCNoteModeVendorlList>(dtData);
            return data;
        }

        #endregion

        #region Vendor Master 

        /// <summary>
        /// The vendor key is escaped and quoted; this read bypasses the vendor cache file.
        /// </summary>
        public List<lannedor_VENDOR_HDR> Vendor_master_Details(string Vendor_HDR)
        {
            string strSQL = "exec USP_Vendor_master_details '" + SqlText(Vendor_HDR) + "'";
            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);
            List<lannedor_VENDOR_HDR> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_VENDOR_HDR>(dtData);
            return data;
        }

        #endregion

        #region Customer Data Ajax
        /// <summary>
        /// Every user row is returned, with no filter.
        /// </summary>
        public List<LanneDor_Master_Users> GetAllUserDetails()
        {
            string strSQL = "exec USP_GetUserDetails";
            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);
            List<LanneDor_Master_Users> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LanneDor_Master_Users>(dtData);
            return data;
        }


        /// <summary>
        /// The search text is escaped and passed as the procedure's only argument.
        /// </summary>
        public List<LanneDor_Master_Users> GetCustomerListFromSearch(string Serach)
        {
            string strSQL = "exec USP_GetCustomerList '" + SqlText(Serach) + "'";
            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);
            List<LanneDor_Master_Users> custs = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LanneDor_Master_Users>(dtData);
            return custs;
        }

        #endregion


        #region Add/Remove ITC Invoice


        /// <summary>
        /// All five filters are escaped text, dates included.
        /// </summary>
        public List<ITCSetupList> ITCSetupDetail(string FromDate, string ToDate, string State, string Type, string Status)
        {


          
            string strSQL = "exec USP_GetDataITCSetupList '" + SqlText(FromDate) + "','" + SqlText(ToDate) + "','" + SqlText(State) + "','" + SqlText(Type) + "','" + SqlText(Status) + "'";
            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);
            List<ITCSetupList> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<ITCSetupList>(dtData);
            return data;
        }

    
        #endregion

        #region  Status Mast

        /// <summary>
        /// Read-through cache of ITC statuses; the current-status list below keeps a separate file.
        /// </summary>
        public List<ITCStatusMast> GetItcStatusMasterObject()
        {

            string path = folderPath + "ITCStatusMast.xml";

            if (!File.Exists(path))
            {
                string strSQL = "exec USP_GetDataITCStatusMast";

                System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);

                List<ITCStatusMast> DataITCStatusMast = TorbeTra.Classes.DataRowToObject.CreateListFromTable<ITCStatusMast>(dtData);

                GF.SerializeParams(DataITCStatusMast, folderPath + "ITCStatusMast.xml");
            }

           

            List<ITCStatusMast> ListITCStatusMast = GF.DeserializeParams<ITCStatusMast>(folderPath + "ITCStatusMast.xml");

            return ListITCStatusMast;
        }


        /// <summary>
        /// Separate file from GetItcStatusMasterObject, so deleting one cache does not refresh the
        /// other.
        /// </summary>
        public List<ITCStatusMast> GetItcStatusMasterForCurrent()
        {
            string path = folderPath + "ITCCurrentStatusMast.xml";

            if (!File.Exists(path))
            {
                string strSQL = "exec USP_GetITCCurrentStatus";

                System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);

                List<ITCStatusMast> DataITCStatusMast = TorbeTra.Classes.DataRowToObject.CreateListFromTable<ITCStatusMast>(dtData);

                GF.SerializeParams(DataITCStatusMast, folderPath + "ITCCurrentStatusMast.xml");
            }



            List<ITCStatusMast> ListITCStatusMast = GF.DeserializeParams<ITCStatusMast>(folderPath + "ITCCurrentStatusMast.xml");

            return ListITCStatusMast;
        }


        #endregion

        #region TDS Account Master


        /// <summary>
        /// Plain mapping of the TDS account rows.
        /// </summary>
        public List<lannedor_acctinfo> GetTDSAccountDetails()
        {
            string strSQL = "EXEC USP_GetTDSAccountDetails";
            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);
            List<lannedor_acctinfo> data = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_acctinfo>(dtData);
            return data;
        }
        #endregion

        #region Bind Customer GST Detail State Wise
        /// <summary>
        /// Returns the customer's GST rows as the procedure lists them.
        /// </summary>
        public List<OblelinCustomerGSTDetails> GetCustomerGSTStateList(string CustomerCode)
        {
            string strSQL = "EXEC USP_Get_GSTState_From_Customer '" + SqlText(CustomerCode) + "'";
            System.Data.DataTable dtData = GF.GetDataTableFromSP(strSQL);
            List<OblelinCustomerGSTDetails> custs = TorbeTra.Classes.DataRowToObject.CreateListFromTable<OblelinCustomerGSTDetails>(dtData);
            return custs;
        }
        #endregion

    }




}
