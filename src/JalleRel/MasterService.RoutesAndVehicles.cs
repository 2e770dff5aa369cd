/*
 * Serves route, city-location, vehicle, tyre, receiver and warehouse masters through XML files
 * under folderPath: each Get method returns what DeserializeParams reads from its file, first
 * filling that file from a stored procedure when it does not exist. The matching write runs an
 * insert or update procedure and, on success, rewrites the file from a table the procedure returns
 * or deletes it so the next Get rebuilds it. For each master, the Get and the write must therefore
 * use the same file name. Success is read either from a TranXaction column equal to "Done" or from
 * a first cell equal to "1". GetData builds a generic EXEC USP_ call, using two private helpers to
 * filter the name and quote the arguments.
 */
using Newtonsoft.Json;
using TorbeTra.Classes;
using JalleRel.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;

namespace JalleRel
{
    public partial class MasterService : IMasterService
    {
        /// <summary>
        /// Doubles every double-quote character so the value can sit inside the double-quoted
        /// arguments GetData builds; say "hi" becomes say ""hi"", and null comes back as null.
        /// </summary>
        private static string SqlQuotedText(string value)
        {
            return value == null ? null : value.Replace("\"", "\"\"");
        }

        /// <summary>
        /// Keeps only letters, digits and underscores, in their original order, so "Get Data;1"
        /// becomes "GetData1"; char.IsLetterOrDigit also accepts non-Latin letters, and null stays
        /// null.
        /// </summary>
        private static string SqlName(string value)
        {
            return value == null ? null : new string(value.Where(ch => char.IsLetterOrDigit(ch) || ch == '_').ToArray());
        }

        public List<Lannedor_master_CityLocationMapping> GetCityMappingLocationObject()
        {
            // Always queries GetCityLocationMapping and never consults a file under folderPath.
            string sqlString = "exec GetCityLocationMapping";
            DataTable dt = GF.GetDataTableFromSP(sqlString);
            List<Lannedor_master_CityLocationMapping> rowsObject = DataRowToObject.CreateListFromTable<Lannedor_master_CityLocationMapping>(dt);

            return rowsObject;
        }

        public DataTable AddEditCityLocationMapping(string XML, string Entry_EditFlag, string Finyear)
        {
            // No SaveRequestServices call precedes this write; the statement is executed directly.
            string sqlString = "exec usp_InsertUpdate_Lannedor_master_CityLocationMapping '" + SqlText(XML) + "','" + SqlText(Entry_EditFlag) + "','" + SqlText(Finyear) + "'";
            DataSet result = GF.GetDataSetFromSP(sqlString);

            // Tables[0] is indexed before any count check, so the procedure must return at least
            // one table; on a TranXaction of "Done", the second table is taken as the updated list
            // and written to Lannedor_master_CityLocationMapping.xml.
            if (result.Tables[0] != null && result.Tables[0].Rows.Count > 0 && result.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
            {
                List<Lannedor_master_CityLocationMapping> list = DataRowToObject.CreateListFromTable<Lannedor_master_CityLocationMapping>(result.Tables[1]);
                GF.SerializeParams(list, folderPath + "Lannedor_master_CityLocationMapping.xml");
            }
            // The status table is returned whether or not the save reported "Done".
            return result.Tables[0];
        }


        public List<lannedor_rutmas_City> GetRutMstCityDetails()
        {
            // The existence check uses the same path that the following lines write and read, so
            // the cache is built and served from one place.
            string FilePath = folderPath + "lannedor_rutmas_City.xml";

            List<lannedor_rutmas_City> Details;

            if (!System.IO.File.Exists(FilePath))
            {
                string sqlString = "exec GetRutMstCity";
                DataTable dt = GF.GetDataTableFromSP(sqlString);

                List<lannedor_rutmas_City> routes = DataRowToObject.CreateListFromTable<lannedor_rutmas_City>(dt);
                GF.SerializeParams(routes, folderPath + "lannedor_rutmas_City.xml");
            }
            // The list is read back from the file even right after writing it, so callers always
            // get the file's contents.
            Details = GF.DeserializeParams<lannedor_rutmas_City>(folderPath + "lannedor_rutmas_City.xml");

            return Details;
        }

        public List<lannedor_ruttran_City> GetRutTranCityDetails()
        {
            // Same cache pattern as GetRutMstCityDetails, for the city route-stop rows in
            // lannedor_ruttran_City.xml.
            string FilePath = folderPath + "lannedor_ruttran_City.xml";

            List<lannedor_ruttran_City> Details;

            if (!System.IO.File.Exists(FilePath))
            {
                string sqlString = "exec GetRutTranCity";
                DataTable dt = GF.GetDataTableFromSP(sqlString);

                List<lannedor_ruttran_City> routeStops = DataRowToObject.CreateListFromTable<lannedor_ruttran_City>(dt);
                GF.SerializeParams(routeStops, folderPath + "lannedor_ruttran_City.xml");
            }
            Details = GF.DeserializeParams<lannedor_ruttran_City>(folderPath + "lannedor_ruttran_City.xml");

            return Details;

        }

        public DataTable AddEditRutCity(string HdrXML, string XML, string Entry_EditFlag, string Finyear)
        {
            // Header and detail XML go to usp_InsertUpdate_lannedor_Rut_City together with the
            // edit flag and financial year.
            string sqlString = "exec [usp_InsertUpdate_lannedor_Rut_City] '" + SqlText(HdrXML) + "','" + SqlText(XML) + "','" + SqlText(Entry_EditFlag) + "','" + SqlText(Finyear) + "'";

            // The statement is recorded with single quotes doubled before it is executed.
            GF.SaveRequestServices(sqlString.Replace("'", "''"), "AddEditRutCity", "", "");

            DataSet result = GF.GetDataSetFromSP(sqlString);

            // On "Done", table 1 replaces lannedor_rutmas_City.xml and table 2 replaces
            // lannedor_ruttran_City.xml, so both city route Gets serve the new data without a
            // database call; with any other status both files stay as they were.
            if (result.Tables[0] != null && result.Tables[0].Rows.Count > 0 && result.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
            {
                // When the status is "Done", the procedure must return at least three tables,
                // because tables 1 and 2 are indexed without a count check.
                List<lannedor_rutmas_City> routes = DataRowToObject.CreateListFromTable<lannedor_rutmas_City>(result.Tables[1]);
                GF.SerializeParams(routes, folderPath + "lannedor_rutmas_City.xml");

                List<lannedor_ruttran_City> routeStops = DataRowToObject.CreateListFromTable<lannedor_ruttran_City>(result.Tables[2]);
                GF.SerializeParams(routeStops, folderPath + "lannedor_ruttran_City.xml");
            }
            return result.Tables[0];


        }

        public List<lannedor_rutmas> GetRutMstDetails()
        {
             // Cache for non-city route headers, shared with AddEditRut, which rewrites
             // lannedor_rutmas.xml after a successful save.
             string FilePath = folderPath + "lannedor_rutmas.xml";

            List<lannedor_rutmas> Details;

            if (!System.IO.File.Exists(FilePath))
            {
                string sqlString = "exec GetRutMst";
                DataTable dt = GF.GetDataTableFromSP(sqlString);

                List<lannedor_rutmas> routes = DataRowToObject.CreateListFromTable<lannedor_rutmas>(dt);
                GF.SerializeParams(routes, folderPath + "lannedor_rutmas.xml");
            }
            Details = GF.DeserializeParams<lannedor_rutmas>(folderPath + "lannedor_rutmas.xml");

            return Details;

        }

        public List<lannedor_ruttran> GetRutTranDetails()
        {
            // Cache for non-city route stops; AddEditRut rewrites lannedor_ruttran.xml from its
            // third table.
            string FilePath = folderPath + "lannedor_ruttran.xml";

            List<lannedor_ruttran> Details;

            if (!System.IO.File.Exists(FilePath))
            {
                string sqlString = "exec GetRutTran";
                DataTable dt = GF.GetDataTableFromSP(sqlString);

                List<lannedor_ruttran> routeStops = DataRowToObject.CreateListFromTable<lannedor_ruttran>(dt);
                GF.SerializeParams(routeStops, folderPath + "lannedor_ruttran.xml");
            }
            Details = GF.DeserializeParams<lannedor_ruttran>(folderPath + "lannedor_ruttran.xml");


            return Details;

        }

        public DataTable AddEditRut(string HdrXML, string XML, string Entry_EditFlag, string Finyear)
        {

            // Same shape as AddEditRutCity but against usp_InsertUpdate_lannedor_Rut_Loc and the
            // non-city cache files.
            string sqlString = "exec [usp_InsertUpdate_lannedor_Rut_Loc] '" + SqlText(HdrXML) + "','" + SqlText(XML) + "','" + SqlText(Entry_EditFlag) + "','" + SqlText(Finyear) + "'";

            int i = GF.SaveRequestServices(sqlString.Replace("'", "''"), "AddEditRut", "", "");

            DataSet result = GF.GetDataSetFromSP(sqlString);
            // On "Done", tables 1 and 2 overwrite lannedor_rutmas.xml and lannedor_ruttran.xml;
            // any other status leaves both files untouched and only the status table is returned.
            if (result.Tables[0] != null && result.Tables[0].Rows.Count > 0 && result.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
            {
                List<lannedor_rutmas> routes = DataRowToObject.CreateListFromTable<lannedor_rutmas>(result.Tables[1]);
                GF.SerializeParams(routes, folderPath + "lannedor_rutmas.xml");

                List<lannedor_ruttran> routeStops = DataRowToObject.CreateListFromTable<lannedor_ruttran>(result.Tables[2]);
                GF.SerializeParams(routeStops, folderPath + "lannedor_ruttran.xml");
            }
            return result.Tables[0];

        }

        public List<lannedor_VEHICLE_HDR> GetVehicleObject()
        {
            // Vehicle headers are served from lannedor_VEHICLE_HDR.xml, which InsertVehicle
            // rewrites or deletes after a successful save.
            string FilePath = folderPath + "lannedor_VEHICLE_HDR.xml";

            List<lannedor_VEHICLE_HDR> Details;

            if (!System.IO.File.Exists(FilePath))
            {
                string sqlString = "exec Sp_GetVehicleObject";
                DataTable dt = GF.GetDataTableFromSP(sqlString);
                List<lannedor_VEHICLE_HDR> list = DataRowToObject.CreateListFromTable<lannedor_VEHICLE_HDR>(dt);

                GF.SerializeParams(list, folderPath + "lannedor_VEHICLE_HDR.xml");
            }
            Details = GF.DeserializeParams<lannedor_VEHICLE_HDR>(folderPath + "lannedor_VEHICLE_HDR.xml");
            return Details;
        }

        public List<lannedor_Vehicle_Type> GetVehicleTypeObject()
        {
            // Unlike GetVehicleTypeList, which queries active types on every call, this serves
            // lannedor_Vehicle_Type.xml, filled from Sp_GetVehicleTypeObject only when the file is
            // missing.
            string FilePath = folderPath + "lannedor_Vehicle_Type.xml";

            List<lannedor_Vehicle_Type> Details;

            if (!System.IO.File.Exists(FilePath))
            {
                string sqlString = "exec Sp_GetVehicleTypeObject";
                DataTable dt = GF.GetDataTableFromSP(sqlString);
                List<lannedor_Vehicle_Type> list = DataRowToObject.CreateListFromTable<lannedor_Vehicle_Type>(dt);

                GF.SerializeParams(list, folderPath + "lannedor_Vehicle_Type.xml");
            }
            Details = GF.DeserializeParams<lannedor_Vehicle_Type>(folderPath + "lannedor_Vehicle_Type.xml");
            return Details;
        }

        public bool InsertVehicle(string XML, string EditFlag, string EntryBy)
        {
            bool Result = false;
            // XML, edit flag and user each pass through SqlText before being quoted into the
            // statement.
            string sqlString = "exec Usp_InsertVehicle_NewPortal '" + SqlText(XML) + "','" + SqlText(EditFlag) + "','" + SqlText(EntryBy) + "'";

            int i = GF.SaveRequestServices(sqlString.Replace("'", "''"), "InsertVehicle", "", "");



            DataSet DR = GF.GetDataSetFromSP(sqlString);

            // Success needs a non-null data set whose first table's first cell is exactly "1";
            // otherwise the cache file is left alone and false is returned.
            if (DR != null && DR.Tables.Count > 0 && DR.Tables[0] != null && DR.Tables[0].Rows.Count > 0 && DR.Tables[0].Rows[0][0].ToString() == "1")
            {
                Result = true;
                // After success, the file is rewritten from table 1 only when more than two tables
                // came back and both tables 1 and 2 have rows; in every other case it is deleted,
                // so the next GetVehicleObject reloads from the database.
                if (DR.Tables.Count > 2 && DR.Tables[1].Rows.Count > 0 && DR.Tables[2].Rows.Count > 0)
                {
                    List<lannedor_VEHICLE_HDR> list = DataRowToObject.CreateListFromTable<lannedor_VEHICLE_HDR>(DR.Tables[1]);
                    GF.SerializeParams(list, folderPath + "lannedor_VEHICLE_HDR.xml");
                }
                else
                {
                    // File.Delete does not throw if the file is already absent, so a missing cache
                    // is not an error here.
                    System.IO.File.Delete(folderPath + "lannedor_VEHICLE_HDR.xml");
                }
            }
            return Result;
        }

        public List<LANNEDOR_FLEET_TYREPATTERN> GetTyrePatternList()
        {
            // Tyre patterns are cached in LANNEDOR_FLEET_TYREPATTERN.xml, maintained by
            // InsertUpdateTyrePattern.
            string FilePath = folderPath + "LANNEDOR_FLEET_TYREPATTERN.xml";

            List<LANNEDOR_FLEET_TYREPATTERN> Details;

            if (!System.IO.File.Exists(FilePath))
            {
                string sqlString = "exec USP_GetTyrePatternList";
                DataTable dt = GF.GetDataTableFromSP(sqlString);
                List<LANNEDOR_FLEET_TYREPATTERN> list = DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_TYREPATTERN>(dt);

                GF.SerializeParams(list, folderPath + "LANNEDOR_FLEET_TYREPATTERN.xml");
            }
            Details = GF.DeserializeParams<LANNEDOR_FLEET_TYREPATTERN>(folderPath + "LANNEDOR_FLEET_TYREPATTERN.xml");
            return Details;
        }

        public bool InsertUpdateTyrePattern(string XML,int TYRE_PATTERNID)
        {
            bool Result = false;
            // The int id is written as text inside quotes, so 7 becomes '7', while the XML goes
            // through SqlText.
            string sqlString = "exec Usp_InsertUpdateTyrePattern_NewPortal '" + SqlText(XML) + "','" + TYRE_PATTERNID.ToString() + "'";

            int i = GF.SaveRequestServices(sqlString.Replace("'", "''"), "InsertUpdateTyrePattern", "", "");
            DataSet DR = GF.GetDataSetFromSP(sqlString);

            if (DR != null && DR.Tables.Count > 0 && DR.Tables[0] != null && DR.Tables[0].Rows.Count > 0 && DR.Tables[0].Rows[0][0].ToString() == "1")
            {
                Result = true;
                // Same refresh rule as InsertVehicle: rewrite the pattern file from table 1 when
                // tables 1 and 2 both have rows, otherwise delete it.
                if (DR.Tables.Count > 2 && DR.Tables[1].Rows.Count > 0 && DR.Tables[2].Rows.Count > 0)
                {
                    List<LANNEDOR_FLEET_TYREPATTERN> list = DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_TYREPATTERN>(DR.Tables[1]);
                    GF.SerializeParams(list, folderPath + "LANNEDOR_FLEET_TYREPATTERN.xml");
                }
                else
                {
                    System.IO.File.Delete(folderPath + "LANNEDOR_FLEET_TYREPATTERN.xml");
                }
            }
            return Result;
        }

        public List<LANNEDOR_FLEET_TYRESIZEMST> GetTyreSizeList()
        {
            // Tyre sizes are cached in LANNEDOR_FLEET_TYRESIZEMST.xml, maintained by
            // InsertUpdateTyreSize.
            string FilePath = folderPath + "LANNEDOR_FLEET_TYRESIZEMST.xml";

            List<LANNEDOR_FLEET_TYRESIZEMST> Details;

            if (!System.IO.File.Exists(FilePath))
            {
                string sqlString = "exec USP_GetTyreSizeList";
                DataTable dt = GF.GetDataTableFromSP(sqlString);
                List<LANNEDOR_FLEET_TYRESIZEMST> list = DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_TYRESIZEMST>(dt);

                GF.SerializeParams(list, folderPath + "LANNEDOR_FLEET_TYRESIZEMST.xml");
            }
            Details = GF.DeserializeParams<LANNEDOR_FLEET_TYRESIZEMST>(folderPath + "LANNEDOR_FLEET_TYRESIZEMST.xml");
            return Details;
        }

        public bool InsertUpdateTyreSize(string XML, string TYRE_SIZEID)
        {
            bool Result = false;
            // Here the size id is a string and passes through SqlText like the XML.
            string sqlString = "exec Usp_InsertUpdateTyreSize_NewPortal '" + SqlText(XML) + "','" + SqlText(TYRE_SIZEID) + "'";

            int i = GF.SaveRequestServices(sqlString.Replace("'", "''"), "InsertUpdateTyreSize", "", "");

            DataSet DR = GF.GetDataSetFromSP(sqlString);

            if (DR != null && DR.Tables.Count > 0 && DR.Tables[0] != null && DR.Tables[0].Rows.Count > 0 && DR.Tables[0].Rows[0][0].ToString() == "1")
            {
                Result = true;
                // On success, the size file is rewritten from table 1 or deleted, following the
                // same two-table rule.
                if (DR.Tables.Count > 2 && DR.Tables[1].Rows.Count > 0 && DR.Tables[2].Rows.Count > 0)
                {
                    List<LANNEDOR_FLEET_TYRESIZEMST> list = DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_TYRESIZEMST>(DR.Tables[1]);
                    GF.SerializeParams(list, folderPath + "LANNEDOR_FLEET_TYRESIZEMST.xml");
                }
                else
                {
                    System.IO.File.Delete(folderPath + "LANNEDOR_FLEET_TYRESIZEMST.xml");
                }
            }
            return Result;
        }

        public List<LANNEDOR_FLEET_TYREMFG> GetTYREMFGList()
        {
            // Tyre manufacturers are cached in LANNEDOR_FLEET_TYREMFG.xml, maintained by
            // InsertUpdateTYREMFG.
            string FilePath = folderPath + "LANNEDOR_FLEET_TYREMFG.xml";

            List<LANNEDOR_FLEET_TYREMFG> Details;

            if (!System.IO.File.Exists(FilePath))
            {
                string sqlString = "exec USP_GetTYREMFGList";
                DataTable dt = GF.GetDataTableFromSP(sqlString);
                List<LANNEDOR_FLEET_TYREMFG> list = DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_TYREMFG>(dt);

                GF.SerializeParams(list, folderPath + "LANNEDOR_FLEET_TYREMFG.xml");
            }
            Details = GF.DeserializeParams<LANNEDOR_FLEET_TYREMFG>(folderPath + "LANNEDOR_FLEET_TYREMFG.xml");
            return Details;
        }

        public bool InsertUpdateTYREMFG(string XML)
        {
            bool Result = false;
            // Takes only the XML, so any id or edit flag must be carried inside it.
            string sqlString = "exec Usp_InsertUpdateTYREMFG_NewPortal '" + SqlText(XML) + "'";

            int i = GF.SaveRequestServices(sqlString.Replace("'", "''"), "InsertUpdateTYREMFG", "", "");

            DataSet DR = GF.GetDataSetFromSP(sqlString);

            if (DR != null && DR.Tables.Count > 0 && DR.Tables[0] != null && DR.Tables[0].Rows.Count > 0 && DR.Tables[0].Rows[0][0].ToString() == "1")
            {
                Result = true;
                // The same two-table rule decides between rewriting and deleting the manufacturer
                // file.
                if (DR.Tables.Count > 2 && DR.Tables[1].Rows.Count > 0 && DR.Tables[2].Rows.Count > 0)
                {
                    List<LANNEDOR_FLEET_TYREMFG> list = DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_TYREMFG>(DR.Tables[1]);
                    GF.SerializeParams(list, folderPath + "LANNEDOR_FLEET_TYREMFG.xml");
                }
                else
                {
                    System.IO.File.Delete(folderPath + "LANNEDOR_FLEET_TYREMFG.xml");
                }
            }
            return Result;
        }

        public List<LANNEDOR_FLEET_TYREMODELMST> GetTyreModelList()
        {
            // Tyre models are cached in LANNEDOR_FLEET_TYREMODELMST.xml, maintained by
            // InsertUpdateTyreModel.
            string FilePath = folderPath + "LANNEDOR_FLEET_TYREMODELMST.xml";

            List<LANNEDOR_FLEET_TYREMODELMST> Details;

            if (!System.IO.File.Exists(FilePath))
            {
                string sqlString = "exec USP_GetTyreModelList";
                DataTable dt = GF.GetDataTableFromSP(sqlString);
                List<LANNEDOR_FLEET_TYREMODELMST> list = DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_TYREMODELMST>(dt);

                GF.SerializeParams(list, folderPath + "LANNEDOR_FLEET_TYREMODELMST.xml");
            }
            Details = GF.DeserializeParams<LANNEDOR_FLEET_TYREMODELMST>(folderPath + "LANNEDOR_FLEET_TYREMODELMST.xml");
            return Details;
        }

        public bool InsertUpdateTyreModel(string XML, int TYRE_ModelID)
        {
            bool Result = false;
            // The model id is quoted in through ToString, in the same way as the pattern id in
            // InsertUpdateTyrePattern.
            string sqlString = "exec Usp_InsertUpdateTyreModel_NewPortal '" + SqlText(XML) + "','" + TYRE_ModelID.ToString() + "'";

            int i = GF.SaveRequestServices(sqlString.Replace("'", "''"), "InsertUpdateTyreModel", "", "");
            DataSet DR = GF.GetDataSetFromSP(sqlString);

            if (DR != null && DR.Tables.Count > 0 && DR.Tables[0] != null && DR.Tables[0].Rows.Count > 0 && DR.Tables[0].Rows[0][0].ToString() == "1")
            {
                Result = true;
                // The same two-table rule decides between rewriting and deleting the model file.
                if (DR.Tables.Count > 2 && DR.Tables[1].Rows.Count > 0 && DR.Tables[2].Rows.Count > 0)
                {
                    List<LANNEDOR_FLEET_TYREMODELMST> list = DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_TYREMODELMST>(DR.Tables[1]);
                    GF.SerializeParams(list, folderPath + "LANNEDOR_FLEET_TYREMODELMST.xml");
                }
                else
                {
                    System.IO.File.Delete(folderPath + "LANNEDOR_FLEET_TYREMODELMST.xml");
                }
            }

            return Result;
        }

        public List<LANNEDOR_FLEET_TYREPOS> GetTYREPOSList()
        {
            // Tyre positions are cached in LANNEDOR_FLEET_TYREPOS.xml, maintained by
            // InsertUpdateTYREPOS.
            string FilePath = folderPath + "LANNEDOR_FLEET_TYREPOS.xml";

            List<LANNEDOR_FLEET_TYREPOS> Details;

            if (!System.IO.File.Exists(FilePath))
            {
                string sqlString = "exec USP_GetTYREPOSList";
                DataTable dt = GF.GetDataTableFromSP(sqlString);
                List<LANNEDOR_FLEET_TYREPOS> list = DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_TYREPOS>(dt);

                GF.SerializeParams(list, folderPath + "LANNEDOR_FLEET_TYREPOS.xml");
            }
            Details = GF.DeserializeParams<LANNEDOR_FLEET_TYREPOS>(folderPath + "LANNEDOR_FLEET_TYREPOS.xml");
            return Details;
        }

        public bool InsertUpdateTYREPOS(string XML)
        {
            bool Result = false;
            // Like InsertUpdateTYREMFG, only the XML is sent.
            string sqlString = "exec Usp_InsertUpdateTYREPOS_NewPortal '" + SqlText(XML) + "'";

            int i = GF.SaveRequestServices(sqlString.Replace("'", "''"), "InsertUpdateTYREPOS", "", "");

            DataSet DR = GF.GetDataSetFromSP(sqlString);

            if (DR != null && DR.Tables.Count > 0 && DR.Tables[0] != null && DR.Tables[0].Rows.Count > 0 && DR.Tables[0].Rows[0][0].ToString() == "1")
            {
                Result = true;
                // The same two-table rule decides between rewriting and deleting the position
                // file.
                if (DR.Tables.Count > 2 && DR.Tables[1].Rows.Count > 0 && DR.Tables[2].Rows.Count > 0)
                {
                    List<LANNEDOR_FLEET_TYREPOS> list = DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_TYREPOS>(DR.Tables[1]);
                    GF.SerializeParams(list, folderPath + "LANNEDOR_FLEET_TYREPOS.xml");
                }
                else
                {
                    System.IO.File.Delete(folderPath + "LANNEDOR_FLEET_TYREPOS.xml");
                }
            }
            return Result;
        }
        public List<LANNEDOR_FLEET_TYREMST> GetTyreMSTList()
        {
            // The tyre list comes from USP_GetTyreobjectList_newPortal and is cached in
            // LANNEDOR_FLEET_TYREMST.xml.
            string FilePath = folderPath + "LANNEDOR_FLEET_TYREMST.xml";

            List<LANNEDOR_FLEET_TYREMST> Details;

            if (!System.IO.File.Exists(FilePath))
            {
                string sqlString = "exec USP_GetTyreobjectList_newPortal";
                DataTable dt = GF.GetDataTableFromSP(sqlString);
                List<LANNEDOR_FLEET_TYREMST> list = DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_TYREMST>(dt);

                GF.SerializeParams(list, folderPath + "LANNEDOR_FLEET_TYREMST.xml");
            }
            Details = GF.DeserializeParams<LANNEDOR_FLEET_TYREMST>(folderPath + "LANNEDOR_FLEET_TYREMST.xml");
            return Details;
        }

        public bool InsertTyreMst(string XML, string EditFlag, string EntryBy)
        {
            bool Result = false;
            // XML, edit flag and user go through SqlText before quoting, as in InsertVehicle.
            string sqlString = "exec usp_Insert_TyreMaster_NewPortal '" + SqlText(XML) + "','" + SqlText(EditFlag) + "','" + SqlText(EntryBy) + "'";

            int i = GF.SaveRequestServices(sqlString.Replace("'", "''"), "InsertTyreMst", "", "");

            DataSet DR = GF.GetDataSetFromSP(sqlString);

            // Success is a first cell of "1", checked through the same null and count chain as the
            // other inserts.
            if (DR != null && DR.Tables.Count > 0 && DR.Tables[0] != null && DR.Tables[0].Rows.Count > 0 && DR.Tables[0].Rows[0][0].ToString() == "1")
            {
                Result = true;
                if (DR.Tables.Count > 2 && DR.Tables[1].Rows.Count > 0 && DR.Tables[2].Rows.Count > 0)
                {
                    List<LANNEDOR_FLEET_TYREMST> list = DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_TYREMST>(DR.Tables[1]);
                    GF.SerializeParams(list, folderPath + "LANNEDOR_FLEET_TYREMST.xml");
                }
                else
                {
                    System.IO.File.Delete(folderPath + "LANNEDOR_FLEET_TYREMST.xml");
                }
            }
            System.IO.File.Delete(folderPath + "LANNEDOR_FLEET_TYREMST.xml");
            return Result;

        }

        public List<LanneDor_Master_Receiver> GetReceiverObject()
        {
            // Receivers are cached in LanneDor_Master_Receiver.xml, which AddEditReceiver rewrites
            // after a "Done" save.
            string FilePath = folderPath + "LanneDor_Master_Receiver.xml";

            List<LanneDor_Master_Receiver> Details;

            if (!System.IO.File.Exists(FilePath))
            {
                string sqlString = "exec Get_LanneDor_Master_Receiver";
                DataTable dt = GF.GetDataTableFromSP(sqlString);
                List<LanneDor_Master_Receiver> list = DataRowToObject.CreateListFromTable<LanneDor_Master_Receiver>(dt);

                GF.SerializeParams(list, folderPath + "LanneDor_Master_Receiver.xml");
            }
            Details = GF.DeserializeParams<LanneDor_Master_Receiver>(folderPath + "LanneDor_Master_Receiver.xml");
            return Details;

        }

        public DataTable AddEditReceiver(string XML, string Entry_EditFlag, string Finyear)
        {
            // Like AddEditCityLocationMapping: no request record, and the procedure must return at
            // least one table.
            string sqlString = "exec usp_InsertUpdate_LanneDor_Master_Receiver'" + SqlText(XML) + "','" + SqlText(Entry_EditFlag) + "','" + SqlText(Finyear) + "'";
            DataSet result = GF.GetDataSetFromSP(sqlString);

            // On "Done", table 1 replaces the receiver file, so GetReceiverObject then serves the
            // saved rows.
            if (result.Tables[0] != null && result.Tables[0].Rows.Count > 0 && result.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
            {
                List<LanneDor_Master_Receiver> list = DataRowToObject.CreateListFromTable<LanneDor_Master_Receiver>(result.Tables[1]);
                GF.SerializeParams(list, folderPath + "LanneDor_Master_Receiver.xml");
            }
            return result.Tables[0];
        }

        public List<lannedor_GODOWNMST> GetWarehouseObject()
        {
            // Warehouses are cached in lannedor_GODOWNMST.xml, which AddEditWarehouse rewrites
            // after a "Done" save.
            string FilePath = folderPath + "lannedor_GODOWNMST.xml";

            List<lannedor_GODOWNMST> Details;

            if (!System.IO.File.Exists(FilePath))
            {
                string sqlString = "exec Get_lannedor_GODOWNMST";
                DataTable dt = GF.GetDataTableFromSP(sqlString);
                List<lannedor_GODOWNMST> list = DataRowToObject.CreateListFromTable<lannedor_GODOWNMST>(dt);

                GF.SerializeParams(list, folderPath + "lannedor_GODOWNMST.xml");
            }
            Details = GF.DeserializeParams<lannedor_GODOWNMST>(folderPath + "lannedor_GODOWNMST.xml");
            return Details;

        }

        public DataTable AddEditWarehouse(string XML, string Entry_EditFlag, string Finyear)
        {
            string sqlString = "exec usp_InsertUpdate_lannedor_GODOWNMST'" + SqlText(XML) + "','" + SqlText(Entry_EditFlag) + "','" + SqlText(Finyear) + "'";
            // Executed directly, without a SaveRequestServices record.
            DataSet result = GF.GetDataSetFromSP(sqlString);

            // On "Done", table 1 replaces the warehouse file; with any other status the status
            // table is returned and the file stays as it was.
            if (result.Tables[0] != null && result.Tables[0].Rows.Count > 0 && result.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
            {
                List<lannedor_GODOWNMST> list = DataRowToObject.CreateListFromTable<lannedor_GODOWNMST>(result.Tables[1]);
                GF.SerializeParams(list, folderPath + "lannedor_GODOWNMST.xml");
            }
            return result.Tables[0];
        }
        public string CheckDuplicateWarehouse(string loccode, string Name)
        {
            string Str = "exec CheckDuplicateWarehouse ' " + SqlText(loccode) + " ','" + SqlText(Name) + "'";
            DataTable dt = GF.GetDataTableFromSP(Str);
            // Returns the first cell of the first row as text, so the procedure must return at
            // least one row.
            return dt.Rows[0][0].ToString();
        }

        public DataSet GetData(string Method, string param1, string param2, string param3, string param4)
        {
            string sqlString = "";

            // Null and empty parameters are left out entirely rather than sent as empty strings,
            // so later values move forward: with param2 empty, param3 becomes the second argument.
            if (param1 != null && param1 != "")
            {
                // Each kept value is wrapped in double quotes after SqlQuotedText has doubled any
                // double quotes inside it.
                sqlString = "\"" + SqlQuotedText(param1) + "\"";
            }
            if (param2 != null && param2 != "")
            {
                sqlString = sqlString + ",\"" + SqlQuotedText(param2) + "\"";
            }
            if (param3 != null && param3 != "")
            {
                sqlString = sqlString + ",\"" + SqlQuotedText(param3) + "\"";
            }
            if (param4 != null && param4 != "")
            {
                sqlString = sqlString + ",\"" + SqlQuotedText(param4) + "\"";
            }

            // SqlName strips the method name to letters, digits and underscores before "USP_" is
            // prefixed. Method "Rates" with param1 A1 and param2 B"2 gives EXEC
            // USP_Rates"A1","B""2", and with no parameters just EXEC USP_Rates.
            return GF.GetDataSetFromSP("EXEC USP_" + SqlName(Method) + sqlString);

        }
    }
}
