/*
 * Serves customer, address, vendor, route, vehicle-type, delivery-zone, airport and
 * flight-schedule master data. It builds exec commands for stored procedures, passing every
 * argument through EscapeSqlValue and wrapping it in single quotes. GF runs each command, and
 * DataRowToObject maps the returned rows onto typed model lists. Several lists are cached as XML
 * files under folderPath: a getter queries the database and serializes only when its file is
 * missing, then returns whatever it deserializes from that file. The save methods keep those files
 * in step in one of three ways: rewriting them from extra result tables on success, deleting them
 * so the next read reloads, or re-querying the full list after every save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using TorbeTra.Classes;
using JalleRel.Models;
using System.Data.SqlClient;
using System.IO;
using Microsoft.ApplicationBlocks.Data;
using Newtonsoft.Json;

namespace JalleRel
{
    public partial class MasterService : IMasterService
    {
        /// <summary>
        /// Every call goes to the database and nothing is cached. Name is placed first and Type
        /// second in the command, the reverse of the parameter order, so the procedure's first
        /// argument is the name.
        /// </summary>
        public List<lannedor_CUSTHDR> GetCustomerList(string Type, string Name)
        {
            // A null argument passes through EscapeSqlValue as null and C# string concatenation
            // renders it as nothing, so the procedure receives an empty literal ''.
            string sqlString = "exec sp_GetLike_GetCustomer '" + EscapeSqlValue(Name) + "','" + EscapeSqlValue(Type) + "'";
            DataTable dtModels = GF.GetDataTableFromSP(sqlString);
            List<lannedor_CUSTHDR> objList = DataRowToObject.CreateListFromTable<lannedor_CUSTHDR>(dtModels);
            return objList;
        }

        /// <summary>
        /// This overload runs the procedure with no arguments at all. The overload below passes a
        /// single customer code to the same procedure.
        /// </summary>
        public List<lannedor_CUSTHDR> GetCustomerMasterObject()
        {
            string sqlString = "exec USP_CustomerMaster_List";
            DataTable dtModels = GF.GetDataTableFromSP(sqlString);
            List<lannedor_CUSTHDR> objList = DataRowToObject.CreateListFromTable<lannedor_CUSTHDR>(dtModels);
            return objList;
        }

        public List<lannedor_CUSTHDR> GetCustomerMasterObject(string CustCode)
        {
            // A code such as A'1 goes out as 'A''1'. The doubled quote is read by SQL Server as
            // one quote character inside the literal.
            string sqlString = "exec USP_CustomerMaster_List '" + EscapeSqlValue(CustCode) + "'";
            DataTable dtModels = GF.GetDataTableFromSP(sqlString);
            List<lannedor_CUSTHDR> objList = DataRowToObject.CreateListFromTable<lannedor_CUSTHDR>(dtModels);
            return objList;
        }

        /// <summary>
        /// state defaults to null, which becomes '' in the command. The procedure therefore always
        /// receives three arguments, the third being an empty string when state is omitted.
        /// </summary>
        public List<lannedor_CUSTHDR> GetCustomerListingNew(string searchTerm, string GRPCD, string state = null)
        {
            string sqlString = "exec USP_CustomerMaster_List_New '" + EscapeSqlValue(searchTerm) + "','" + EscapeSqlValue(GRPCD) + "','" + EscapeSqlValue(state) + "'";
            DataTable dtModels = GF.GetDataTableFromSP(sqlString);
            List<lannedor_CUSTHDR> objList = DataRowToObject.CreateListFromTable<lannedor_CUSTHDR>(dtModels);
            return objList;
        }

        public List<lannedor_CUSTHDR> GetCustomerListingNew_NEW(string searchTerm, string GRPCD, string LocCode, string state = null)
        {
            // LocCode is appended after state even though it comes before state in the signature.
            // For example ("ab","G1","L01") with no state produces 'ab','G1','','L01'.
            string sqlString = "exec USP_CustomerMaster_List_New_NEW '" + EscapeSqlValue(searchTerm) + "','" + EscapeSqlValue(GRPCD) + "','" + EscapeSqlValue(state) + "','" + EscapeSqlValue(LocCode) + "'";
            DataTable dtModels = GF.GetDataTableFromSP(sqlString);
            List<lannedor_CUSTHDR> objList = DataRowToObject.CreateListFromTable<lannedor_CUSTHDR>(dtModels);
            return objList;
        }

        public List<lannedor_CUSTHDR> GetCustomerMasterObject1(string searchTerm, string Location, string Paybas)
        {
            // Paybas is sent second and Location third, the opposite of the signature order. A
            // change to the procedure's parameter order has to be matched here, not in the method
            // signature.
            string sqlString = "exec [USP_GetBillingParty] '" + EscapeSqlValue(searchTerm) + "','" + EscapeSqlValue(Paybas) + "','" + EscapeSqlValue(Location) + "' ";
            DataTable dtModels = GF.GetDataTableFromSP(sqlString);
            List<lannedor_CUSTHDR> objList = DataRowToObject.CreateListFromTable<lannedor_CUSTHDR>(dtModels);
            return objList;
        }


        public List<lannedor_CUSTHDR> GetCustomerMaster_OctroiBill(string searchTerm, string Location, string Paybas)
        {
            // Uses the same argument order as GetCustomerMasterObject1 but runs the octroi-bill
            // variant of the billing-party procedure.
            string sqlString = "exec USP_GetBillingParty_OctroiBill '" + EscapeSqlValue(searchTerm) + "','" + EscapeSqlValue(Paybas) + "','" + EscapeSqlValue(Location) + "' ";
            DataTable dtModels = GF.GetDataTableFromSP(sqlString);
            List<lannedor_CUSTHDR> objList = DataRowToObject.CreateListFromTable<lannedor_CUSTHDR>(dtModels);
            return objList;
        }


        public DataTable AddEditCustomerMaster(String XML, string GSTDetailsXML, string AutoBillGenerationDetailsXML, String Username)
        {
            string sqlString = "exec usp_Lannedor_CUSTHDR_Insert_NewPortal '" + EscapeSqlValue(XML) + "','" + EscapeSqlValue(GSTDetailsXML) + "','" + EscapeSqlValue(AutoBillGenerationDetailsXML) + "','" + EscapeSqlValue(Username) + "'";
            // Tables[0] is indexed without a count check, so a data set with no tables throws
            // instead of returning.
            DataSet dt = GF.GetDataSetFromSP(sqlString);
            // Only the "Done" marker deletes lannedor_CUSTHDR.xml. No method shown here reads that
            // file, so the delete only clears whatever cache other code keeps under that name.
            if (dt.Tables[0] != null && dt.Tables[0].Rows.Count > 0 && dt.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
            {
                File.Delete(folderPath + "lannedor_CUSTHDR.xml");
            }

            // Table 0 is returned whether or not it says Done, so callers read the outcome from
            // its TranXaction column themselves.
            return dt.Tables[0];
        }

        public List<Oblelin_CustomerBillCycleSetting> GetDetailsFromCycleType(string id, string CustomerCode)
        {
            // The id and the customer code are sent in that order. Rows map onto bill-cycle
            // setting objects, with no caching.
            string sqlString = "EXEC USP_GetDetailsFromCycleType '" + EscapeSqlValue(id) + "','" + EscapeSqlValue(CustomerCode) + "'";
            DataTable dtModels = GF.GetDataTableFromSP(sqlString);
            List<Oblelin_CustomerBillCycleSetting> objList = DataRowToObject.CreateListFromTable<Oblelin_CustomerBillCycleSetting>(dtModels);
            return objList;
        }

        public DataTable GetGSTWiseStateDetails(string GSTNo, string CustCode)
        {
            string sqlString = "EXEC USP_Get_GSTWise_StateDetails '" + EscapeSqlValue(GSTNo) + "','" + EscapeSqlValue(CustCode) + "'";
            // Returns the raw table rather than a typed list, so callers read its columns by name.
            return GF.GetDataTableFromSP(sqlString);
        }

        public List<lannedor_master_CustAddresses> GetAddressObject()
        {
            string path = folderPath + "lannedor_master_CustAddresses.xml";

            // An existing file is used as is, with no check of its age. Within this class,
            // AddEditAddress is what rewrites it after a successful save.
            if (!File.Exists(path))
            {
                string sqlString = "exec Get_lannedor_master_CustAddresses";
                DataTable dtModels = GF.GetDataTableFromSP(sqlString);

                List<lannedor_master_CustAddresses> objList = DataRowToObject.CreateListFromTable<lannedor_master_CustAddresses>(dtModels);
                // On a miss the list is written to disk and not returned directly. Execution falls
                // through to the read below, so the first call and later calls both return the
                // deserialized copy.
                GF.SerializeParams<lannedor_master_CustAddresses>(objList, (folderPath + "lannedor_master_CustAddresses.xml"));
            }

            List<lannedor_master_CustAddresses> objList1 = GF.DeserializeParams<lannedor_master_CustAddresses>((folderPath + "lannedor_master_CustAddresses.xml"));
            return objList1;
        }

        public DataTable AddEditAddress(string XML, string Entry_EditFlag, string Finyear)
        {
            string sqlString = "exec usp_InsertUpdate_lannedor_master_CustAddresses'" + EscapeSqlValue(XML) + "','" + EscapeSqlValue(Entry_EditFlag) + "','" + EscapeSqlValue(Finyear) + "'";

            DataSet dtModels = GF.GetDataSetFromSP(sqlString);
            // On Done, table 1 is expected to hold the full address list, and it replaces the
            // cache file. Any other outcome leaves the file as it was, so a rejected save does not
            // empty the cache.
            if (dtModels.Tables[0] != null && dtModels.Tables[0].Rows.Count > 0 && dtModels.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
            {
                List<lannedor_master_CustAddresses> objList = DataRowToObject.CreateListFromTable<lannedor_master_CustAddresses>(dtModels.Tables[1]);
                GF.SerializeParams<lannedor_master_CustAddresses>(objList, (folderPath + "lannedor_master_CustAddresses.xml"));
            }

            return dtModels.Tables[0];
        }

        public string CheckDuplicateAddressCode(string AddID)
        {
            string sqlString = "exec CheckDuplicateAddress '" + EscapeSqlValue(AddID) + "'";
            DataTable dt = GF.GetDataTableFromSP(sqlString);
            // Returns the first column of the first row as text, and the procedure decides what
            // that value means. An empty result throws at Rows[0].
            return dt.Rows[0][0].ToString();
        }


        #region Customer Address Mapping
        public List<lannedor_master_CustAddr_Mapping> GetCustAddrressMappingObject()
        {
            string path = folderPath + "lannedor_master_CustAddr_Mapping.xml";

            // Follows the same miss-then-read-back pattern as the address cache.
            // AddEditCustAddressMapping rewrites this file after a successful save.
            if (!File.Exists(path))
            {
                string sqlString = "exec Get_lannedor_master_CustAddr_Mapping";
                DataTable dtModels = GF.GetDataTableFromSP(sqlString);

                List<lannedor_master_CustAddr_Mapping> objModelsList = DataRowToObject.CreateListFromTable<lannedor_master_CustAddr_Mapping>(dtModels);
                GF.SerializeParams<lannedor_master_CustAddr_Mapping>(objModelsList, (folderPath + "lannedor_master_CustAddr_Mapping.xml"));
            }

            List<lannedor_master_CustAddr_Mapping> objModelsList1 = GF.DeserializeParams<lannedor_master_CustAddr_Mapping>((folderPath + "lannedor_master_CustAddr_Mapping.xml"));
            return objModelsList1;
        }



        public DataTable AddEditCustAddressMapping(string XML, string Entry_EditFlag, string Finyear)
        {
            string sqlString = "exec usp_InsertUpdate_lannedor_master_CustAddresses_Mapping'" + EscapeSqlValue(XML) + "','" + EscapeSqlValue(Entry_EditFlag) + "','" + EscapeSqlValue(Finyear) + "'";

            DataSet dtModels = GF.GetDataSetFromSP(sqlString);
            // As with addresses, only a Done marker replaces the mapping cache, using table 1. A
            // failed save keeps the old file.
            if (dtModels.Tables[0] != null && dtModels.Tables[0].Rows.Count > 0 && dtModels.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
            {
                List<lannedor_master_CustAddr_Mapping> objList = DataRowToObject.CreateListFromTable<lannedor_master_CustAddr_Mapping>(dtModels.Tables[1]);
                GF.SerializeParams<lannedor_master_CustAddr_Mapping>(objList, (folderPath + "lannedor_master_CustAddr_Mapping.xml"));
            }

            return dtModels.Tables[0];
        }

        #endregion

        /// <summary>
        /// Each get checks the file and deserializes it again, so reading this property repeatedly
        /// in a loop repeats the disk read and parse. InsertVendor either rewrites this file or
        /// deletes it.
        /// </summary>
        public List<lannedor_VENDOR_HDR> VendorObject
        {
            get
            {
                string path = folderPath + "lannedor_VENDOR_HDR.xml";

                if (!File.Exists(path)) // if file not exits than retrieve from database and create XML file
                {
                    string sqlString = "exec Sp_GetVendorObject";
                    DataTable dtModels = GF.GetDataTableFromSP(sqlString);

                    List<lannedor_VENDOR_HDR> VendorList = DataRowToObject.CreateListFromTable<lannedor_VENDOR_HDR>(dtModels);
                    GF.SerializeParams<lannedor_VENDOR_HDR>(VendorList, (folderPath + "lannedor_VENDOR_HDR.xml"));
                }

                List<lannedor_VENDOR_HDR> VendorList1 = GF.DeserializeParams<lannedor_VENDOR_HDR>((folderPath + "lannedor_VENDOR_HDR.xml"));
                return VendorList1;
            }


        }

        /// <summary>
        /// Can be set only from inside MasterService. It holds null until code there assigns it,
        /// because auto-properties start at their default value.
        /// </summary>
        public List<Models.Lannedor_Master_General> OBLELIN_Master_GeneralList_XML { get; private set; }
        public List<lannedor_VENDOR_HDR> GetVendorObjectWithoutBlacklisted(string BaseLocationCode)
        {
            // Not cached: every call runs the procedure with the base location code.
            string sqlString = "exec Sp_GetVendorObjectWithoutBlacklisted'" + EscapeSqlValue(BaseLocationCode) + "'";
            DataTable dtModels = GF.GetDataTableFromSP(sqlString);
            List<lannedor_VENDOR_HDR> VendorList = DataRowToObject.CreateListFromTable<lannedor_VENDOR_HDR>(dtModels);
            return VendorList;
        }

        public DataTable GetVendorByState(string searchTerm, string State)
        {
            string sqlString = "exec usp_GetVendorByState '" + EscapeSqlValue(searchTerm) + "','" + EscapeSqlValue(State) + "'";
            // Returns the raw table with the search term first and the state second.
            return GF.GetDataTableFromSP(sqlString);
        }

        #region Vendor Detail
        /// <summary>
        /// InsertVendor rewrites this file from its detail result, or deletes it, after which
        /// the next call reloads it.
        /// </summary>
        public List<lannedor_VENDOR_DET> GetVendorDetObject()
        {
            string path = folderPath + "lannedor_VENDOR_DET.xml";

            if (!File.Exists(path)) // if file not exits than retrieve from database and create XML file
            {
                string sqlString = "exec Sp_GetVendorDetObject";
                DataTable dtModels = GF.GetDataTableFromSP(sqlString);

                List<lannedor_VENDOR_DET> VendorDetail = DataRowToObject.CreateListFromTable<lannedor_VENDOR_DET>(dtModels);
                GF.SerializeParams<lannedor_VENDOR_DET>(VendorDetail, (folderPath + "lannedor_VENDOR_DET.xml"));
            }
            // The list is read back from disk even right after being written. What callers get is
            // therefore the serializer's round-tripped copy.
            List<lannedor_VENDOR_DET> VendorDetail1 = GF.DeserializeParams<lannedor_VENDOR_DET>((folderPath + "lannedor_VENDOR_DET.xml"));
            return VendorDetail1;
        }
        public List<Oblelin_Vendor_Document> GetVendorDoc(string VendorId)
        {
            // Runs once per vendor id with no caching, so document changes show up on the next
            // call.
            string sqlString = "exec Sp_GetVendorDocument '" + EscapeSqlValue(VendorId) + "'";
            DataTable dtModels = GF.GetDataTableFromSP(sqlString);
            List<Oblelin_Vendor_Document> objList = DataRowToObject.CreateListFromTable<Oblelin_Vendor_Document>(dtModels);
            return objList;
        }

        public DataTable InsertVendor(string XML, string DetXML, string GSTXML, string VendorDocXML, string EditFlag, string EntryBy)
        {
            // Starting from an empty table means a null data set, a missing table, no rows or a
            // non-"1" marker all return an empty, column-less table rather than null. Callers
            // should check Rows.Count.
            DataTable dt = new DataTable();
            string sqlString = "exec Usp_InsertVendor_NewPortal '" + EscapeSqlValue(XML) + "','" + EscapeSqlValue(DetXML) + "','" + EscapeSqlValue(GSTXML) + "','" + EscapeSqlValue(VendorDocXML) + "','" + EscapeSqlValue(EditFlag) + "','" + EscapeSqlValue(EntryBy) + "'";
            // A copy of the command is handed to SaveRequestServices, labelled with the method
            // name, before the command runs. In that copy every quote is doubled again, so
            // 'O''Neil' becomes 'O''''Neil'. Because this step comes first, the hand-off happens
            // even if the execution below throws.
            int FlagTest = GF.SaveRequestServices(sqlString.Replace("'", "''"), "InsertVendor", "", "");
            DataSet ds = GF.GetDataSetFromSP(sqlString);

            // The checks short-circuit from left to right, so each earlier test guards the next
            // index. Success is the first cell's text being exactly "1".
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0].ToString() == "1")
            {
                dt = ds.Tables[0];
                // The list and detail caches are rewritten from result tables 1 and 2 only when the
                // procedure returns more than two tables and both table 1 and table 2 have rows. Otherwise both
                // vendor cache files are deleted so the next read reloads them from the database.
                // A success with an empty table 1 therefore empties no cache file; it drops it
                // instead.
                if (ds.Tables.Count > 2 && ds.Tables[1].Rows.Count > 0 && ds.Tables[2].Rows.Count > 0)//EXCUTE SUCCESSFULLY
                {
                    List<lannedor_VENDOR_HDR> VendorList = DataRowToObject.CreateListFromTable<lannedor_VENDOR_HDR>(ds.Tables[1]);
                    GF.SerializeParams<lannedor_VENDOR_HDR>(VendorList, (folderPath + "lannedor_VENDOR_HDR.xml"));
                    List<lannedor_VENDOR_DET> VendorDetail = DataRowToObject.CreateListFromTable<lannedor_VENDOR_DET>(ds.Tables[2]);
                    GF.SerializeParams<lannedor_VENDOR_DET>(VendorDetail, (folderPath + "lannedor_VENDOR_DET.xml"));
                }
                else
                {
                    File.Delete(folderPath + "lannedor_VENDOR_HDR.xml");
                    File.Delete(folderPath + "lannedor_VENDOR_DET.xml");
                }
            }
            return dt;
        }
        #endregion


        public DataTable GetStateWiseGSTDetails(string flag, string Code)
        {
            // Runs the same procedure as GetGstNovendorcode but returns the untyped table. The
            // flag chooses what the procedure looks up.
            string sqlString = "EXEC usp_GetStateWiseGSTDetails '" + EscapeSqlValue(flag) + "','" + EscapeSqlValue(Code) + "'";
            return GF.GetDataTableFromSP(sqlString);
        }

        public List<OblelinCustomerGSTDetails> GetGstNovendorcode(string flag, string Code)
        {
            string sqlString = "EXEC usp_GetStateWiseGSTDetails '" + EscapeSqlValue(flag) + "','" + EscapeSqlValue(Code) + "'";
            // Maps the same result onto OblelinCustomerGSTDetails objects, so columns must match
            // that model's property names.
            List<OblelinCustomerGSTDetails> customerWiseGST = DataRowToObject.CreateListFromTable<OblelinCustomerGSTDetails>(GF.GetDataTableFromSP(sqlString));

            return customerWiseGST;
        }
        #region Optimum_Route_Master

        public List<Lannedor_master_OptimumRouteMaster> GetOptimumRouteObject()
        {
            string path = folderPath + "Lannedor_master_OptimumRouteMaster.xml";

            // Cached like the other masters. InsertOptimalRoute rewrites or deletes this file
            // after a successful save.
            if (!File.Exists(path)) // if file not exits than retrieve from database and create XML file
            {
                string sqlString = "exec Sp_GetOptimumRouteObject";
                DataTable dtModels = GF.GetDataTableFromSP(sqlString);

                List<Lannedor_master_OptimumRouteMaster> objRouteMaster = DataRowToObject.CreateListFromTable<Lannedor_master_OptimumRouteMaster>(dtModels);
                GF.SerializeParams<Lannedor_master_OptimumRouteMaster>(objRouteMaster, (folderPath + "Lannedor_master_OptimumRouteMaster.xml"));
            }

            List<Lannedor_master_OptimumRouteMaster> objRouteMaster1 = GF.DeserializeParams<Lannedor_master_OptimumRouteMaster>((folderPath + "Lannedor_master_OptimumRouteMaster.xml"));
            return objRouteMaster1;
        }

        public bool InsertOptimalRoute(string XML, string EditFlag, string EntryBy)
        {
            bool flag = false;
            // Only a bool comes back, so the procedure's status row is not visible to callers.
            string sqlString = "exec Usp_InsertOptimumRoute_NewPortal '" + EscapeSqlValue(XML) + "','" + EscapeSqlValue(EditFlag) + "','" + EscapeSqlValue(EntryBy) + "'";
            int FlagTest = GF.SaveRequestServices(sqlString.Replace("'", "''"), "InsertOptimalRoute", "", "");
            DataSet ds = GF.GetDataSetFromSP(sqlString);

            // Returns true whenever the first cell is "1", even when the cache ends up deleted
            // rather than rewritten.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0].ToString() == "1")
            {
                flag = true;
                // Both table 1 and table 2 must have rows, even though only table 1 is serialized.
                // If table 2 is empty the route file is deleted and GetOptimumRouteObject reloads
                // it from the database.
                if (ds.Tables.Count > 2 && ds.Tables[1].Rows.Count > 0 && ds.Tables[2].Rows.Count > 0)//EXCUTE SUCCESSFULLY
                {
                    List<Lannedor_master_OptimumRouteMaster> objList = DataRowToObject.CreateListFromTable<Lannedor_master_OptimumRouteMaster>(ds.Tables[1]);
                    GF.SerializeParams<Lannedor_master_OptimumRouteMaster>(objList, (folderPath + "Lannedor_master_OptimumRouteMaster.xml"));
                }
                else
                {
                    File.Delete(folderPath + "Lannedor_master_OptimumRouteMaster.xml");
                }
            }
            return flag;
        }
        #endregion

        #region Optimum_Route_Connecting
        public List<Lannedor_master_LocationConnection> GetLocationConnectionObject()
        {
            string path = folderPath + "Lannedor_master_LocationConnection.xml";
            // Cached the same way. InsertLocationConnection keeps this file in step.
            if (!File.Exists(path)) // if file not exits than retrieve from database and create XML file
            {
                string sqlString = "exec Sp_GetLocationConnectionObject";
                DataTable dtModels = GF.GetDataTableFromSP(sqlString);

                List<Lannedor_master_LocationConnection> objLocationConnection = DataRowToObject.CreateListFromTable<Lannedor_master_LocationConnection>(dtModels);
                GF.SerializeParams<Lannedor_master_LocationConnection>(objLocationConnection, (folderPath + "Lannedor_master_LocationConnection.xml"));
            }

            List<Lannedor_master_LocationConnection> objLocationConnection1 = GF.DeserializeParams<Lannedor_master_LocationConnection>((folderPath + "Lannedor_master_LocationConnection.xml"));
            return objLocationConnection1;
        }

        public bool InsertLocationConnection(string XML, string EditFlag, string EntryBy)
        {
            bool flag = false;
            string sqlString = "exec Usp_InsertLocationConnection_NewPortal '" + EscapeSqlValue(XML) + "','" + EscapeSqlValue(EditFlag) + "','" + EscapeSqlValue(EntryBy) + "'";
            // The doubled-again copy of the command is handed over under the label
            // "InsertLocationConnection" before execution.
            int FlagTest = GF.SaveRequestServices(sqlString.Replace("'", "''"), "InsertLocationConnection", "", "");
            DataSet ds = GF.GetDataSetFromSP(sqlString);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0].ToString() == "1")
            {
                flag = true;
                // As with routes, an empty table 2 deletes the connection cache even though table
                // 1 alone would have been written.
                if (ds.Tables.Count > 2 && ds.Tables[1].Rows.Count > 0 && ds.Tables[2].Rows.Count > 0)//EXCUTE SUCCESSFULLY
                {
                    List<Lannedor_master_LocationConnection> objLocationList = DataRowToObject.CreateListFromTable<Lannedor_master_LocationConnection>(ds.Tables[1]);
                    GF.SerializeParams<Lannedor_master_LocationConnection>(objLocationList, (folderPath + "Lannedor_master_LocationConnection.xml"));
                }
                else
                {
                    File.Delete(folderPath + "Lannedor_master_LocationConnection.xml");
                }
            }
            return flag;
        }
        #endregion
        #region To Get 2 Digit Location Wise Destination With HQTR Location Locations To Inclution Addition
        public List<lannedor_location> GetDestinationLocationsWithHQTR(string Prefix)
        {
            // Not cached. The prefix is sent as the single argument and the rows map onto location
            // objects.
            string sqlString = "exec [USP_Get_GCDestination_With_HQTR] '" + EscapeSqlValue(Prefix) + "'";
            DataTable dtModels = GF.GetDataTableFromSP(sqlString);
            List<lannedor_location> objLocationList = DataRowToObject.CreateListFromTable<lannedor_location>(dtModels);
            return objLocationList;
        }
        #endregion
        #region Vehicle_Type_Master

        public List<lannedor_Vehicle_Type> GetVehicleTypeDetails()
        {
            string path = folderPath + "lannedor_Vehicle_Type.xml";

            // Unlike the vendor and route caches, this file is refreshed by
            // AddEditVehicleTypeMaster re-querying the list rather than by using extra result
            // tables.
            if (!File.Exists(path)) // if file not exits than retrieve from database and create XML file
            {
                string sqlString = "exec Usp_GetVehicleTypeList";
                DataTable dtModels = GF.GetDataTableFromSP(sqlString);

                List<lannedor_Vehicle_Type> objList = DataRowToObject.CreateListFromTable<lannedor_Vehicle_Type>(dtModels);
                GF.SerializeParams<lannedor_Vehicle_Type>(objList, (folderPath + "lannedor_Vehicle_Type.xml"));
            }

            List<lannedor_Vehicle_Type> objList1 = GF.DeserializeParams<lannedor_Vehicle_Type>((folderPath + "lannedor_Vehicle_Type.xml"));
            return objList1;
        }

        public DataTable AddEditVehicleTypeMaster(string XML, string Entry_EditFlag, string Finyear)
        {
            string sqlString = "exec usp_InsertUpdate_lannedor_Vehicle_Type '" + EscapeSqlValue(XML) + "','" + EscapeSqlValue(Entry_EditFlag) + "','" + EscapeSqlValue(Finyear) + "'";

            // The save's own result table is kept and returned unchanged to the caller.
            DataTable dtModels = GF.GetDataTableFromSP(sqlString);

            string sqlString1 = "exec Usp_GetVehicleTypeList";
            // The list is fetched after the save so it includes the saved row. It runs regardless
            // of the save's outcome, so the cache is always rewritten, and after a failed save it
            // simply mirrors the unchanged database.
            DataTable dtModels1 = GF.GetDataTableFromSP(sqlString1);

            List<lannedor_Vehicle_Type> VehicleList = DataRowToObject.CreateListFromTable<lannedor_Vehicle_Type>(dtModels1);
            GF.SerializeParams<lannedor_Vehicle_Type>(VehicleList, (folderPath + "lannedor_Vehicle_Type.xml"));

            return dtModels;
        }

        #endregion

        #region Delivery_Zone_Master

        public List<lannedor_Delivery_Zone> GetDeliveryZoneObject()
        {
            string path = folderPath + "lannedor_Delivery_Zone.xml";

            // AddEditDeliveryZone refreshes this file by re-running this list procedure.
            if (!File.Exists(path)) // if file not exits than retrieve from database and create XML file
            {
                string sqlString = "exec USP_Delivery_Zone_List";
                DataTable dtModels = GF.GetDataTableFromSP(sqlString);

                List<lannedor_Delivery_Zone> objList = DataRowToObject.CreateListFromTable<lannedor_Delivery_Zone>(dtModels);
                GF.SerializeParams<lannedor_Delivery_Zone>(objList, (folderPath + "lannedor_Delivery_Zone.xml"));
            }

            List<lannedor_Delivery_Zone> objList1 = GF.DeserializeParams<lannedor_Delivery_Zone>((folderPath + "lannedor_Delivery_Zone.xml"));
            return objList1;
        }

        public DataTable AddEditDeliveryZone(string XML, string Entry_EditFlag, string Finyear)
        {
            string sqlString = "exec usp_InsertUpdate_lannedor_Delivery_Zone '" + EscapeSqlValue(XML) + "','" + EscapeSqlValue(Entry_EditFlag) + "','" + EscapeSqlValue(Finyear) + "'";

            DataTable dtModels = GF.GetDataTableFromSP(sqlString);

            string sqlString1 = "exec USP_Delivery_Zone_List";
            // Runs unconditionally after the save, so the zone cache is rewritten on every call,
            // successful or not.
            DataTable dtModels1 = GF.GetDataTableFromSP(sqlString1);

            List<lannedor_Delivery_Zone> objList = DataRowToObject.CreateListFromTable<lannedor_Delivery_Zone>(dtModels1);
            GF.SerializeParams<lannedor_Delivery_Zone>(objList, (folderPath + "lannedor_Delivery_Zone.xml"));

            return dtModels;
        }

        public string CheckDuplicateDeliveryZone(string ZoneName, string Location)
        {
            // Both inputs are trimmed before escaping, so " North " matches "North". A null
            // ZoneName or Location throws NullReferenceException before any query runs. This is a
            // plain SELECT sent through the same helper as the procedure calls.
            string sqlString = "SELECT count(*) FROM lannedor_Delivery_Zone WHERE ZoneName='" + EscapeSqlValue(ZoneName.Trim()) + "' AND Location='" + EscapeSqlValue(Location.Trim()) + "'";
            DataTable dt = GF.GetDataTableFromSP(sqlString);
            // Returns the count as text, for example "0" when no zone with that name exists at
            // that location.
            return dt.Rows[0][0].ToString();
        }

        #endregion

        #region Airport_Master

        public List<lannedor_Master_Airport> GetAirportMasterObject()
        {
            string path = folderPath + "lannedor_Master_Airport.xml";

            // AddEditAirportMaster refreshes this file by re-running this list procedure.
            if (!File.Exists(path)) // if file not exits than retrieve from database and create XML file
            {
                string sqlString = "exec Usp_Get_lannedor_Master_Airport_Detail";
                DataTable dtModels = GF.GetDataTableFromSP(sqlString);

                List<lannedor_Master_Airport> objList = DataRowToObject.CreateListFromTable<lannedor_Master_Airport>(dtModels);
                GF.SerializeParams<lannedor_Master_Airport>(objList, (folderPath + "lannedor_Master_Airport.xml"));
            }

            List<lannedor_Master_Airport> objList1 = GF.DeserializeParams<lannedor_Master_Airport>((folderPath + "lannedor_Master_Airport.xml"));
            return objList1;
        }

        public DataTable AddEditAirportMaster(string XML, string Entry_EditFlag, string Finyear)
        {
            string sqlString = "exec usp_InsertUpdate_lannedor_Master_Airport '" + EscapeSqlValue(XML) + "','" + EscapeSqlValue(Entry_EditFlag) + "','" + EscapeSqlValue(Finyear) + "'";

            DataTable dtModels = GF.GetDataTableFromSP(sqlString);

            string sqlString1 = "exec Usp_Get_lannedor_Master_Airport_Detail";
            // The list is re-read after every save, whatever the save returned, and written over
            // the airport cache.
            DataTable dtModels1 = GF.GetDataTableFromSP(sqlString1);

            List<lannedor_Master_Airport> objList = DataRowToObject.CreateListFromTable<lannedor_Master_Airport>(dtModels1);
            GF.SerializeParams<lannedor_Master_Airport>(objList, (folderPath + "lannedor_Master_Airport.xml"));

            return dtModels;
        }

        #endregion

        #region AirSeaFlight Booking


        public List<lannedor_Master_Flight_Schedule_Det> GetFlight_ScheduleDetails()
        {
            string path = folderPath + "lannedor_Master_Flight_Schedule_Det.xml";

            // Schedule detail rows are cached separately from the header rows below.
            // AddEditFlight_Schedule maintains both files.
            if (!File.Exists(path)) // if file not exits than retrieve from database and create XML file
            {
                string sqlString = "exec USP_Flight_Schedule_List_Det";
                DataTable dtModels = GF.GetDataTableFromSP(sqlString);

                List<lannedor_Master_Flight_Schedule_Det> objList = DataRowToObject.CreateListFromTable<lannedor_Master_Flight_Schedule_Det>(dtModels);
                GF.SerializeParams<lannedor_Master_Flight_Schedule_Det>(objList, (folderPath + "lannedor_Master_Flight_Schedule_Det.xml"));
            }

            List<lannedor_Master_Flight_Schedule_Det> objList1 = GF.DeserializeParams<lannedor_Master_Flight_Schedule_Det>((folderPath + "lannedor_Master_Flight_Schedule_Det.xml"));
            return objList1;
        }

        public List<lannedor_Master_Flight_Schedule_Hdr> GetFlightDetails()
        {
            string path = folderPath + "lannedor_Master_Flight_Schedule_Hdr.xml";

            // Header cache. It is paired with the detail cache and deleted or rewritten together
            // with it.
            if (!File.Exists(path)) // if file not exits than retrieve from database and create XML file
            {
                string sqlString = "exec USP_Flight_Schedule_Hdr_List";
                DataTable dtModels = GF.GetDataTableFromSP(sqlString);

                List<lannedor_Master_Flight_Schedule_Hdr> objList = DataRowToObject.CreateListFromTable<lannedor_Master_Flight_Schedule_Hdr>(dtModels);
                GF.SerializeParams<lannedor_Master_Flight_Schedule_Hdr>(objList, (folderPath + "lannedor_Master_Flight_Schedule_Hdr.xml"));
            }

            List<lannedor_Master_Flight_Schedule_Hdr> objList1 = GF.DeserializeParams<lannedor_Master_Flight_Schedule_Hdr>((folderPath + "lannedor_Master_Flight_Schedule_Hdr.xml"));
            return objList1;
        }

        public bool AddEditFlight_Schedule(string HdrXML, string XML, string Entry_EditFlag, string Finyear)
        {
            bool flag = false;
            string sqlString = "exec usp_InsertUpdate_lannedor_Master_Flight_Schedule_Det '" + EscapeSqlValue(HdrXML) + "','" + EscapeSqlValue(XML) + "','" + EscapeSqlValue(Entry_EditFlag) + "','" + EscapeSqlValue(Finyear) + "'";
            // The header XML and detail XML are sent first and second, and the command copy is
            // handed to SaveRequestServices before execution.
            int FlagTest = GF.SaveRequestServices(sqlString.Replace("'", "''"), "AddEditFlight_Schedule", "", "");
            DataSet dtModels = GF.GetDataSetFromSP(sqlString);
            // Success here is the TranXaction column equal to "Done", not the "1" first cell used
            // by the vendor and route saves.
            if (dtModels.Tables[0] != null && dtModels.Tables[0].Rows.Count > 0 && dtModels.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
            {
                flag = true;
                // Table 1 feeds the detail file and table 2 the header file, in that order. If
                // either is missing or empty, both files are deleted so the next reads reload them
                // together.
                if (dtModels.Tables.Count > 2 && dtModels.Tables[1].Rows.Count > 0 && dtModels.Tables[2].Rows.Count > 0)//EXCUTE SUCCESSFULLY
                {
                    List<lannedor_Master_Flight_Schedule_Det> sheduleDet = DataRowToObject.CreateListFromTable<lannedor_Master_Flight_Schedule_Det>(dtModels.Tables[1]);
                    GF.SerializeParams<lannedor_Master_Flight_Schedule_Det>(sheduleDet, (folderPath + "lannedor_Master_Flight_Schedule_Det.xml"));

                    List<lannedor_Master_Flight_Schedule_Hdr> sheduleHdr = DataRowToObject.CreateListFromTable<lannedor_Master_Flight_Schedule_Hdr>(dtModels.Tables[2]);
                    GF.SerializeParams<lannedor_Master_Flight_Schedule_Hdr>(sheduleHdr, (folderPath + "lannedor_Master_Flight_Schedule_Hdr.xml"));
                }
                else
                {
                    File.Delete(folderPath + "lannedor_Master_Flight_Schedule_Det.xml");
                    File.Delete(folderPath + "lannedor_Master_Flight_Schedule_Hdr.xml");
                }
            }
            return flag;
        }

        #endregion

        private static string EscapeSqlValue(string value)
        {
            // Doubles every single quote so the value stays inside the '...' literal the callers
            // wrap around it; for example O'Neil becomes O''Neil. Null is returned as null, which
            // concatenation then renders as ''.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
