/*
 * Runs named stored procedures and a few SELECT statements against the database for menus, users,
 * login checks and master data (general codes, items, boxes, states, cities, locations, pincodes,
 * customer groups). Each call builds the T-SQL text by joining quoted arguments, after SqlText has
 * doubled their apostrophes. The text goes to a GF helper, and the rows are mapped to model lists
 * with DataRowToObject.CreateListFromTable. Several master lists are cached as XML files under
 * folderPath: a Get method builds its file only when the file is absent and then always reads from
 * it. The matching AddEdit or Insert method rewrites or deletes that file after the database
 * reports success, so the next read matches the database.
 */
using Microsoft.ApplicationBlocks.Data;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.IO;
using TorbeTra.Classes;
using JalleRel.Models;
using JalleRel;
using System.Data;

namespace JalleRel
{
    public partial class MasterService : IMasterService
    {
        /// <summary>
        /// Escapes a value for use inside a single-quoted T-SQL literal by doubling each
        /// apostrophe, so "O'Neil" becomes "O''Neil". Null is returned as null, and string
        /// concatenation treats it as empty text, so a null argument becomes '' in the query.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region Excel Handler

        /// <summary>
        /// Passes the five arguments, in this fixed order, as quoted strings to Usp_GetExcelData
        /// and returns the resulting table as is, so its columns are whatever the procedure selects
        /// for the given MethodName.
        /// </summary>
        public DataTable GetExcelData(string MethodName, string BaseUserName, string BaseCompanyCode, string BaseLocationCode,string BaseYearVal)
        {
            string strQuery = "exec Usp_GetExcelData '"+ SqlText(MethodName) + "','" + SqlText(BaseUserName) +"','" + SqlText(BaseCompanyCode) +"','" + SqlText(BaseLocationCode) + "','" + SqlText(BaseYearVal) + "'";

            return GF.GetDataTableFromSP(strQuery);
        }

        #endregion Excel Handler

        #region Menu Rights

        //Get Menu List With User Rights.
        public List<VW_GetUserMenuRights> GetMenuListWithRights(string Userid,bool IsLogin,string Type)
        {
            // Each user has a separate cache file, named from the raw Userid. The same path is
            // rebuilt by string concatenation in the refresh and read steps below.
            string FilePath = folderPath + "UserMenuRights_" + Userid + ".xml";

            // The non-short-circuit | evaluates both sides. The cache is rebuilt when the file is
            // missing or when IsLogin is true, so every login reloads rights from the database.
            if (!System.IO.File.Exists(FilePath) | IsLogin)
            {
                string strQuery = "exec Usp_GetUserMenuRights '" + SqlText(Userid) + "','"+SqlText(Type)+"'";

                var dt = GF.GetDataTableFromSP(strQuery);
                List<VW_GetUserMenuRights> list = DataRowToObject.CreateListFromTable<VW_GetUserMenuRights>(dt);
                // The file holds every row the procedure returns, including rows with IsNewPortal
                // false. Filtering happens only when the list is read back.
                GF.SerializeParams<VW_GetUserMenuRights>(list, folderPath + "UserMenuRights_" + Userid + ".xml");
            }

            // The result always comes from the XML file, even just after it was written, so
            // callers see exactly what was serialized.
            var list1 = GF.DeserializeParams<VW_GetUserMenuRights>(folderPath + "UserMenuRights_" + Userid + ".xml");

            // Only menus flagged IsNewPortal are returned. If none are flagged, the result is an
            // empty list, not null.
            return list1.Where(c=>c.IsNewPortal).ToList();
            
        }

        //Get Menu List For Add Menu Rights.
        public List<OBLELIN_Master_Menu> GetMenusList(bool IsLogin)
        {
            // Takes no arguments. The IsNewPortal filter below is applied in memory after all rows
            // are loaded.
            string strQuery = "exec USP_GetMenus_NewPortal";
            var dt = GF.GetDataTableFromSP(strQuery);
            List<OBLELIN_Master_Menu> list = DataRowToObject.CreateListFromTable<OBLELIN_Master_Menu>(dt);
            return list.Where(c=>c.IsNewPortal).ToList();
        }

        /// <summary>
        /// Saves menu rights for UserId, then rebuilds that user's cached rights file so later
        /// GetMenuListWithRights calls without IsLogin see the change.
        /// </summary>
        public DataTable InsertMenuRights(string XML,string UserId, string isNewPortal, string UserName)
        {
            string strQuery = "exec Usp_Insert_MenuRights '" + SqlText(XML) + "','" + SqlText(UserId) + "','" + SqlText(isNewPortal) + "','" + SqlText(UserName) + "'";

            // The query text, with every apostrophe doubled once more, is handed to
            // GF.SaveRequestServices under the label "InsertMenuRights" before the procedure runs.
            // It is therefore recorded even if execution then fails.
            GF.SaveRequestServices(strQuery.Replace("'", "''"), "InsertMenuRights", "", "");

            var dt = GF.GetDataTableFromSP(strQuery);

            // Passing IsLogin true forces a rebuild of UserMenuRights_<UserId>.xml. Type is fixed
            // to "0" here, whatever Type the user's rights were first loaded with. The returned
            // list is discarded, since only the file refresh matters.
            GetMenuListWithRights(UserId, true,"0");

            return dt;
        }

        #endregion Menu Rights

        #region Manage User

        //Get User Details
        public List<LanneDor_Master_Users> GetUserDetails(string userId)
        {
            // Returns every row the procedure yields for the id, mapped to user models. InsertUser
            // calls this with an empty id.
            string strQuery = "exec USP_GetUserDetails '" + SqlText(userId) + "'";

            var dt = GF.GetDataTableFromSP(strQuery);
            List<LanneDor_Master_Users> list = DataRowToObject.CreateListFromTable<LanneDor_Master_Users>(dt);

           return list;
        }

        public List<LanneDor_Master_Users> GetUserDetailsForUserMasterList(string userId)
        {
            // Same shape as GetUserDetails but runs the procedure meant for the user master list.
            string strQuery = "exec USP_GetUserDetailsForUserMasterList '" + SqlText(userId) + "'";

            var dt = GF.GetDataTableFromSP(strQuery);
            List<LanneDor_Master_Users> list = DataRowToObject.CreateListFromTable<LanneDor_Master_Users>(dt);

            return list;
        }

        //Insert User
        public DataTable InsertUser(string XML, string EditFlag,string EduXml)
        {
            // XML and EduXml are passed as text literals. EditFlag tells the procedure whether to
            // insert or update.
            string strQuery = "exec Usp_InsertUpdate_UserMaster_NewPortal '" + SqlText(XML) + "','"+ SqlText(EditFlag) +"','"+ SqlText(EduXml) +"'";

            // Records the doubled-quote query text with GF.SaveRequestServices before it is
            // executed, in the same way as InsertMenuRights.
            GF.SaveRequestServices(strQuery.Replace("'", "''"), "InsertUser", "", "");

            var dt = GF.GetDataTableFromSP(strQuery);

            // Success is signalled by the first cell of the first row being the text "Done". If
            // the procedure returns no rows, Rows[0] throws and the exception reaches the caller.
            if (dt.Rows[0][0].ToString() == "Done")
            {
                // After a successful save this reruns the user details procedure with an empty id.
                // The returned list is not kept.
                GetUserDetails("");
            }

            return dt;
        }

        /// <summary>
        /// Returns the first cell of the procedure's first row as text.
        /// </summary>
        public string GetLoginUserType(string VendorType,string Username)
        {
            try
            {
                string strQuery = "EXEC USP_GetLoginUserType '" + SqlText(VendorType) + "','" + SqlText(Username) + "'";
                var dt = GF.GetDataTableFromSP(strQuery);

                return dt.Rows[0][0].ToString();
            }
            catch (System.Exception )
            {
                // Any exception, including an empty result where Rows[0] throws, is reported as
                // "0", so callers cannot tell a failure from a real "0" value.
                return "0";                
            }
        }

        /// <summary>
        /// Returns the first cell of the result as text. The fallback "0-0" suggests a two-part
        /// dash-separated value.
        /// </summary>
        public string CheckUserPasswordExpired(string Username)
        {
            try
            {
                string strQuery = "EXEC USP_CheckUserPasswordExpired '" + SqlText(Username) + "'";
                var dt = GF.GetDataTableFromSP(strQuery);

                return dt.Rows[0][0].ToString();
            }
            catch (System.Exception)
            {
                // Every exception collapses to the fixed text "0-0".
                return "0-0";
            }
        }

        /// <summary>
        /// Returns the whole DataSet, so callers read each result table by index.
        /// </summary>
        public DataSet CheckValidUserforLogin(string Username,string Loccode,string FinYear,string CompanyCode)
        {
            try
            {
                string strQuery = "EXEC USP_CheckValidUserforLogin '" + SqlText(Username) + "','" + SqlText(Loccode) + "','"+SqlText(FinYear)+"','"+ SqlText(CompanyCode) +"'";
                var dt = GF.GetDataSetFromSP(strQuery);

                return dt;
            }
            catch (System.Exception)
            {
                // On any exception the caller gets a DataSet with no tables, so code that indexes
                // Tables[0] must check Tables.Count first.
                return new DataSet();
            }
        }

        public List<LanneDor_Master_Users> GetUserDetailsforUserProfile()
        {
            // Runs without parameters and returns every row the procedure yields.
            string strQuery = "exec USP_GetUserDetailsforUserProfile";

            var dt = GF.GetDataTableFromSP(strQuery);
            List<LanneDor_Master_Users> list = DataRowToObject.CreateListFromTable<LanneDor_Master_Users>(dt);

            return list;
        }

        #endregion Manage User

        #region General Master

        // Get Finacial Year Details

        public List<vw_Get_Finacial_Years> GetFinacialYearDetails()
        {
            // A plain SELECT on the view is passed to the same helper that runs exec statements
            // elsewhere in this class.
            string strQuery = "Select * from vw_Get_Finacial_Years";

            var dt = GF.GetDataTableFromSP(strQuery);
            List<vw_Get_Finacial_Years> list = DataRowToObject.CreateListFromTable<vw_Get_Finacial_Years>(dt);
       
            return list;
        }

        //Get Company Master

        public List<LANNEDOR_COMPANY_MASTER> GetComapanyDetails()
        {
            // Maps every row of USP_GetComapanyDetails to company models, with no filtering or
            // caching.
            string strQuery = "exec USP_GetComapanyDetails";

            var dt = GF.GetDataTableFromSP(strQuery);
            List<LANNEDOR_COMPANY_MASTER> list = DataRowToObject.CreateListFromTable<LANNEDOR_COMPANY_MASTER>(dt);

            return list;
        }

        /// <summary>
        /// Read-through cache of the general master list. In this class, only AddEditGeneralMaster
        /// rewrites or deletes Lannedor_Master_General.xml, so the list is not requeried until that
        /// happens or the file is removed.
        /// </summary>
        public List<Lannedor_Master_General> GetGeneralMasterObject()
        {
            string FilePath = folderPath + "Lannedor_Master_General.xml";

            // The database is queried only when the file is absent, so an existing file is trusted
            // regardless of its age.
            if (!System.IO.File.Exists(FilePath))
            {
                string strQuery = "exec USP_GeneralMaster_List";

                var dt = GF.GetDataTableFromSP(strQuery);
                List<Lannedor_Master_General> list = DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);
                GF.SerializeParams<Lannedor_Master_General>(list, folderPath + "Lannedor_Master_General.xml");
            }

            // Returns the deserialized file, even right after writing it.
            var list1 = GF.DeserializeParams<Lannedor_Master_General>(folderPath + "Lannedor_Master_General.xml");

            return list1;
        }

        public List<Lannedor_Master_General> GetChargesForQuatation()
        {
            // Selects only charge name, type and code from the charge table and maps them into
            // general master objects, with no caching.
            string strQuery = "SELECT chargename,chargetype,chargecode FROM lannedor_master_charge";

            var dt = GF.GetDataTableFromSP(strQuery);
            List<Lannedor_Master_General> list = DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);

            return list;
        }

        #endregion General Master

        #region Item Master

        /// <summary>
        /// Read-through cache that AddEditItemMaster overwrites after a successful save.
        /// </summary>
        public List<OBLELIN_Master_Items> GetItemsObject()
        {
            // Uses the same file-cache pattern as GetGeneralMasterObject, keyed on
            // OBLELIN_Master_Items.xml.
            string FilePath = folderPath + "OBLELIN_Master_Items.xml";

            if (!System.IO.File.Exists(FilePath))
            {
                // Runs only on a cache miss. Later calls read the file until it is rewritten or
                // removed.
                string strQuery = "exec USP_Items_List";

                var dt = GF.GetDataTableFromSP(strQuery);
                List<OBLELIN_Master_Items> list = DataRowToObject.CreateListFromTable<OBLELIN_Master_Items>(dt);
                GF.SerializeParams<OBLELIN_Master_Items>(list, folderPath + "OBLELIN_Master_Items.xml");
            }

            var list1 = GF.DeserializeParams<OBLELIN_Master_Items>(folderPath + "OBLELIN_Master_Items.xml");

            return list1;
        }

        public List<OBLELIN_Customer_Item_Mapping> GetItemFromCustomer(string CustomerCode, string TransType)
        {
            // The procedure takes three arguments. The middle one is always sent as an empty
            // string here.
            string strQuery = "EXEC USP_GetItemFromCustomer '"+ SqlText(CustomerCode) +"','','"+ SqlText(TransType) +"'";

            var dt = GF.GetDataTableFromSP(strQuery);
            List<OBLELIN_Customer_Item_Mapping> list = DataRowToObject.CreateListFromTable<OBLELIN_Customer_Item_Mapping>(dt);

            return list;

        }
        #endregion Item Master

        #region Volumetric Box Master

        /// <summary>
        /// Cached on disk like items; AddEditVolumetricBoxMaster overwrites it after a successful save.
        /// </summary>
        public List<OBLELIN_Master_VolumetricBox> GetVolumetricBoxObject()
        {
            // File-cached like the item list, keyed on OBLELIN_Master_VolumetricBox.xml.
            string FilePath = folderPath + "OBLELIN_Master_VolumetricBox.xml";

            if (!System.IO.File.Exists(FilePath))
            {
                // The brackets are T-SQL identifier quoting around the procedure name.
                string strQuery = "exec [USP_VolumetricBox_List]";

                var dt = GF.GetDataTableFromSP(strQuery);
                List<OBLELIN_Master_VolumetricBox> list = DataRowToObject.CreateListFromTable<OBLELIN_Master_VolumetricBox>(dt);
                GF.SerializeParams<OBLELIN_Master_VolumetricBox>(list, folderPath + "OBLELIN_Master_VolumetricBox.xml");
            }

            var list1 = GF.DeserializeParams<OBLELIN_Master_VolumetricBox>(folderPath + "OBLELIN_Master_VolumetricBox.xml");

            return list1;
        }

        #endregion Volumetric Box Master

        #region General Masters

        public List<VW_Hierarchy> GetGeneralMasterHRCHY()
        {
            // Reads the whole hierarchy view with a plain SELECT on every call.
            string strQuery = "select * from VW_Hierarchy";

            var dt = GF.GetDataTableFromSP(strQuery);
            List<VW_Hierarchy> list = DataRowToObject.CreateListFromTable<VW_Hierarchy>(dt);

            return list;
        }

        //Add Edit General Masters
        public DataTable AddEditGeneralMaster(string XML, string flag,string Finyear)
        {
            // Saves general master data described by XML. The procedure returns a status table
            // first and, on success, the refreshed general list second.
            string strQuery = "exec Usp_InsertMstData_NewPortal '" + SqlText(XML) + "','" + SqlText(flag) + "','"+ SqlText(Finyear) +"'";

            var ds = GF.GetDataSetFromSP(strQuery);

            // Success requires at least one row in the first table whose TranXaction column reads
            // "Done". Otherwise the cache file is left untouched.
            if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
            {
                // A non-empty second table replaces the cached general master file with the fresh
                // list.
                if(ds.Tables[1].Rows.Count > 0)
                {
                    List<Lannedor_Master_General> list = DataRowToObject.CreateListFromTable<Lannedor_Master_General>(ds.Tables[1]);
                    GF.SerializeParams<Lannedor_Master_General>(list, folderPath + "Lannedor_Master_General.xml");
                }
                else
                {
                    // With no rows, the cache file is deleted instead, so the next
                    // GetGeneralMasterObject call requeries the database. File.Delete does not
                    // throw when the file is already absent.
                    System.IO.File.Delete(folderPath + "Lannedor_Master_General.xml");
                }
            }

            // Only the status table is returned. The refreshed list reaches callers through the
            // cache file.
            return ds.Tables[0];
        }

        public string CheckDuplicateGeneralMaster(string CodeType, string CodeDesc)
        {
            // CodeDesc is sent as the first procedure argument and CodeType as the second, the
            // reverse of this method's parameter order.
            string strQuery = "exec CheckDuplicateGeneralMaster ' "+ SqlText(CodeDesc) +" ','" + SqlText(CodeType) + "'";

            var dt = GF.GetDataTableFromSP(strQuery);
            // Returns the first cell of the result as text. An empty result makes Rows[0] throw.
            return dt.Rows[0][0].ToString();
        }

        public List<LanneDor_Master_CodeTypes> GetCodetypesMasterList()
        {
            // Maps every returned code type with no caching.
            string strQuery = "exec Usp_GetCodeType_list_NewPortal";

            var dt = GF.GetDataTableFromSP(strQuery);
            List<LanneDor_Master_CodeTypes> list = DataRowToObject.CreateListFromTable<LanneDor_Master_CodeTypes>(dt);

            return list;
        }

        #endregion General Masters

        #region ColumnSplit Master

        public List<Lannedor_Master_General> GetColumnSplitMasterObject(string Type)
        {
            // Type selects which split-column data the procedure returns. The rows are mapped into
            // general master objects.
            string strQuery = "exec Oblelin_Master_CommonSplitColumn'" + SqlText(Type) + "'";
            


            var dt = GF.GetDataTableFromSP(strQuery);
            List<Lannedor_Master_General> list = DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);
           

            return list;
        }

        #endregion Column Split Master

        #region GST Type Master

        public List<Lannedor_Master_General> GetGSTTypeFromStateandVendor(string statePrefix, string VendorCode)
        {
            // The state prefix and vendor code are passed in that order. The rows come back as
            // general master objects.
            string strQuery = "exec USP_GetGSTTypeFromStateandVendor '"+ SqlText(statePrefix) +"','"+ SqlText(VendorCode) +"'";

            var dt = GF.GetDataTableFromSP(strQuery);
            List<Lannedor_Master_General> list = DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);


            return list;
        }

        #endregion GST Type Master


        #region Manager Master

        public List<LanneDor_Master_Users> GetManagerFromDesignationandLocation(string Category,string Location)
        {
            // Category and Location are passed in that order, and matching managers come back as
            // user models.
            string strQuery = "exec USP_GetManagerFromDesignationandLocation '" + SqlText(Category) + "','"+ SqlText(Location) +"'";

            var dt = GF.GetDataTableFromSP(strQuery);
            List<LanneDor_Master_Users> list = DataRowToObject.CreateListFromTable<LanneDor_Master_Users>(dt);


            return list;
        }

        #endregion Manager Master

        #region Designation Master

        public List<Lannedor_Master_General> GetDesignationFromCategory(string Category)
        {
            // Returns the designations for one category as general master objects.
            string strQuery = "exec Usp_Get_DesignationFromCategory '" + SqlText(Category) +"'";

            var dt = GF.GetDataTableFromSP(strQuery);
            List<Lannedor_Master_General> list = DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);


            return list;
        }

        #endregion Designation Master

        #region working location

        public List<ChgangeLoc> GetWorkingLocations(string BaseLocationCode,string MainLocCode)
        {
            // Runs through GF.GetdatetablefromQuery rather than GetDataTableFromSP. Trailing
            // spaces after the last literal have no effect on the T-SQL.
            string strQuery = "Exec usp_WorkingLocations '"+ SqlText(BaseLocationCode) +"','"+ SqlText(MainLocCode) +"'  ";

            var dt = GF.GetdatetablefromQuery(strQuery);
            List<ChgangeLoc> list = DataRowToObject.CreateListFromTable<ChgangeLoc>(dt);
            return list;
        }

        public List<ChgangeLoc> GetWorkingLocationsNewPortal(string BaseLocationCode, string MainLocCode,string UserName)
        {
            // Like GetWorkingLocations, but runs the new-portal procedure and adds UserName as a
            // third argument.
            string strQuery = "Exec usp_WorkingLocations_NewPortal '" + SqlText(BaseLocationCode) + "','" + SqlText(MainLocCode) + "' ,'"+ SqlText(UserName) +"' ";

            var dt = GF.GetdatetablefromQuery(strQuery);
            List<ChgangeLoc> list = DataRowToObject.CreateListFromTable<ChgangeLoc>(dt);
            return list;
        }

        #endregion

        #region company
        public List<ChgangeCompany> GetCompanyMappedToEmployee(string UserId)
        {
            // Lists the companies mapped to one user, via the same query helper as the
            // working-location methods.
            string strQuery = "Exec CompanyMappedToEmployee '" + SqlText(UserId) + "'  ";

            var dt = GF.GetdatetablefromQuery(strQuery);
            List<ChgangeCompany> list = DataRowToObject.CreateListFromTable<ChgangeCompany>(dt);
            return list;
        }

        #endregion

        #region Location State Mapping

        public List<Lannedor_State> GetStateListFromGSTType(string LocLevel,string LocCode)
        {

            // LocLevel and LocCode are passed in that order, and the rows come back as state
            // models.
            string strQuery = "exec USP_GetStateListFromGSTType '"+ SqlText(LocLevel) +"','"+ SqlText(LocCode) +"'";

            var dt = GF.GetDataTableFromSP(strQuery);
            List<Lannedor_State> list = DataRowToObject.CreateListFromTable<Lannedor_State>(dt);


            return list;
        }

        public List<Lannedor_State> GetITCStateListFromGSTType(string LocLevel, string LocCode)
        {

            // Same arguments as GetStateListFromGSTType, sent to the ITC variant of the procedure.
            string strQuery = "exec USP_GetITCStateListFromGSTType '" + SqlText(LocLevel) + "','" + SqlText(LocCode) + "'";

            var dt = GF.GetDataTableFromSP(strQuery);
            List<Lannedor_State> list = DataRowToObject.CreateListFromTable<Lannedor_State>(dt);


            return list;
        }

        #endregion Location State Mapping

        #region State Master

        public List<Lannedor_State> GetStateMasterObject()
        {
            // Always queries the database. This method does not read the Lannedor_State.xml file
            // that AddEditStateMaster writes.
            string strQuery = "exec USP_StateMaster_List";

            var dt = GF.GetDataTableFromSP(strQuery);
            List<Lannedor_State> list = DataRowToObject.CreateListFromTable<Lannedor_State>(dt);
            return list;
        }

        public List<Lannedor_State_Document> GetStateMasterDocumentObject()
        {
            // Always queries the database for state documents, with no file cache.
            string strQuery = "exec USP_StateMasterDocument_List";

            var dt = GF.GetDataTableFromSP(strQuery);
            List<Lannedor_State_Document> list = DataRowToObject.CreateListFromTable<Lannedor_State_Document>(dt);

           
            return list;
        }

        public DataTable AddEditStateMaster(string XML_Main, string XML_Detail)
        {
            // XML_Main and XML_Detail are passed as two text literals. On success the procedure
            // returns status, states and state documents as three tables.
            string strQuery = "exec usp_lannedor_STATE_Insert_NewPortal '" + SqlText(XML_Main) + "','" + SqlText(XML_Detail) + "'";

            var ds = GF.GetDataSetFromSP(strQuery);

            // Same "Done" check on the TranXaction column as the other AddEdit methods.
            if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
            {
                // The second and third tables are both required here. If the procedure returned
                // fewer tables, indexing them would throw.
                List<Lannedor_State> list = DataRowToObject.CreateListFromTable<Lannedor_State>(ds.Tables[1]);
                List<Lannedor_State_Document> list1 = DataRowToObject.CreateListFromTable<Lannedor_State_Document>(ds.Tables[2]);

                // Both XML files are overwritten on success. Unlike the general master, an empty
                // table produces an empty file rather than deleting it.
                GF.SerializeParams<Lannedor_State>(list, folderPath + "Lannedor_State.xml");
                GF.SerializeParams<Lannedor_State_Document>(list1, folderPath + "Lannedor_State_Document.xml");
            }

            return ds.Tables[0];
        }

        #endregion State Master

        #region CIty Master

        /// <summary>
        /// File-cached through lannedor_citymaster.xml, which AddEditCityMaster rewrites after a
        /// successful save.
        /// </summary>
        public List<lannedor_citymaster> GetCityMasterObject()
        {
            string FilePath = folderPath + "lannedor_citymaster.xml";

            if (!System.IO.File.Exists(FilePath))
            {
                string strQuery = "exec USP_CityMaster_List";

                var dt = GF.GetDataTableFromSP(strQuery);
                List<lannedor_citymaster> list = DataRowToObject.CreateListFromTable<lannedor_citymaster>(dt);
                GF.SerializeParams<lannedor_citymaster>(list, folderPath + "lannedor_citymaster.xml");
            }

            var list1 = GF.DeserializeParams<lannedor_citymaster>(folderPath + "lannedor_citymaster.xml");

            return list1;
        }
        public List<Lannedor_master_CityLocationMapping> GetCityMasterObjectCoLoader()
        {
                // Always queries the co-loader city-location mapping, with no cache file.
                string strQuery = "exec GetCityLocationMappingCoLoader";

                var dt = GF.GetDataTableFromSP(strQuery);
                List<Lannedor_master_CityLocationMapping> list = DataRowToObject.CreateListFromTable<Lannedor_master_CityLocationMapping>(dt);

            return list;
        }
        public DataTable AddEditCityMaster(string XML)
        {
            // Saves city data described by XML. On success the second result table holds the full
            // refreshed city list.
            string strQuery = "exec Usp_InsertCityMaster_NewPortal '" + SqlText(XML) + "'";

            var ds = GF.GetDataSetFromSP(strQuery);

            // The cache is rewritten only when the status row reads "Done". Otherwise the old file
            // stays in place.
            if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
            {
                List<lannedor_citymaster> list = DataRowToObject.CreateListFromTable<lannedor_citymaster>(ds.Tables[1]);
                // An empty second table is written as an empty list, so GetCityMasterObject would
                // then return nothing without requerying until the file is replaced.
                GF.SerializeParams<lannedor_citymaster>(list, folderPath + "lannedor_citymaster.xml");
            }

            return ds.Tables[0];

        }

        #endregion CIty Master

        #region Location Master

        public List<lannedor_location> GetLocationDetails()
        {
            // Always queries the database rather than using lannedor_location.xml.
            string strQuery = "exec USP_GetLocationDetails";

            var dt = GF.GetDataTableFromSP(strQuery);
            List<lannedor_location> list = DataRowToObject.CreateListFromTable<lannedor_location>(dt);
            
            return list;
        }

        public List<lannedor_location> GetLocationAsPerZoneDetails()
        {
            // A plain SELECT on the zone view, mapped to location models.
            string strQuery = "select * from VW_LocationAsPerZone";

            var dt = GF.GetDataTableFromSP(strQuery);
            List<lannedor_location> list = DataRowToObject.CreateListFromTable<lannedor_location>(dt);

            return list;
        }

        public DataTable GetLocationListByState(string StateCode, string searchTerm)
        {
            // Runs the same procedure as GetLocationListFromState but returns the raw DataTable
            // instead of mapped models.
            string strQuery = "exec usp_GetLocationByState '" + SqlText(StateCode) + "','" + SqlText(searchTerm) + "'";
            return GF.GetDataTableFromSP(strQuery);
        }

        public List<lannedor_location> GetLocCodeLocationDetails()
        {
            // Maps all rows from the procedure to location models on every call.
            string strQuery = "exec USP_GetLocCodeLocationDetails";

            var dt = GF.GetDataTableFromSP(strQuery);
            List<lannedor_location> list = DataRowToObject.CreateListFromTable<lannedor_location>(dt);

            return list;
        }


        public List<lannedor_location> GetLocationListFromState(string StateCode, string searchTerm)
        {
            // Runs the same query as GetLocationListByState, mapped to location models.
            string strQuery = "exec usp_GetLocationByState '" + SqlText(StateCode) + "','" + SqlText(searchTerm) + "'";

            var dt = GF.GetDataTableFromSP(strQuery);
            List<lannedor_location> list = DataRowToObject.CreateListFromTable<lannedor_location>(dt);

            return list;
        }

        /// <summary>
        /// Returns true only when the procedure's first cell reads "1". Any other value, or no
        /// result, yields false.
        /// </summary>
        public bool InsertLocation(string XML, string EditFlag,string EntryBy)
        {
            bool result = false;

            string strQuery = "exec Usp_InsertLocationMaster_NewPortal '" + SqlText(XML) + "','" + SqlText(EditFlag) + "','"+ SqlText(EntryBy) + "'";

            // The query text is recorded through GF.SaveRequestServices before it runs, as in
            // InsertUser.
            GF.SaveRequestServices(strQuery.Replace("'", "''"), "InsertLocation", "", "");

            var ds = GF.GetDataSetFromSP(strQuery);

            // Each level is checked before indexing, so a null DataSet, no tables or no rows
            // simply leave result false instead of throwing.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0].ToString() == "1")
            {
                result = true;

                // When a second table with rows is present, it replaces lannedor_location.xml with
                // the refreshed location list.
                if (ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
                {
                    List<lannedor_location> list = DataRowToObject.CreateListFromTable<lannedor_location>(ds.Tables[1]);
                    GF.SerializeParams<lannedor_location>(list, folderPath + "lannedor_location.xml");
                }
                else
                {
                    // Otherwise the location cache file is deleted. File.Delete does not throw if
                    // the file is missing.
                    System.IO.File.Delete(folderPath + "lannedor_location.xml");
                }
            }

            return result;
        }

        public List<lannedor_location> GetRegionList(string LocCode, string Type)
        {
            // Returns locations under the given code. Type is passed straight through to the
            // procedure.
            string strQuery = "EXEC USP_GetLocationFromRO '" + SqlText(LocCode) + "','" + SqlText(Type) + "'";

            var dt = GF.GetDataTableFromSP(strQuery);
            List<lannedor_location> list = DataRowToObject.CreateListFromTable<lannedor_location>(dt);

            return list;
        }

        #endregion Location Master

        #region Pincode Master

        public List<lannedor_pincode_master> GetPincodeMasterObject()
        {
            // File-cached through lannedor_pincode_master.xml, which AddEditPincodeMaster rewrites
            // on success.
            string FilePath = folderPath + "lannedor_pincode_master.xml";

            if (!System.IO.File.Exists(FilePath))
            {
                string strQuery = "exec USP_PincodeMaster_List";

                var dt = GF.GetDataTableFromSP(strQuery);
                List<lannedor_pincode_master> list = DataRowToObject.CreateListFromTable<lannedor_pincode_master>(dt);
                GF.SerializeParams<lannedor_pincode_master>(list, folderPath + "lannedor_pincode_master.xml");
            }

            var list1 = GF.DeserializeParams<lannedor_pincode_master>(folderPath + "lannedor_pincode_master.xml");

            return list1;
        }

        public List<lannedor_pincode_master> VW_GetPincodeWithArea()
        {
            // NOLOCK reads the view without taking shared locks, so rows from uncommitted
            // transactions can appear.
            string strQuery = "SELECT * FROM VW_GetPincodeWithArea WITH(NOLOCK)";
            var dt = GF.GetDataTableFromSP(strQuery);
            List<lannedor_pincode_master> list = DataRowToObject.CreateListFromTable<lannedor_pincode_master>(dt);
            return list;
        }

        public DataTable AddEditPincodeMaster(string XML)
        {
            // On success the second result table carries the full refreshed pincode list.
            string strQuery = "exec usp_lannedor_Pincode_Master_Insert_NewPortal '" + SqlText(XML) + "'";

            var ds = GF.GetDataSetFromSP(strQuery);

            // The cache file is rewritten only on a "Done" status. An empty second table writes an
            // empty list.
            if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
            {
                List<lannedor_pincode_master> list = DataRowToObject.CreateListFromTable<lannedor_pincode_master>(ds.Tables[1]);
                GF.SerializeParams<lannedor_pincode_master>(list, folderPath + "lannedor_pincode_master.xml");
            }

            return ds.Tables[0];
        }

        #endregion Pincode Master

        #region Customer Group Master

        public List<lannedor_GRPMST> GetCustomerGroupMasterObject()
        {
            // File-cached through lannedor_GRPMST.xml, which AddEditCustomerGroupMaster rewrites
            // on success.
            string FilePath = folderPath + "lannedor_GRPMST.xml";

            if (!System.IO.File.Exists(FilePath))
            {
                string strQuery = "exec USP_CustomerGroupMaster_List";

                var dt = GF.GetDataTableFromSP(strQuery);
                List<lannedor_GRPMST> list = DataRowToObject.CreateListFromTable<lannedor_GRPMST>(dt);
                GF.SerializeParams<lannedor_GRPMST>(list, folderPath + "lannedor_GRPMST.xml");
            }

            var list1 = GF.DeserializeParams<lannedor_GRPMST>(folderPath + "lannedor_GRPMST.xml");

            return list1;
        }

        public DataTable AddEditCustomerGroupMaster(string XML)
        {
            // Saves customer group data described by XML. The procedure returns status first and
            // the refreshed group list second.
            string strQuery = "exec usp_lannedor_Customer_Group_Master_Insert_NewPortal '" + SqlText(XML) + "'";

            var ds = GF.GetDataSetFromSP(strQuery);

            // On a "Done" status, the second table replaces the cached customer group file. The
            // status table is returned either way.
            if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
            {
                List<lannedor_GRPMST> list = DataRowToObject.CreateListFromTable<lannedor_GRPMST>(ds.Tables[1]);
                GF.SerializeParams<lannedor_GRPMST>(list, folderPath + "lannedor_GRPMST.xml");
            }

            return ds.Tables[0];
        }

        #endregion Customer Group Master
    }
}
