/*
 * Serves the vendor contract, DCR series, rule, field, company-mapping and lookup data behind the
 * MasterService operations. Each method builds a T-SQL string by joining its arguments, each
 * passed through SqlEscape, and runs it through a GF helper; DataRowToObject.CreateListFromTable
 * then turns the resulting rows into typed model lists. Several lookups keep an XML file under
 * folderPath: the first call fills it from the database, and every call returns what it reads back
 * from that file. The per-key company lists rewrite a shared file on every call, under one static
 * lock. Most save methods pass a copy of the statement to GF.SaveRequestServices before running
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using TorbeTra.Classes;
using System.Web;
using JalleRel.Models;
using System.Data;
using System.Data.Common;
using System.Net.Mail;
using OBLELIN;
using OBLELIN.Models;
using Microsoft.ApplicationBlocks.Data;
using System.IO;
using System.Data.SqlClient;
using TorbeTra.ViewModels;
namespace JalleRel
{
    public partial class MasterService : IMasterService
    {
        #region Class Level Variables
        /// <summary>
        /// Static, so one lock is shared by every MasterService instance and by both
        /// GetEmpCompanyObject and GetLocCompanyObject. A call to either method waits while the
        /// other holds it, even though they write different files.
        /// </summary>
        private static readonly object CompanyFileLock = new object();
        #endregion

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted T-SQL literal; for example
        /// O'Neil becomes O''Neil. Null stays null, and because C# string concatenation treats null
        /// as empty, a null argument ends up in the statement as the empty literal ''.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region PincodeLocation
        public List<lannedor_Pincode_Loc_Master> GetPincodeLocationObject()
        {
            // folderPath is joined to the file name without a separator, so it must already end
            // with one. The database is queried only while this file is absent; after that, every
            // call reads the file, so later table changes do not show while it exists.
            string xmlpath = folderPath + "lannedor_Pincode_Loc_Master.xml";
            List<lannedor_Pincode_Loc_Master> result = null;
            if (!File.Exists(xmlpath))
            {

                string query = "exec USP_PincodeLocationMaster";
                DataTable dtVals = GF.GetDataTableFromSP(query);
                List<lannedor_Pincode_Loc_Master> list = DataRowToObject.CreateListFromTable<lannedor_Pincode_Loc_Master>(dtVals);
                GF.SerializeParams<lannedor_Pincode_Loc_Master>(list, folderPath + "lannedor_Pincode_Loc_Master.xml");
            }
            // Runs on both paths, so even the first call returns the deserialized file contents
            // rather than the freshly built list.
            result = GF.DeserializeParams<lannedor_Pincode_Loc_Master>(folderPath + "lannedor_Pincode_Loc_Master.xml");
            return result;

        }
        #endregion

        #region Employee - Branch Assign
        /// <summary>
        /// Unlike the cached lists, this queries the database on every call for the given employee.
        /// It overwrites the same shared XML file each time and returns that file's contents. The
        /// file name does not include EmployeeCode, so the write and read are done under a lock.
        /// </summary>
        public List<Lannedor_Emp_Company> GetEmpCompanyObject(string EmployeeCode)
        {
            string xmlpath = folderPath + "Lannedor_Emp_Company.xml";

            string query = "exec USP_GetEmployeeCompany_List '" + SqlEscape(EmployeeCode) + "'";

            DataTable dtVals = GF.GetDataTableFromSP(query);
            List<Lannedor_Emp_Company> list = DataRowToObject.CreateListFromTable<Lannedor_Emp_Company>(dtVals);
            // Serialization and the read-back must happen inside one lock, or a concurrent call
            // for another employee could overwrite the file between the two steps and this caller
            // would receive that employee's rows.
            lock (CompanyFileLock)
            {
                GF.SerializeParams<Lannedor_Emp_Company>(list, folderPath + "Lannedor_Emp_Company.xml");
                List<Lannedor_Emp_Company> result = GF.DeserializeParams<Lannedor_Emp_Company>(folderPath + "Lannedor_Emp_Company.xml");
                return result;
            }

        }
        public DataTable AddEditEmployeeCompany(string XML)
        {

            // The whole mapping payload travels as one quoted literal. The DataTable returned is
            // whatever the procedure selects.
            string query = "exec usp_Insert_Update_Emp_Company_Mapping_NewPortal'" + SqlEscape(XML) + "'";

            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        #endregion

        #region Location Company
        /// <summary>
        /// Works the same way as GetEmpCompanyObject: it queries on every call for the given
        /// location, overwrites one shared file whose name ignores LocCode, and returns the
        /// read-back under CompanyFileLock.
        /// </summary>
        public List<Lannedor_Loc_Company> GetLocCompanyObject(string LocCode)
        {
            string xmlpath = folderPath + "Lannedor_Loc_Company.xml";

            string query = "exec USP_GetLocationCompany_List '" + SqlEscape(LocCode) + "'";

            DataTable dtVals = GF.GetDataTableFromSP(query);
            List<Lannedor_Loc_Company> list = DataRowToObject.CreateListFromTable<Lannedor_Loc_Company>(dtVals);
            lock (CompanyFileLock)
            {
                GF.SerializeParams<Lannedor_Loc_Company>(list, folderPath + "Lannedor_Loc_Company.xml");
                List<Lannedor_Loc_Company> result = GF.DeserializeParams<Lannedor_Loc_Company>(folderPath + "Lannedor_Loc_Company.xml");
                return result;
            }

        }

        public DataSet GetLocCompanyObject(string Code, string Type)
        {
            DataSet ds = new DataSet();
            return ds;
        }
        public DataTable EmpLocCheckExists(string Code, string Type)
        {

            // Both values go as quoted literals. The procedure's result table is returned
            // unchanged, so callers read the outcome from its rows.
            string query = "EXEC USP_EmpLocCheckExists '" + SqlEscape(Code) + "','" + SqlEscape(Type) + "'";

            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        public DataTable AddEditLocationCompany(string XML)
        {

            string query = "exec usp_Insert_Update_Location_Company_Mapping_NewPortal'" + SqlEscape(XML) + "'";

            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        #endregion

        #region DCR Rules

        /// <summary>
        /// Uses the same file cache as GetPincodeLocationObject, loading the whole table once.
        /// GetRuleObject and GetRuleObjectPaybas both filter this list in memory, so they also see
        /// only what the file holds.
        /// </summary>
        public List<lannedor_rules_docket> GetRule()
        {

            string xmlpath = folderPath + "lannedor_rules_docket.xml";
            List<lannedor_rules_docket> result = null;
            if (!File.Exists(xmlpath))
            {

                string query = "select * from lannedor_rules_docket";
                DataTable dtVals = GF.GetDataTableFromSP(query);
                List<lannedor_rules_docket> list = DataRowToObject.CreateListFromTable<lannedor_rules_docket>(dtVals);
                GF.SerializeParams<lannedor_rules_docket>(list, folderPath + "lannedor_rules_docket.xml");
            }
            result = GF.DeserializeParams<lannedor_rules_docket>(folderPath + "lannedor_rules_docket.xml");
            return result;

        }
        public List<Lannedor_Modules_Rules> GetModuleRule()
        {
            string xmlpath = folderPath + "Lannedor_Modules_Rules.xml";
            List<Lannedor_Modules_Rules> result = null;
            if (!File.Exists(xmlpath))
            {

                string query = "select * from Lannedor_Modules_Rules";
                DataTable dtVals = GF.GetDataTableFromSP(query);
                List<Lannedor_Modules_Rules> list = DataRowToObject.CreateListFromTable<Lannedor_Modules_Rules>(dtVals);
                GF.SerializeParams<Lannedor_Modules_Rules>(list, folderPath + "Lannedor_Modules_Rules.xml");
            }
            result = GF.DeserializeParams<Lannedor_Modules_Rules>(folderPath + "Lannedor_Modules_Rules.xml");
            return result;
        }
        /// <summary>
        /// Not cached; each call queries the table for rows whose Module_Code equals ModuleCode.
        /// </summary>
        public List<Lannedor_Date_Rules> GetDateRule(string ModuleCode)
        {

            string query = "select * from Lannedor_Date_Rules where Module_Code='" + SqlEscape(ModuleCode) + "'";
            DataTable dtVals = GF.GetDataTableFromSP(query);
            List<Lannedor_Date_Rules> list = DataRowToObject.CreateListFromTable<Lannedor_Date_Rules>(dtVals);
            return list;

        }
        /// <summary>
        /// This never returns null for an unmatched key. It returns a new, empty lannedor_rules_docket,
        /// so callers must check its fields rather than test for null. The comparison ignores case
        /// on both sides. A null Key throws at ToUpper, and so does any cached row whose code is
        /// null. When several rows share a code, the first one in file order wins.
        /// </summary>
        public lannedor_rules_docket GetRuleObject(string Key)
        {
            Key = Key.ToUpper();
            lannedor_rules_docket op = new lannedor_rules_docket();
            var content = GetRule().Where(c => c.code.ToUpper() == Key);
            if (content.Count() > 0)
                op = content.FirstOrDefault();
            return op;
        }
        /// <summary>
        /// Key is matched without regard to case, but Paybas must equal the stored paybas exactly,
        /// case included. With no match, a new empty object comes back, as in GetRuleObject.
        /// </summary>
        public lannedor_rules_docket GetRuleObjectPaybas(string Key, string Paybas)
        {
            Key = Key.ToUpper();
            lannedor_rules_docket op = new lannedor_rules_docket();
            var content = GetRule().Where(c => c.code.ToUpper() == Key && c.paybas == Paybas);
            if (content.Count() > 0)
                op = content.FirstOrDefault();
            return op;
        }

        #endregion

        #region Manage Fields

        /// <summary>
        /// Cached in an XML file the same way as GetRule; GetFieldObject searches this list by
        /// FieldCode.
        /// </summary>
        public List<OBLELIN_Manage_Modules> GetField()
        {

            string xmlpath = folderPath + "OBLELIN_Manage_Modules.xml";
            List<OBLELIN_Manage_Modules> result = null;
            if (!File.Exists(xmlpath))
            {

                string query = "select * from OBLELIN_Manage_Modules";
                DataTable dtVals = GF.GetDataTableFromSP(query);
                List<OBLELIN_Manage_Modules> list = DataRowToObject.CreateListFromTable<OBLELIN_Manage_Modules>(dtVals);
                GF.SerializeParams<OBLELIN_Manage_Modules>(list, folderPath + "OBLELIN_Manage_Modules.xml");
            }
            result = GF.DeserializeParams<OBLELIN_Manage_Modules>(folderPath + "OBLELIN_Manage_Modules.xml");
            return result;

        }
        /// <summary>
        /// This follows the same rules as GetRuleObject. Matching on FieldCode ignores case, and an
        /// empty OBLELIN_Manage_Modules comes back when there is no match.
        /// </summary>
        public OBLELIN_Manage_Modules GetFieldObject(string Key)
        {
            Key = Key.ToUpper();
            OBLELIN_Manage_Modules op = new OBLELIN_Manage_Modules();
            var content = GetField().Where(c => c.FieldCode.ToUpper() == Key);
            if (content.Count() > 0)
                op = content.FirstOrDefault();
            return op;
        }
        #endregion

        #region Vendor Contract Form
        #region Vendor Wise
        public List<Lannedor_Vendor_Contract_Summary_Ver1> GetVendorNameInVendorContract(string Flag, string VendorType)
        {
            // The first procedure argument is always empty and the third is fixed at 'Y'; only
            // Flag and VendorType vary. It runs through GetdatetablefromQuery rather than
            // GetDataTableFromSP.
            string query = "Exec USP_GetVendors'','" + SqlEscape(Flag) + "','Y','" + SqlEscape(VendorType) + "'  ";
            DataTable dt = GF.GetdatetablefromQuery(query);
            List<Lannedor_Vendor_Contract_Summary_Ver1> list = DataRowToObject.CreateListFromTable<Lannedor_Vendor_Contract_Summary_Ver1>(dt);
            return list;
        }

        /// <summary>
        /// Returns a DataSet, so every result set the procedure produces reaches the caller as a
        /// separate table.
        /// </summary>
        public DataSet GetVendorContractDetails(string VendorCode)
        {
            string query = "EXEC USP_GetVendorContractDetails'" + SqlEscape(VendorCode) + "'";
            DataSet ds = GF.GetDataSetFromSP(query);
            return ds;
        }
        #endregion
        #region Add & Get OBJECTS
        /// <summary>
        /// This and the next four readers are uncached: each runs one procedure per call and maps
        /// its rows to the matching contract model.
        /// </summary>
        public List<Lannedor_Vendor_Contract_Summary_Ver1> GetVendorContractObject(string VendorCode)
        {
            string query = "exec usp_Vendor_Contract_Summary_Ver1_GetListByVendorCode'" + SqlEscape(VendorCode) + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Lannedor_Vendor_Contract_Summary_Ver1> list = DataRowToObject.CreateListFromTable<Lannedor_Vendor_Contract_Summary_Ver1>(dt);
            return list;
        }

        public List<Lannedor_Vendor_Contract_DocketBased> GetVendorContractDocketObject(string VendorCode)
        {
            string query = "exec usp_Vendor_Contract_DocketBased_GetByVendorCode'" + SqlEscape(VendorCode) + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Lannedor_Vendor_Contract_DocketBased> list = DataRowToObject.CreateListFromTable<Lannedor_Vendor_Contract_DocketBased>(dt);
            return list;
        }

        public List<Lannedor_Vendor_Contract_DocketBased> GetVendorContractDocketChargesObject(string ContractID, string ChargeType)
        {
            // Unlike its neighbours, this reader filters by contract ID and charge type, not by
            // vendor code.
            string query = "exec usp_Vendor_Contract_DocketBased_GetByChgType'" + SqlEscape(ContractID) + "','" + SqlEscape(ChargeType) + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Lannedor_Vendor_Contract_DocketBased> list = DataRowToObject.CreateListFromTable<Lannedor_Vendor_Contract_DocketBased>(dt);
            return list;
        }
        public List<Lannedor_Vendor_Contract_CityBased> GetVendorContractCityObject(string VendorCode)
        {
            string query = "exec usp_Vendor_Contract_CityBased_GetByVendorCode'" + SqlEscape(VendorCode) + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Lannedor_Vendor_Contract_CityBased> list = DataRowToObject.CreateListFromTable<Lannedor_Vendor_Contract_CityBased>(dt);
            return list;
        }
        public List<Lannedor_Vendor_Contract_DistanceBased> GetVendorContractDistanceObject(string VendorCode)
        {
            string query = "exec usp_Vendor_Contract_DistanceBased_GetByVendorCode'" + SqlEscape(VendorCode) + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Lannedor_Vendor_Contract_DistanceBased> list = DataRowToObject.CreateListFromTable<Lannedor_Vendor_Contract_DistanceBased>(dt);
            return list;
        }
        public List<Lannedor_Vendor_Contract_RouteBased> GetVendorContractRouteObject(string VendorCode)
        {
            string query = "exec usp_Vendor_Contract_RouteBased_GetByVendorCode'" + SqlEscape(VendorCode) + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Lannedor_Vendor_Contract_RouteBased> list = DataRowToObject.CreateListFromTable<Lannedor_Vendor_Contract_RouteBased>(dt);
            return list;
        }
        #endregion
        #region Save Vendor Contract
        public DataTable AddEditVendorContract(string XML, string Flag)
        {

            string query = "exec Lannedor_InsertUpdate_Vendor_Contract_Summary_Ver1'" + SqlEscape(XML) + "','" + SqlEscape(Flag) + "'";
            // The copy sent to SaveRequestServices has every quote doubled again, so a quote that
            // SqlEscape already turned into two appears as four. The statement itself runs after
            // that call.
            int _val = GF.SaveRequestServices(query.Replace("'", "''"), "AddEditVendorContract", "", "");
            DataTable dt = GF.GetDataTableFromSP(query);
           
            return dt;
        }

        public DataTable AddEditVendorContractBased(string XML, string Flag, string Type, string XmlDC, string VendorCode)
        {
            // Stays empty when Type matches no branch, and the empty string is then still handed
            // to SaveRequestServices and GetDataTableFromSP.
            string query = "";

            // Route-, city- and distance-based saves take XML, Flag and VendorCode; XmlDC is not
            // sent for these three types.
            if (Type == "RB") query = "exec Lannedor_InsertUpdate_Vendor_Contract_RouteBased'" + SqlEscape(XML) + "','" + SqlEscape(Flag) + "','" + SqlEscape(VendorCode) + "'";
            if (Type == "CB") query = "exec Lannedor_InsertUpdate_Vendor_Contract_CityBased'" + SqlEscape(XML) + "','" + SqlEscape(Flag) + "','" + SqlEscape(VendorCode) + "'";
            if (Type == "DB") query = "exec Lannedor_InsertUpdate_Vendor_Contract_DistanceBased'" + SqlEscape(XML) + "','" + SqlEscape(Flag) + "','" + SqlEscape(VendorCode) + "'";
            // Types 08 and XX5 share the docket-based procedure, which takes XmlDC as its second
            // argument.
            if (Type == "08" || Type == "XX5") query = "exec Lannedor_InsertUpdate_Vendor_Contract_DocketBased'" + SqlEscape(XML) + "','" + SqlEscape(XmlDC) + "','" + SqlEscape(Flag) + "','" + SqlEscape(VendorCode) + "'";
            if (Type == "XX10") query = "exec Lannedor_InsertUpdate_Vendor_Contract_Co_Loader'" + SqlEscape(XML) + "','" + SqlEscape(XmlDC) + "','" + SqlEscape(Flag) + "','" + SqlEscape(VendorCode) + "'";
            int _val = GF.SaveRequestServices(query.Replace("'", "''"), "AddEditVendorContractBased", "", "");
            DataTable dt = GF.GetDataTableFromSP(query);
         
            return dt;
        }

        /// <summary>
        /// The BA-area, normal-rate and exception-rate statements are assigned in that order, and
        /// each later non-empty input overwrites query. So the main statement that runs is the last
        /// one whose input is non-empty; for example, with XML, NormalTypeXML and ExeceptionBasis
        /// all filled, only the exception-rate procedure runs as the main statement.
        /// </summary>
        public DataTable AddEditBAVendorContractConnectivity(string XML, string NormalTypeXML, string ExeceptionBasis, string SlabExeceptionBasis, string Flag, string Type, string XmlDC, string VendorCode)
        {
            string query = "";
            string query1 = "";
            if (Type == "08")
            {
                if (XML != "") query = "exec Lannedor_InsertUpdate_Vendor_Contract_Define_BA_Area'" + SqlEscape(XML) + "','" + SqlEscape(XmlDC) + "','" + SqlEscape(Flag) + "','" + SqlEscape(VendorCode) + "'";
            }

            // A null NormalTypeXML also passes this test, because null is not equal to "", and it
            // reaches the procedure as ''.
            if (NormalTypeXML != "")
            {
                query = "exec Lannedor_InsertUpdate_Vendor_Contract_Connectivity_NormalrateType'" + SqlEscape(NormalTypeXML) + "','" + SqlEscape(XmlDC) + "','" + SqlEscape(Flag) + "','" + SqlEscape(VendorCode) + "'";
            }
            if (ExeceptionBasis != "")
            {
                query = "exec Lannedor_InsertUpdate_Vendor_Contract_Connectivity_ExeceptionRate'" + SqlEscape(ExeceptionBasis) + "','" + SqlEscape(XmlDC) + "','" + SqlEscape(Flag) + "','" + SqlEscape(VendorCode) + "'";
                query1 = "exec Lannedor_InsertUpdate_Vendor_Contract_Connectivity_ExeceptionSlab_Matrix'" + SqlEscape(SlabExeceptionBasis) + "','" + SqlEscape(Flag) + "','" + SqlEscape(XmlDC) + "','" + SqlEscape(VendorCode) + "'";
                // Runs immediately, before the main statement below, and is not passed to
                // SaveRequestServices; its result table is discarded.
                DataTable dt1 = GF.GetDataTableFromSP(query1);
            }
            // If no statement was chosen, the caller gets this empty table named "Table" with no
            // columns.
            DataTable dt = new DataTable("Table");
            if (query != "")
            {
                int _val = GF.SaveRequestServices(query.Replace("'", "''"), "AddEditVendorContractBased", "", "");
                dt = GF.GetDataTableFromSP(query);
              
            }
            return dt;
        }
        /// <summary>
        /// Same flow and precedence as AddEditBAVendorContractConnectivity, except that the
        /// exception branch calls the ODA exception-rate procedure. The slab-matrix statement it
        /// runs first is the same one the BA method uses.
        /// </summary>
        public DataTable AddEditODAVendorContractConnectivity(string XML, string NormalTypeXML, string ODAExeceptionBasis, string SlabExeceptionBasis, string Flag, string Type, string XmlDC, string VendorCode)
        {
            string query = "";
            string query1 = "";
            if (Type == "08")
            {
                if (XML != "") query = "exec Lannedor_InsertUpdate_Vendor_Contract_Define_BA_Area'" + SqlEscape(XML) + "','" + SqlEscape(XmlDC) + "','" + SqlEscape(Flag) + "','" + SqlEscape(VendorCode) + "'";
            }

            if (NormalTypeXML != "")
            {
                query = "exec Lannedor_InsertUpdate_Vendor_Contract_Connectivity_NormalrateType'" + SqlEscape(NormalTypeXML) + "','" + SqlEscape(XmlDC) + "','" + SqlEscape(Flag) + "','" + SqlEscape(VendorCode) + "'";
            }
            if (ODAExeceptionBasis != "")
            {
                query = "exec Lannedor_InsertUpdate_Vendor_Contract_ODA_ExeceptionRate'" + SqlEscape(ODAExeceptionBasis) + "','" + SqlEscape(XmlDC) + "','" + SqlEscape(Flag) + "','" + SqlEscape(VendorCode) + "'";
                query1 = "exec Lannedor_InsertUpdate_Vendor_Contract_Connectivity_ExeceptionSlab_Matrix'" + SqlEscape(SlabExeceptionBasis) + "','" + SqlEscape(Flag) + "','" + SqlEscape(XmlDC) + "','" + SqlEscape(VendorCode) + "'";
                DataTable dt1 = GF.GetDataTableFromSP(query1);
            }
            DataTable dt = new DataTable("Table");
            if (query != "")
            {
                int _val = GF.SaveRequestServices(query.Replace("'", "''"), "AddEditODAVendorContractBased", "", "");
                dt = GF.GetDataTableFromSP(query);
             
            }
            return dt;
        }
        /// <summary>
        /// Same flow again, with the handling exception-rate procedure in the exception branch. The
        /// label passed to SaveRequestServices is the same one the ODA method uses.
        /// </summary>
        public DataTable AddEditHandlingVendorContractConnectivity(string XML, string NormalTypeXML, string HandlingExeceptionBasis, string SlabExeceptionBasis, string Flag, string Type, string XmlDC, string VendorCode)
        {
            string query = "";
            string query1 = "";
            if (Type == "08")
            {
                if (XML != "") query = "exec Lannedor_InsertUpdate_Vendor_Contract_Define_BA_Area'" + SqlEscape(XML) + "','" + SqlEscape(XmlDC) + "','" + SqlEscape(Flag) + "','" + SqlEscape(VendorCode) + "'";
            }

            if (NormalTypeXML != "")
            {
                query = "exec Lannedor_InsertUpdate_Vendor_Contract_Connectivity_NormalrateType'" + SqlEscape(NormalTypeXML) + "','" + SqlEscape(XmlDC) + "','" + SqlEscape(Flag) + "','" + SqlEscape(VendorCode) + "'";
            }
            if (HandlingExeceptionBasis != "")
            {
                query = "exec Lannedor_InsertUpdate_Vendor_Contract_Handling_ExeceptionRate'" + SqlEscape(HandlingExeceptionBasis) + "','" + SqlEscape(XmlDC) + "','" + SqlEscape(Flag) + "','" + SqlEscape(VendorCode) + "'";
                query1 = "exec Lannedor_InsertUpdate_Vendor_Contract_Connectivity_ExeceptionSlab_Matrix'" + SqlEscape(SlabExeceptionBasis) + "','" + SqlEscape(Flag) + "','" + SqlEscape(XmlDC) + "','" + SqlEscape(VendorCode) + "'";
                DataTable dt1 = GF.GetDataTableFromSP(query1);
            }
            DataTable dt = new DataTable("Table");
            if (query != "")
            {
                int _val = GF.SaveRequestServices(query.Replace("'", "''"), "AddEditODAVendorContractBased", "", "");
                dt = GF.GetDataTableFromSP(query);
              
            }
            return dt;
        }

        #endregion
        #endregion

        #region DCR Management
        public List<vw_DocumentName_DCR> GetDCRNameObject()
        {
            string xmlpath = folderPath + "vw_DocumentName_DCR.xml";
            List<vw_DocumentName_DCR> result = null;
            if (!File.Exists(xmlpath))
            {

                // Renames DocumentID to CodeID and DOC_Called_AS to CodeDesc. A null ACTIVEFLAG
                // counts as 'N', so only rows flagged 'Y' are kept, sorted by name and cached in
                // that order.
                string query = "SELECT CodeID=DocumentID,CodeDesc=DOC_Called_AS FROM vw_DocumentName_DCR WHERE ISNULL(ACTIVEFLAG,'N')='Y' Order By DOC_Called_AS";
                DataTable dtVals = GF.GetDataTableFromSP(query);
                List<vw_DocumentName_DCR> list = DataRowToObject.CreateListFromTable<vw_DocumentName_DCR>(dtVals);
                GF.SerializeParams<vw_DocumentName_DCR>(list, folderPath + "vw_DocumentName_DCR.xml");
            }
            result = GF.DeserializeParams<vw_DocumentName_DCR>(folderPath + "vw_DocumentName_DCR.xml");
            return result;

        }
        /// <summary>
        /// Returns the procedure's single scalar result as a string through GF.ExecuteScalerQuery;
        /// the meaning of that value is set by the procedure.
        /// </summary>
        public string CheckBookCode(string DocType, string BookCode)
        {
            string query = "EXEC IsValiedDCRBookCode '" + SqlEscape(DocType) + "','" + SqlEscape(BookCode) + "'";
            return GF.ExecuteScalerQuery(query);
        }
        /// <summary>
        /// All three values, the numeric-looking start and leaf count included, are sent as quoted
        /// strings.
        /// </summary>
        public string CheckValidDCRSeries(string DocType, string DRSStartFrom, string TotalLeaf)
        {
            string query = "EXEC IsValiedDCRSeries '" + SqlEscape(DocType) + "','" + SqlEscape(DRSStartFrom) + "','" + SqlEscape(TotalLeaf) + "'";
            return GF.ExecuteScalerQuery(query);
        }

        public DataTable AddUpdateDCR(string doc_array, string UserName)
        {

            string query = "";

            query = "exec usp_DCR_Insert_Multiple2'" + SqlEscape(doc_array) + "','" + SqlEscape(UserName) + "'";
            // Statement is handed to SaveRequestServices with its quotes doubled again, then
            // executed; the procedure's result table is returned.
            int _val = GF.SaveRequestServices(query.Replace("'", "''"), "AddUpdateDCR", "", "");
            DataTable dt = GF.GetDataTableFromSP(query);
       
            return dt;
        }
        public List<AlloteLocation> GetAlloteLocationDetails(string Location)
        {

            string query = "exec usp_AllotToList'" + SqlEscape(Location) + "'";
            DataTable dtVals = GF.GetDataTableFromSP(query);
            List<AlloteLocation> list = DataRowToObject.CreateListFromTable<AlloteLocation>(dtVals);
            return list;

        }

        public DataTable DCRAlloteList(string dcr_date_from, string dcr_date_to, string alloted_by, string doc_type)
        {

            // The fourth procedure argument is always SQL null; the other four come from the
            // caller.
            string query = "exec usp_Series_ToBe_Alloted '" + SqlEscape(dcr_date_from) + "','" + SqlEscape(dcr_date_to) + "','" + SqlEscape(alloted_by) + "',null,'" + SqlEscape(doc_type) + "'";

            return GF.GetDataTableFromSP(query);
        }
        public DataTable DCRAllote(int doc_key, string alloted_by,
       string alloted_to, string empcd)
        {
            // doc_key is an int and is formatted directly, so only the three string arguments go
            // through SqlEscape.
            string query = "exec usp_DCR_Allocate'" + doc_key.ToString() +
                "','" + SqlEscape(alloted_by) + "','" + SqlEscape(alloted_to) + "','" + SqlEscape(empcd) + "'";

            return GF.GetDataTableFromSP(query);
        }
        public List<vw_DCR_Register> GetDCRNameObject(string DOC_TYPE, string SR)
        {
            // SR is compared with BETWEEN against the range bounds. The LEN check keeps only
            // ranges whose start has as many characters as SR, so SR '15' is never matched against
            // a range starting at '100'.
            string query = "SELECT * FROM vw_DCR_Register WHERE  DOC_TYPE='" + SqlEscape(DOC_TYPE) + "' AND '" + SqlEscape(SR) + "' BETWEEN DOC_SR_FROM AND DOC_SR_TO AND LEN('" + SqlEscape(SR) + "')=LEN(DOC_SR_FROM)";
            DataTable dtVals = GF.GetDataTableFromSP(query);
            List<vw_DCR_Register> list = DataRowToObject.CreateListFromTable<vw_DCR_Register>(dtVals);
            return list;
        }

        public List<vw_DCR_Register> GetNewPersonAssignedObject(string Loccode, string Category)
        {
            string query = "";
            // Rows are mapped to vw_DCR_Register, so only columns whose names match that model's
            // properties are filled.
            query = "EXEC USP_AllotToList_NewPortal '" + SqlEscape(Loccode) + "','" + SqlEscape(Category) + "'";
            DataTable dtVals = GF.GetDataTableFromSP(query);
            List<vw_DCR_Register> list = DataRowToObject.CreateListFromTable<vw_DCR_Register>(dtVals);
            return list;
        }
        #region DCR Split
        public List<vw_DCR_Register> GetDCRSplitObject(string DocKey)
        {
            // The first two procedure arguments are always empty; only DocKey is supplied.
            string query = "usp_get_DCR_Status'','','" + SqlEscape(DocKey) + "'";
            DataTable dtVals = GF.GetDataTableFromSP(query);
            List<vw_DCR_Register> list = DataRowToObject.CreateListFromTable<vw_DCR_Register>(dtVals);
            return list;
        }
        #endregion

        #region DCR History
        public List<vw_DCR_Management_History> GetDCRHistoryObject(string DocKey)
        {
            // Each CASE yields "code : name", or an empty string when the code is null or empty;
            // for example, Alloted_Loc X1 with name North gives "X1 : North".
            string query = "SELECT Action_Desc,Action_Date,Book_Number,FROM_TO,Alloted_Type_Desc, Alloted_Loc=(CASE WHEN ISNULL(Alloted_Loc,'')='' THEN '' ELSE Alloted_Loc+' : '+Alloted_Loc_Name END),Alloted_To=(CASE WHEN ISNULL(Alloted_To,'')='' THEN '' ELSE Alloted_To+' : '+Alloted_To_Name END) FROM vw_DCR_Management_History WHERE DOC_KEY='" + SqlEscape(DocKey) + "'";
            DataTable dtVals = GF.GetDataTableFromSP(query);
            List<vw_DCR_Management_History> list = DataRowToObject.CreateListFromTable<vw_DCR_Management_History>(dtVals);
            return list;
        }
        #endregion

        #region
        public DataTable DCRSplitDetail(int DOC_KEY, string BookCode, string LastDocNo, int diffQty, string Suffix, string DOC_NEW_SR_FROM, decimal TOT_LEAF, string AllotedBy, string Alloted_To, string Alloted_Type, int Business_Type_ID,string BaseUserName)
        {
            // BookCode is sent in both the second and the fifth position. Alloted_Type goes before
            // Alloted_To, the reverse of this method's parameter order. Convert.ToInt32 rounds
            // TOT_LEAF to the nearest even integer on a tie, so 12.5 becomes 12 and 13.5 becomes
            // 14.
            string query = "exec usp_DCR_Split '" + DOC_KEY.ToString() +
                        "','" + SqlEscape(BookCode) + "','" + SqlEscape(LastDocNo) + "','" + diffQty.ToString() +
                    "','" + SqlEscape(BookCode) + "','" + SqlEscape(Suffix) +
                    "','" + SqlEscape(DOC_NEW_SR_FROM) + "','" + Convert.ToInt32(TOT_LEAF).ToString() + "','" + SqlEscape(AllotedBy) + "','" + SqlEscape(Alloted_Type) + "','" + SqlEscape(Alloted_To) + "','" + Business_Type_ID.ToString() + "','" + SqlEscape(BaseUserName) + "'";
            // The statement is passed to SaveRequestServices before it runs, as in the other save
            // methods.
            int _val = GF.SaveRequestServices(query.Replace("'", "''"), "DCRSplitDetail", "", "");
            return GF.GetDataTableFromSP(query);
        }

        public DataTable DCRReallocationDetail(string DOC_KEY, string Alloted_By,
           string Alloted_Type_ID, string Alloted_To,string BaseUserName)
        {
            // Unlike DCRSplitDetail, DOC_KEY arrives here as a string and is escaped rather than
            // formatted from an int.
            string query = "exec usp_Series_ReAllocate_new '" + SqlEscape(DOC_KEY) +
                "','" + SqlEscape(Alloted_By) + "','" + SqlEscape(Alloted_Type_ID) + "','" + SqlEscape(Alloted_To) + "','" + SqlEscape(BaseUserName) + "'";
            int _val = GF.SaveRequestServices(query.Replace("'", "''"), "DCRReallocationDetail", "", "");
            return GF.GetDataTableFromSP(query);
        }
        #endregion
        #endregion

        #region Others
        public List<lannedor_RateMatrix> GetRateMatrixObject(string FromCity, string ToCity, string Kg)
        {

            // Uncached; FromCity, ToCity and Kg are all sent as quoted strings, Kg included.
            string query = "exec USP_RateMatrix_List1 '" + SqlEscape(FromCity) + "','" + SqlEscape(ToCity) + "','" + SqlEscape(Kg) + "'";
            DataTable dtVals = GF.GetDataTableFromSP(query);
            List<lannedor_RateMatrix> list = DataRowToObject.CreateListFromTable<lannedor_RateMatrix>(dtVals);
            return list;

        }
        #endregion

        #region WorkGroup

        public List<LANNEDOR_FLEET_WORKGROUPMST> GetWorkGroupObject()
        {

            string xmlpath = folderPath + "LANNEDOR_FLEET_WORKGROUPMST.xml";
            List<LANNEDOR_FLEET_WORKGROUPMST> result = null;
            if (!File.Exists(xmlpath))
            {

                // Cached in an XML file like the other master lists. ENTRY_DT is converted with
                // style 106 for display, and rows are ordered by converting it back to datetime,
                // which gives date order rather than text order.
                string query = "SELECT W_GRPCD,W_GRPDESC,ENTRY_BY,CONVERT(VARCHAR,ENTRY_DT,106),RTRIM(LTRIM(Asset_Type)) as Asset_Type,(select CodeDesc from Lannedor_Master_General where CodeType='VEHASSTYP' and CodeId='01' )as Asset_Type_desc,ACTIVE_FLAG FROM [LANNEDOR_FLEET_WORKGROUPMST] order by convert(datetime,ENTRY_DT,106)";
                DataTable dtVals = GF.GetDataTableFromSP(query);
                List<LANNEDOR_FLEET_WORKGROUPMST> list = DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_WORKGROUPMST>(dtVals);
                GF.SerializeParams<LANNEDOR_FLEET_WORKGROUPMST>(list, folderPath + "LANNEDOR_FLEET_WORKGROUPMST.xml");
            }
            result = GF.DeserializeParams<LANNEDOR_FLEET_WORKGROUPMST>(folderPath + "LANNEDOR_FLEET_WORKGROUPMST.xml");
            return result;

        }
        #endregion
    }
}
