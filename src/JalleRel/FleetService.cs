/*
 * Serves the fleet screens: trip opening and closing, fuel slips, job orders, tyres, drivers,
 * vehicle documents, routes and remold bills. Each method turns one call into one SQL statement or
 * stored-procedure call and hands the text to the shared GF instance. For @p-style statements the
 * values are handed over alongside the text. The result is returned as the DataTable, or as a
 * typed list built by DataRowToObject.CreateListFromTable. Write methods first pass a
 * quote-doubled copy of their statement to GF.SaveRequestServices under a label, then run it.
 * Route lists are cached as XML files under folderPath, which AddEditTranRut rewrites and the
 * fuel-card writes partly delete.
 */
using Newtonsoft.Json;
using JalleRel.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Web;
using TorbeTra;
using System.IO;
using TorbeTra.ViewModels;

namespace JalleRel
{
    /// <summary>
    /// Holds no state besides the GF instance and folderPath declared at the bottom, both set when
    /// an instance is built. Every method stands alone, so no call order between them is needed,
    /// apart from the route XML files they share on disk.
    /// </summary>
    public class FleetService : IFleetService
    {
        /// <summary>
        /// Has an empty body; calling it returns at once without touching the database.
        /// </summary>
        public void DoWork()
        {
        }

        #region #Choose Truck#

        /// <summary>
        /// Takes no input and returns the general-master rows whose code type and code id equal the
        /// two fixed values in the query, shaped as CodeId/CodeDesc pairs, so every call yields the
        /// same list until the table changes.
        /// </summary>
        public List<Lannedor_Master_General> GetSelectedVechical()
        {
            string squery = "SELECT CodeId,CodeDesc FROM lannedor_master_General WHERE codetype = 'VENDTY' AND CODEID ='05'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            // Rows of dt become the returned list through CreateListFromTable; the same conversion
            // step ends most list-returning methods below, so a renamed column changes what
            // reaches the model.
            List<Lannedor_Master_General> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);

            return modelList;
        }

        #endregion

        #region Trip Sheet Closure

        #region For TRIPSHEET_CLOSE_NEW ↓

        public List<LANNEDOR_FLEET_DRIVERMST> GetValidDriverList(string driverName, string BranCode, string Flag, string VechicalNo)
        {
            string squery = "exec USP_VALID_Driver @p0,@p1,@p2,@p3";

            // GetDataTableFromSP receives the text and the four values separately; the values
            // never appear inside the statement text itself.
            System.Data.DataTable dt = GF.GetDataTableFromSP(squery, driverName, BranCode, Flag, VechicalNo);

            List<LANNEDOR_FLEET_DRIVERMST> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_DRIVERMST>(dt);

            return modelList;
        }

        /// <summary>
        /// This overload shares the name with the one above but returns vehicle rows from
        /// USP_VALID_VEHICLE, and C# picks it by its three-string signature. Its first argument,
        /// driverName, fills the same procedure slot that Get_VehicleList fills with a search text.
        /// </summary>
        public List<lannedor_VEHICLE_HDR> GetValidDriverList(string driverName, string BranCode, string VendorType)
        {
            // Each value is wrapped in single quotes inside the text, so for example ("MH12",
            // "BR01", "X") produces exec USP_VALID_VEHICLE 'MH12','BR01','X'.
            string squery = "exec USP_VALID_VEHICLE '" + driverName + "','" + BranCode + "','" + VendorType + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            List<lannedor_VEHICLE_HDR> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_VEHICLE_HDR>(dt);

            return modelList;
        }

        /// <summary>
        /// Returns the raw table from Usp_GetDriverDetails_New_TS for one driver id without
        /// converting its rows, leaving column access to the caller.
        /// </summary>
        public System.Data.DataTable GetDriverDetails_New(string Driver_Id)
        {
            string squery = "exec Usp_GetDriverDetails_New_TS '" + Driver_Id + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }

        // Get vehicle KM
        public System.Data.DataTable GetVechicalKM(string VechicalNo)
        {
            // ISNULL makes a vehicle with no stored reading come back as 0 instead of NULL. Trim
            // strips surrounding spaces from the number first, and a null VechicalNo throws
            // NullReferenceException before any query is built. An unknown vehicle number gives an
            // empty table, not a row holding 0.
            string squery = "Select ISNULL(current_KM_Read,0) as current_KM_Read  from lannedor_vehicle_hdr  where vehno='" + VechicalNo.Trim() + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }

        #endregion

        /// <summary>
        /// Reads every column of VW_Fleet_CheckList_Module into checklist detail objects; no filter
        /// is applied.
        /// </summary>
        public List<Lannedor_Fleet_CheckList_Detail> GetFleetCheckList()
        {
            string squery = "Select * from VW_Fleet_CheckList_Module";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            List<Lannedor_Fleet_CheckList_Detail> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Fleet_CheckList_Detail>(dt);

            return modelList;
        }

        /// <summary>
        /// Lists fuel vendors of the fixed vendor type whose branch value contains BranchCode
        /// anywhere. They are shaped as CodeId/CodeDesc so they fit the general-master model used
        /// by dropdowns.
        /// </summary>
        public List<Lannedor_Master_General> GetFuelVendor(string BranchCode)
        {
            // CodeDesc joins code and name with " : ", e.g. V1 and North Depot give "V1 : North
            // Depot". The LIKE with % on both sides makes "BR1" also match "BR10", and an empty
            // BranchCode matches every non-null branch. A vendor with several matching detail rows
            // appears once per row.
            string squery = "select A.VENDORCODE as CodeId,(A.VENDORCODE +' : '+ A.VENDORNAME) as CodeDesc from lannedor_VENDOR_HDR as A inner join lannedor_VENDOR_det as B on A.VENDORCODE=b.VENDORCODE where VENDOR_TYPE='12' and B.VENDORBRCD like '%" + BranchCode + "%'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            List<Lannedor_Master_General> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);

            return modelList;
        }

        /// <summary>
        /// Asks LanneDor_SP_GetNextDocumentCode for the next number of a document series, keyed by
        /// location, financial year, document kind and company in that order, and returns its table
        /// unchanged.
        /// </summary>
        public System.Data.DataTable LanneDor_SP_GetNextDocumentCode(String LocCode, String FinYear, String Document, String BaseCompanyCode)
        {
            String Query = "exec LanneDor_SP_GetNextDocumentCode '" + LocCode + "','" + FinYear + "','" + Document + "','" + BaseCompanyCode + "'";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            return dt;
        }

        /// <summary>
        /// Inserts an attached driver through the procedure. Valdity_dt is handed over as a
        /// DateTime value with the other six inputs, so no date text is built here.
        /// </summary>
        public System.Data.DataTable Insert_Lannedor_Fleet_Drivermst_Attached(int Driver_Id, string Driver_Name, string License_No, DateTime Valdity_dt, string Manual_Driver_Code, string ActiveFlag, string EntryBy)
        {
            string squery = "exec Usp_Insert_Lannedor_Fleet_Drivermst_Attached @p0,@p1,@p2,@p3,@p4,@p5,@p6";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery, Driver_Id, Driver_Name, License_No, Valdity_dt, Manual_Driver_Code, ActiveFlag, EntryBy);

            return dt;
        }

        // Fetch trip rule for header and whether the other-expense file attachment is mandatory
        public List<Lannedor_Fleet_Triprule> Get_CheckTripRule()
        {
            // Reads the whole trip-rule table unfiltered; Get_Lannedor_Fleet_Trip runs the same
            // query into the same type.
            string squery = "Select * From Lannedor_Fleet_Triprule";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            List<Lannedor_Fleet_Triprule> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Fleet_Triprule>(dt);

            return modelList;
        }

        #region TripRoute Opening ↓

        /// <summary>
        /// Opens a trip by passing the user, six XML strings and the base location to
        /// Usp_Operationally_TripOpen_NewPortal, in that fixed order.
        /// </summary>
        public System.Data.DataTable Insert_TripOpen(string username, string XML, string XML1, string XML2, string XML3, string XML4, string XML5, string BaseLocationCode)
        {
            // Every value, including the XML strings, is placed inline inside single quotes in
            // parameter order.
            string squery = "exec Usp_Operationally_TripOpen_NewPortal '" + username + "','" + XML + "','" + XML1 + "','" + XML2 + "','" + XML3 + "','" + XML4 + "','" + XML5 + "','" + BaseLocationCode + "'";
            // Before the procedure runs, a copy of the statement with every single quote doubled
            // ('a' becomes ''a'') goes to SaveRequestServices under the label "TripOpen". The
            // statement that then runs is the undoubled text. The other write methods follow the
            // same log-then-run order.
            int i = GF.SaveRequestServices(squery.Replace("'", "''"), "TripOpen", "", "");
            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }
        #endregion

        #region TripRoute Close ↓

        /// <summary>
        /// Lists vehicle issues for closing. The literal 'Close' is always sent fourth, so this
        /// method only ever asks the procedure for that mode. BaseLocationCode goes fifth and
        /// CloseType last.
        /// </summary>
        public List<LANNEDOR_FLEET_VEHICLE_ISSUE> GetTripSheetData(string IssueID, string FirstDate1, string LastDate1, string BaseLocationCode, string TripsheetFlag, string VehNo, string BaseCompanyCode, string CloseType)
        {
            string squery = "";
            squery = "EXEC usp_VehicleIssueList_NewPortal '" + (IssueID) + "','" + FirstDate1 + "','" + LastDate1 + "','Close','" + BaseLocationCode + "','" + TripsheetFlag + "','" + BaseCompanyCode + "','" + CloseType + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            List<LANNEDOR_FLEET_VEHICLE_ISSUE> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_VEHICLE_ISSUE>(dt);

            return modelList;
        }

        /// <summary>
        /// Returns the advance and expense rows of one trip sheet, leaving out the single fixed
        /// account code. ADate carries AdvDate as text in style 103 (day/month/year), followed by
        /// all stored columns.
        /// </summary>
        public List<LANNEDOR_TRIPSHEET_ADVEXP> Get_WTRSADV(string TripSheetNo)
        {
            string squery = "";

            // NOLOCK reads without taking shared locks, so rows from transactions not yet
            // committed can appear in the result.
            squery = "SELECT CONVERT(VARCHAR,AdvDate,103) AS ADate, * FROM LANNEDOR_TRIPSHEET_ADVEXP WITH(NOLOCK) WHERE TripSheetNo='" + TripSheetNo + "' AND adv_acccode <> 'EXP0018'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            List<LANNEDOR_TRIPSHEET_ADVEXP> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_TRIPSHEET_ADVEXP>(dt);

            return modelList;
        }

        /// <summary>
        /// Fetches one trip sheet from the close view by VSlipNo. FirstOrDefault gives null when no
        /// row matches and the first row when several do.
        /// </summary>
        public LANNEDOR_FLEET_VEHICLE_ISSUE DetailsFromId(string id)
        {
            string squery = "SELECT * from vw_TripSheetClose_Newportal where VSlipNo=@p0";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery, id);

            return TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_VEHICLE_ISSUE>(dt).FirstOrDefault();
        }

        public System.Data.DataTable TripOperationally_Close(string XML, string XML1, string XML2, string XML3, string XML4, string TripsheetNo, string Location, string Company)
        {
            string squery = "exec Usp_Operationally_TripClose '" + XML + "','" + XML1 + "','" + XML2 + "','" + XML3 + "','" + XML4 + "','" + TripsheetNo + "','" + Location + "','" + Company + "'";
            int i = GF.SaveRequestServices(squery.Replace("'", "''"), "TripOperationally_Close", "", "");
            // Unlike Insert_TripOpen, which runs its literal text, here the eight values go
            // separately in the same order as in the logged copy.
            System.Data.DataTable dt = GF.GetDataTableFromSP("exec Usp_Operationally_TripClose @p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7", XML, XML1, XML2, XML3, XML4, TripsheetNo, Location, Company);

            return dt;
        }


        /// <summary>
        /// Runs the financial close of a trip with four XML strings and the trip sheet number.
        /// Unlike TripOperationally_Close, the text that is logged is the very text that runs.
        /// </summary>
        public System.Data.DataTable Operationally_Financial_Close(string XML, string XML1, string XML2, string XML3, string TripsheetNo)
        {
            string squery = "exec Usp_Operationally_Financial_Close_TripClose '" + XML + "','" + XML1 + "','" + XML2 + "','" + XML3 + "','" + TripsheetNo + "'";
            int i = GF.SaveRequestServices(squery.Replace("'", "''"), "Operationally_Financial_Close", "", "");
            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }

        /// <summary>
        /// Lists the advances bound to one trip sheet and returns them as advance/expense objects.
        /// </summary>
        public List<LANNEDOR_TRIPSHEET_ADVEXP> DetailsForTrpAdvExp(string id)
        {
            string squery = "exec Usp_Bind_Advance_against_TripSheet '" + id + "' ";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_TRIPSHEET_ADVEXP>(dt);
        }

        // Bind enroute expense type
        public List<Lannedor_Trip_Expense_Master> GetNatureofexp()
        {
            // Returns the enroute expense types from usp_fulExp_New_Portal as expense-master
            // objects; no input narrows them.
            string squery = "exec usp_fulExp_New_Portal";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            List<Lannedor_Trip_Expense_Master> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Trip_Expense_Master>(dt);

            return modelList;
        }
        /// <summary>
        /// Returns vendors of the fixed vendor type, limited to the single code in the IN list and
        /// ordered by name. DISTINCT drops repeated name/code pairs, so the list holds at most one
        /// row.
        /// </summary>
        public List<lannedor_VENDOR_HDR> Get_VendHDR_List(string Brcd)
        {
            string sQuery = "";

            sQuery = "SELECT DISTINCT VENDORNAME,VENDORCODE FROM lannedor_VENDOR_HDR WHERE VENDOR_TYPE='12' and VENDORCODE in ('V0477') ORDER BY VENDORNAME";
            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);
            List<lannedor_VENDOR_HDR> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_VENDOR_HDR>(dt);

            return modelList;
        }

        /// <summary>
        /// Only brands whose Active_Flag is 'Y' come back, ordered by name, with DISTINCT removing
        /// duplicate id/name pairs.
        /// </summary>
        public List<LANNEDOR_FLEET_FUELBRAND> Get_Brand_List()
        {
            string sQuery = "SELECT DISTINCT Fuel_Brand_ID,Fuel_Brand_Name FROM LANNEDOR_FLEET_FUELBRAND WHERE Active_Flag='Y' ORDER BY Fuel_Brand_Name";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);
            List<LANNEDOR_FLEET_FUELBRAND> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_FUELBRAND>(dt);

            return modelList;
        }

        /// <summary>
        /// Returns the general-master rows whose CodeType equals the fixed value, sorted by
        /// description and de-duplicated.
        /// </summary>
        public List<Lannedor_Master_General> Get_FuelType_List()
        {
            string sQuery = "SELECT DISTINCT CodeId,CodeDesc FROM Lannedor_Master_General WHERE CodeType='FUELTY' ORDER BY CodeDesc";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);
            List<Lannedor_Master_General> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);

            return modelList;
        }

        /// <summary>
        /// Joins each enroute expense of one trip sheet to the master row with the same id and
        /// orders them by that id. CodeDesc shows the header with its polarity in brackets, e.g.
        /// header Toll and polarity + give "Toll (+)".
        /// </summary>
        public List<LANNEDOR_FLEET_ENROUTE_EXP> Get_TripExp_List(string VSlipNo)
        {
            string sQuery = "SELECT G.Trip_Exp_Header + ' (' +G.Polarity + ')' as CodeDesc,G.Polarity , E.TripsheetNo, E.id, E.Amount_Spent, E.BillNo, E.Dt, E.Exe_Appr_Amt , E.Remarks FROM Lannedor_Trip_Expense_Master AS G INNER JOIN LANNEDOR_FLEET_ENROUTE_EXP AS E ON G.ID = E.id AND (E.TripsheetNo = '" + VSlipNo + "') ORDER BY G.ID";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);
            List<LANNEDOR_FLEET_ENROUTE_EXP> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_ENROUTE_EXP>(dt);

            return modelList;
        }

        /// <summary>
        /// Same full read of Lannedor_Fleet_Triprule as Get_CheckTripRule.
        /// </summary>
        public List<Lannedor_Fleet_Triprule> Get_Lannedor_Fleet_Trip()
        {
            string sQuery = "Select *  From Lannedor_Fleet_Triprule";
            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);
            List<Lannedor_Fleet_Triprule> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Fleet_Triprule>(dt);

            return modelList;
        }

        #region FUEL_DIESEL_ENTRY ↓

        /// <summary>
        /// Fetches fuel slip data for one number; the two trailing empty strings fill the
        /// procedure's second and third arguments.
        /// </summary>
        public System.Data.DataTable Get_FuelSlipData(string NO)
        {
            string squery = "EXEC USP_Get_FuelSlipData '" + NO + "','','' ";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }

        /// <summary>
        /// Mirrors Get_FuelSlipData for oil slips, with the same two empty trailing arguments.
        /// </summary>
        public System.Data.DataTable Get_Oil_SlipData(string NO)
        {
            string squery = "EXEC USP_Get_Oil_SlipData '" + NO + "','','' ";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }

        /// <summary>
        /// Returns the other enroute expense rows for one trip sheet id as enroute-expense objects.
        /// </summary>
        public List<LANNEDOR_FLEET_ENROUTE_EXP> Get_Other_EnrouteExp_Details(string id)
        {
            string squery = "exec USP_Get_Other_EnrouteExp_Details '" + id + "' ";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_ENROUTE_EXP>(dt);
        }

        /// <summary>
        /// Approves or rejects the other expenses of a trip sheet. Both flags are passed as given,
        /// so the caller decides which one is set. The statement is logged before it runs.
        /// </summary>
        public System.Data.DataTable USP_Trip_Other_Approve_Reject(string TripsheetNo, string IsApprove, string IsReject)
        {
            string squery = "exec USP_Trip_Other_Approve_Reject '" + TripsheetNo + "','" + IsApprove + "','" + IsReject + "'";
            int i = GF.SaveRequestServices(squery.Replace("'", "''"), "USP_Trip_Other_Approve_Reject", "", "");
            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }

        /// <summary>
        /// Returns the settlement check as whatever table the procedure yields, leaving the caller
        /// to read the answer from it.
        /// </summary>
        public System.Data.DataTable Check_Is_DriverSetllementDone(string TripsheetNo)
        {
            string squery = "exec USP_Is_DriverSetllementDone '" + TripsheetNo + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }

        /// <summary>
        /// Uses the same procedure and argument order as Get_VehicleIssueSlipQuery and
        /// GetTripFuelListForEntryList; this one returns the raw table.
        /// </summary>
        public System.Data.DataTable Get_TripFuelListForEntry(string TripSheetNo, string FromDate, string ToDate, string TripActionType, string BaseLocationCode, string TripFTType, string BaseCompanyCode)
        {
            string squery = "exec usp_New_Trip_VehicleIssueList_ver2 '" + TripSheetNo + "','" + FromDate + "','" + ToDate + "','" + TripActionType + "','" + BaseLocationCode + "','" + TripFTType + "','" + BaseCompanyCode + "' ";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }

        /// <summary>
        /// Builds one fuel-slip header by VSlipNo. Driver name, licence and validity come from
        /// three separate subqueries on driver1, and customer name from a fourth. Each must find at
        /// most one row, or SQL Server raises an error. Dates use style 106 (day, short month name,
        /// year).
        /// </summary>
        public System.Data.DataTable Get_FuelSlip_By_Id(string Id)
        {
            string squery = "select V.VSlipNo,Convert(varchar,VSlipDt,106) VSlipDt,V.Vehicleno as VehicleNo,f_issue_startkm as Start_km,f_issue_fill  ,(Select Driver_Name from lannedor_fleet_drivermst where Driver_Id=v.driver1) DriverName  ,(Select License_no from lannedor_fleet_drivermst where Driver_Id=v.driver1) License_No  ,(Select convert(varchar,valdity_dt,106) valdity_dt from lannedor_fleet_drivermst where Driver_Id=v.driver1) Valdity_dt,v.driver1,v.CustCode,v.Category,v.Market_Own ,Tripsheet_StartLoc,Tripsheet_EndLoc ,(Select custnm  from lannedor_CUSTHDR  where custcd=v.CustCode) as Custname  from LANNEDOR_FLEET_VEHICLE_ISSUE v LEFT OUTER JOIN lannedor_fleet_vehicle_request r ON V.VSlipNo=r.VSlipId where 1=1  and V.VSlipNo='" + Id + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }

        /// <summary>
        /// Lists the slip lines of a trip sheet at one branch that are neither cancelled nor
        /// billed, that is, rows whose CANCELDT and BILLNO are both NULL.
        /// </summary>
        public System.Data.DataTable Get_FuelSlip_Row_By_ID(string Id, string brcd)
        {
            string squery = "SELECT SLIPTYPE,SRNO,FUELSLIPNO,FUELVENDOR,QUANTITYINLITER,RATE,AMOUNT FROM LANNEDOR_FLEET_TRIPSHEET_FUEL_SLIPNO WHERE CANCELDT IS NULL  AND BILLNO IS NULL AND TRIPSHEETNO ='" + Id + "' and BRCD='" + brcd + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }

        /// <summary>
        /// Inserts a fuel-slip line with thirteen arguments. The decimals and SLIPTYPE become text
        /// through ToString, which follows the current culture; 45.5 litres becomes '45.5' where
        /// the separator is a period. The statement is logged under FLEET_INSERT_FUELSLIP and then
        /// run.
        /// </summary>
        public System.Data.DataTable USP_FLEET_INSERT_FUELSLIP_DETAILS(string VSlipNo, string FUELSLIPNO, string FUELVENDOR, decimal QUANTITYINLITER, decimal RATE, decimal AMOUNT, string BaseUserName, string BaseLocationCode,
                                                                        string VehicleNo, int SLIPTYPE, string BaseCompanyCode, string BaseFinYear, string yearSuffix)
        {
            string squery = "EXEC USP_FLEET_INSERT_FUELSLIP_DETAILS '" + VSlipNo + "','" + FUELSLIPNO + "','" + FUELVENDOR + "','" + QUANTITYINLITER.ToString() + "','" + RATE.ToString() + "','" + AMOUNT.ToString() + "','" + BaseUserName + "','" + BaseLocationCode + "','" + VehicleNo + "','" + SLIPTYPE.ToString() + "','" + BaseCompanyCode + "','" + BaseFinYear + "','" + yearSuffix + "'";
            int i = GF.SaveRequestServices(squery.Replace("'", "''"), "FLEET_INSERT_FUELSLIP", "", "");
            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }

        /// <summary>
        /// Reads one slip line by SRNO. The int is written inside quotes, e.g. 7 becomes '7', and
        /// SQL Server converts it when comparing.
        /// </summary>
        public System.Data.DataTable Usp_Get_Fuel_Edit_Record(int SrNo)
        {
            string squery = "select * from LANNEDOR_FLEET_TRIPSHEET_FUEL_SLIPNO with (nolock) where SRNO='" + SrNo + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }

        /// <summary>
        /// Updates the fuel-slip line named by SRNO, the last argument. The same culture-dependent
        /// ToString applies to the decimals, and the statement is logged under
        /// FLEET_UPDATE_FUELSLIP before it runs.
        /// </summary>
        public System.Data.DataTable USP_FLEET_UPDATE_FUELSLIP_DETAILS(string VSlipNo, string FUELSLIPNO, string FUELVENDOR, decimal QUANTITYINLITER, decimal RATE, decimal AMOUNT, string BaseUserName, string BaseLocationCode,
                                                                    string VehicleNo, int SRNO)
        {
            string squery = "EXEC [USP_FLEET_UPDATE_FUELSLIP_DETAILS] '" + VSlipNo + "','" + FUELSLIPNO + "','" + FUELVENDOR + "','" + QUANTITYINLITER.ToString() + "','" + RATE.ToString() + "','" + AMOUNT.ToString() + "','" + BaseUserName + "','" + BaseLocationCode + "','" + VehicleNo + "','" + SRNO.ToString() + "'";
            int i = GF.SaveRequestServices(squery.Replace("'", "''"), "FLEET_UPDATE_FUELSLIP", "", "");
            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }

        /// <summary>
        /// Queries fuel against a THC number within a date range for a location and company; the
        /// dates go in as the caller's text.
        /// </summary>
        public System.Data.DataTable USP_FLEET_THC_FUEL_QUERY(string THCNO, string FromDate, string ToDate, string BaseLocationCode, string BaseCompanyCode)
        {
            string squery = "exec USP_FLEET_THC_FUEL_QUERY '" + THCNO + "','" + FromDate + "','" + ToDate + "','" + BaseLocationCode + "','" + BaseCompanyCode + "' ";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }

        #endregion

        #region NEW LABOUR ENTRY ↓
        /// <summary>
        /// Lists the work groups of the given type as work-group master objects.
        /// </summary>
        public List<LANNEDOR_FLEET_WORKGROUPMST> Get_AllWorkGroupList(string Type)
        {
            string Query = "";
            Query = "exec usp_Job_AllWorkGroupList_NewPortal '" + Type + "'";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<LANNEDOR_FLEET_WORKGROUPMST> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_WORKGROUPMST>(dt);

            return modelList;
        }

        /// <summary>
        /// Lists task types through USP_Get_TaskTypeList.
        /// </summary>
        public List<Lannedor_Fleet_TaskTypeMst> Get_TaskTypeList()
        {
            string Query = "";
            Query = "exec USP_Get_TaskTypeList";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<Lannedor_Fleet_TaskTypeMst> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Fleet_TaskTypeMst>(dt);

            return modelList;
        }


        /// <summary>
        /// Lists task descriptions for a group code, always sending '0' as the second argument.
        /// </summary>
        public List<LANNEDOR_FLEET_GENERALTASKMST> Get_TaskDescriptionList(string GRPCD)
        {
            string Query = "";
            Query = "exec usp_Job_TaskList_NewPortal '" + GRPCD + "','0'";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<LANNEDOR_FLEET_GENERALTASKMST> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_GENERALTASKMST>(dt);

            return modelList;
        }

        /// <summary>
        /// The text is only the bracketed procedure name, with no EXEC. SQL Server runs such a call
        /// because it is the first statement of the batch, so putting anything before it would need
        /// EXEC.
        /// </summary>
        public List<lannedor_PO_SKU_Master> Get_SKU_MasterList()
        {
            string Query = "";
            Query = "[usp_Job_AllWorkGroupList_SKU]";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<lannedor_PO_SKU_Master> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_PO_SKU_Master>(dt);

            return modelList;
        }

        /// <summary>
        /// Lists spare-part headers for one work group.
        /// </summary>
        public List<Lannedor_Fleet_spareParthdr> Get_SpareParthdrList(string W_GRPDC)
        {
            string Query = "";
            Query = "exec USP_Get_SpareParthdrList '" + W_GRPDC + "'";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<Lannedor_Fleet_spareParthdr> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Fleet_spareParthdr>(dt);

            return modelList;
        }

        /// <summary>
        /// Lists vendors for a base location.
        /// </summary>
        public List<lannedor_VENDOR_HDR> Get_Vendor_List(string BaseLocation)
        {
            string Query = "";
            Query = "exec USP_Get_VendorList '" + BaseLocation + "' ";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<lannedor_VENDOR_HDR> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_VENDOR_HDR>(dt);

            return modelList;
        }

        /// <summary>
        /// Returns vehicles with their status for the given search text.
        /// </summary>
        public List<lannedor_VEHICLE_HDR> Get_Vehicles_List(string searchTerm)
        {
            string Query = "";
            Query = "exec USP_Get_VehicleWithStatus '" + searchTerm + "'";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<lannedor_VEHICLE_HDR> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_VEHICLE_HDR>(dt);

            return modelList;
        }

        /// <summary>
        /// Creates a job order from ten values quoted in this fixed order: header, three detail
        /// strings, spare estimate, branch, financial year, XML, company, first year value. The
        /// statement is logged under JobOrder and then run.
        /// </summary>
        public System.Data.DataTable AddJobOrder(string Job_OrderHdrInsertUpdate, string Job_OrderDetInsertUpdate, string Job_OrderDetInsertUpdate1, string SMJob_OrderDetInsert, string Job_EstSparePart, string BRCD, string FIN_YEAR, string XML, string CompanyCode, string YearValFirst)
        {
            string Query = "";
            Query = "exec Usp_JobOrder_New '" + Job_OrderHdrInsertUpdate + "','" + Job_OrderDetInsertUpdate + "','" + Job_OrderDetInsertUpdate1 + "','" + SMJob_OrderDetInsert + "','" + Job_EstSparePart + "','" + BRCD + "','" + FIN_YEAR + "','" + XML + "','" + CompanyCode + "','" + YearValFirst + "'";

            // The log call comes first, so if building or logging throws, the procedure is never
            // called.
            int i = GF.SaveRequestServices(Query.Replace("'", "''"), "JobOrder", "", "");
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);

            return dt;
        }

        /// <summary>
        /// Closes a job order. The number, three XML strings, user, branch and financial year are
        /// quoted in that order, logged under CloseJobOrder, then run.
        /// </summary>
        public System.Data.DataTable CloseJobOrder(string JOB_ORDER_NO, string UJHdrCXML, string UJTIUXML, string UJActSPXML, string UserName, string BRCD, string FIN_YEAR)
        {
            string Query = "";
            Query = "exec Usp_JobOrder_Close '" + JOB_ORDER_NO + "','" + UJHdrCXML + "','" + UJTIUXML + "','" + UJActSPXML + "','" + UserName + "','" + BRCD + "','" + FIN_YEAR + "'";
            int i = GF.SaveRequestServices(Query.Replace("'", "''"), "CloseJobOrder", "", "");
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);

            return dt;
        }

        /// <summary>
        /// Checks a vehicle number through USP_Get_VehicleDetails; the result reaches the caller
        /// only as the table the procedure returns.
        /// </summary>
        public System.Data.DataTable GetValid_Vehicle_NO(string Vehicle_NO)
        {
            string squery = "exec USP_Get_VehicleDetails '" + Vehicle_NO + "' ";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }

        /// <summary>
        /// Returns the job-sheet summary table for one number.
        /// </summary>
        public System.Data.DataTable GetVW_JOBSHEET_SUMMARY(string NO)
        {
            string squery = "exec USP_JOBSHEET_SUMMARY '" + NO + "' ";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }

        /// <summary>
        /// Uses the OBLELIN.Models header type, named in full here, as the row model for job-order
        /// headers.
        /// </summary>
        public List<OBLELIN.Models.LANNEDOR_FLEET_PM_JOBORDER_HDR> Get_JOBORDER_HDRList(string No)
        {
            string Query = "";
            Query = "exec USP_JOBORDER_HDRList '" + No + "'";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<OBLELIN.Models.LANNEDOR_FLEET_PM_JOBORDER_HDR> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<OBLELIN.Models.LANNEDOR_FLEET_PM_JOBORDER_HDR>(dt);

            return modelList;
        }

        /// <summary>
        /// Returns the job-order detail lines for one number.
        /// </summary>
        public List<LANNEDOR_FLEET_PM_JOBORDER_DET> Get_JOBORDER_DETList(string No)
        {
            string Query = "";
            Query = "exec USP_JOBORDER_DETList '" + No + "'";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<LANNEDOR_FLEET_PM_JOBORDER_DET> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_PM_JOBORDER_DET>(dt);

            return modelList;
        }

        /// <summary>
        /// Returns the spare-part estimate lines for one job-order number.
        /// </summary>
        public List<LANNEDOR_FLEET_PM_JOBORDER_SPARE_EST_DET> Get_SPARE_EST_DETList(string No)
        {
            string Query = "";
            Query = "exec USP_SPARE_EST_DETList '" + No + "'";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<LANNEDOR_FLEET_PM_JOBORDER_SPARE_EST_DET> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_PM_JOBORDER_SPARE_EST_DET>(dt);

            return modelList;
        }

        /// <summary>
        /// Returns the advance entries of a job order in the OBLELIN.Models advance type.
        /// </summary>
        public List<OBLELIN.Models.OBLELIN_Job_Order_AdvanceEntry> Get_JOBORDER_Advance(string No)
        {
            string sQuery = "exec USP_JOBORDER_AdvanceList '" + No + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);
            List<OBLELIN.Models.OBLELIN_Job_Order_AdvanceEntry> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<OBLELIN.Models.OBLELIN_Job_Order_AdvanceEntry>(dt);

            return modelList;
        }

        // Validate job order number
        public string Get_ValidJobOrderNo(String NO)
        {
            // There is no space between the procedure name and the quoted number; T-SQL still
            // reads the literal as the first argument. Rows[0][0] throws IndexOutOfRangeException
            // if the procedure returns no row.
            String Query = "exec USP_ValidJobOrderNo'" + NO + "'";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            return dt.Rows[0][0].ToString();
        }

        /// <summary>
        /// Lists spare parts for a type, with '0' fixed as the second argument.
        /// </summary>
        public System.Data.DataTable GetSparePart_NO(string Type)
        {
            string squery = "exec USP_FLEET_Job_SparePart_NewPortal '" + Type + "','0' ";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }

        /// <summary>
        /// Validates a job-order number and returns the procedure's table.
        /// </summary>
        public System.Data.DataTable GetValid_JobOrder_NO(string No)
        {
            string squery = "exec USP_Get_JobOrder_NO '" + No + "' ";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }

        /// <summary>
        /// Changes the service-centre type, vendor and workshop location of a job order. It is
        /// logged under ServiceCentreType_Changes before it runs.
        /// </summary>
        public System.Data.DataTable ServiceCentreType_Changes(string No, string SERVICE_CENTER_TYPE, string VENDOR_CODE, string WS_LOCCODE)
        {
            string Query = "exec USP_Update_ServiceType '" + No + "','" + SERVICE_CENTER_TYPE + "','" + VENDOR_CODE + "','" + WS_LOCCODE + "' ";
            int i = GF.SaveRequestServices(Query.Replace("'", "''"), "ServiceCentreType_Changes", "", "");
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);

            return dt;
        }

        #endregion

        #region JOB ORDER CLOSE APPROVE LIST ↓

        /// <summary>
        /// Lists job orders waiting for close approval, filtered by number, date range, card type,
        /// location and company, in that order.
        /// </summary>
        public System.Data.DataTable Get_ApproveList(string JobNo, string FromDate, string ToDate, string JobCardType, string BaseLocationCode, string BaseCompanyCode)
        {
            string sQuery = "";
            sQuery = "exec usp_JobOrderCloseApproveList_NewPortal '" + JobNo + "','" + FromDate + "','" + ToDate + "','" + JobCardType + "','" + BaseLocationCode + "','" + BaseCompanyCode + "' ";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            return dt;
        }

        /// <summary>
        /// Sends the same six filters as Get_ApproveList to the generate-approval procedure
        /// instead.
        /// </summary>
        public System.Data.DataTable Get_GenerateApproveList(string JobNo, string FromDate, string ToDate, string JobCardType, string BaseLocationCode, string BaseCompanyCode)
        {
            string sQuery = "";
            sQuery = "exec usp_JobOrderGenerateApproveList_NewPortal '" + JobNo + "','" + FromDate + "','" + ToDate + "','" + JobCardType + "','" + BaseLocationCode + "','" + BaseCompanyCode + "' ";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            return dt;
        }

        /// <summary>
        /// Returns the amount check for a job order and user.
        /// </summary>
        public System.Data.DataTable Get_dtCheckAmt(string JobNo, string UserName)
        {
            string sQuery = "";
            sQuery = "exec USP_dtCheckAmt '" + JobNo + "','" + UserName + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            return dt;
        }

        /// <summary>
        /// Returns login details for a user; the quoted name follows the procedure name with no
        /// space, which T-SQL accepts.
        /// </summary>
        public System.Data.DataTable Get_dtLoginUsesDet(string UserName)
        {
            string sQuery = "";
            sQuery = "exec USP_dtLoginUsesDet'" + UserName + "'";
            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            return dt;
        }

        /// <summary>
        /// vLoc_Level is a double written into the text by concatenation: 2 becomes '2', and 1.5
        /// becomes '1.5' under a period-separator culture. The trailing '1' is the only thing that
        /// sets this method apart from Get_dtEmails_1, which sends '0'.
        /// </summary>
        public System.Data.DataTable Get_dtEmails(string JobNo, double vLoc_Level)
        {
            string sQuery = "";
            sQuery = "exec USP_dtEmails '" + JobNo + "','" + vLoc_Level + "','1'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            return dt;
        }

        /// <summary>
        /// Same as Get_dtEmails except for the trailing '0'.
        /// </summary>
        public System.Data.DataTable Get_dtEmails_1(string JobNo, double vLoc_Level)
        {
            string sQuery = "";
            sQuery = "exec USP_dtEmails '" + JobNo + "','" + vLoc_Level + "','0'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            return dt;
        }

        /// <summary>
        /// Validates a job-order number within one company.
        /// </summary>
        public System.Data.DataTable GetValid_JOB_ORDER_NO(string JOB_ORDER_NO, string Company_Code)
        {
            string squery = "exec USP_GET_JOB_ORDER_NO_NewPortal '" + JOB_ORDER_NO + "','" + Company_Code + "' ";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }

        // Cancel job order
        public System.Data.DataTable JobOrder_Cancel(string XML, string UserName, string CompanyCode, string BaseLocationCode)
        {
            // Cancels the job orders described in XML. Unlike the other writes in this class, no
            // copy goes to SaveRequestServices first.
            string squery = "exec Usp_JobOrder_Cancle '" + XML + "','" + UserName + "','" + CompanyCode + "','" + BaseLocationCode + "' ";
            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }

        #endregion

        #region BOND_ENTRY ↓

        // Select job order

        public System.Data.DataTable Get_JobOrderClose(string JobOrderNo, string FromDt, string ToDt, string CardType, string BRCD, string CompanyCode)
        {

            // Lists job orders open for closing, filtered by number, date range, card type, branch
            // and company.
            string sQuery = "exec usp_JobOrderCloseList_NewPortal '" + JobOrderNo + "','" + FromDt + "','" + ToDt + "','" + CardType + "','" + BRCD + "','" + CompanyCode + "' ";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            return dt;
        }


        /// <summary>
        /// Uses the same procedure as Get_TripFuelListForEntry; UpdClose takes the action-type slot
        /// and TripsheetFlag the trip-type slot.
        /// </summary>
        public System.Data.DataTable Get_VehicleIssueSlipQuery(string VSlipId, string FromDt, string ToDt, string UpdClose, string BRCD, string TripsheetFlag,
                                                                    string CompanyCode)
        {
            string sQuery = "exec usp_New_Trip_VehicleIssueList_ver2 '" + VSlipId + "','" + FromDt + "','" + ToDt + "','" + UpdClose + "','" + BRCD + "','" + TripsheetFlag + "','" + CompanyCode + "' ";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            return dt;
        }

        // Get issue slip
        public List<LANNEDOR_FLEET_VEHICLE_ISSUE> Get_IssueslipData(string TripSheetNo)
        {
            string sQuery = "";
            // Returns the issue slip of a trip sheet as vehicle-issue objects.
            sQuery = "exec USP_Get_IssueslipData '" + TripSheetNo + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);
            List<LANNEDOR_FLEET_VEHICLE_ISSUE> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_VEHICLE_ISSUE>(dt);

            return modelList;
        }

        // Get vehicle advance
        public List<LANNEDOR_TRIPSHEET_ADVEXP> Get_VehicleAdvanceData(string TripSheetNo)
        {
            string Query = "";
            // Returns the vehicle advances of a trip sheet as advance/expense objects.
            Query = "exec USP_VehicleAdvance '" + TripSheetNo + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<LANNEDOR_TRIPSHEET_ADVEXP> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_TRIPSHEET_ADVEXP>(dt);

            return modelList;
        }

        // Financial year
        public string FineYear(string Year)
        {
            String Query = "";
            // Calls the scalar function DBO.FINANCIAL_YEAR on the given text. A SELECT with no
            // FROM yields one row, so Rows[0][0] exists. A NULL result turns into an empty string,
            // because DBNull.ToString() returns "".
            Query = "SELECT DBO.FINANCIAL_YEAR('" + Year + "') AS FINANCIAL_YEAR";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            return dt.Rows[0][0].ToString();
        }

        #endregion

        // Get adv_acccode list
        public List<Account_Cash_Bank_Code> Get_adv_acccodeList(String Type, String Location)
        {
            // Returns the cash or bank account codes for a type and location.
            String Query = "exec USP_Get_Cash_Bank_Account '" + Type + "','" + Location + "'";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<Account_Cash_Bank_Code> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Account_Cash_Bank_Code>(dt);
            return modelList;
        }

        // Get active locations
        public List<ChgangeLoc> TopBranch()
        {
            // Builds Location as name, colon and code, e.g. North and BR01 give "North : BR01",
            // for active locations sorted by name. This method calls GetdatetablefromQuery rather
            // than GetDataTableFromSP.
            String Query = "select loccode as LocCode,locname+' : '+loccode as Location from lannedor_location where activeFlag='Y' order by locName";
            System.Data.DataTable dt = GF.GetdatetablefromQuery(Query);
            List<ChgangeLoc> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<ChgangeLoc>(dt);
            return modelList;
        }

        // Driver name dropdown
        public List<Lannedor_Master_General> Get_DriverList(String Search)
        {
            // The LIKE pattern wraps @p0 in % inside SQL, so the search matches anywhere in the
            // name and an empty search returns every active driver. Rows are shaped as
            // CodeId/CodeDesc, with the manual driver code as the id.
            String Query = "Select Manual_Driver_Code as CodeId,Driver_Name as CodeDesc from LANNEDOR_FLEET_DRIVERMST where ActiveFlag='Y' and Driver_Name like '%' + @p0 + '%' order by Driver_Name ";
            System.Data.DataTable dt = GF.GetdatetablefromQuery(Query, Search);
            List<Lannedor_Master_General> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);
            return modelList;
        }
        // Vehicle number dropdown
        public List<lannedor_VEHICLE_HDR> Get_VehicleList(String Search, String baselocation)
        {
            // Has no EXEC keyword, so the call must stay the first statement of the batch. The
            // third argument is fixed to '05', and the text goes to GetdatetablefromQuery.
            String Query = "USP_VALID_VEHICLE '" + Search + "','" + baselocation + "','05'";
            System.Data.DataTable dt = GF.GetdatetablefromQuery(Query);
            List<lannedor_VEHICLE_HDR> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_VEHICLE_HDR>(dt);
            return modelList;
        }
        
        // Job order view list
        public List<vm_JobTripViewPrint> Get_JobOrderViewPrintList(string TripSheetNo, string FromDate, string ToDate, string Status, string BaseCompanyCode)
        {
            // Lists job orders for view and print by number, date range, status and company.
            string Query = "exec usp_JobOrderViewPrintList '" + TripSheetNo + "','" + FromDate + "','" + ToDate + "','" + Status + "','" + BaseCompanyCode + "'";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<vm_JobTripViewPrint> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<vm_JobTripViewPrint>(dt);
            return modelList;
        }
        #region ROUTEMGT ↓
        /// <summary>
        /// Reads the route master list from the XML file under folderPath, creating the file from
        /// the database on first use. Once the file exists it is read without querying the table.
        /// Database changes reach this list only when AddEditTranRut rewrites the file or the file
        /// is removed.
        /// </summary>
        public List<lannedor_trip_rutmas> GetTripRutMstDetails()
        {
            string xmlFilePath = folderPath + "lannedor_trip_rutmas.xml";
            // When the file is missing, the whole table is read and serialized to it. The list is
            // always taken back from the file, so even the first call returns what was just
            // written, not modelList1 itself.
            if (!System.IO.File.Exists(xmlFilePath))
            {
                string sQuery = "select * from lannedor_trip_rutmas";
                System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);
                List<lannedor_trip_rutmas> modelList1 = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_trip_rutmas>(dt);
                GF.SerializeParams<lannedor_trip_rutmas>(modelList1, folderPath + "lannedor_trip_rutmas.xml");
            }

            List<lannedor_trip_rutmas> modelList = GF.DeserializeParams<lannedor_trip_rutmas>(folderPath + "lannedor_trip_rutmas.xml");

            return modelList;
        }

        /// <summary>
        /// Same file-backed cache as GetTripRutMstDetails, for route transactions in
        /// lannedor_trip_ruttran.xml.
        /// </summary>
        public List<lannedor_trip_ruttran> GetTripRutTranDetails()
        {
            string xmlFilePath = folderPath + "lannedor_trip_ruttran.xml";
            if (!System.IO.File.Exists(xmlFilePath))
            {
                string sQuery = "select * from lannedor_trip_ruttran";
                System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);
                List<lannedor_trip_ruttran> modelList1 = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_trip_ruttran>(dt);
                GF.SerializeParams<lannedor_trip_ruttran>(modelList1, folderPath + "lannedor_trip_ruttran.xml");
            }
            List<lannedor_trip_ruttran> modelList = GF.DeserializeParams<lannedor_trip_ruttran>(folderPath + "lannedor_trip_ruttran.xml");

            return modelList;
        }

        public System.Data.DataTable AddEditTranRut(string HdrXML, string XML, string Entry_EditFlag, string Finyear)
        {
            string sQuery = "exec [usp_InsertUpdate_lannedor_Trip_Rut] @p0,@p1,@p2,@p3";
            DataSet ds = GF.GetDataSetFromSP(sQuery, HdrXML, XML, Entry_EditFlag, Finyear);
            // Success means table 0 has a first row whose TranXaction column reads exactly "Done".
            // Tables 1 and 2 must then exist, and their rows overwrite the two XML files, becoming
            // the lists the get methods return. Any other outcome leaves the files untouched, and
            // table 0 is returned either way.
            if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
            {
                List<lannedor_trip_rutmas> rmodelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_trip_rutmas>(ds.Tables[1]);
                GF.SerializeParams<lannedor_trip_rutmas>(rmodelList, folderPath + "lannedor_trip_rutmas.xml");
                List<lannedor_trip_ruttran> rmodelList2 = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_trip_ruttran>(ds.Tables[2]);
                GF.SerializeParams<lannedor_trip_ruttran>(rmodelList2, folderPath + "lannedor_trip_ruttran.xml");
            }

            return ds.Tables[0];
        }

        #endregion

        #region ODOMETER_TYRE ↓
        /// <summary>
        /// Lists vehicles through USP_GetVEHICLEL as vehicle-header objects.
        /// </summary>
        public List<lannedor_VEHICLE_HDR> GetVEHICLEList()
        {
            string sQuery = "exec USP_GetVEHICLEL";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            List<lannedor_VEHICLE_HDR> Modellist = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_VEHICLE_HDR>(dt);
            return Modellist;
        }

        /// <summary>
        /// Returns the tyre odometer rows for one vehicle, using the vehicle-header type as the row
        /// model.
        /// </summary>
        public List<lannedor_VEHICLE_HDR> GetVEHICLE(string VehNo)
        {
            string sQuery = "exec usp_Tyre_Odometer_List '" + VehNo + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            List<lannedor_VEHICLE_HDR> Modellist = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_VEHICLE_HDR>(dt);
            return Modellist;
        }

        /// <summary>
        /// Returns the odometer reasons, again using the vehicle-header type as the row model.
        /// </summary>
        public List<lannedor_VEHICLE_HDR> GetOdometerResion()
        {
            string sQuery = "exec USP_TYRE_ODOMETER_REASON";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            List<lannedor_VEHICLE_HDR> Modellist = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_VEHICLE_HDR>(dt);
            return Modellist;
        }

        /// <summary>
        /// Returns the current-KM table for one vehicle.
        /// </summary>
        public DataTable GetVEHNOCUKM(string VehNo)
        {
            string sQuery = "exec USP_GetVEHOKM '" + VehNo + "'";

            return GF.GetDataTableFromSP(sQuery);
        }

        public DataTable TyreOdometersubmit(decimal Tran_No, int VEH_INTERNAL_NO, decimal Last_Km_Reading, decimal Odometer_Reading, string Odometer_Reading_Dt, string Odometer_Reason)
        {
            string sQuery = "exec USP_INS_UP_TYREODOMETER @p0, @p1,@p2,@p3,@p4,@p5";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery, Tran_No, VEH_INTERNAL_NO, Last_Km_Reading, Odometer_Reading, Odometer_Reading_Dt, Odometer_Reason);
            return dt;
        }
        #endregion

        #region VEHICLEPART ↓
        /// <summary>
        /// The column aliases Id, HeaderCode and Activeflag_YN reshape part rows to fit the
        /// code-type model.
        /// </summary>
        public List<LanneDor_Master_CodeTypes> GetVehiclePartList()
        {
            string sQuery = "select PartId as Id, PartName as HeaderCode,ActiveFlag as Activeflag_YN from LANNEDOR_FLEET_PARTMST";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            List<LanneDor_Master_CodeTypes> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LanneDor_Master_CodeTypes>(dt);

            return modelList;
        }

        /// <summary>
        /// Counts parts whose name equals CodeDesc after LTRIM/RTRIM in SQL, so " Axle " and "Axle"
        /// count as the same name. COUNT always yields one row, so the method returns "0" when
        /// nothing matches.
        /// </summary>
        public string CheckDuplicatePartName(string CodeDesc)
        {
            string sQuery = "SELECT COUNT(*) FROM LANNEDOR_FLEET_PARTMST WITH(NOLOCK) WHERE PartName=LTRIM(RTRIM('" + CodeDesc + "'))";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            return dt.Rows[0][0].ToString();
        }
        #endregion

        #region FUELCARD MASTER ↓

        /// <summary>
        /// Returns the fuel brands from sp_Fleet_Fuel_Get_FuelBrand as view models.
        /// </summary>
        public System.Collections.Generic.List<TorbeTra.ViewModels.FuelBrandModel> GetFuelBrandList()
        {
            string sQuery = "exec sp_Fleet_Fuel_Get_FuelBrand";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            System.Collections.Generic.List<TorbeTra.ViewModels.FuelBrandModel> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.FuelBrandModel>(dt);

            return modelList;
        }

        /// <summary>
        /// Returns the fuel types from sp_Fleet_Fuel_Get_Fuel_Types as general-master rows.
        /// </summary>
        public System.Collections.Generic.List<Lannedor_Master_General> GetFuelType()
        {
            string sQuery = "exec sp_Fleet_Fuel_Get_Fuel_Types";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            List<Lannedor_Master_General> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);

            return modelList;
        }

        /// <summary>
        /// Inserts a fuel brand and reports success only when the first cell of the first table is
        /// the text "1". A null DataSet, no tables, no rows or any other value all give false.
        /// </summary>
        public bool Fleet_Fuel_Insert_LANNEDOR_FLEET_FUELBRAND(int Fuel_Brand_ID, string Fuel_Brand_Name, string VendorCode, string Fuel_Type_ID, string Active_Flag)
        {
            bool IsTrue = false;
            string sQuery = "EXEC [sp_Fleet_Fuel_Insert_LANNEDOR_FLEET_FUELBRAND] @p0,@p1,@p2,@p3,@p4";

            DataSet ds = GF.GetDataSetFromSP(sQuery, Fuel_Brand_ID, Fuel_Brand_Name, VendorCode, Fuel_Type_ID, Active_Flag);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0].ToString() == "1")
            {
                IsTrue = true;
            }

            return IsTrue;
        }

        /// <summary>
        /// Applies the same success test as the insert: a first cell equal to "1", otherwise false.
        /// </summary>
        public bool Fleet_Fuel_Update_LANNEDOR_FLEET_FUELBRAND(int Fuel_Brand_ID, string Fuel_Brand_Name, string VendorCode, string Fuel_Type_ID, string Active_Flag)
        {
            bool IsTrue = false;
            string sQuery = "EXEC [sp_Fleet_Fuel_Update_LANNEDOR_FLEET_FUELBRAND] @p0,@p1,@p2,@p3,@p4";

            DataSet ds = GF.GetDataSetFromSP(sQuery, Fuel_Brand_ID, Fuel_Brand_Name, VendorCode, Fuel_Type_ID, Active_Flag);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0].ToString() == "1")
            {
                IsTrue = true;
            }

            return IsTrue;
        }

        /// <summary>
        /// Returns the fuel cards as view models.
        /// </summary>
        public System.Collections.Generic.List<TorbeTra.ViewModels.LANNEDOR_FLEET_FUELCARD> GetFuelCardList()
        {
            string sQuery = "exec sp_Fleet_Fuel_Get_FuelCard";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            System.Collections.Generic.List<TorbeTra.ViewModels.LANNEDOR_FLEET_FUELCARD> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.LANNEDOR_FLEET_FUELCARD>(dt);

            return modelList;
        }

        /// <summary>
        /// Lists the brands of one fuel type, aliased to Id/CodeDesc and sorted by name; an unknown
        /// type gives no rows.
        /// </summary>
        public System.Collections.Generic.List<Lannedor_Master_General> GetFuelBrandFromType(string Serach)
        {
            string sQuery = "Select Fuel_Brand_ID as Id, Fuel_Brand_Name as CodeDesc From LANNEDOR_FLEET_FUELBRAND Where Fuel_Type_ID = '" + Serach + "' Order By Fuel_Brand_Name";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            List<Lannedor_Master_General> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);

            return modelList;
        }

        /// <summary>
        /// Returns the fuel ledgers as account-info objects.
        /// </summary>
        public System.Collections.Generic.List<lannedor_acctinfo> GetAccountCode()
        {
            string sQuery = "exec sp_Fleet_Fuel_Get_Fuel_Ledger";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            System.Collections.Generic.List<lannedor_acctinfo> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_acctinfo>(dt);

            return modelList;
        }

        /// <summary>
        /// Returns the single group with the fixed group code, aliased to Acccode/Accdesc so it
        /// fits the account-info model.
        /// </summary>
        public List<lannedor_acctinfo> GetGroupCode()
        {
            string sQuery = "SELECT Groupcode AS Acccode , Groupdesc AS Accdesc FROM Lannedor_Groups WITH(NOLOCK) WHERE Groupcode='ASS029'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            System.Collections.Generic.List<lannedor_acctinfo> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_acctinfo>(dt);

            return modelList;
        }

        /// <summary>
        /// Inserts a fuel card, logging the statement under its procedure name first. The result is
        /// true only when the first cell is "1".
        /// </summary>
        public bool Fleet_Fuel_Insert_LANNEDOR_FLEET_FUELCARD(int Fuel_Card_ID, string Manual_Fuel_Card_No, string VendorCode, string Issue_Date, string Expiry_Date, string Vehicle_No, string Fuel_Type_ID, int Fuel_Brand_ID, string Active_Flag, string acccode)
        {
            bool IsTrue = false;
            string sQuery = "EXEC [sp_Fleet_Fuel_Insert_LANNEDOR_FLEET_FUELCARD_NewPortal] '" + Fuel_Card_ID + "','" + Manual_Fuel_Card_No + "','" + VendorCode + "','" + Issue_Date + "','" + Expiry_Date + "','" + Vehicle_No + "','" + Fuel_Type_ID + "','" + Fuel_Brand_ID + "','" + Active_Flag + "','" + acccode + "'";

            int j = GF.SaveRequestServices(sQuery.Replace("'", "''"), "Fleet_Fuel_Insert_LANNEDOR_FLEET_FUELCARD_NewPortal", "", "");
            DataSet ds = GF.GetDataSetFromSP(sQuery);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0].ToString() == "1")
            {
                IsTrue = true;
            }

            // Deletes lannedor_VEHICLE_HDR.xml in folderPath after every insert, whether or not it
            // succeeded. File.Delete raises no error when the file is absent.
            System.IO.File.Delete(folderPath + "lannedor_VEHICLE_HDR.xml");

            return IsTrue;
        }

        /// <summary>
        /// Updates a fuel card with the same ten values as the insert and the same "1" success
        /// test.
        /// </summary>
        public bool Fleet_Fuel_Update_LANNEDOR_FLEET_FUELCARD(int Fuel_Card_ID, string Manual_Fuel_Card_No, string VendorCode, string Issue_Date, string Expiry_Date, string Vehicle_No, string Fuel_Type_ID, int Fuel_Brand_ID, string Active_Flag, string acccode)
        {
            bool IsTrue = false;
            string sQuery = "EXEC [sp_Fleet_Fuel_Update_LANNEDOR_FLEET_FUELCARD] '" + Fuel_Card_ID + "','" + Manual_Fuel_Card_No + "','" + VendorCode + "','" + Issue_Date + "','" + Expiry_Date + "','" + Vehicle_No + "','" + Fuel_Type_ID + "','" + Fuel_Brand_ID + "','" + Active_Flag + "','" + acccode + "'";

            int j = GF.SaveRequestServices(sQuery.Replace("'", "''"), "Fleet_Fuel_Update_LANNEDOR_FLEET_FUELCARD", "", "");
            DataSet ds = GF.GetDataSetFromSP(sQuery);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0].ToString() == "1")
            {
                IsTrue = true;
            }

            // Removes the vehicle XML file in the same way as after an insert, regardless of the
            // result.
            System.IO.File.Delete(folderPath + "lannedor_VEHICLE_HDR.xml");

            return IsTrue;
        }
        #endregion

        #region CHECKLIST_MST ↓

        /// <summary>
        /// Calls the checklist master procedure with a single empty-string argument and maps every
        /// row.
        /// </summary>
        public System.Collections.Generic.List<TorbeTra.ViewModels.LANNEDOR_FLEET_CHECKLIST_MST> GetListOfCheckList()
        {
            string sQuery = "exec Usp_Fleet_CheckList_Master ''";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            System.Collections.Generic.List<TorbeTra.ViewModels.LANNEDOR_FLEET_CHECKLIST_MST> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.LANNEDOR_FLEET_CHECKLIST_MST>(dt);

            return modelList;
        }

        /// <summary>
        /// Returns the checklist categories as general-master rows.
        /// </summary>
        public System.Collections.Generic.List<Lannedor_Master_General> GetCheckList_Category()
        {
            string sQuery = "exec usp_CheckList_Category";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            System.Collections.Generic.List<Lannedor_Master_General> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);

            return modelList;
        }

        /// <summary>
        /// Returns the document names and codes offered for checklists.
        /// </summary>
        public System.Collections.Generic.List<Lannedor_Master_General> GetCheckList_Document()
        {
            string sQuery = "exec usp_DocumentNameCode";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            System.Collections.Generic.List<Lannedor_Master_General> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);

            return modelList;
        }

        public System.Data.DataTable AddCheckList(string chk_cat, string Chk_Desc, string Chk_Document_Shown, string ActiveFlag, string BaseUserName, string BaseLocationCode)
        {
            string sQuery = "exec USP_FLEET_INSERT_CHECKLIST_MST @p0,@p1,@p2,@p3,@p4,@p5 ";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery, chk_cat, Chk_Desc, Chk_Document_Shown, ActiveFlag, BaseUserName, BaseLocationCode);

            return dt;
        }

        public System.Data.DataTable EditCheckList(decimal chk_id, string chk_cat, string Chk_Desc, string Chk_Document_Shown, string ActiveFlag, string BaseUserName, string BaseCompanyCode)
        {
            string sQuery = "exec USP_FLEET_EDIT_CHECKLIST_MST @p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7 ";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery, chk_id, chk_cat, Chk_Desc, Chk_Document_Shown, ActiveFlag, BaseUserName, System.DateTime.Now, BaseCompanyCode);

            return dt;
        }

        #endregion

        #region DOCUMENT_Garage_TYPE_MST ↓

        /// <summary>
        /// Lists document types filtered by id and type text.
        /// </summary>
        public System.Collections.Generic.List<TorbeTra.ViewModels.LANNEDOR_FLEET_DOCU_TYPE_MST> GetDocumentTypeList(string DOCU_TYPE_ID, string DOCU_TYPE)
        {

            string sQuery = "exec usp_document_type_list '" + DOCU_TYPE_ID + "','" + DOCU_TYPE + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            System.Collections.Generic.List<TorbeTra.ViewModels.LANNEDOR_FLEET_DOCU_TYPE_MST> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.LANNEDOR_FLEET_DOCU_TYPE_MST>(dt);

            return modelList;
        }

        /// <summary>
        /// Returns the renewal authorities as general-master rows.
        /// </summary>
        public System.Collections.Generic.List<Lannedor_Master_General> GetRENEW_AUTH_ID()
        {
            string sQuery = "exec USP_RENEWAUCODE";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            System.Collections.Generic.List<Lannedor_Master_General> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);

            return modelList;
        }

        public System.Data.DataTable Insert_Docu_Type(string DOCU_TYPE, string DECS, string APPLICABLE_STATE, int RENEW_AUTH_ID, string COST_CAPTURED, string ACTIVE_FLAG)
        {
            string sQuery = "exec usp_Insert_Docu_Type '',@p0,@p1,@p2,@p3,@p4,@p5 ";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery, DOCU_TYPE, DECS, APPLICABLE_STATE, RENEW_AUTH_ID, COST_CAPTURED, ACTIVE_FLAG);
            return dt;
        }

        public System.Data.DataTable Update_Docu_Type(int DOCU_TYPE_ID, string DOCU_TYPE, string DECS, string APPLICABLE_STATE, int RENEW_AUTH_ID, string COST_CAPTURED, string ACTIVE_FLAG)
        {
            string sQuery = "UPDATE LANNEDOR_FLEET_DOCU_TYPE_MST SET DOCU_TYPE=@p0,DECS=@p1,APPLICABLE_STATE=@p2,RENEW_AUTH_ID=@p3,COST_CAPTURED=@p4,ACTIVE_FLAG=@p5 WHERE DOCU_TYPE_ID=@p6";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery, DOCU_TYPE, DECS, APPLICABLE_STATE, RENEW_AUTH_ID, COST_CAPTURED, ACTIVE_FLAG, DOCU_TYPE_ID);
            return dt;
        }
        #endregion

        #region FLEET TRIP ENTRY
        // Trip fuel list for entry
        public List<vw_FleetFuelList> GetTripFuelListForEntryList(string TripSheetNo, string FromDate, string ToDate, string TripActionType, string BaseLocationCode, string TripFTType, string BaseCompanyCode)
        {
            // Uses the same procedure and argument order as Get_TripFuelListForEntry, with the
            // rows mapped to vw_FleetFuelList.
            string squery = "exec usp_New_Trip_VehicleIssueList_ver2 '" + TripSheetNo + "','" + FromDate + "','" + ToDate + "','" + TripActionType + "','" + BaseLocationCode + "','" + TripFTType + "','" + BaseCompanyCode + "' ";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);
            List<vw_FleetFuelList> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<vw_FleetFuelList>(dt);
            return modelList;
        }

        public List<LANNEDOR_FLEET_VEHICLE_ISSUE> Get_DriverDetail(string TripSheetNo)
        {
            // Builds the driver detail of a trip sheet. TripSheetNo is used twice: in the AdvDate
            // subquery, which takes the most recently entered advance, and in the WHERE. Driver
            // fields come from scalar subqueries on Driver1 that must find at most one row. The r
            // and CF joins add no selected columns, yet each matching row in them repeats the
            // issue row.
            string squery = "SELECT v.VSlipNo,v.DIESEL_QTY_CF,v.DIESEL_AMT_CF,CONVERT(varchar, v.VSlipDt, 106) AS Vslipdate, CONVERT(varchar, v.END_DT_TM, 106) AS END_DT_TM, v.VehicleNo AS vehno, v.f_issue_startkm AS f_issue_startkm, v.f_closure_closekm as f_closure_closekm, v.f_issue_fill, (SELECT Driver_Name FROM LANNEDOR_FLEET_DRIVERMST WHERE (Driver_Id = v.Driver1)) AS DriverName, (SELECT License_No FROM LANNEDOR_FLEET_DRIVERMST WHERE (Driver_Id = v.Driver1)) AS License_No, (SELECT CONVERT(varchar, Valdity_dt, 106) AS Valdity_dt FROM LANNEDOR_FLEET_DRIVERMST WHERE (Driver_Id = v.Driver1)) AS Valditydt, v.Driver1, v.Custcode, v.Category, v.Market_Own, v.TripSheet_StartLoc, v.TripSheet_EndLoc, (SELECT CUSTNM FROM lannedor_CUSTHDR WHERE (CUSTCD = v.Custcode)) AS Custname, (Select Top 1 Convert(VarChar,AdvDate,106) from LANNEDOR_TRIPSHEET_ADVEXP Where TripSheetNo = '" + TripSheetNo + "' Order By EntryDt Desc) As AdvDate " +
                                " FROM LANNEDOR_FLEET_VEHICLE_ISSUE AS v LEFT OUTER JOIN\tLANNEDOR_FLEET_VEHICLE_REQUEST AS r ON v.VSlipNo = r.VSlipId left outer join LANNEDOR_FLEET_VEHICLE_CARRY_FORWARD as CF on CF.Tripsheetno = V.VSlipNo WHERE (1 = 1) AND (v.VSlipNo = '" + TripSheetNo + "')";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);
            List<LANNEDOR_FLEET_VEHICLE_ISSUE> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_VEHICLE_ISSUE>(dt);

            return modelList;
        }
        #endregion

        #region DRIVERMST ↓

        public System.Collections.Generic.List<LANNEDOR_FLEET_DRIVERMST> GetDriverMstDetails()
        {
            // Reads every driver master row.
            string sQuery = "SELECT * FROM LANNEDOR_FLEET_DRIVERMST";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);
            System.Collections.Generic.List<LANNEDOR_FLEET_DRIVERMST> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_DRIVERMST>(dt);

            return modelList;
        }

        public System.Collections.Generic.List<LANNEDOR_FLEET_DRIVER_DOCDET> GetDriverDetDetails()
        {
            // Reads every driver document row.
            string sQuery = "SELECT * FROM LANNEDOR_FLEET_DRIVER_DOCDET";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);
            System.Collections.Generic.List<LANNEDOR_FLEET_DRIVER_DOCDET> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_DRIVER_DOCDET>(dt);

            return modelList;
        }

        // Max driver id
        public string GetMaxDriverCode()
        {
            // MAX over an empty table gives NULL, which ToString turns into "", so an empty table
            // returns an empty string rather than an error.
            string Query = "select max(Driver_Id) from LANNEDOR_FLEET_DRIVERMST";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);

            return dt.Rows[0][0].ToString();
        }

        /// <summary>
        /// Looks up a file name for an id; a null FileName becomes "" before the text is built.
        /// </summary>
        public DataTable GetFileName(int Id, string FileName)
        {
            if (FileName == null)
            {
                FileName = "";
            }
            string Query = "EXEC usp_Get_FileName '" + Id + "','" + FileName + "'";

            return GF.GetDataTableFromSP(Query);
        }

        // Insert or update driver
        public DataTable AddEditDriver(DriverViewModel DVM, string[] array)
        {
            // Flag is "I" when Driver_Id is 0 and "U" for any other id, including a negative one.
            string Flag = "I";

            if (DVM.WFDM.Driver_Id != 0)
            {
                Flag = "U";
            }

            String Query = "";
            // This literal form is only the logged copy; the statement that runs is the
            // placeholder form below. Both must carry the same 55 values in the same order.
            Query = "EXEC usp_Driver_InsertUpdate" +
                "'" + DVM.WFDM.Driver_Id + "','" + Flag + "','" + DVM.WFDM.Driver_Name + "','" + DVM.WFDM.Manual_Driver_Code + "','" + DVM.WFDM.DFather_Name + "','" + DVM.WFDM.VEHNO + "','" + DVM.WFDM.License_No + "'," +
                "'" + GF.FormateDate(DVM.WFDM.Valdity_dt) + "','" + DVM.WFDM.ActiveFlag + "','" + DVM.WFDM.Issue_By_RTO + "','" + DVM.WFDM.Name_Of_bank + "','" + DVM.WFDM.Bank_AC_Number + "','" + DVM.WFDM.IFSC_Code + "'," +
                "'" + DVM.WFDM.Driver_Location + "','" + DVM.WFDM.Mobileno + "','" + DVM.WFDM.P_Address + "','" + DVM.WFDM.P_City + "','" + DVM.WFDM.P_Pincode + "','" + DVM.WFDM.C_Address + "','" + DVM.WFDM.C_City + "','" + DVM.WFDM.C_Pincode + "','" + DVM.WFDM.D_category + "','" + GF.FormateDate(DVM.WFDM.D_DOB) + "'," +

                "'" + DVM.WFDM.D_Ethnicity_Id + "','" + GF.FormateDate(DVM.WFDM.D_Lic_Initial_Issuance_Date) + "','" + GF.FormateDate(DVM.WFDM.D_Lic_Current_Issuance_Date) + "','" + DVM.WFDDD.License_Verified + "','" + DVM.WFDDD.Address_Verified + "','" + GF.FormateDate(DVM.WFDDD.License_Verified_Dt) + "','" + array[10] + "','" + DVM.WFDDD.Electricity_Bill_YN + "','" + array[0] + "','" + DVM.WFDDD.Telephone_Bill_YN + "'," +
                "'" + array[1] + "','" + DVM.WFDDD.BankAcc_YN + "','" + array[2] + "','" + DVM.WFDDD.Passport_YN + "','" + array[3] + "','" + DVM.WFDDD.Rationcard_YN + "','" + array[4] + "','" + DVM.WFDDD.ID_Passport_YN + "','" + array[6] + "','" + DVM.WFDDD.Driving_lic_YN + "'," +
                "'" + array[7] + "','" + DVM.WFDDD.VoterId_YN + "','" + array[8] + "','" + DVM.WFDDD.PAN_YN + "','" + array[9] + "','" + DVM.WFDM.Guarantor_Name + "','" + DVM.WFDDD.Thumb_Impression_YN + "','" + array[11] + "','" + DVM.WFDDD.Driver_Registration_Form_YN + "','" + array[5] + "','" + DVM.WFDM.EntryBy + "','" + DVM.WFDM.UpdatedBy + "'," +
                "''";
            // Logged under AddEditDriver before the driver is saved.
            int j = GF.SaveRequestServices(Query.Replace("'", "''"), "AddEditDriver", "", "");
            // @p0–@p54 take the 55 values in list order, followed by a fixed empty string. array
            // is indexed up to 11, so it needs at least twelve elements, or
            // IndexOutOfRangeException is thrown while the logged text is built, before anything
            // runs. Its slots appear in the order 10, 0–4, 6–9, 11, 5; for example, array[0]
            // follows Electricity_Bill_YN and array[5] follows Driver_Registration_Form_YN.
            return GF.GetDataTableFromSP("EXEC usp_Driver_InsertUpdate @p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16,@p17,@p18,@p19,@p20,@p21,@p22,@p23,@p24,@p25,@p26,@p27," +
                "@p28,@p29,@p30,@p31,@p32,@p33,@p34,@p35,@p36,@p37,@p38,@p39,@p40,@p41,@p42,@p43,@p44,@p45,@p46,@p47,@p48,@p49,@p50,@p51,@p52,@p53,@p54,''",
                DVM.WFDM.Driver_Id, Flag, DVM.WFDM.Driver_Name, DVM.WFDM.Manual_Driver_Code, DVM.WFDM.DFather_Name, DVM.WFDM.VEHNO, DVM.WFDM.License_No,
                GF.FormateDate(DVM.WFDM.Valdity_dt), DVM.WFDM.ActiveFlag, DVM.WFDM.Issue_By_RTO, DVM.WFDM.Name_Of_bank, DVM.WFDM.Bank_AC_Number, DVM.WFDM.IFSC_Code,
                DVM.WFDM.Driver_Location, DVM.WFDM.Mobileno, DVM.WFDM.P_Address, DVM.WFDM.P_City, DVM.WFDM.P_Pincode, DVM.WFDM.C_Address, DVM.WFDM.C_City, DVM.WFDM.C_Pincode, DVM.WFDM.D_category, GF.FormateDate(DVM.WFDM.D_DOB),
                DVM.WFDM.D_Ethnicity_Id, GF.FormateDate(DVM.WFDM.D_Lic_Initial_Issuance_Date), GF.FormateDate(DVM.WFDM.D_Lic_Current_Issuance_Date), DVM.WFDDD.License_Verified, DVM.WFDDD.Address_Verified, GF.FormateDate(DVM.WFDDD.License_Verified_Dt), array[10], DVM.WFDDD.Electricity_Bill_YN, array[0], DVM.WFDDD.Telephone_Bill_YN,
                array[1], DVM.WFDDD.BankAcc_YN, array[2], DVM.WFDDD.Passport_YN, array[3], DVM.WFDDD.Rationcard_YN, array[4], DVM.WFDDD.ID_Passport_YN, array[6], DVM.WFDDD.Driving_lic_YN,
                array[7], DVM.WFDDD.VoterId_YN, array[8], DVM.WFDDD.PAN_YN, array[9], DVM.WFDM.Guarantor_Name, DVM.WFDDD.Thumb_Impression_YN, array[11], DVM.WFDDD.Driver_Registration_Form_YN, array[5], DVM.WFDM.EntryBy, DVM.WFDM.UpdatedBy);
        }
        #endregion

        #region ENROUTEEXP ↓

        /// <summary>
        /// Has no EXEC and no space before the first quote; the call runs because it opens the
        /// batch.
        /// </summary>
        public List<vw_TRIPROUTEEXP_VIEW> GetTripRutExpenceDetails(string Id, string RutCD)
        {
            string Query = "usp_TRIPROUTEEXP_VIEW'" + Id + "','" + RutCD + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);

            List<vw_TRIPROUTEEXP_VIEW> Modellist = TorbeTra.Classes.DataRowToObject.CreateListFromTable<vw_TRIPROUTEEXP_VIEW>(dt);
            return Modellist;
        }

        // Trip expense master
        public List<Lannedor_Trip_Expense_Master> GetTripRutExpence()
        {
            // Returns the trip expense master rows from USP_FUELEXP.
            string Query = "EXEC USP_FUELEXP";

            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);

            List<Lannedor_Trip_Expense_Master> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Trip_Expense_Master>(dt);

            return modelList;
        }

        /// <summary>
        /// Inserts or updates a route expense. An empty string fills the fourth slot and another
        /// ends the list. STDRate is written by concatenation and keeps its scale, so 12.50m gives
        /// '12.50' under a period-separator culture.
        /// </summary>
        public System.Data.DataTable AddEditTripRutExpence(int ID, string RutExpCD, string RutCD, string VT, string FEC, decimal STDRate, string Flag, string Username)
        {
            String Query = "";
            Query = "exec USP_TripRouteExp_InsUp '" + ID + "'," +
                     "'" + RutExpCD + "','" + RutCD + "','','" + VT + "','" + FEC + "'," +
                     "'" + STDRate + "','" + Flag + "','" + Username + "',''";
            return GF.GetDataTableFromSP(Query);
        }

        public string CheckDuplicateFuelTypeCode(string RutCD, string VT, string FEC)
        {
            // VT is written with one space on each side inside its quotes, so "TR" becomes ' TR ',
            // and the first argument is empty. The first cell comes back as text, and an empty
            // result throws IndexOutOfRangeException.
            string csQry = "exec usp_Check_FuelType_Code '','" + RutCD + "',' " + VT + " ','" + FEC + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(csQry);

            return dt.Rows[0][0].ToString();
        }
        #endregion

        #region TRIP ENROUTE EXPENSE ENTRY ↓
        // Insert enroute expense
        public System.Data.DataTable AddInsert_EnroutExpance(string XML, string mBranchCode, string mTripSheetNo, string mFinYear, string mYearVal, string BaseCompanyCode,
                string Username)
        {
            // Inserts enroute expenses. The logged copy is the literal form, while the run uses
            // @p0–@p6 with the same seven values in the same order.
            string Query = "";
            Query = "exec USP_Insert_EnroutExpance '" + XML + "','" + mBranchCode + "','" + mTripSheetNo + "','" + mFinYear + "','" + mYearVal + "','" + BaseCompanyCode + "','" + Username + "'";
            int j = GF.SaveRequestServices(Query.Replace("'", "''"), "AddInsert_EnroutExpance", "", "");
            return GF.GetDataTableFromSP("exec USP_Insert_EnroutExpance @p0,@p1,@p2,@p3,@p4,@p5,@p6", XML, mBranchCode, mTripSheetNo, mFinYear, mYearVal, BaseCompanyCode, Username);
        }
        #endregion

        #region ROUTEEXP
        public DataTable GetTripRutFuelDetails(string Id)
        {
            // Returns the average diesel-rate rows for one route code.
            string Query = "SELECT AvgDieselRateId,AvgDieselRate FROM Lannedor_Fleet_AvgDieselRate WHERE ROUTE_CODE='" + Id + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            return dt;
        }

        public DataTable AddEditDieselRate(int RateId, string route_code, decimal RutCharge, string UserName)
        {
            string Query = "";
            // A RateId of 0 selects the insert procedure with charge, user and route; any other id
            // selects the update with id, charge and user, so the route code is not sent on
            // update. Neither uses EXEC, so each relies on being the batch's first statement.
            if (RateId == 0)
            {
                Query = "Usp_Insert_Lannedor_Fleet_AvgDieselRate'" + RutCharge + "','" + UserName + "','" + route_code + "'";
            }
            else
            {
                Query = "Usp_Update_Lannedor_Fleet_AvgDieselRate'" + RateId + "','" + RutCharge + "','" + UserName + "'";
            }

            return GF.GetDataTableFromSP(Query);
        }

        public DataTable AddEditTripRouteFuelExp(int ID, string RutExpCD, string RutCD, string VT, decimal KMPL, string Flag, string Username)
        {
            // Inserts or updates the fuel expense for a route and vehicle type. KMPL is
            // concatenated with its scale kept, e.g. 4.5m gives '4.5'.
            string Query = "USP_TripRouteFuelExp_InsUp'" + ID + "','" + RutExpCD + "','" + RutCD + "','" + VT + "','" + KMPL + "','" + Flag + "','" + Username + "'";

            return GF.GetDataTableFromSP(Query);
        }

        public List<vw_TRIPROUTEFuelEXP_VIEW> GetTripRutFuelExpenceDetails(string Id, string RutCD)
        {
            // Returns the fuel-expense view rows for an id and route.
            string Query = "usp_TRIPROUTEFuelEXP_VIEW'" + Id + "','" + RutCD + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);

            List<vw_TRIPROUTEFuelEXP_VIEW> Modellist = TorbeTra.Classes.DataRowToObject.CreateListFromTable<vw_TRIPROUTEFuelEXP_VIEW>(dt);
            return Modellist;
        }

        public string CheckDuplicateVehicleTypeCode(string Id, string RutCD, string VT)
        {
            // RutCD is padded with one space on each side inside its quotes, so "R1" becomes ' R1
            // '. The method returns the first cell and throws IndexOutOfRangeException on an empty
            // result.
            string csQry = "exec usp_Check_VehicleType_Code_Fuel_Exp '" + Id + "',' " + RutCD + " ','" + VT + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(csQry);

            return dt.Rows[0][0].ToString();
        }

        #endregion

        #region DOCUMENT_ENTRY ↓

        // Document type list
        public List<LANNEDOR_FLEET_DOCUMENT_DET> GetDOCUTYPE_LIS()
        {
            // Returns the document types for document entry.
            string Query = "exec USP_DOCUTYPE_LIST";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<LANNEDOR_FLEET_DOCUMENT_DET> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_DOCUMENT_DET>(dt);

            return modelList;
        }
        // Document management state list

        public List<LANNEDOR_FLEET_DOCUMENT_DET> GetDOCMGT_STATE()
        {
            // Returns the document-management states in the document-detail model.
            string Query = "exec USP_DOCMGT_STATE";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<LANNEDOR_FLEET_DOCUMENT_DET> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_DOCUMENT_DET>(dt);

            return modelList;
        }

        public System.Data.DataTable DocumentEntrysubmit(string RENEWAL_AUTU_NAME, string DOCUMENT_NO, DateTime START_DT, DateTime EXPRITY_DT, decimal REMINDER_IN_DAYS, string APPLICABLE_STATE, string DOCU_COST,
                                string REMARKS, string FILENAME, string BaseUserName, string ENTER_BY, int vehicleno, string Flag, int DOCU_TYPE_ID, int DOCU_ID)
        {
            // Inserts or updates a vehicle document, with fifteen values as @p0–@p14 in parameter
            // order. START_DT and EXPRITY_DT are passed as DateTime values.
            string squery = "exec usp_LANNEDOR_FLEET_DOCUMENT_DET_Insert_NewPortal @p0, @p1,@p2,@p3,@p4,@p5, @p6,@p7,@p8,@p9,@p10,@p11, @p12,@p13,@p14";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery, RENEWAL_AUTU_NAME, DOCUMENT_NO, START_DT, EXPRITY_DT, REMINDER_IN_DAYS, APPLICABLE_STATE, DOCU_COST, REMARKS, FILENAME, BaseUserName, ENTER_BY, vehicleno, Flag, DOCU_TYPE_ID, DOCU_ID);
            return dt;
        }
        #endregion

        #region DOCUMENT_VIEW ↓
        
        /// <summary>
        /// Returns the active vehicles in the document-detail model.
        /// </summary>
        public List<LANNEDOR_FLEET_DOCUMENT_DET> GetVehicle_Active()
        {
            string Query = "exec USP_Vehicle_Active";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<LANNEDOR_FLEET_DOCUMENT_DET> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_DOCUMENT_DET>(dt);

            return modelList;
        }
        /// <summary>
        /// Returns the inactive vehicles in the same model.
        /// </summary>
        public List<LANNEDOR_FLEET_DOCUMENT_DET> GetVehicle_InActive()
        {
            string Query = "exec USP_Vehicle_InActive";

            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<LANNEDOR_FLEET_DOCUMENT_DET> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_DOCUMENT_DET>(dt);

            return modelList;
        }
        public List<LANNEDOR_FLEET_DOCUMENT_DET> GetEditDocumentEntryList(int VEHNO, int TypeId)
        {
            // Both ints are written inside quotes, e.g. 12 and 3 give '12', '3'.
            string Query = "exec USP_VEHICLE_WISE_DOC_bkp'" + VEHNO + "', '" + TypeId + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<LANNEDOR_FLEET_DOCUMENT_DET> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_DOCUMENT_DET>(dt);

            return modelList;
        }
        public List<LANNEDOR_FLEET_DOCUMENT_DET> DocumentDetailLIST(int VEHNOActive, int DOC_TYPE_ID)
        {
            // Sends an empty string where GetEditDocumentEntryList sends the type id.
            string Query = "exec USP_VEHICLE_WISE_DOC_bkp'" + VEHNOActive + "', ''";

            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<LANNEDOR_FLEET_DOCUMENT_DET> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_DOCUMENT_DET>(dt);

            return modelList;
        }
        public List<LANNEDOR_FLEET_DOCUMENT_DET> DocumentDetailLISTAll()
        {
            // Returns the USP_GetVEHNOALL_LIST rows in the document-detail model.
            string Query = "exec USP_GetVEHNOALL_LIST";

            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<LANNEDOR_FLEET_DOCUMENT_DET> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_DOCUMENT_DET>(dt);

            return modelList;
        }
        #endregion

        #region TyreEntryRemoval ↓

        public System.Data.DataTable GetTyreRemovalDetail(string Id)
        {
            // The CASE turns a NULL Tyre_Attached into '0', so a vehicle with nothing recorded
            // reads as zero. An unknown vehicle gives no row.
            string Query = "select VEHNO ,Tyre_Attached=(case  when Tyre_Attached is null then '0'  else Tyre_Attached end)  from lannedor_VEHICLE_HDR where VEHNO='" + Id + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);

            return dt;
        }
        // Tyre removal list
        public List<VW_TyreDetails_New> GetTyreRemovalList(string Id)
        {
            // Returns the tyre rows of one vehicle for removal.
            string Query = "EXEC USP_Get_TyreDetail_VehicleWIse_New_bkp'" + Id + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<VW_TyreDetails_New> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<VW_TyreDetails_New>(dt);
            return modelList;
        }

        // Tyre removal list for home
        public List<VW_TyreDetails_New> GetTyreRemovalListForHome(string Id)
        {
            // Same shape as GetTyreRemovalList, read from the _ForHome procedure.
            string Query = "EXEC USP_Get_TyreDetail_VehicleWIse_New_bkp_ForHome'" + Id + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<VW_TyreDetails_New> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<VW_TyreDetails_New>(dt);
            return modelList;
        }
        /// <summary>
        /// Dismounts a tyre through the same procedure UpdateDismountTyre uses. Here RemovalDt is a
        /// DateTime that concatenation writes in the current culture's default format, whereas
        /// UpdateDismountTyre takes the date as text.
        /// </summary>
        public System.Data.DataTable EditTyreRemoval(string TrucNo, decimal Removal_KM, string TYRE_ID, string UserName, decimal Distance, decimal Per_KM_Cost, string LocCode, DateTime RemovalDt, decimal LifeOfTyre)
        {
            string Query = "EXEC USP_UpdateDismountTyreDtl_New_NewPortal'" + TrucNo + "','" + Removal_KM + "','" + TYRE_ID + "','" + UserName + "','" + Distance + "','" + Per_KM_Cost + "','" + LocCode + "','" + RemovalDt + "','" + LifeOfTyre + "'";

            int i = GF.SaveRequestServices(Query.Replace("'", "''"), "EditTyreRemoval", "", "");
            // Runs after the log call, with the same text.
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);

            return dt;
        }
        #endregion

        #region TyreInterchange ↓
        /// <summary>
        /// Returns the tyre models fitted on one truck.
        /// </summary>
        public List<TyreDetail> GetTyreDetailByTruck(String Id)
        {
            string Query = "EXEC USP_GetTyreModel_VH_Wise_NewPortal'" + Id + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<TyreDetail> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TyreDetail>(dt);
            return modelList;
        }

        /// <summary>
        /// Moves a tyre from VEHNO to NEWVEHNO at odometer reading ODO; the statement is logged
        /// under EditTyreInterchange before it runs.
        /// </summary>
        public System.Data.DataTable EditTyreInterchange(string TyreId, string VEHNO, string NEWVEHNO, decimal ODO, string CmpCode, string UserName)
        {
            string Query = "EXEC USP_INTERCHANGE_TYRE_NewPortal'" + TyreId + "','" + VEHNO + "','" + NEWVEHNO + "','" + ODO + "','" + CmpCode + "','" + UserName + "'";

            int i = GF.SaveRequestServices(Query.Replace("'", "''"), "EditTyreInterchange", "", "");
            return GF.GetDataTableFromSP(Query);
        }

        public List<lannedor_VEHICLE_HDR> GetVehicleBasedonTyreSize(string VehicleNo)
        {
            // @p0 is used twice: the subquery reads that vehicle's tyre size, and NOT IN removes
            // the vehicle itself, leaving other active vehicles of the same size. An unknown
            // vehicle makes the subquery NULL, which equals nothing, so the list is empty. If
            // VEHNO occurred twice, the subquery would return two rows and SQL Server would raise
            // an error.
            string Query = "SELECT * FROM lannedor_VEHICLE_HDR A WHERE A.TyreSize = (SELECT B.TyreSize FROM lannedor_VEHICLE_HDR B WHERE B.VEHNO = @p0) and A.VEHNO NOT IN (@p0) AND A. ACTIVEFLAG='Y'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(Query, VehicleNo);
            List<lannedor_VEHICLE_HDR> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_VEHICLE_HDR>(dt);
            return modelList;
        }
        #endregion

        #region TyreUpdateRemoval ↓
        public List<VW_TyreDetails_New> GetTyreDetailVehicleWIse(string CheckVhNo)
        {
            // Returns the tyre rows of one vehicle for update or removal.
            string Query = "exec USP_Get_TyreDetail_VehicleWIse_New'" + CheckVhNo + "'";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<VW_TyreDetails_New> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<VW_TyreDetails_New>(dt);
            return modelList;
        }

        public List<VW_TyreDetails_New> GetTyreDetailBranchWIse(string BaseLocation)
        {
            // Returns the tyre rows of one branch.
            string Query = "exec USP_Get_TyreDetail_BranchWIse_NEW_NewPortal'" + BaseLocation + "'";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<VW_TyreDetails_New> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<VW_TyreDetails_New>(dt);
            return modelList;
        }

        public List<VW_TyreDetails_New> GetTyreDetailBranchWIseBasedonVehicle(string BaseLocation, string VehicelNo)
        {
            // Returns the tyre rows of one branch, narrowed to one vehicle.
            string Query = "exec USP_Get_TyreDetail_BranchWIse_BasedonVehicle_NEW_NewPortal'" + BaseLocation + "','" + VehicelNo + "'";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<VW_TyreDetails_New> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<VW_TyreDetails_New>(dt);
            return modelList;
        }

        /// <summary>
        /// Dismounts a tyre with the date as text; the statement is logged under
        /// UpdateDismountTyre, then run. The decimals use default ToString, e.g. 1200.5m gives
        /// '1200.5'.
        /// </summary>
        public System.Data.DataTable UpdateDismountTyre(string CheckVhNo, decimal RemovalKM, string TYRE_ID, string BaseUserName, decimal DistanceCovered, decimal PerKMCost, string BaseLocationCode, string ChkDate, decimal LifeOfTyre)
        {
            string Query = "exec USP_UpdateDismountTyreDtl_New_NewPortal '" + CheckVhNo + "','" + RemovalKM + "','" + TYRE_ID + "','" + BaseUserName + "','" + DistanceCovered + "','" + PerKMCost + "','" + BaseLocationCode + "','" + ChkDate + "','" + LifeOfTyre + "'";

            int i = GF.SaveRequestServices(Query.Replace("'", "''"), "UpdateDismountTyre", "", "");
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);

            return dt;
        }

        /// <summary>
        /// Updates a tyre record; the date is the second argument here and RemovalKM the third.
        /// </summary>
        public System.Data.DataTable UpdateTyre(string CheckVhNo, string ChkDate, decimal RemovalKM, string TYRE_ID, string BaseUserName, string BaseLocationCode, decimal LifeOfTyre)
        {
            string Query = "exec USP_UpdateTyreDtl_NewPortal '" + CheckVhNo + "','" + ChkDate + "','" + RemovalKM + "','" + TYRE_ID + "','" + BaseUserName + "','" + BaseLocationCode + "','" + LifeOfTyre + "'";

            int i = GF.SaveRequestServices(Query.Replace("'", "''"), "UpdateTyre", "", "");
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);

            return dt;
        }

        /// <summary>
        /// Checks the fitment time for a truck.
        /// </summary>
        public System.Data.DataTable GetValid_Fitment(string TruckNo)
        {
            string squery = "exec USP_CHEAKFITMENTTIME '" + TruckNo + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(squery);

            return dt;
        }
        #endregion

        #region TyreInternalCable ↓
        public List<LANNEDOR_FLEET_TYREMST_HISTORY> GetOldTyreList()
        {
            // Lists old tyres through the history procedure.
            string Query = "exec  USP_OldTyre_List_NEW_NewPortal";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<LANNEDOR_FLEET_TYREMST_HISTORY> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_TYREMST_HISTORY>(dt);
            return modelList;
        }

        /// <summary>
        /// Sends the fixed values 'I' and 'INTERNAL' in the second and third slots, with tyre,
        /// user, location and remaining life around them. The statement is logged before it runs.
        /// </summary>
        public System.Data.DataTable Internalsubmit(string TYRE_ID, string Suffix, string Actions, string UserName, string BaseLocation, decimal LifeofTyreRemaining)
        {
            string Query = "exec  USP_UpdateOldTyreDtl_New_NewPortal'" + TYRE_ID + "','I','INTERNAL','" + UserName + "','" + BaseLocation + "','" + LifeofTyreRemaining + "'";

            int i = GF.SaveRequestServices(Query.Replace("'", "''"), "Internalsubmit", "", "");
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);

            return dt;
        }
        #endregion

        #region TyreClaimRemoldSale ↓

        public List<LANNEDOR_FLEET_TYREMST_HISTORY> GetTyresListClaim(string TYRE_ID)
        {
            // Returns the tyre history rows for claims for one tyre id.
            string Query = "exec  USP_TyresList_Claim_NewPortal '" + TYRE_ID + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<LANNEDOR_FLEET_TYREMST_HISTORY> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_TYREMST_HISTORY>(dt);

            return modelList;
        }

        public List<LANNEDOR_FLEET_TYREMST_HISTORY> GetTyresListRemold(string TYRE_ID)
        {
            // Returns the tyre history rows for remold for one tyre id.
            string Query = "exec  USP_TyresList_Remold_NewPortal '" + TYRE_ID + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<LANNEDOR_FLEET_TYREMST_HISTORY> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_TYREMST_HISTORY>(dt);

            return modelList;
        }

        public List<LANNEDOR_FLEET_TYREMST_HISTORY> GetTyresListSale(string TYRE_ID)
        {
            // Returns the tyre history rows for sale for one tyre id.
            string Query = "exec  USP_TyresList_Sale_NewPortal '" + TYRE_ID + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<LANNEDOR_FLEET_TYREMST_HISTORY> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_TYREMST_HISTORY>(dt);

            return modelList;
        }

        /// <summary>
        /// Records a tyre claim with the fixed values 'Pending', 'CLAIM', 'N' and 'c' placed
        /// between the caller's values.
        /// </summary>
        public System.Data.DataTable Claimsubmit(string TYRE_ID, string CLAIM_REMOLD_SALE_ID, string ClaimDT, string BaseLocationCode, string VENDORCODE, string TYRE_STATUS, string ACTIONS, decimal CLAIM_AMT, string Remark, string TYRE_ACTIVEFLAG, string Suffix, decimal Dist_Covered, string BaseUserName)
        {
            // This literal form is only logged; the run below writes the same fixed literals into
            // its text and uses @p0–@p8 for the nine caller values, so both must keep the same
            // positions.
            string Query = "exec USP_TYRE_CLAIM_UPDATE_NewPortal '" + TYRE_ID + "', '" + CLAIM_REMOLD_SALE_ID + "','" + ClaimDT + "','" + BaseLocationCode + "','" + VENDORCODE + "','Pending','CLAIM','" + CLAIM_AMT + "', '" + Remark + "','N','c','" + Dist_Covered + "','" + BaseUserName + "'";
            int i = GF.SaveRequestServices(Query.Replace("'", "''"), "Claimsubmit", "", "");
            System.Data.DataTable dt = GF.GetDataTableFromSP("exec USP_TYRE_CLAIM_UPDATE_NewPortal @p0, @p1,@p2,@p3,@p4,'Pending','CLAIM',@p5, @p6,'N','c',@p7,@p8", TYRE_ID, CLAIM_REMOLD_SALE_ID, ClaimDT, BaseLocationCode, VENDORCODE, CLAIM_AMT, Remark, Dist_Covered, BaseUserName);

            return dt;
        }

        public System.Data.DataTable TyreRemoldsubmit(string TYRE_ID, string CLAIM_REMOLD_SALE_ID, string ClaimDT, string BaseLocationCode, string VENDORCODE, string TYRE_STATUS, string ACTIONS, string Suffix, decimal Dist_Covered, string BaseUserName)
        {
            // Records a remold with 'Pending', 'REMOLD' and 'R' fixed after the vendor code; the
            // same text is logged and run.
            string Query = "exec USP_TYRE_REMOLD_UPDATE_NewPortal '" + TYRE_ID + "', '" + CLAIM_REMOLD_SALE_ID + "','" + ClaimDT + "','" + BaseLocationCode + "','" + VENDORCODE + "','Pending','REMOLD','R'," +
                "'" + Dist_Covered + "','" + BaseUserName + "'";
            int i = GF.SaveRequestServices(Query.Replace("'", "''"), "TyreRemoldsubmit", "", "");
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);

            return dt;
        }

        public System.Data.DataTable TyreSalesubmit(string TYRE_ID, string CLAIM_REMOLD_SALE_ID, string VENDORCODE, string TYRE_STATUS, decimal SALE_AMT, string MobileNo, string BaseLocationCode,
                                    string PaymentMode, string CashLedger, string ChequeNo, DateTime ChequeDate, decimal ChequeAmount, decimal CashAmount, string Accode, string BankLedger, decimal PayAmount, string BaseUserName)
        {
            // Records a tyre sale and its payment with 'SALE' fixed in the fourth slot. ChequeDate
            // is a DateTime written by concatenation in the current culture's default format.
            string Query = "exec USP_TyreSale_Payment_NewPortal '" + TYRE_ID + "', '" + CLAIM_REMOLD_SALE_ID + "','" + VENDORCODE + "','SALE','" + SALE_AMT + "','" + MobileNo + "','" + BaseLocationCode + "','" + PaymentMode + "','" + CashLedger + "','"
                        + ChequeNo + "','" + ChequeDate + "','" + ChequeAmount + "','" + CashAmount + "','" + Accode + "','" + BankLedger + "','" + PayAmount + "','" + BaseUserName + "'";

            int i = GF.SaveRequestServices(Query.Replace("'", "''"), "TyreSalesubmit", "", "");

            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);

            return dt;
        }
        #endregion

        #region VehicleTyreMgmt_Remold_Payment ↓

        public List<UpdateRemoldTyreList> Get_RemoldList(string FromDate, string ToDate, string VendorCode, string BillNo)
        {
            // Returns the remold list filtered by date range, vendor and bill number.
            string sQuery = "exec USP_RemoldList_NewPortal '" + FromDate + "','" + ToDate + "','" + VendorCode + "','" + BillNo + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            List<UpdateRemoldTyreList> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<UpdateRemoldTyreList>(dt);

            return modelList;
        }

        public List<RemoldTyreList_DET> Get_RemoldListDet(string id)
        {
            // Returns the remold detail rows for one id.
            string Query = "exec USP_RemoldList_Dtls_NewPortal '" + id + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<RemoldTyreList_DET> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<RemoldTyreList_DET>(dt);
            return modelList;
        }

        public System.Data.DataTable GENERATE_BILLNO(string Brcd, string Finyear)
        {
            // Generates the next remold bill number for a branch and year.
            string sQuery = "EXEC USP_GEN_REMOLD_BILLNO_NewPortal '" + Brcd + "','" + Finyear + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            return dt;
        }

        public System.Data.DataTable GENERATE_VoucherNO(string Brcd, string Finyear)
        {
            // The batch declares @voucherNo, lets usp_next_VoucherNo fill it as an OUTPUT
            // parameter, then selects it. The output value therefore comes back as a one-row table
            // with a voucherNo column.
            string sQuery = "declare @voucherNo varchar(100)  EXEC usp_next_VoucherNo '" + Brcd + "','" + Finyear + "',@voucherNo output  select @voucherNo as voucherNo";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            return dt;
        }

        /// <summary>
        /// Saves one remold payment line with 26 values in fixed order. REMOLD_AMT is a double and
        /// the GST/TDS figures are decimals, all written by concatenation. The statement is logged
        /// under UpdateRemoldTyreSubmit before it runs.
        /// </summary>
        public System.Data.DataTable UpdateRemoldTyreSubmit(int SR_NO, string TYRE_ID, string BILL_NO, string CLAIM_REMOLD_SALE_ID, string STATUS, string VendorCode, double REMOLD_AMT, string Rejection, string REMOLD_YN, string BaseLocationCode,
                                        decimal StaxOnAmount, string GSTType, decimal GSTPercentage, decimal NETAMT, string StateCode, decimal StaxRate, decimal TDSRate, decimal TDSAmount, string TDSAcccode, string TDSAccdesc, string PANNO, string BaseUserName, string BaseCompanyCode,
                                        string BaseFinYear, string Voucher_NO, string VENDORBILLNO)
        {
            string Query = "exec USP_TyreRemold_Payment_NewPortal '" + SR_NO + "','" + TYRE_ID + "','" + BILL_NO + "','" + CLAIM_REMOLD_SALE_ID + "','" + STATUS + "','" + VendorCode + "','" + REMOLD_AMT + "','" + Rejection + "','" + REMOLD_YN + "','" + BaseLocationCode + "'" +
                            ",'" + StaxOnAmount + "','" + GSTType + "','" + GSTPercentage + "','" + NETAMT + "','" + StateCode + "','" + StaxRate + "','" + TDSRate + "','" + TDSAmount + "','" + TDSAcccode + "','" + TDSAccdesc + "','" + PANNO + "','" + BaseUserName + "'" +
                            ",'" + BaseCompanyCode + "','" + BaseFinYear + "','" + Voucher_NO + "','" + VENDORBILLNO + "'";

            int i = GF.SaveRequestServices(Query.Replace("'", "''"), "UpdateRemoldTyreSubmit", "", "");
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);

            return dt;
        }

        public System.Data.DataTable UpdateRemoldTyreGSTSubmit(string BILL_NO, string BaseLocationCode, string BaseFinYear, string BaseUserName, string BaseCompanyCode, string VoucherNo, decimal NETAMT)
        {
            // Posts the GST bill transaction for a remold bill with its voucher number and net
            // amount; logged under RemoldBillEntryGSTTransaction.
            string Query = "exec usp_Vendor_RemoldTyre_Billentry_transaction_Ver1GST '" + BILL_NO + "','" + BaseLocationCode + "','" + BaseFinYear + "','" + BaseUserName + "','" + BaseCompanyCode + "','" + VoucherNo + "','" + NETAMT + "'";
            int i = GF.SaveRequestServices(Query.Replace("'", "''"), "RemoldBillEntryGSTTransaction", "", "");
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);

            return dt;
        }
        #endregion

        #region VehicleTyreClaimList ↓

        public List<RemoldTyreList_DET> Get_ClaimTyreList(string FromDate, string ToDate, string VendorCode, string BillNo)
        {
            // Returns the claim tyre list by dates, vendor and bill number, in the remold-detail
            // model.
            string sQuery = "exec USP_ClaimList_NewPortal '" + FromDate + "','" + ToDate + "','" + VendorCode + "','" + BillNo + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            List<RemoldTyreList_DET> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<RemoldTyreList_DET>(dt);

            return modelList;
        }

        public System.Data.DataTable UpdateClimeTyreSubmit(int SR_NO, string TYRE_ID, string CLAIM_REMOLD_SALE_ID, string VendorCode, string STATUS, double REMOLD_AMT, string Rejection, string REMOLD_YN, string BaseLocationCode,
                                        string PaymentMode, string ChequeNo, string ChequeDate, decimal ChequeAmount, decimal CashAmount, string CashLedger, string BankLedgerName, decimal NetPay, string BaseUserName)
        {
            // Saves a claim payment. An empty string is inserted after PaymentMode, which makes
            // the cheque number the twelfth argument, while REMOLD_AMT is sixth.
            string Query = "exec USP_TyreClaim_Payment_NewPortal '" + SR_NO + "','" + TYRE_ID + "','" + CLAIM_REMOLD_SALE_ID + "','" + VendorCode + "','" + STATUS + "','" + REMOLD_AMT + "','" + Rejection + "','" + REMOLD_YN + "','" + BaseLocationCode + "' ," +
                            "'" + PaymentMode + "','','" + ChequeNo + "','" + ChequeDate + "','" + ChequeAmount + "','" + CashAmount + "','" + CashLedger + "','" + BankLedgerName + "','" + NetPay + "','" + BaseUserName + "'";

            int i = GF.SaveRequestServices(Query.Replace("'", "''"), "UpdateClimeTyreSubmit", "", "");
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);

            return dt;
        }
        #endregion

        #region VendorRemoldTyreBillPayment ↓

        public List<RemoldTyreBillPayment> Get_RemoldTyreBillPaymentList(string FromDate, string ToDate, string VendorCode, string BillNo)
        {
            // Returns the remold bills for payment, filtered by dates, vendor and bill number.
            string sQuery = "exec USP_RemoldBillList_NewPortal '" + FromDate + "','" + ToDate + "','" + VendorCode + "','" + BillNo + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            List<RemoldTyreBillPayment> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<RemoldTyreBillPayment>(dt);

            return modelList;
        }

        public System.Data.DataTable NextVoucherno(string Brcd, string Finyear)//for remoldtyrepaymentbill
        {
            string Query = "";
            // Gets the next voucher number from the variant without an OUTPUT parameter; the third
            // argument is an empty string.
            Query = "EXEC usp_next_VoucherNo_Wo_Output_NewPortal '" + Brcd + "','" + Finyear + "',''";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);

            return dt;
        }
        
        public System.Data.DataTable InsertInToLANNEDOR_VENDORBILL_PAYDET(string voucherNo, decimal CurrentAmt, double pendamt, string BILLNO)
        {
            // Copies the header columns of the bill named by BILLNO into the payment table, adding
            // voucher number, net amount, current amount and pending amount. The INSERT names no
            // target columns, so values land by position and the payment table's column order must
            // match this select. One row is inserted per matching header row, and none if the bill
            // is absent.
            string squery = "INSERT INTO [LANNEDOR_VENDORBILL_PAYDET] SELECT [BILLNO],[BILLSF],[BRCD],[BILLDT],[VENDORCODE],[VENDORNAME],[VENDORBILLDT],[VENDORBILLNO],[DUEDT],[PAYDT],'" + voucherNo + "',[NETAMT]," + CurrentAmt + "," + pendamt + "  FROM  LANNEDOR_vendorbill_hdr WHERE BILLNO='" + BILLNO + "'";
            int i = GF.SaveRequestServices(squery.Replace("'", "''"), "InsertInToLANNEDOR_VENDORBILL_PAYDET", "", "");
            // The logged copy is the literal form; the run uses @p0–@p3 with the same four values.
            System.Data.DataTable dt = GF.GetDataTableFromSP("INSERT INTO [LANNEDOR_VENDORBILL_PAYDET] SELECT [BILLNO],[BILLSF],[BRCD],[BILLDT],[VENDORCODE],[VENDORNAME],[VENDORBILLDT],[VENDORBILLNO],[DUEDT],[PAYDT],@p0,[NETAMT],@p1,@p2  FROM  LANNEDOR_vendorbill_hdr WHERE BILLNO=@p3", voucherNo, CurrentAmt, pendamt, BILLNO);

            return dt;
        }

        public System.Data.DataTable UpdateVendorbill_det(decimal CurrentAmt, string selectDate, string voucherNo, string BILLNO)
        {
            // pendamt drops by CurrentAmt with NULL counted as 0: 1000 and 400 give 600, while
            // NULL and 400 give -400. finclosedt and PAYDT both take selectDate. Each call
            // subtracts again, so one payment must pass through only once. The bill's detail rows
            // get the same voucher number and pay date.
            string squery1 = "update LANNEDOR_vendorbill_hdr set pendamt=isnull(pendamt,0)-" + CurrentAmt + ",finclosedt='" + selectDate + "',voucherNo='" + voucherNo + "',PAYDT='" + selectDate + "' where BillNo='" + BILLNO + "'";
            string squery2 = "update LANNEDOR_vendorbill_det set voucherNo='" + voucherNo + "',PAYDT='" + selectDate + "' where BillNo='" + BILLNO + "'";
            // Both statements are logged as a single entry joined by " - ".
            int i = GF.SaveRequestServices(squery1.Replace("'", "''") + " - " + squery2.Replace("'", "''"), "UpdateVendorbill_det", "", "");
            // @p1 fills both finclosedt and PAYDT, and the method returns the header update's
            // table.
            System.Data.DataTable dt = GF.GetDataTableFromSP("update LANNEDOR_vendorbill_hdr set pendamt=isnull(pendamt,0)-@p0,finclosedt=@p1,voucherNo=@p2,PAYDT=@p1 where BillNo=@p3", CurrentAmt, selectDate, voucherNo, BILLNO);
            System.Data.DataTable dt1 = GF.GetDataTableFromSP("update LANNEDOR_vendorbill_det set voucherNo=@p0,PAYDT=@p1 where BillNo=@p2", voucherNo, selectDate, BILLNO);

            return dt;
        }

        public System.Data.DataTable UpdateVendorbill_hdr(decimal CurrentAmt, string selectDate, string voucherNo, string BILLNO)
        {
            // Header-only form of UpdateVendorbill_det, with the same subtraction and dates and
            // the detail rows left alone. Calling both methods for one payment subtracts
            // CurrentAmt twice.
            string squery1 = "update LANNEDOR_vendorbill_hdr set pendamt=isnull(pendamt,0)-" + CurrentAmt + ",finclosedt='" + selectDate + "',voucherNo='" + voucherNo + "',PAYDT='" + selectDate + "' where BillNo='" + BILLNO + "'";
            int i = GF.SaveRequestServices(squery1.Replace("'", "''"), "UpdateVendorbill_hdr", "", "");
            System.Data.DataTable dt = GF.GetDataTableFromSP("update LANNEDOR_vendorbill_hdr set pendamt=isnull(pendamt,0)-@p0,finclosedt=@p1,voucherNo=@p2,PAYDT=@p1 where BillNo=@p3", CurrentAmt, selectDate, voucherNo, BILLNO);

            return dt;
        }

        public string Remold_Tyre_Bill_payments(string Xml_Other_Details)
        {
            // Every & in the XML becomes &amp; before trimming, so an & already written as &amp;
            // turns into &amp;amp;. Callers therefore pass raw ampersands.
            string squery = "exec USP_RemoldTyreBill_payments '" + Xml_Other_Details.Replace("&", "&amp;").Trim() + "'";

            int i = GF.SaveRequestServices(squery.Replace("'", "''"), "Remold_Tyre_Bill_payments", "", "");
            // The run uses @p0 with the same escaped, trimmed text as the logged copy.
            System.Data.DataTable dt = GF.GetDataTableFromSP("exec USP_RemoldTyreBill_payments @p0", Xml_Other_Details.Replace("&", "&amp;").Trim());
            string str = "";
            try
            {
                // Rows[0][0] throws when the procedure returns no row, and the catch passes the
                // exception on, so the method yields either the first cell or an exception.
                str = dt.Rows[0][0].ToString();
            }
            catch (Exception e)
            {
                throw e;
            }
            return str;
        }
        #endregion

        #region TripSheetView ↓
        public List<LANNEDOR_FLEET_VEHICLE_ISSUE> Get_TripSheetView_List_By_Id(string TreepId, string Type, string FromDate, string ToDate, string TripSheetStatus, string Branch, string Driverwise, string Vehiclewise)
        {
            // Has no EXEC. Type is sent fifth, after TripSheetStatus, rather than in its parameter
            // position.
            string sQuery = "USP_VEHICLEISSUEVIEWPRINT_Query_NewPortal'" + TreepId + "','" + FromDate + "','" + ToDate + "','" + TripSheetStatus + "','" + Type + "','" + Branch + "','" + Driverwise + "','" + Vehiclewise + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            List<LANNEDOR_FLEET_VEHICLE_ISSUE> modelList1 = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_VEHICLE_ISSUE>(dt);

            return modelList1;
        }
        #endregion

        #region TripSheet View Print Branch From

        public List<Lannedor_Master_General> GetBranchFrom(String Serach)
        {
            // The first branch adds one 'All' row, present only when lannedor_location holds at
            // least one row of any status. UNION then removes duplicates, and with no ORDER BY the
            // row order is not fixed. Real branches show code, colon and name.
            String Query = "select top 1 CodeId='All',CodeDesc='All' from lannedor_location union select loccode,LOCNAME=LocCode+' : '+LocName  from lannedor_location where activeFlag='Y'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);

            List<Lannedor_Master_General> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);

            return modelList;
        }
        #endregion

        #region TripSheet ↓
        // Job order view list
        public System.Data.DataTable GetJobOrderViewList(TorbeTra.ViewModels.JobOrderCriteria VM, string CompanyCode)
        {
            string Query = "";
            // Builds the job-order view list from the criteria object: number, dates, status, then
            // company.
            Query = "exec Usp_GetJobOrderViewList '" + VM.JobOrderNo + "','" + VM.FromDate + "','" + VM.ToDate + "','" + VM.OrderStatus + "','" + CompanyCode + "'";
            return GF.GetDataTableFromSP(Query);
        }

        // Free drivers available for a trip
        public List<LANNEDOR_FLEET_DRIVERMST> GetFreeDriverForTrip(string BRCD,string UserName)
        {
            // Returns the drivers free for a trip at a branch for a user.
            string Query = "EXEC USP_GetFreeDriverForTrip '" + BRCD + "','"+ UserName + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            List<LANNEDOR_FLEET_DRIVERMST> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_DRIVERMST>(dt);
            return modelList;
        }
        #endregion

        #region Reports ↓
        #region New Tyre Document Details
        public List<TyreDetailsList> Get_TyreDetailsViewprint(string Document, string VendorCode, string FromDate, string ToDate, string BaseLocationCode, string BillType)
        {
            // Returns the tyre document details by document, vendor, dates, location and bill
            // type.
            string sQuery = "exec USP_Get_TyreDocumentNo_Details '" + Document + "','" + VendorCode + "','" + FromDate + "','" + ToDate + "','" + BaseLocationCode + "','" + BillType + "'";

            System.Data.DataTable dt = GF.GetDataTableFromSP(sQuery);

            List<TyreDetailsList> modelList = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TyreDetailsList>(dt);

            return modelList;
        }
        #endregion
        #endregion

        #region Joborder_Balance_Location_Change
        // Available balance quantity
        public string CheckJoborderbalnaceLocationchangeDetail(string JobOrderNo)
        {
            // Returns the first cell of the balance check as text, or an empty string when the
            // procedure returns no rows.
            string Query = "";
            Query = "EXEC USP_CheckJoborderbalnaceLocationchange '" + JobOrderNo + "'";
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);
            String CheckQuantity = "";
            if (dt.Rows.Count > 0)
            {
                CheckQuantity = dt.Rows[0][0].ToString();
            }

            return CheckQuantity;
        }

        // Final submit
        public System.Data.DataTable JobOrderBalanceLocatonChange_Submit(string XML_DocketNo)
        {
            string Query = "";
            // Submits the location change described by XML_DocketNo; the statement is logged under
            // the procedure's name, then run.
            Query = "exec USP_JoborderbalnaceLocationchangeSubmit '" + XML_DocketNo + "'"; 

            int i = GF.SaveRequestServices(Query.Replace("'", "''"), "USP_JoborderbalnaceLocationchangeSubmit", "", "");
            System.Data.DataTable dt = GF.GetDataTableFromSP(Query);

            return dt;
        }
        #endregion
        #endregion
        #endregion
        /// <summary>
        /// One GF instance per service instance, created with it and used by every method above.
        /// </summary>
        TorbeTra.Classes.GeneralFuncations GF = new TorbeTra.Classes.GeneralFuncations();
        /// <summary>
        /// Computed once when the service instance is built, from HttpContext.Current. The instance
        /// must therefore be created during an HTTP request; outside one, HttpContext.Current is
        /// null and construction throws. File names are appended directly to this App_Data path.
        /// </summary>
        public string folderPath = System.Web.HttpContext.Current.Server.MapPath("~" + @"/App_Data/");
    }
}
