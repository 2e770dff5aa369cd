/*
 * Implements the operations of IOperationService. Each one builds a SQL statement or
 * stored-procedure call from its arguments, runs it through GF, and returns a DataTable, a
 * DataSet, a typed list made by DataRowToObject.CreateListFromTable, a single value or a status
 * string. The operations cover loading sheets and manifests, THC arrival and departure, DRS and
 * PRS sheets, docket entry with freight, tax and delivery-date rules, purchase orders and GRN,
 * billing and collection, vouchers, advices, cheques and bank reconciliation. Most writes first
 * pass a quote-doubled copy of their statement to SaveRequestServices with a label, then run the
 * statement itself. A few methods chain: ExecuteContractLocationFreight ends by calling
 * ExecuteContractMinimumFreight, GetServiceTax calls GetTaxObject, and AddHolidaysToEDD repeats
 * IsDateHoliday day by day. The only shared state is three fields set at construction, and methods
 * that take a SqlTransaction leave commit and rollback to their caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.IO;
using System.Xml;
using System.Data.SqlTypes;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using Microsoft.ApplicationBlocks.Data;
using System.Xml.Serialization;
using TorbeTra.Classes;
using TorbeTra.ViewModels;
using JalleRel.Models;

namespace JalleRel
{
    /// <summary>
    /// Each public method reads its arguments, runs one or more statements and returns, so apart
    /// from the three fields below nothing carries over from one call to the next and calls need no
    /// fixed order among themselves.
    /// </summary>
    public class OperationService : IOperationService
    {
        
        /// <summary>
        /// Most methods send their statement text through this instance, and the direct SqlHelper
        /// calls that do not use Connstr take their connection text from its GetConnstr.
        /// </summary>
        GeneralFuncations GF = new GeneralFuncations();
        /// <summary>
        /// Resolved through HttpContext.Current while the instance is being built, so the service
        /// object must be created inside an HTTP request; outside one HttpContext.Current is null
        /// and construction throws.
        /// </summary>
        public string folderPath = System.Web.HttpContext.Current.Server.MapPath("~/App_Data/");
        /// <summary>
        /// Read from the DefaultConnection entry once per instance. ManualVouchersRule,
        /// FindOutSystemAccountCode, CheckLocation and NextVoucherno use it directly. If the entry
        /// is missing, the indexer yields null and construction fails on .ConnectionString.
        /// </summary>
        string Connstr = ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;

        /// <summary>
        /// Lists dockets at BaseLocationCode that can go on a manifest toward NextStop, with the
        /// filters for mode, dates, destinations, dockets, loading party and rate type. All ten
        /// arguments go in as values behind placeholders, and the procedure's table becomes a list
        /// of LoadingSheetDatatable.
        /// </summary>
        public List<LoadingSheetDatatable> DocketListForMFGeneration(string BaseLocationCode, string NextStop, string TransferMode, string DateFrom, string DateTo, string DestinationList, string DocketList, string MFDate, string LoadingBy, string RateType)
        {
            // Placeholders and fixed literals interleave. @p0–@p5 run up to DestinationList, then
            // come three empty strings, then @p6 DocketList and @p7 MFDate, a fixed 'N', and last
            // @p8 LoadingBy and @p9 RateType. The arguments passed below must stay in this same
            // @p0–@p9 order.
            string query = "exec usp_DocketList_For_MF_Generation_ver4 @p0,@p1,@p2,@p3,@p4," +
                "@p5,'','','',@p6,@p7,'N',@p8,@p9";
            DataTable dt = GF.GetDataTableFromSP(query, BaseLocationCode, NextStop, TransferMode, DateFrom, DateTo, DestinationList, DocketList, MFDate, LoadingBy, RateType);
            List<LoadingSheetDatatable> _list = DataRowToObject.CreateListFromTable<LoadingSheetDatatable>(dt);
            return _list;
        }
        /// <summary>
        /// Fetches internal-movement documents for the same location pair and date range. Each
        /// argument is placed inside single quotes, in the order base location, next stop, from
        /// date, to date.
        /// </summary>
        public List<OBLELIN_Internal_Movement> InternalDocumentListForMFGeneration(string BaseLocationCode, string NextStop, string DateFrom, string DateTo)
        {
            string query = "exec USP_GetInternalDocument_For_MF_Generation '" + BaseLocationCode + "','" + NextStop + "','" + DateFrom + "','" + DateTo + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<OBLELIN_Internal_Movement> _list = DataRowToObject.CreateListFromTable<OBLELIN_Internal_Movement>(dt);
            return _list;
        }
        /// <summary>
        /// Lists the dockets already on loading sheet TCNO as manifest candidates, in the same
        /// LoadingSheetDatatable shape that DocketListForMFGeneration returns.
        /// </summary>
        public List<LoadingSheetDatatable> DocketListFromLSForMFGeneration(string TCNO)
        {
            

            string query = "exec LannedorNet_DocketList_LS_For_MF '" + TCNO + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<LoadingSheetDatatable> _list = DataRowToObject.CreateListFromTable<LoadingSheetDatatable>(dt);
            return _list;

        }

        /// <summary>
        /// Type chooses the procedure. "LS" runs the loading-sheet generator with six arguments;
        /// any other value runs the manifest generator, which also takes xmlTCTRNIM and
        /// BaseCompanyCode. The XML payloads are trimmed before they are quoted into the call.
        /// </summary>
        public System.Data.DataTable MFGeneration(string BaseLocationCode, string LsDate, string xmlTCHDR, string xmlTCTRN,string xmlWTDS, string xmlTCTRNIM, string BaseFinYear, string Type, string BaseCompanyCode)
        {
            String que = "";
            if (Type == "LS")
            {
                que = "exec usp_LoadingSheet_Generate '" + BaseLocationCode + "','" + LsDate + "','" + xmlTCHDR.Trim() + "','" + xmlTCTRN.Trim() + "','" + xmlWTDS.Trim() + "','" + BaseFinYear + "'";
            }
            else
            {
                que = "exec usp_Manifest_Generate_NewPortal '" + BaseLocationCode + "','" + LsDate + "','" + xmlTCHDR.Trim() + "','" + xmlTCTRN.Trim() + "','" + xmlWTDS.Trim() + "','" + xmlTCTRNIM.Trim() + "','" + BaseFinYear + "','" + BaseCompanyCode + "'";
            }
            // A copy with every single quote doubled is handed to SaveRequestServices under the
            // label "MFGeneration" plus Type, before the statement runs. This is the same doubling
            // GetSKUPOUpdate applies when it writes such text as one literal in its own INSERT.
            int a = GF.SaveRequestServices(que.Replace("'", "''"), "MFGeneration" + Type, "", "");
           
            // The original text runs, not the doubled copy, and its first result table is returned
            // unchanged.
            DataTable dt = GF.GetDataTableFromSP(que);
            return dt;
        }
        /// <summary>
        /// Only the location varies; the procedure's second argument is always the fixed 'N'.
        /// </summary>
        public System.Data.DataTable ListLsForMF(string BaseLocationCode)
        {
            string query = "exec LannedorNet_List_LS_For_MF '" + BaseLocationCode + "','N'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// DRSNoList is sent as a single quoted string, so any list of sheet numbers arrives as one
        /// value for the procedure to read.
        /// </summary>
        public System.Data.DataTable DRSUpdateList(string BaseLocationCode, string DateFrom, string DateTo, string DRSNoList)
        {
            string query = "exec usp_drs_for_updation '" + BaseLocationCode + "','" + DateFrom + "','" + DateTo + "','" + DRSNoList + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// There is no space between the procedure name and the opening quote; T-SQL still reads
        /// the quoted text as the first argument.
        /// </summary>
        public List<vw_DRS_Summary> GetUpdateDRSSummaryList(string DRSNo)
        {
            string query = "exec usp_DRS_Summary'" + DRSNo + "'";
            return DataRowToObject.CreateListFromTable<vw_DRS_Summary>(GF.GetDataTableFromSP(query));
        }
        /// <summary>
        /// Reads the delivery list of one DRS into the same vw_DRS_Summary type that
        /// GetUpdateDRSSummaryList fills.
        /// </summary>
        public List<vw_DRS_Summary> GetDRSDevelieryList(string DRSNo)
        {
            string query = "exec OBLELIN_DRS_DeliveryList'" + DRSNo + "'";
            return DataRowToObject.CreateListFromTable<vw_DRS_Summary>(GF.GetDataTableFromSP(query));
        }
        /// <summary>
        /// Returns true only when the first result table has a first row whose second column reads
        /// "1". A null DataSet, no tables or no rows all give false.
        /// </summary>
        public bool Insert_DRS_Update_Single(string empcd, string XML)
        {
            bool result = false;
            string query = "exec usp_XML_DRS_Update_Single_NewPortal '" + empcd + "','" + XML + "'";
            // The text is handed over with quotes doubled, before the update runs, under the label
            // "Insert_DRS_Update_Single".
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "Insert_DRS_Update_Single", "", "");
            DataSet dt = GF.GetDataSetFromSP(query);
            // Index 1 is read here, while InsertUpdateDRS reads index 0 of its own procedure's
            // result, so the status columns of the two procedures sit in different places.
            if (dt != null && dt.Tables.Count > 0 && dt.Tables[0] != null && dt.Tables[0].Rows.Count > 0 && dt.Tables[0].Rows[0][1].ToString() == "1")
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// The procedure takes DRS number, unload-by, rate type and branch, in that order.
        /// </summary>
        public List<vw_dockets_for_drs_updation_New> GetUpdateDRSList(string DRSNo, string UnloadBy, string Ratetype, string Brcd)
        {
            string query = "exec usp_dockets_for_drs_updation_NewPortal'" + DRSNo + "','" + UnloadBy + "','" + Ratetype + "','" + Brcd + "'";
            return DataRowToObject.CreateListFromTable<vw_dockets_for_drs_updation_New>(GF.GetDataTableFromSP(query));
        }

        /// <summary>
        /// Returns every delivery reason the procedure lists; no filter is sent.
        /// </summary>
        public List<Lannedor_Master_General> GetDeliveryResion()
        {
            string query = "exec usp_Get_DeliveryReasons";
            return DataRowToObject.CreateListFromTable<Lannedor_Master_General>(GF.GetDataTableFromSP(query));
        }
        /// <summary>
        /// Follows the Insert_DRS_Update_Single pattern for the multi-docket procedure. Success
        /// here is a "1" in the first column of the first row; anything else, including an empty
        /// result, gives false.
        /// </summary>
        public bool InsertUpdateDRS(string empcd, string XML)
        {
            bool result = false;

            string query = "exec usp_XML_DRS_Update '" + empcd + "','" + XML + "'";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "InsertUpdateDRS", "", "");
            DataSet dt = GF.GetDataSetFromSP(query);
            if (dt != null && dt.Tables.Count > 0 && dt.Tables[0] != null && dt.Tables[0].Rows.Count > 0 && dt.Tables[0].Rows[0][0].ToString() == "1")
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Type "1" lists incoming trips and "2" lists stock waiting for update. The two procedures
        /// take the same filters in different orders, so each branch rearranges the arguments. The
        /// two checks are separate ifs, but at most one of them can match.
        /// </summary>
        public DataTable THCArrivalStockUpdateList(string incomingat, string fromdt, string todt, string thcno, string departedfrom, string vehno, string Dockno, string Type, string TransportMode)
        {
            string query = "";
            if (Type == "1")
            {
                // Incoming order: location, date range, trip number, departed-from, vehicle,
                // docket, and TransportMode last.
                query = "exec usp_Incoming_THC_Ver1 '" + incomingat + "','" + fromdt + "','" + todt + "','" + thcno + "','" + departedfrom + "','" + vehno + "','" + Dockno + "','" + TransportMode + "'";
            }
            if (Type == "2")
            {
                // Stock order: location, trip number, departed-from, docket, vehicle, then the
                // date range last; TransportMode is not part of this call.
                query = "exec usp_Stock_For_Update '" + incomingat + "','" + thcno + "','" + departedfrom + "','" + Dockno + "','" + vehno + "','" + fromdt + "','" + todt + "'";
            }
            return GF.GetDataTableFromSP(query);
        }
        /// <summary>
        /// Reads the arrival details of one trip into vw_Incoming_THC; there is no space between
        /// the procedure name and the quote.
        /// </summary>
        public List<vw_Incoming_THC> GetTHCDetailsObject(string THCNO)
        {
            string query = "exec Get_Incoming_THC_details'" + THCNO + "'";
            return DataRowToObject.CreateListFromTable<vw_Incoming_THC>(GF.GetDataTableFromSP(query));
        }
        /// <summary>
        /// Stock lines for trip THCNO at branch BRCD; the trip number comes first.
        /// </summary>
        public List<vw_Stock_For_Update> GetStockUpdateObject(string THCNO, string BRCD)
        {
            string query = "exec usp_StockUpdateList'" + THCNO + "','" + BRCD + "'";
            return DataRowToObject.CreateListFromTable<vw_Stock_For_Update>(GF.GetDataTableFromSP(query));
        }
        /// <summary>
        /// Records the arrival of trip thcno at branch brcd, covering seal, odometer, late arrival,
        /// unloading charges and vendor, and returns the procedure's table.
        /// </summary>
        public DataTable AddEditTHCArrivalDetails(string thcno, string brcd, DateTime arrvdt, string arrvtm, string seal, string sealstatus, string inremark,
            string empcd, string latearrival, string openkm, string closekm, string Seal_in_Reason, decimal Charge, decimal Rate, string LoadingBy,
            string ChargeType, string VendorCode, string VendorName, bool IsMathadi, string SlipNo, decimal Amt,DateTime date)
        {

            // This concatenated string is used only as the text passed to SaveRequestServices. In
            // it Amt appears without quotes, while every other value is quoted.
            string query = "exec usp_Update_Incoming_THC_NewPortal '" + thcno + "','" + brcd + "','" + arrvdt.ToString() + "','" + arrvtm + "'," +
              "'" + seal + "','" + sealstatus + "','" + inremark + "','" + empcd + "','" + latearrival + "','" + openkm + "'," +
              "'" + closekm + "','" + Seal_in_Reason + "','" + Charge.ToString() + "','" + Rate.ToString() + "','" + LoadingBy + "'," +
              "'" + ChargeType + "','" + VendorCode + "','" + VendorName + "','" + (IsMathadi ? "1" : "0") + "','" + SlipNo +
              "'," + Amt.ToString() + ",'" + date.ToString() + "'";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "AddEditTHCArrivalDetails", "", "");
            // The call that actually runs: 22 values behind @p0–@p21 in the method's own parameter
            // order. Charge and Rate go in as text, Amt as a decimal, IsMathadi as "1" or "0", and
            // both dates in DateTime.ToString() form, which follows the current culture.
            DataTable dt = GF.GetDataTableFromSP("exec usp_Update_Incoming_THC_NewPortal @p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16,@p17,@p18,@p19,@p20,@p21",
                thcno, brcd, arrvdt.ToString(), arrvtm, seal, sealstatus, inremark, empcd, latearrival, openkm, closekm, Seal_in_Reason, Charge.ToString(), Rate.ToString(), LoadingBy,
                ChargeType, VendorCode, VendorName, (IsMathadi ? "1" : "0"), SlipNo, Amt, date.ToString());
            return dt;
        }
        /// <summary>
        /// Submits the stock-update XML for one trip and branch. The built text is passed to
        /// SaveRequestServices and then run as is.
        /// </summary>
        public DataTable AddEditStockUpdateDetails(string thcno, string brcd, string Xml)
        {
            string query = "exec usp_XML_Stock_Update_NewPortal '" + thcno + "','" + brcd + "','" + Xml + "'";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "AddEditStockUpdateDetails", "", "");
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Returns only the first column, Sealno_out, of the first row; ISNULL turns a missing seal
        /// into "". If no summary row exists for the trip, Rows[0] throws IndexOutOfRangeException.
        /// </summary>
        public string GetSealNoDetails(string thc)
        {
            string query = "SELECT Sealno_out = ISNULL(Sealno_out,''),Openkm = ISNULL(Openkm,''),CloseKm = ISNULL(CloseKm,'') FROM lannedor_thc_summary WITH(NOLOCK) WHERE thcno = '" + thc + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt.Rows[0][0].ToString();
        }

        /// <summary>
        /// Each XML payload has &amp; replaced by &amp;amp; and is trimmed before quoting.
        /// IsFTLChallan goes in as "True" or "False" from bool.ToString(), and the result of the
        /// insert procedure is returned.
        /// </summary>
        public System.Data.DataTable ChallanEntry(string HDR_DETAILS, string DET_DETAILS, string findetval, string BaseLocationCode, string BaseFinYear, string DOCTYP, string BaseCompanyCode, bool IsFTLChallan)
        {
            string query = " exec Webxnet_THC_PRS_DRS_InsertDATA_NewPortal '" + HDR_DETAILS.Replace("&", "&amp;").Trim() + "','" + DET_DETAILS.Replace("&", "&amp;").Trim() + "','" + findetval + "'," +
                "'" + BaseLocationCode + "','" + BaseFinYear + "','" + DOCTYP + "','" + BaseCompanyCode + "','" + IsFTLChallan.ToString() + "' ";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "ChallanEntry", "", "");
            return GF.GetDataTableFromSP(query);
        }
        /// <summary>
        /// RouteMode is the only filter, and the procedure name is bracketed.
        /// </summary>
        public List<VendorType> GetVendorType(string RouteMode)
        {
            string query = "exec [usp_Vendor_Types] '" + RouteMode + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<VendorType> _list = DataRowToObject.CreateListFromTable<VendorType>(dt);
            return _list;
        }
        /// <summary>
        /// Returns delivery zones of one location, ordered by Zoneid, read directly from the table
        /// with every column.
        /// </summary>
        public List<JalleRel.Models.lannedor_Delivery_Zone> GetDeliveryZone(string Location)
        {
            string query = "SELECT * FROM lannedor_Delivery_Zone where Location='" + Location + "' order by Zoneid";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_Delivery_Zone> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_Delivery_Zone>(dt);
            return _list;
        }
        /// <summary>
        /// Arguments are passed as vendor type, location, user name and document type.
        /// </summary>
        public List<TorbeTra.ViewModels.Vendors> GetVendorsFromVendorType(string VendorType, string Location, string Username, string documentType)
        {
            string query = "EXEC usp_Vendors '" + VendorType + "', '" + Location + "', '" + Username + "', '" + documentType + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Vendors> _list = DataRowToObject.CreateListFromTable<Vendors>(dt);
            return _list;
        }
        /// <summary>
        /// The procedure takes VendType first, then Location, RouteMode, RouteName and THCType,
        /// which is not the order of this method's parameters.
        /// </summary>
        public List<Vendors> GetVendorsForChallanFromRouteVendType(string RouteMode, string RouteName, string VendType, string Location, string THCType)
        {
            string query = "EXEC USP_GetVendorsForChallanFromRouteVendType '" + VendType + "', '" + Location + "', '" + RouteMode + "', '" + RouteName + "', '" + THCType + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Vendors> _list = DataRowToObject.CreateListFromTable<Vendors>(dt);
            return _list;

        }
        /// <summary>
        /// Vendor is passed before VendorType, the reverse of the method's parameter order.
        /// </summary>
        public List<lannedor_VEHICLE_HDR> GetVehicleFromVendor(string VendorType, string Vendor)
        {
            string query = "EXEC [usp_Vendor_Vehicles] '" + Vendor + "','" + VendorType + "'";

            DataTable dt = GF.GetDataTableFromSP(query);
            List<lannedor_VEHICLE_HDR> _list = DataRowToObject.CreateListFromTable<lannedor_VEHICLE_HDR>(dt);
            return _list;
        }
        /// <summary>
        /// Location comes first, then RouteType and IsEmpty, so the procedure sees a different
        /// order than the signature.
        /// </summary>
        public List<Routes> GetRouteFromRouteType(string RouteType, string Location, string IsEmpty)
        {
            string query = "exec [usp_RouteNames_For_New_THC_ver2] '" + Location + "','" + RouteType + "','" + IsEmpty + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Routes> _list = DataRowToObject.CreateListFromTable<Routes>(dt);
            return _list;
        }
        /// <summary>
        /// Trip sheets open for the vehicle, as the procedure lists them for a new THC.
        /// </summary>
        public List<Tripsheet> GetTripsheetFromVehicle(string VehicleNo)
        {
            string query = "exec [usp_TripSheetListForTHC] '" + VehicleNo + "'";

            DataTable dt = GF.GetDataTableFromSP(query);
            List<Tripsheet> _list = DataRowToObject.CreateListFromTable<Tripsheet>(dt);
            return _list;
        }
        /// <summary>
        /// Vehicle types known for one vehicle number.
        /// </summary>
        public List<VehicleType> GetVehicleTypeFromVehicle(string VehicleNo)
        {
            string query = "exec [usp_Vehicle_Types] '"+ VehicleNo +"'";

            DataTable dt = GF.GetDataTableFromSP(query);

            List<VehicleType> _list = DataRowToObject.CreateListFromTable<VehicleType>(dt);
            return _list;
        }

        /// <summary>
        /// Seven filters go to the procedure in the order vehicle, location, route mode, route
        /// name, vendor type, vendor code, trip type.
        /// </summary>
        public List<VehicleType> GetVehicleTypesForChallanFromRouteVendType(string VehicleNo, string RouteMode, string RouteName, string vendor_type, string VendorCode, string Location, string THCType)
        {
            string query = "exec [usp_Vehicle_TypesForChallanFromRouteVendType] '" + VehicleNo + "','" + Location + "','" + RouteMode + "'," +
                "'" + RouteName + "','" + vendor_type + "','" + VendorCode + "','" + THCType + "'";

            DataTable dt = GF.GetDataTableFromSP(query);

            List<VehicleType> _list = DataRowToObject.CreateListFromTable<VehicleType>(dt);
            return _list;
        }
        /// <summary>
        /// Arguments go as as-on date, branch, type, asset code and employee code.
        /// </summary>
        public List<AssignAssetBranchWise> GetBranchWiseTablet(string AsOnDate, string BrachCode,string type,string assetCode,string EmpCode)
        {
            string query = "EXEC USP_Assign_To_Employee_Report '"+AsOnDate+"','"+BrachCode+"','"+type+"','"+assetCode+"','"+EmpCode+"'";


            DataTable dt = GF.GetDataTableFromSP(query);

            List<AssignAssetBranchWise> _list = DataRowToObject.CreateListFromTable<AssignAssetBranchWise>(dt);
            return _list;
            
        }
        /// <summary>
        /// FTL types for one vehicle number.
        /// </summary>
        public List<FTLType> GetFTLTypeFromVehicle(string VehicleNo)
        {
            string query = "exec [usp_FTL_Types] '" + VehicleNo + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<FTLType> _list = DataRowToObject.CreateListFromTable<FTLType>(dt);
            return _list;
        }
        /// <summary>
        /// Vehicle details for one vehicle number, in the vw_Vehicles shape that GetVehicleStartKM
        /// also uses.
        /// </summary>
        public List<vw_Vehicles> GetVehicleDetails(string VehicleNo)
        {
            string query = "exec [usp_Vehicles_NewPortal] '" + VehicleNo + "'";

            DataTable dt = GF.GetDataTableFromSP(query);
            List<vw_Vehicles> _list = DataRowToObject.CreateListFromTable<vw_Vehicles>(dt);
            return _list;
        }

        /// <summary>
        /// Starting odometer data for the vehicle, read into the same vw_Vehicles type as
        /// GetVehicleDetails.
        /// </summary>
        public List<vw_Vehicles> GetVehicleStartKM(string VehicleNo)
        {
            string query = "exec [Usp_Get_Start_KM_For_Vehicle] '" + VehicleNo + "'";

            DataTable dt = GF.GetDataTableFromSP(query);
            List<vw_Vehicles> _list = DataRowToObject.CreateListFromTable<vw_Vehicles>(dt);
            return _list;
        }

        /// <summary>
        /// Driver details tied to one trip sheet.
        /// </summary>
        public List<Drivers> GetDriverDetailsFromTripsheet(string TripsheetNo)
        {
            string query = "exec [usp_TS_DriverInfo_NewPortal] '" + TripsheetNo + "'";

            DataTable dt = GF.GetDataTableFromSP(query);
            List<Drivers> _list = DataRowToObject.CreateListFromTable<Drivers>(dt);
            return _list;
        }
        /// <summary>
        /// Returns active airports in the city of location Location: airports join locations on
        /// City = loccity, and ISNULL(...,'N')='Y' drops rows whose active flag is null or not Y.
        /// The columns are renamed CodeId and CodeDesc, the same names the other
        /// Lannedor_Master_General lookups return.
        /// </summary>
        public List<Lannedor_Master_General> GetAirport(string Location)
        {
            string query = "select CodeId=Airportcode,CodeDesc=Airportname from lannedor_Master_Airport a inner join lannedor_location l on City=loccity where isnull(a.activeflag,'N')='Y'  and loccode='" + Location + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Lannedor_Master_General> _list = DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);
            return _list;
        }
        /// <summary>
        /// Returns active flights of an airline at an airport. When a schedule detail row has no
        /// Airportcode, its fromAirportcode is compared instead.
        /// </summary>
        public List<Lannedor_Master_General> GetFlights(string AirLine,string Airport)
        {
            string query = "select CodeId=a.Flightcode,CodeDesc=Flightnumber from lannedor_Master_Flight_Schedule_Hdr  a inner join lannedor_Master_Flight_Schedule_Det b on a.Flightcode=b.Flightcode where Airlinecode='" + AirLine + "' and isnull(Airportcode,fromAirportcode)='" + Airport + "' and isnull(activeflag,'N')='Y'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Lannedor_Master_General> _list = DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);
            return _list;
        }
        /// <summary>
        /// Style 108 turns dep_time into hh:mm:ss text. A null result, as when no schedule row
        /// exists, falls back to "00:00:00".
        /// </summary>
        public string GetFlightSchTime(string Flight, string Airport)
        {
            string schtime = "00:00:00";
            string query = "SELECT TM=convert(varchar,dep_time,108) FROM lannedor_Master_Flight_Schedule_Det WHERE Flightcode='" + Flight.ToString() + "' and Airportcode='" + Airport.ToString() + "'";
            schtime = GF.ExecuteScalerQuery(query);
            if (schtime == null)
                schtime = "00:00:00";
            return schtime;
        }
        /// <summary>
        /// Arguments go as location, booked-by type and user.
        /// </summary>
        public List<TorbeTra.ViewModels.BookedBy> GetBookcedBy(string BookcedByTYpe,string Location,string Username)
        {
            
            string query = "exec [usp_AllotToList_For_PRS] '" + Location + "','" + BookcedByTYpe + "','" + Username+ "'";
           
            DataTable dt = GF.GetDataTableFromSP(query);
            List<BookedBy> _list = DataRowToObject.CreateListFromTable<BookedBy>(dt);
            return _list;
        }

        /// <summary>
        /// Normalizes the filter first. Null or empty PAYBAS, TRNMOD, BUSTYPE and BookedByType
        /// become "All"; null BookedBy, GCNO, LoadingBy, ChargeType and the two cities become "".
        /// DATETYPE and PartyCode go through unchanged, and a null value concatenates as empty
        /// text.
        /// </summary>
        public List<PRSDRSGC> GetDocketListfromPRSDRS(GCFilter GC, string Location)
        {
            
            string FromDate = "",ToDate= "",DATETYPE= "",PAYBAS= "",TRNMOD= "",BUSTYPE= "",BookedByType= "",DOCTYP = "",BookedBy= "",GCNO= "",LoadingBy="",ChargeType="",FromCity="",ToCity= "";
            // Both dates are written as day, abbreviated month name and year before being quoted.
            FromDate = GC.FromDate.ToString("dd MMM yyy");
            ToDate = GC.ToDate.ToString("dd MMM yyy");
            DATETYPE = GC.DATETYPE;
            if (GC.PAYBAS == null || GC.PAYBAS=="") { PAYBAS = "All"; } else { PAYBAS = GC.PAYBAS; };
            if (GC.TRNMOD == null || GC.TRNMOD == "") { TRNMOD = "All"; } else { TRNMOD = GC.TRNMOD; };
            if (GC.BUSTYPE == null || GC.BUSTYPE == "") { BUSTYPE = "All"; } else { BUSTYPE = GC.BUSTYPE; };
            if (GC.BookedByType == null || GC.BookedByType == "") { BookedByType = "All"; } else { BookedByType = GC.BookedByType; };
            if (GC.BookedBy == null) { BookedBy = ""; } else { BookedBy = GC.BookedBy; };
            if (GC.GCNO == null) { GCNO = ""; } else { GCNO = GC.GCNO; };
            if (GC.LoadingBy == null) { LoadingBy = ""; } else { LoadingBy = GC.LoadingBy; };
            if (GC.ChargeType == null) { ChargeType = ""; } else { ChargeType = GC.ChargeType; };
            if (GC.FromCity == null) { FromCity = ""; } else { FromCity = GC.FromCity; };
            if (GC.ToCity == null) { ToCity = ""; } else { ToCity = GC.ToCity; };
            string query = "";
            // DOCTYP "FTL" reuses the manifest docket procedure, with most filters left blank, a
            // fixed mode value 2 and the party code at the end. Every other document type uses the
            // PRS/DRS docket list procedure with all the normalized filters.
            if (GC.DOCTYP == "FTL")
            {
                query = "exec usp_DocketList_For_MF_Generation_ver4 '"+ Location + "','','','" + FromDate + "','" + ToDate + "','','','" + FromCity + "','"+ ToCity + "','" + GCNO + "','13 Jun 2020','N','" + LoadingBy + "','" + ChargeType + "','',2,'"+ GC.PartyCode +"'";
            }
            else
                query = "exec [LanneDor_Docketlist_for_PRSDRS_Generation_NewPortal] '" + FromDate + "','" + ToDate + "','" + DATETYPE + "','" + PAYBAS + "','" + TRNMOD + "','" + BUSTYPE + "','" + BookedByType + "','" + GC.DOCTYP + "'," +
                    "'" + Location + "','" + GCNO + "','" + BookedBy + "','" + LoadingBy + "','" + ChargeType + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<PRSDRSGC> _list = DataRowToObject.CreateListFromTable<PRSDRSGC>(dt);
            return _list;
           

        }
        /// <summary>
        /// Manifests that can still be loaded on the route; IsBCProcess is passed through as text.
        /// </summary>
        public List<MFDetails> GeMFListFromRoute(string Route,string IsBCProcess)
        {
            string query = "exec [usp_MF_Available_For_New_THC] '" + Route + "','" + IsBCProcess + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<MFDetails> _list = DataRowToObject.CreateListFromTable<MFDetails>(dt);
            return _list;

        }
        /// <summary>
        /// Financial-detail charge lines for one charge type.
        /// </summary>
        public List<ChallanCharges> GetChargesDetails(string ChargeType)
        {
            string query = "exec [LannedorNet_CLList_Of_FinDet] '" + ChargeType + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<ChallanCharges> _list = DataRowToObject.CreateListFromTable<ChallanCharges>(dt);
            return _list;
        }

        /// <summary>
        /// Scheduled runs of a route for the given day and time, all sent as text.
        /// </summary>
        public List<RouteSchedule> GetRouteScheduleDetails(string RouteCode, string DatDay, string DatTime)
        {
            string query = "exec [LanneDorNet_GetScheduledRouteForRouteCode] '" + RouteCode + "','" + DatDay + "','" + DatTime + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<RouteSchedule> _list = DataRowToObject.CreateListFromTable<RouteSchedule>(dt);
            return _list;
        }
        /// <summary>
        /// The procedure expects VendorCode first, three empty strings, then route mode, route
        /// code, FTL type, vehicle, THCTYPE and the two cities. THCTYPE is this method's first
        /// parameter but the procedure's ninth argument. Every result table is kept in the returned
        /// DataSet.
        /// </summary>
        public DataSet GetContractDetails(string THCTYPE,string VendorCode, string RouteCode,string RouteMODE, string FTL_Type,string Vehicle, string From_City, string To_City)
        {
            string query = "exec [usp_Get_Vendor_Contract_Charge_Detail] '" + VendorCode + "','','','','" + RouteMODE + "','" + RouteCode + "','" + FTL_Type + "','" + Vehicle + "','" + THCTYPE + "','" + From_City + "','" + To_City + "'";
            DataSet dt = GF.GetDataSetFromSP(query);
            return dt;
        }
        /// <summary>
        /// Reads std_contamt of the route, with ISNULL giving 0.00 for a null amount. A null or
        /// empty result, as for an unknown route, becomes "0", so the method returns 0 there. Text
        /// that is not a number would still throw in Convert.ToDecimal.
        /// </summary>
        public decimal GetStandardContract(string RouteCode)
        {
            string query = "select top 1 STDAMT=isnull(std_contamt,0.00) from lannedor_rutmas With(NOLOCK) where rutcd= '" + RouteCode + "'";
            string Amt = GF.ExecuteScalerQuery(query);
            if(Amt==null || Amt=="")
                Amt = "0";
            return Convert.ToDecimal(Amt);
        }
        /// <summary>
        /// Type goes in as text from int.ToString(), quoted like the docket number.
        /// </summary>
        public DataTable Get_ODA_Docket_Charges(string Dockno, int Type)
        {
            string query = " exec USP_Get_DocketNo_ODA_Charges '" + Dockno + "','" + Type.ToString() + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Destination locations that match Prefix, as the GC destination procedure returns them.
        /// </summary>
        public List<JalleRel.Models.lannedor_location> GetDestinationLocations(string Prefix)
        {
            string query = "exec [USP_Get_GCDestination] '"+Prefix+"'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_location> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_location>(dt);
            return _list;
        }
        /// <summary>
        /// Same lookup as GetDestinationLocations through the _With_HQTR procedure, into the same
        /// location type.
        /// </summary>
        public List<JalleRel.Models.lannedor_location> GetDestinationLocations_With_HQTR(string Prefix)
        {
            string query = "exec [USP_Get_GCDestination_With_HQTR] '" + Prefix + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_location> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_location>(dt);
            return _list;
        }

        /// <summary>
        /// Reads step-one defaults for a location. Returns the first row as a Step1Model, or null
        /// when the procedure returns no rows.
        /// </summary>
        public Step1Model GetStep1Details(string Location)
        {
            string query = "exec [USP_GET_DOCKET_STEP1_DETAILS_MVC] '" + Location + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Step1Model> _list = DataRowToObject.CreateListFromTable<Step1Model>(dt);
           
            return _list.FirstOrDefault();
        }
        /// <summary>
        /// strXML is quoted directly into the call. Returns the first row, or null when there is
        /// none.
        /// </summary>
        public Step2Model GetStep2Details(string strXML)
        {
            string query = "exec [USP_GET_DOCKET_STEP2_DETAILS_MVC] '"+ strXML + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Step2Model> _list = DataRowToObject.CreateListFromTable<Step2Model>(dt);

            return _list.FirstOrDefault();
        }
        /// <summary>
        /// Style 103 gives dd/mm/yyyy text taken from the database server's clock, not from the web
        /// server's.
        /// </summary>
        public string GetServerDate()
        {
            string query = "SELECT TOP 1 date=CONVERT(VARCHAR,GETDATE(),103)";
            return GF.ExecuteScalerQuery(query);
        }
        /// <summary>
        /// Charges of one docket, one row per charge as the unpivot procedure returns them.
        /// </summary>
        public List<QuickDocketBalancecharges> GetDocketChargesDetails(string Dockno)
        {
            string query = "exec [USP_GetDKT_Charge_Unpivot] '" + Dockno + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<QuickDocketBalancecharges> _list = DataRowToObject.CreateListFromTable<QuickDocketBalancecharges>(dt);
            return _list;
        }
        /// <summary>
        /// Charge rows used as a quotation template for a transport type.
        /// </summary>
        public List<QuickDocketBalancecharges> GetDocketChargesDetailsForquotation(string TransportType)
        {
            string query = "exec [USP_GetDKT_Charge_FOR_QUOTATION] '" + TransportType + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<QuickDocketBalancecharges> _list = DataRowToObject.CreateListFromTable<QuickDocketBalancecharges>(dt);
            return _list;
        }
        /// <summary>
        /// Service charges for one contract and transport type. ISNULL puts 'T' wherever gstpaidby
        /// is null; this column is listed ahead of the table's own columns.
        /// </summary>
        public List<lannedor_custcontract_servicecharges> GetContractServiceChargessDetails(string ContractId, string TransType)
        {
            string query = "SELECT ISNULL(gstpaidby,'T') as gstpaidby,* FROM lannedor_custcontract_servicecharges Where  contractId='" + ContractId + "' and  trans_type='" + TransType + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<lannedor_custcontract_servicecharges> _list = DataRowToObject.CreateListFromTable<lannedor_custcontract_servicecharges>(dt);
            return _list;
        }
        /// <summary>
        /// Fills the freight fields of ckeys from the contract, then applies the minimum-freight
        /// settings, and returns the same object. Any exception while fetching or reading the
        /// freight ends the method early with FlagProceed "EXC_CNT_LOC_FRT" and skips the
        /// minimum-freight step.
        /// </summary>
        public ContractKeys ExecuteContractLocationFreight(ContractKeys ckeys)
        {
            string cXMLContractKeys = "";
            // Serializes the whole ContractKeys object with XmlSerializer into memory.
            XmlSerializer serializer = new XmlSerializer(ckeys.GetType());

            MemoryStream memoryStreamObj = new MemoryStream();
            serializer.Serialize(memoryStreamObj, ckeys);
            // After Serialize the stream position sits at its end, so it is rewound; otherwise
            // XmlDocument.Load would find no data to read.
            memoryStreamObj.Position = 0;

            XmlDocument xmldocumentObj = new XmlDocument();
            xmldocumentObj.Load(memoryStreamObj);

            // The serialized document becomes the text of the @strXMLCriteria argument.
            cXMLContractKeys = xmldocumentObj.InnerXml;

            try
            {
                // Two parameters: the criteria XML as input, and an Xml output seeded with
                // "<root></root>". The output's Value can be read only after the procedure has
                // completed.
                SqlParameter[] arrParam = new SqlParameter[2];
                arrParam[0] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "strXMLCriteria", cXMLContractKeys, SqlDbType.Xml);
                arrParam[1] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "strXMLOutPut", "<root></root>", SqlDbType.Xml, ParameterDirection.Output);
                SqlHelper.ExecuteNonQuery(GF.GetConnstr(), CommandType.StoredProcedure, "USP_GET_CONTRACT_FREIGHT", arrParam);
                string error = arrParam[1].ToString();

                string query = " exec USP_GET_CONTRACT_FREIGHT'" + cXMLContractKeys + "','<root></root>'";

                xmldocumentObj = new XmlDocument();
                // Each value is found by tag name and the first match is taken. If any of the
                // eight tags is missing, Item(0) is null, reading InnerText throws, and the catch
                // reports EXC_CNT_LOC_FRT. The charged weight is read from the tag spelled
                // ChargesWight and converted with Convert.ToDecimal.
                xmldocumentObj.LoadXml(arrParam[1].Value.ToString());
                ckeys.FreightCharge = SYSConvert.ToDouble(xmldocumentObj.GetElementsByTagName("FreightCharge").Item(0).InnerText);
                ckeys.FreightRate = SYSConvert.ToDouble(xmldocumentObj.GetElementsByTagName("FreightRate").Item(0).InnerText);
                ckeys.RateType = xmldocumentObj.GetElementsByTagName("RateType").Item(0).InnerText;
                ckeys.TRDays = SYSConvert.ToInt32((xmldocumentObj.GetElementsByTagName("TRDays").Item(0).InnerText));

                ckeys.InvoiceRateApplay = xmldocumentObj.GetElementsByTagName("InvoiceRateApplay").Item(0).InnerText;
                ckeys.InvoiceRate = SYSConvert.ToDouble((xmldocumentObj.GetElementsByTagName("InvoiceRate").Item(0).InnerText));
                ckeys.ItemChargedWeight = Convert.ToDecimal((xmldocumentObj.GetElementsByTagName("ChargesWight").Item(0).InnerText));
                ckeys.MinFreightCharges = SYSConvert.ToDouble((xmldocumentObj.GetElementsByTagName("MinFreightCharges").Item(0).InnerText));


                // Rate type "F" marks the freight for pro-rata handling with FlagProrata "Y";
                // every other rate type gives "N".
                if (ckeys.RateType.CompareTo("F") == 0)
                    ckeys.FlagProrata = "Y";
                else ckeys.FlagProrata = "N";
            }
            catch (Exception e)
            {
                // Newlines in the exception text are replaced by underscores, and the text is
                // appended after '&' behind a fixed prefix, so Description stays on one line.
                ckeys.FlagProceed = "EXC_CNT_LOC_FRT";
                ckeys.Description = "Execption in ExecuteContractLocationFreight&" + e.Message.Replace('\n', '_');
                return ckeys;
            }

            // Runs only after the freight read has succeeded. ExecuteContractMinimumFreight
            // reports its own failure through Status, so processing continues here even after a
            // failure there.
            ckeys = ExecuteContractMinimumFreight(ckeys);
            // FlagProceed must not be null at this point, because CompareTo is called on it. When
            // it equals "NT" and either the freight charge or the rate is zero, the method returns
            // "NIL_CNT_LOC_FRT". For example, FreightCharge 1500 with FreightRate 0 is rejected.
            if (ckeys.FlagProceed.CompareTo("NT") == 0)
            {
                if (ckeys.FreightCharge == 0 || ckeys.FreightRate == 0)
                {
                    ckeys.FlagProceed = "NIL_CNT_LOC_FRT";
                    ckeys.Description = "Contract Freight Charge Location-Location is not Found. Can't Enter ";
                    return ckeys;
                }
            }
            return ckeys;
        }
        /// <summary>
        /// Copies the contract's minimum-freight settings for ckeys.ContractID and ckeys.TransMode
        /// into ckeys. If several rows come back, each overwrites the previous one, so the last row
        /// wins; with no rows ckeys keeps its incoming values.
        /// </summary>
        public ContractKeys ExecuteContractMinimumFreight(ContractKeys ckeys)
        {
            try
            {
                SqlParameter[] arrParam = new SqlParameter[2];
                // The two VarChar parameters are sized at 30 and 10 characters.
                arrParam[0] = new SqlParameter("@contractid", SqlDbType.VarChar); arrParam[0].Value = ckeys.ContractID; arrParam[0].Size = 30;
                arrParam[1] = new SqlParameter("@transmode", SqlDbType.VarChar); arrParam[1].Value = ckeys.TransMode; arrParam[1].Size = 10;
                SqlDataReader drObj = SqlHelper.ExecuteReader(GF.GetConnstr(), CommandType.StoredProcedure, "USP_GET_MINIMUM_FREIGHT", arrParam);
                while (drObj.Read())
                {
                    // Convert.ToString turns a NULL into "", so the "B" default applies only when
                    // the minfreighttype column is absent from the reader.
                    try { ckeys.MinFreightType = Convert.ToString(drObj["minfreighttype"]); }
                    catch (Exception) { ckeys.MinFreightType = "B"; }
                    // This read has no try of its own. A missing minfreightbas column ends the
                    // loop through the outer catch, which sets Status to "EXC_MIN_FRT".
                    ckeys.MinFreightBase = Convert.ToString(drObj["minfreightbas"]);
                    // A NULL base rate converts to 0 through the catch.
                    try { ckeys.MinFreightBaseRate = Convert.ToDouble(drObj["minfreightbasrate"]); }
                    catch (Exception) { ckeys.MinFreightBaseRate = 0; }
                    try { ckeys.MinFreightRate = Convert.ToDouble(drObj["minfreightrate"]); }
                    catch (Exception) { }
                    try { ckeys.FreightRateLowerLimit = Convert.ToDouble(drObj["freightratelowerlimit"]); }
                    catch (Exception) { }
                    try { ckeys.FreightRateUpperLimit = Convert.ToDouble(drObj["freightrateupperlimit"]); }
                    catch (Exception) { }
                    try { ckeys.MinSubTotal = Convert.ToDouble(drObj["minsubtotal"]); }
                    catch (Exception) { }
                    try { ckeys.SubTotalLowerLimit = Convert.ToDouble(drObj["subtotallowerlimit"]); }
                    catch (Exception) { }
                    try { ckeys.SubTotalUpperLimit = Convert.ToDouble(drObj["subtotalupperlimit"]); }
                    catch (Exception) { }
                    try { ckeys.FlagFreight = Convert.ToString(drObj["flag_freight"]); }
                    catch (Exception) { ckeys.FlagFreight = "N"; }
                    try { ckeys.FlagSutotal = Convert.ToString(drObj["flag_subtotal"]); }
                    catch (Exception) { ckeys.FlagSutotal = "N"; }
                    // A NULL or missing IsNextRoundToZero counts as false.
                    try { ckeys.IsNextRoundToZero = Convert.ToBoolean(drObj["IsNextRoundToZero"]); }
                    catch (Exception) { ckeys.IsNextRoundToZero = false; }
                }
                // The reader is closed only on the normal path, after the last row has been read.
                drObj.Close();
            }
            catch (Exception e)
            {
                // Failure is reported in Status, not in FlagProceed, and the fields already copied
                // from earlier rows stay in ckeys.
                ckeys.Status = "EXC_MIN_FRT";
                ckeys.Description = "Exeption in ExecuteContractMinimumFreight" + e.Message.Replace('\n', '_');
            }
            return ckeys;
        }
        /// <summary>
        /// First reads whether FOV charge SCHG11 is active for the given rule and base code; the
        /// result is null when no active row exists. It then looks up the contract's FOV rate slab
        /// for the risk type and declared value, and fills the rate, the charge and the rate type.
        /// </summary>
        public FOVCharge GetFOVCharge(FOVCharge fov)
        {
            string query = "SELECT activeflag FROM lannedor_master_charge WHERE chargecode='SCHG11'";
            query = query + " AND basedon='" + fov.ChargeRule + "'";
            query = query + " AND basecode='" + fov.BaseCode + "'";
            query = query + " AND activeflag='Y' AND chargetype='DKT'";
            fov.FlagFOV = GF.ExecuteScalerQuery(query);
            // The charge is worked out in SQL. For ratetype '%' it is fovrate × DeclareValue /
            // 100; for 'F' it is the flat fovrate; for anything else it is 0. Example: fovrate 0.5
            // with DeclareValue 20000 gives 100, while ratetype F with fovrate 250 gives 250
            // whatever the value.
            query = "SELECT fovrate,ratetype,fovcharge=(CASE  ratetype WHEN '%' THEN fovrate*" + fov.DeclareValue.ToString() + "/100 ";
            query = query + " WHEN 'F' THEN fovrate ELSE 0 END) FROM lannedor_custcontract_fovmatrix";
            query = query + " WHERE contractid='" + fov.ContractID + "' AND risktype='" + fov.RiskType + "'";
            // The declared value is written in as a number, and the slab is the row where slabfrom
            // ≤ value ≤ slabto. If slabs overlap, the first returned row is used.
            query = query + " AND " + fov.DeclareValue + " BETWEEN slabfrom AND slabto";
            DataTable dt = GF.GetDataTableFromSP(query);
            // A matching slab supplies rate, charge and rate type from its first row.
            if (dt.Rows.Count > 0)
            {
                fov.FOVRate = SYSConvert.ToDouble(Convert.ToString(dt.Rows[0]["fovrate"]));
                fov.FOVCharged = SYSConvert.ToDouble(Convert.ToString(dt.Rows[0]["fovcharge"]));
                fov.FOVRateType = Convert.ToString(dt.Rows[0]["ratetype"]);
            }
            else
            {
                // No slab means no FOV: rate and charge are 0, and the rate type is "F".
                fov.FOVRate = 0;
                fov.FOVCharged = 0;
                fov.FOVRateType = "F";
            }
            return fov;
        }
        /// <summary>
        /// Fills the five tax rates in force on trate.Date from the rate row whose start and end
        /// dates contain that date. With no such row, Rows[0] throws, and the exception reaches the
        /// caller.
        /// </summary>
        public TaxRate GetTaxObject(TaxRate trate)
        {
            string query = "SELECT TOP 1 ISNULL(svctax_rate,0) AS servicetaxrate,";
            query = query + " ISNULL(edu_cess_rate,0) AS educessrate,";
            query = query + " ISNULL(hedu_cess_rate,0) AS heducessrate,SbcRate,KKCRate=KKCessRate FROM lannedor_chargemst ";
            // The date is written as dd MMM yyyy text, which SQL Server compares against startdate
            // and enddate as a date.
            query = query + " WHERE '" + trate.Date.ToString("dd MMM yyyy") + "' BETWEEN startdate AND enddate";
            DataTable dt;
            try { dt = GF.GetDataTableFromSP(query); }
            catch (Exception exc) { throw exc; }
            try { trate.ServiceTaxRate = Convert.ToDouble(dt.Rows[0]["servicetaxrate"]); }
            catch (Exception exc) { throw exc; }
            try { trate.EduCessRate = Convert.ToDouble(dt.Rows[0]["educessrate"]); }
            catch (Exception exc) { throw exc; }
            try { trate.HEduCessRate = Convert.ToDouble(dt.Rows[0]["heducessrate"]); }
            catch (Exception exc) { throw exc; }
            try { trate.SbcRate = Convert.ToDouble(dt.Rows[0]["SbcRate"]); }
            catch (Exception exc) { throw exc; }
            try { trate.KKCRate = Convert.ToDouble(dt.Rows[0]["KKCRate"]); }
            catch (Exception exc) { throw exc; }
            return trate;
        }
        /// <summary>
        /// Computes service tax and cesses for dst. The standard rates from GetTaxObject are kept
        /// in the Std fields, the working rates are cut by any rebate, and amounts are charged only
        /// above the exemption limit and only when StaxPayer is "T".
        /// </summary>
        public DocketServiceTax GetServiceTax(DocketServiceTax dst)
        {
            TaxRate tr = new TaxRate();
            tr.Date = dst.Date;
            tr = GetTaxObject(tr);
            // The Std fields stay unreduced; the next lines set the working rates that the rebate
            // then lowers.
            dst.StdSTaxRate = tr.ServiceTaxRate;
            dst.StdEduCessRate = tr.EduCessRate;
            dst.StdHEduCessRate = tr.HEduCessRate;
            dst.STaxRate = tr.ServiceTaxRate;
            dst.EduCessRate = tr.EduCessRate;
            dst.HEduCessRate = tr.HEduCessRate;
            dst.SbcRate = tr.SbcRate;
            dst.KKCRate = tr.KKCRate;

            // The rebate stays 0, leaving the rates unchanged, when no row matches the service
            // class, transport mode and date. ExceedAmount then keeps the value dst brought in.
            double dbStaxRebateRate = 0;
            string query = "SELECT stax_rebate_per,exceed_amt FROM lannedor_taxrebate ";
            query = query + " WHERE service_class='" + dst.ServiceType + "'";
            query = query + " AND trans_type='" + dst.TransMode + "'";
            query = query + " AND ('" + dst.Date.ToString("dd MMM yyyy") + "' BETWEEN startdate AND enddate)";

            DataTable dt = GF.GetDataTableFromSP(query);
            if (dt.Rows.Count > 0)
            {
                dst.ExceedAmount = SYSConvert.ToDouble(dt.Rows[0]["exceed_amt"].ToString());
                dbStaxRebateRate = SYSConvert.ToDouble(dt.Rows[0]["stax_rebate_per"].ToString());
            }
            // Service tax, SBC and KKC rates are each cut by the rebate percentage. Example:
            // STaxRate 14 with a rebate of 70 becomes 14 − 9.8 = 4.2. The education cess rates are
            // not reduced.
            dst.STaxRate = dst.STaxRate - ((dst.STaxRate * dbStaxRebateRate) / 100);
            dst.SbcRate = dst.SbcRate - ((dst.SbcRate * dbStaxRebateRate) / 100);
            dst.KKCRate = dst.KKCRate - ((dst.KKCRate * dbStaxRebateRate) / 100);
            // The comparison is strict, so a SubTotal equal to ExceedAmount pays no tax. StaxPayer
            // must not be null, because CompareTo is called on it.
            if ((dst.SubTotal > dst.ExceedAmount) && (dst.StaxPayer.CompareTo("T") == 0))
            {
                // Service tax, SBC and KKC are percentages of SubTotal.
                dst.ServiceTax = (dst.SubTotal * dst.STaxRate) / 100;
                dst.SBCess = (dst.SubTotal * dst.SbcRate) / 100;
                dst.KKCAmount = (dst.SubTotal * dst.KKCRate) / 100;
                // The education cesses are percentages of the service tax, not of SubTotal.
                // Example: SubTotal 1000 at 4.2% gives ServiceTax 42, and a 2% EduCessRate then
                // gives 0.84.
                dst.EduCess = (dst.ServiceTax * dst.EduCessRate) / 100;
                dst.HEduCess = (dst.ServiceTax * dst.HEduCessRate) / 100;
            }
            else
            {
                // Below the limit, or when the payer is not "T", every amount is zeroed while the
                // rates keep their values.
                dst.ServiceTax = 0;
                dst.SBCess = 0;
                dst.KKCAmount = 0;
                dst.EduCess = 0;
                dst.HEduCess = 0;
            }
            return dst;
        }

        /// <summary>
        /// Saves a docket with its charges, documents, invoices and BC serial data inside the
        /// caller's transaction, and returns the XML the procedure writes to its output parameter.
        /// The caller must commit or roll back trn.
        /// </summary>
        public System.Xml.XmlDocument MasterDocketEntry(string strXMLMasterEntry, string strXMLChargesEntry, string strXMLDocumentEntry,
        string strXMLInvoiceEntry, string strXMLBCSerialEntry, string FinYear4d, SqlTransaction trn)
        {
            XmlDocument xmlDocument = new XmlDocument();
            string query = "exec USP_DOCKET_ENTRY_NewPortal '" + strXMLMasterEntry + "','" + strXMLChargesEntry + "','" + strXMLDocumentEntry + "'," +
               "'" + strXMLInvoiceEntry + "','" + strXMLBCSerialEntry + "','" + FinYear4d + "','<root></root>'";
            // The concatenated copy is used only as the text for SaveRequestServices. The call
            // that runs sends each payload as its own Xml-typed parameter.
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "MasterDocketEntry", "", "");
            try
            {
                SqlParameter[] arrParam1 = new SqlParameter[7];
                arrParam1[0] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "strXMLdocketMasterEntry", strXMLMasterEntry, SqlDbType.Xml);
                arrParam1[1] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "strXMLdocketChargesEntry", strXMLChargesEntry, SqlDbType.Xml);
                arrParam1[2] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "strXMLdocketDocumentEntry", strXMLDocumentEntry, SqlDbType.Xml);
                arrParam1[3] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "strXMLdocketInvoiceEntry", strXMLInvoiceEntry, SqlDbType.Xml);
                arrParam1[4] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "strXMLBCSerialEntry", strXMLBCSerialEntry, SqlDbType.Xml);
                arrParam1[5] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "finyear4d", FinYear4d, SqlDbType.NVarChar);
                // The output parameter is seeded with "<root></root>" and read after execution. If
                // the procedure leaves it null, Value.ToString() is "", and LoadXml throws on that
                // as on any text that is not well-formed.
                arrParam1[6] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "strXMLOutPut", "<root></root>", SqlDbType.Xml, ParameterDirection.Output);
                try
                {
                    // The returned DataSet is not kept; only the output XML is used.
                    SqlHelper.ExecuteDataset(trn, CommandType.StoredProcedure, "USP_DOCKET_ENTRY_NewPortal", arrParam1);
                    xmlDocument.LoadXml(arrParam1[6].Value.ToString());
                }
                catch (Exception exc)
                {
                    // Both catches rethrow, so every failure reaches the caller, which owns trn
                    // and must roll it back.
                    throw exc;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return xmlDocument;
        }
        /// <summary>
        /// DKTTotal goes in as text from decimal.ToString(), in the current culture's number
        /// format.
        /// </summary>
        public DataTable CheckCustomerOutstandingForDocketEntry(string LocationCode, string CustomerCode,decimal DKTTotal)
        {
            string query = "EXEC USP_CheckCustomerForDocketEntry '" + LocationCode + "','" + CustomerCode + "','"+ DKTTotal.ToString() + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Finds who the docket-number series containing dockno was allotted to. The range test
        /// compares text, so a length check is added. For example, "15" lies between "100" and
        /// "200" as text, but its length 2 differs from 3, so that series is not matched.
        /// </summary>
        public string GetBACode(string dockno)
        {
            string query = "SELECT TOP 1 assignto=Alloted_To FROM dbo.vw_DCR_Register";
            query = query + " WHERE '" + dockno + "' BETWEEN DOC_SR_FROM AND DOC_SR_TO";
            query = query + " AND LEN(RTRIM(LTRIM('" + dockno + "'))) = LEN(DOC_SR_FROM)";
            DataTable dt = GF.GetDataTableFromSP(query);
            // If no series matches, the table is empty and Rows[0] throws.
            return dt.Rows[0]["assignto"].ToString();
        }
        public double GetFTLMaxCapacity(string ftltype)
        {
            double maxcap = 0;
            string query = "SELECT ISNULL(maxcapacity,0) AS maxcapacity FROM lannedor_master_ftlcapacity WHERE ftltype='" + ftltype + "'";
            maxcap = Convert.ToDouble(GF.ExecuteScalerQuery(query));
            return maxcap;
        }
        /// <summary>
        /// Charges the weight above capacity at the freight's rate per unit of capacity: (charged −
        /// capacity) × freight / capacity. Example: freight 5000, charged weight 12000 and capacity
        /// 10000 give 2000 × 5000 / 10000 = 1000. With no excess, or a capacity of 0, the result is
        /// 0.
        /// </summary>
        public double GetProRataCharge(double freightcharge, double chargedweight, double maxcapacity)
        {
            double diffweight = 0, prorata = 0;
            diffweight = chargedweight - maxcapacity;
            if (diffweight > 0)
            {
                try
                {
                    if (maxcapacity > 0)
                        prorata = ((diffweight * freightcharge) / maxcapacity);
                }
                catch (Exception) { }
            }
            return prorata;
        }
        /// <summary>
        /// Returns the contract's extra transit days when the booking time is at or past its cutoff
        /// for the transport mode. Before the cutoff no row matches. Any exception while reading
        /// the value leaves the result at 0.
        /// </summary>
        public int GetContractCutoffDays(string contractid, string loccode, int hours, int minutes, string transmode)
        {
            string query = "SELECT cutoff_trdays FROM lannedor_custcontract_servicecharges ";
            query = query + " WHERE contractid='" + contractid + "' AND trans_type='" + transmode + "'";
            // Hours decide unless they are equal; then minutes ≥ cutoff_min decides. Example: a
            // cutoff of 17:30 and a booking at 17:45 have equal hours and 45.00 ≥ 30, so the row
            // matches, while 17:15 does not. Hours are written with no decimals and minutes with
            // two, as in "45.00".
            query = query + " AND (CASE WHEN " + hours.ToString("F0") + " > cutoff_hrs THEN 'Y' ";
            query = query + " WHEN " + hours.ToString("F0") + " < cutoff_hrs THEN 'N'  ";
            query = query + " ELSE (CASE WHEN " + minutes.ToString("F2") + " >= cutoff_min THEN 'Y' ELSE 'N' END) END) ='Y'";
            int cutoffdays = 0;
            try
            {
                cutoffdays = SYSConvert.ToInt16(GF.ExecuteScalerQuery(query));
            }
            catch (Exception) { }
            return cutoffdays;
        }
        /// <summary>
        /// Only a location whose cutoff_yn reads true is checked. For it the same hour-and-minute
        /// rule as in GetContractCutoffDays is applied to that location's cutoff table; other
        /// locations give 0.
        /// </summary>
        public int GetLocationCutoffDays(string loccode, int hours, int minutes, string transmode)
        {
            string query = "";
            query = "SELECT cutoff_yn FROM lannedor_location WHERE loccode='" + loccode + "'";
            int cutoffdays = 0;
            if (SYSConvert.ToBoolean(GF.ExecuteScalerQuery(query)))
            {
                query = "SELECT trdays FROM lannedor_master_cutofftime ";
                query = query + " WHERE loccode='" + loccode + "' AND trans_type='" + transmode + "'";
                query = query + " AND (CASE WHEN " + hours.ToString("F0") + " > hours THEN 'Y' ";
                query = query + " WHEN " + hours.ToString("F0") + " < hours THEN 'N'  ";
                query = query + " ELSE (CASE WHEN " + minutes.ToString("F2") + " >= minutes THEN 'Y' ELSE 'N' END) END) ='Y'";
                try
                {
                    // A failed lookup leaves 0, like the contract version.
                    cutoffdays = SYSConvert.ToInt16(GF.ExecuteScalerQuery(query));
                }
                catch (Exception) { }
            }
            return cutoffdays;
        }
        /// <summary>
        /// Runs the ODA charge procedure and returns its trdays output. Weight and package count go
        /// in as VarChar parameters.
        /// </summary>
        public int GetODADays(string contractid, string cityname, double chargedweight, long pkgsno)
        {
            SqlParameter[] arrParam = new SqlParameter[6];
            arrParam[0] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "contractid", contractid, SqlDbType.VarChar);
            arrParam[1] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "cityname", cityname, SqlDbType.VarChar);
            arrParam[2] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "chargedweight", chargedweight, SqlDbType.VarChar);
            arrParam[3] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "noofpkgs", pkgsno, SqlDbType.VarChar);
            arrParam[4] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "odacharge", 0, SqlDbType.Int, ParameterDirection.Output);
            arrParam[5] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "trdays", 0, SqlDbType.Int, ParameterDirection.Output);
            SqlHelper.ExecuteNonQuery(GF.GetConnstr(), CommandType.StoredProcedure, "USP_GET_ODA_CHARGE", arrParam);
            // The output Value is read only after ExecuteNonQuery has returned.
            int odaDays = SYSConvert.ToInt32(arrParam[5].Value);
            return odaDays;
        }
        /// <summary>
        /// A date is a holiday for a location when the date-wise table lists that exact day, month
        /// and year, or when the day-wise table lists its weekday. Both tables apply to 'ALL' or to
        /// any hday_loc text that contains loccode.
        /// </summary>
        public bool IsDateHoliday(DateTime dt, string loccode)
        {
            string query = "SELECT COUNT(*) FROM dbo.lannedor_master_holiday_datewise ";
            query = query + " WHERE MONTH(hday_date)=" + dt.Month.ToString() + " AND DAY(hday_date)=" + dt.Day.ToString() + " AND YEAR(hday_date)=" + dt.Year.ToString();
            query = query + " AND (hday_loc='ALL' OR PATINDEX('%" + loccode + "%',hday_loc)>0)";
            // A positive count from the date-wise table returns true without the weekday check.
            int holidayday = SYSConvert.ToInt16(GF.ExecuteScalerQuery(query));
            if (holidayday > 0)
                return true;
            else
            {
                query = "SELECT COUNT(*) FROM dbo.lannedor_master_holiday_daywise ";
                // DayOfWeek.ToString() gives English names such as "Sunday", which are uppercased
                // to "SUNDAY" to match day_name.
                query = query + " WHERE day_name='" + dt.DayOfWeek.ToString().ToUpper() + "'";
                query = query + " AND (hday_loc='ALL' OR PATINDEX('%" + loccode + "%',hday_loc)>0)";
                holidayday = SYSConvert.ToInt16(GF.ExecuteScalerQuery(query));
                if (holidayday > 0)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Moves dt forward one day at a time while it is a holiday for loccode, and returns the
        /// first day that is not. Example: if Saturday is a dated holiday and Sunday a weekly one,
        /// a Saturday input returns Monday. Each holiday day adds one recursive call and up to two
        /// queries.
        /// </summary>
        public DateTime AddHolidaysToEDD(DateTime dt, string loccode, bool flag_rec)
        {
            if (IsDateHoliday(dt, loccode))
            {
                dt = dt.AddDays(1);
                flag_rec = true;
            }
            else
                flag_rec = false;
            // A new call is made only after a day was added, so a date that is not a holiday is
            // returned as given.
            if (flag_rec)
                dt = AddHolidaysToEDD(dt, loccode, true);
            return dt;
        }
        /// <summary>
        /// Sends the charges XML as the single parameter and returns the first result table.
        /// </summary>
        public DataTable GetStandardCharges(string strXMLCharges)
        {
            SqlParameter[] arrParam = new SqlParameter[1];
            arrParam[0] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "strXMLCharges", strXMLCharges);
            DataTable dt = SqlHelper.ExecuteDataset(GF.GetConnstr(), CommandType.StoredProcedure, "USP_GET_STD_CHARGES", arrParam).Tables[0];
            return dt;
        }
        /// <summary>
        /// Returns the special-handling charge for the contract, package count and weight.
        /// </summary>
        public DataTable Get_SpecialHandlingCharge(string PKGS, string ACTUWT, string ContractID)
        {
            // PKGS and ACTUWT are parsed before the call. Text that is not a number throws
            // FormatException, and null converts to 0.
            string query = "exec USP_GET_SPECIAL_HANDLING_CHARGE '" + Convert.ToInt32(PKGS) + "','" + Convert.ToDecimal(ACTUWT) + "','"+ ContractID+ "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }


        /// <summary>
        /// Returns the procedure's first row for the docket check, or null when it returns none.
        /// </summary>
        public Lannedor_Master_General CheckDocketNo(string dockno ,string loccode, string Username, string type)
        {
            string query = "exec USP_CheckDocketNo_NewPortal '" + dockno + "','" + loccode + "','" + Username + "','" + type + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Lannedor_Master_General> _list = DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);

            return _list.FirstOrDefault();
        }
        /// <summary>
        /// ACTUWT is parsed with Convert.ToDecimal, as in Get_SpecialHandlingCharge. Returns the
        /// first row, or null.
        /// </summary>
        public Lannedor_Master_General GetRedeliveryCharges(string dockno, string ContractId,string ACTUWT)
        {
            string query = "exec USP_GET_REDELIVERY_CHARGES '" + dockno + "','" + ContractId + "','"+ Convert.ToDecimal(ACTUWT) + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Lannedor_Master_General> _list = DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);

            return _list.FirstOrDefault();
        }

        /// <summary>
        /// Returns true when the validation procedure's single value is nonzero. Errors are
        /// rethrown to the caller.
        /// </summary>
        public bool IsAvailableDocket(string dockno, string loccode)
        {
            int dktexist = 0;
            try
            {
                SqlParameter[] arrParam = new SqlParameter[2];
                arrParam[0] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "DocketNo", dockno, SqlDbType.VarChar);
                arrParam[1] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "LocCode", loccode, SqlDbType.VarChar);
                dktexist = SYSConvert.ToInt16(SqlHelper.ExecuteScalar(GF.GetConnstr(), CommandType.StoredProcedure, "USP_VALIDATE_DOCKET_ENTRY", arrParam));
            }
            catch (Exception e)
            {
                throw e;
            }
            if (dktexist == 0)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Returns the forced-serial procedure's single value, turned into text and then passed to
        /// SYSConvert.ToBoolean.
        /// </summary>
        public bool IsSerialDocket(string dockno)
        {
            bool dktexist = false;
            try
            {
                SqlParameter[] arrParam = new SqlParameter[1];
                arrParam[0] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "dockno", dockno, SqlDbType.VarChar);
                dktexist = SYSConvert.ToBoolean(Convert.ToString(SqlHelper.ExecuteScalar(GF.GetConnstr(), CommandType.StoredProcedure, "SP_FORCED_SERIAL", arrParam)));
            }
            catch (Exception e)
            {
                throw e;
            }
            return dktexist;
        }
        /// <summary>
        /// Returns true when at least one active void record exists for this document number and
        /// type.
        /// </summary>
        public bool IsVoidDocument(string dockno, string doctype)
        {
            int dktexist = 0;
            try
            {
                string voidquery = "SELECT COUNT(docno) FROM lannedor_document_void WHERE doc_type='" + doctype + "' ";
                voidquery = voidquery + "AND docno='" + dockno + "' AND activeflag='Y'";
                dktexist = SYSConvert.ToInt16(Convert.ToString((SqlHelper.ExecuteScalar(GF.GetConnstr(), CommandType.Text, voidquery))));
            }
            catch (Exception e)
            {
                throw e;
            }
            if (dktexist == 0)
                return false;
            else
                return true;
        }
        /// <summary>
        /// ODA check rows for a pincode.
        /// </summary>
        public DataTable Get_Pincode_Matrix_CHarges(string PinCode)
        {
            string query = "exec USP_Pincode_Checked_ODA '" + PinCode + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }

        /// <summary>
        /// Kilometres and weight go in as decimal text.
        /// </summary>
        public DataTable Get_Pincode_Matrix_Rate(decimal KM_From_Location, decimal CHRGWT)
        {
            string query = "exec Usp_GetODAMatrixCharge '" + KM_From_Location.ToString() + "','" + CHRGWT.ToString() + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }

        /// <summary>
        /// E-way bill details for one bill number.
        /// </summary>
        public DataTable GetEwayBillDetails(string EwayBill)
        {
            string query = "EXEC Usp_GetEwayBillDetails '"+ EwayBill + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        #region -- Outgoing THC --
        /// <summary>
        /// Trips ready to depart from a location, filtered by trip, manifest, docket and date
        /// range.
        /// </summary>
        public DataTable ListOFTHCDepartures(string BaseLocationCode, string THCNo, string MFNo, string DockNo, string FromDate, string ToDate)
        {
            string query = "exec usp_THC_For_Departure '" + BaseLocationCode + "','" + THCNo + "','" + MFNo + "','" + DockNo + "','" + FromDate + "','" + ToDate + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Departure summary of one trip for the base location.
        /// </summary>
        public DataTable Get_THC_For_Departure_Summary(string THCNO, string baseloction)
        {
            string query = "exec usp_THC_For_Departure_Summary '" + THCNO + "','"+ baseloction + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Manifests attached to one outgoing trip.
        /// </summary>
        public DataTable Get_MF_For_OutgoingTHC(string THCNO)
        {
            string query = "exec usp_MF_For_OutgoingTHC_NewPortal  '" + THCNO + "' ";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Records the departure of trip thcno from brcd; xmlTC carries the attached rows.
        /// </summary>
        public DataTable Usp_do_THC_Departure(string thcno, DateTime deptdt, string depttm, string sealno, string outremark, string empcd, string brcd, string xmlTC)
        {
            string query = "EXEC [usp_do_THC_Departure_NewPortal] '" + thcno + "','" + deptdt.ToString() + "','" + depttm + "'," +
                "'" + sealno + "','" + outremark + "','" + empcd + "','" + brcd + "','" + xmlTC + "'";
            // The concatenated form is used only as the text for SaveRequestServices. The call
            // that runs passes the same eight values behind @p0–@p7, with deptdt in
            // DateTime.ToString() form.
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "THC_Departure", "", "");
            DataTable dt = GF.GetDataTableFromSP("EXEC [usp_do_THC_Departure_NewPortal] @p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7", thcno, deptdt.ToString(), depttm, sealno, outremark, empcd, brcd, xmlTC);
            return dt;
        }
        #endregion

        #region -- Update POD Image --
        /// <summary>
        /// Returns the DRS-updated status of a docket together with delivery-reason text and the
        /// mobile number of the user who entered the docket. The reason is left-joined, so a docket
        /// with no reason code still appears; the other joins are inner, so all those rows must
        /// exist.
        /// </summary>
        public DataTable get_ListOFSingleCNoteUpdat(string DOCKNO)
        {
            string query = "SELECT WTDS.DOCKNO,WTDS.DRS,WTDS.Delivered,WTDS.DRSUP_DT,WTDS.Op_Status ,WTDS.DELYPERSON,WTDS.CODCollected,WTDS.DELYREASON,WmG.CodeDesc,WPT.PKGSNO,WMU.mobileno " +
                "from LANNEDOR_MASTER_DOCKET WMD INNER JOIN  LANNEDOR_TRANS_DOCKET_STATUS WTDS  ON WMD.DOCKNO=WTDS.DOCKNO " +
                "INNER JOIN lannedor_PDCTRN WPT ON WTDS.DRS=WPT.PDCNO AND WTDS.DOCKNO=WPT.DOCKNO " +
               "INNER JOIN  LanneDor_Master_Users WMU ON WMU.userid=WMD.Entryby " +
                "LEFT OUTER JOIN Lannedor_Master_General WMG On WMG.CodeId=WTDS.DELYREASON AND WMG.CodeType='DLYPRC' where WTDS.DRSUpdated='Y'  and " +
                " WTDS.DOCKNO='" + DOCKNO + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Returns dockets on a DRS that are neither delivered nor DRS-updated and are controlled
        /// by baselocation. When isDelCntrlLoc is null or 'N', the docket's current location must
        /// match; otherwise its Delivery_Control_Loc must match.
        /// </summary>
        public DataTable get_ListOFCNoteUpdat(string DOCKNO, string baselocation)
        {
            string query = "SELECT A.DOCKNO,S.DOCKSF,convert(varchar,DOCKDT,106) AS DOCKDT,DRS, convert(varchar,DRS_DT,106) AS DRS_DT " +
                "FROM LANNEDOR_MASTER_DOCKET A WITH(NOLOCK) INNER JOIN LANNEDOR_TRANS_DOCKET_STATUS S WITH(NOLOCK) ON A.DOCKNO=S.DOCKNO AND DRS IS NOT NULL " +
                "AND ISNULL(DELIVERED,'N')='N' AND ISNULL(DRSUpdated,'N')='N' " +
                "AND A.dockno IN ('" + DOCKNO + "') and  (case when isnull(isDelCntrlLoc,'N')='N' then Curr_loc else Delivery_Control_Loc end)='" + baselocation + "'  and isnull(DRSupdated,'N')='N' ";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }

        #endregion -- Update POD Image --

        #region - ----Update_POD_All --------

        /// <summary>
        /// Takes the top row for the docket on that DRS, with the destination's
        /// Delivery_Control_Loc placed before the view's columns. An unknown destination leaves
        /// that column null because of the left join.
        /// </summary>
        public List<vw_dockets_for_drs_updation_New> GetUpdateSingleDRSList(string DOCKNO,string DRSCode)
        {
            string query = "SELECT TOP 1 l.[Delivery_Control_Loc],* FROM vw_dockets_for_drs_updation_New vw LEFT OUTER JOIN lannedor_Location l ON vw.[destcd] = l.[Loccode] WHERE dockno= '" + DOCKNO + "' and dlypdcno='"+ DRSCode+"'";
            return DataRowToObject.CreateListFromTable<vw_dockets_for_drs_updation_New>(GF.GetDataTableFromSP(query));
        }
        /// <summary>
        /// Delivery reasons from the second reasons procedure, shaped as vw_Master_General.
        /// </summary>
        public List<vw_Master_General> GetSingleDRSResion()
        {
            string query = "exec usp_DeliveryReasons";
            return DataRowToObject.CreateListFromTable<vw_Master_General>(GF.GetDataTableFromSP(query));
        }
        /// <summary>
        /// Active locations whose Delivery_Control_Loc is empty, combined with those controlled by
        /// 'AMD'. UNION also removes duplicate codes.
        /// </summary>
        public List<vw_Master_General> GetDeliveryControlLoc()
        {
            string query = "SELECT Loccode FROM [lannedor_location] WHERE ActiveFlag='Y' AND [Delivery_Control_Loc]='' UNION SELECT Loccode FROM [lannedor_location] WHERE ActiveFlag='Y' AND [Delivery_Control_Loc]='AMD'";
            return DataRowToObject.CreateListFromTable<vw_Master_General>(GF.GetDataTableFromSP(query));
        }

        #endregion -- Update POD All -- 
        /// <summary>
        /// Returns the first cell of the check procedure's result. An empty result makes Rows[0]
        /// throw.
        /// </summary>
        public string GetDKTStatusForSingleCNotUpdate(string dockno)
        {
            string query = "exec USP_CheckDocketForSingleCNoteUpdateDRS '" + dockno + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            string result = dt.Rows[0][0].ToString();
            return result;
        }

         /// <summary>
         /// Escapes both XML payloads before quoting them: &amp; goes first, then the straight and
         /// curly apostrophes become &amp;#39;. &amp; must come first, or the &amp; inside each new
         /// &amp;#39; would be rewritten to &amp;amp;#39;.
         /// </summary>
         public DataTable usp_Generate_PO_Asset_Details(string Xml_POASSET_HDR_Detail,  string Xml_PO_Detail, string FinalYear)
        {
            string query;
                
            query = "exec usp_Generate_PO_Asset_DetailsGST '" + Xml_POASSET_HDR_Detail.Replace("&", "&amp;").Replace("'", "&#39;").Replace("’", "&#39;").Trim() + "'" +
                ",'" + Xml_PO_Detail.Replace("&", "&amp;").Replace("'", "&#39;").Replace("’", "&#39;").Trim() + "','" + FinalYear + "'";
            // The escaped text is quote-doubled for SaveRequestServices; the escaped but undoubled
            // text is what runs.
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "usp_Generate_PO_Asset_DetailsGST", "", "");
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Vendor search with a fixed '1' as the second argument.
        /// </summary>
        public List<OBLELIN.Models.lannedor_GENERAL_WorkASSET_HDR> GetVenderListSearch(string Serach)
        {
            string query = "exec USP_GetVenderList '" + Serach + "','1'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<OBLELIN.Models.lannedor_GENERAL_WorkASSET_HDR> _list = DataRowToObject.CreateListFromTable<OBLELIN.Models.lannedor_GENERAL_WorkASSET_HDR>(dt);
            return _list;
        }
        /// <summary>
        /// Active unit types ordered by code.
        /// </summary>
        public DataTable dtUnitType()
        {
            string query = "SELECT CodeId,CodeDesc FROM Lannedor_Master_General WHERE CodeType='UNTTYP' AND StatusCode='Y' ORDER BY CodeId";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }

        /// <summary>
        /// FabricSheet selects a fixed SKU set for the category. Null or "" returns one listed SKU,
        /// "Y" three listed SKUs, and "N" every active SKU except five listed ids. Each row carries
        /// "description~id" in Acccode and the description in Accdesc.
        /// </summary>
        public DataTable Get_GeneralAsset(string MatCat,string FabricSheet)
        {
            string query = "";
            if (FabricSheet == null || FabricSheet == "")
            {
                query = "SELECT SKU_Desc+'~'+SKU_ID AS Acccode,SKU_Desc AS Accdesc FROM lannedor_PO_SKU_Master WITH(NOLOCK) WHERE MatCat_Id='" + MatCat + "' AND SKU_ID IN('SKU05375')";
            }
            else if (FabricSheet == "Y")
            {
                query = "SELECT SKU_Desc+'~'+SKU_ID AS Acccode,SKU_Desc AS Accdesc FROM lannedor_PO_SKU_Master WITH(NOLOCK) WHERE MatCat_Id='" + MatCat + "' AND SKU_ID IN('SKU03502','SKU05375','SKU03504')";
            }
            else if (FabricSheet == "N")
            {
                query = "SELECT SKU_Desc+'~'+SKU_ID AS Acccode,SKU_Desc AS Accdesc FROM lannedor_PO_SKU_Master WITH(NOLOCK) WHERE ActiveFlag='Y' AND MatCat_Id='" + MatCat +
                    "' AND SKU_ID NOT IN('SKU03502','SKU05375','SKU03504','SKU00857','SKU09593')";
            }
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Joins model number and id as "model~id" in Acccode, the same "text~id" shape the SKU
        /// lookups use.
        /// </summary>
        public DataTable GetTyreModel()
        {
            string query = "SELECT CAST(MODEL_NO as NVARCHAR) +'~'+ CAST(TYRE_MODEL_ID as NVARCHAR) as Acccode,MODEL_NO AS Accdesc  from LANNEDOR_FLEET_TYREMODELMST WITH(NOLOCK)";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }

        /// <summary>
        /// Manufacturers with Value and Text columns.
        /// </summary>
        public DataTable GetTyreMFG()
        {
            string query = "SELECT MFG_ID AS Value,MFG_Name AS Text FROM LANNEDOR_FLEET_TYREMFG WITH(NOLOCK)";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Tyre sizes as Value and Text.
        /// </summary>
        public DataTable GetTyreSize()
        {
            string query = "SELECT Tyre_SizeID as Value,Tyre_SizeName As Text FROM LANNEDOR_FLEET_TYRESIZEMST WITH(NOLOCK) ";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Tyre types from the TYTYP general codes.
        /// </summary>
        public DataTable GetTyreType()
        {
            string query = "select CodeDesc as Text,CodeID as Value from lannedor_master_general where codetype ='TYTYP'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Active SKUs of one material category, as "description~id" pairs.
        /// </summary>
        public DataTable GetSpareParts(string MatCat)
        {
            string query = "SELECT SKU_Desc+'~'+SKU_ID AS Acccode,SKU_Desc AS Accdesc FROM lannedor_PO_SKU_Master WITH(NOLOCK) WHERE ActiveFlag='Y' AND MatCat_Id='" + MatCat + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Runs exactly the same query as GetSpareParts.
        /// </summary>
        public DataTable Get_StationaryAsset(string MatCat)
        {
            string query = "SELECT SKU_Desc+'~'+SKU_ID AS Acccode,SKU_Desc AS Accdesc FROM lannedor_PO_SKU_Master WITH(NOLOCK) WHERE ActiveFlag='Y' AND MatCat_Id='" + MatCat + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Every fixed asset as "name~code" with its name.
        /// </summary>
        public DataTable Get_FixAsset()
        {
            string query = "SELECT assetname+'~'+ASSETCD AS Acccode,assetname AS Accdesc FROM lannedor_ASSETMASTER WITH(NOLOCK)";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }

        /// <summary>
        /// Builds the accounting table name from the year suffix; fin_year "06_07" gives
        /// lannedor_acctrans_06_07. Returns the procedure's single value for PONO.
        /// </summary>
        public string WorkOrder_Done(string fin_year, string PONO)
        {
            string transTable = "lannedor_acctrans_" + fin_year;
            string query = "exec Usp_Show_Doc_Accounting '" + PONO + "','" + transTable + "'";
            return GF.ExecuteScalerQuery(query);
        }

        /// <summary>
        /// Active SKUs with "description~unit" text in CodeDesc.
        /// </summary>
        public DataTable POFROMsrno()
        {
            string query = "SELECT SKU_ID as CodeId ,SKU_Desc +'~'+SKU_UOM as CodeDesc FROM Lannedor_PO_SKU_Master where /*HasSerialNo=1 and*/ ActiveFlag='Y'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Applies the same &amp; and apostrophe escaping as usp_Generate_PO_Asset_Details to both
        /// XML payloads, then adds year and terms.
        /// </summary>
        public DataTable POGenerationWithSerilaNo(string Xml_POASSET_HDR_Detail,string Xml_PO_Detail, string FinalYear, string terms_condition)
        {
            string query = "";
            query = "exec usp_POGenerationWithSerilaNo '" + Xml_POASSET_HDR_Detail.Replace("&", "&amp;").Replace("'", "&#39;").Replace("’", "&#39;").Trim() + "','" + Xml_PO_Detail.Replace("&", "&amp;").Replace("'", "&#39;").Replace("’", "&#39;").Trim() + "','" + FinalYear + "','" + terms_condition + "'";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "POGenerationWithSerilaNo", "", "");
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Sends seven filters plus a fixed '1' at the end, which GetWOData does not send.
        /// </summary>
        public List<OBLELIN.Models.lannedor_GENERAL_POASSET_HDR> GetPOData(string FilterType,string VendorCode,string FirstDate1,string LastDate1,string POCode, string ManualPO, string BaseLocationCode)
        {
            string query = "";
            query = "EXEC USP_PO_Listing_For_Approval_NewPortal '" + FilterType + "','" + VendorCode + "','" + FirstDate1 + "','" + LastDate1 + "','" + POCode + "','" + ManualPO + "','" + BaseLocationCode + "','1'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<OBLELIN.Models.lannedor_GENERAL_POASSET_HDR> _list = DataRowToObject.CreateListFromTable<OBLELIN.Models.lannedor_GENERAL_POASSET_HDR>(dt);
            return _list;
        }
        /// <summary>
        /// Work-order listing with the same seven filters as GetPOData.
        /// </summary>
        public List<OBLELIN.Models.lannedor_GENERAL_POASSET_HDR> GetWOData(string FilterType, string VendorCode, string FirstDate1, string LastDate1, string POCode, string ManualPO, string BaseLocationCode)
        {
            string query = "";
            query = "EXEC USP_WO_Listing_For_Approval_NewPortal '" + FilterType + "','" + VendorCode + "','" + FirstDate1 + "','" + LastDate1 + "','" + POCode + "','" + ManualPO + "','" + BaseLocationCode + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<OBLELIN.Models.lannedor_GENERAL_POASSET_HDR> _list = DataRowToObject.CreateListFromTable<OBLELIN.Models.lannedor_GENERAL_POASSET_HDR>(dt);
            return _list;
        }
        /// <summary>
        /// Approval limit rows for a user.
        /// </summary>
        public  DataTable GetPOAprovalLimit(string UserName)
        {
            string query = "";
            query = "EXEC Usp_CheckPOLimit '" + UserName + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Approves the listed codes; POorWo tells the procedure whether they are purchase orders
        /// or work orders.
        /// </summary>
        public DataTable ApprovePO(string POcodeList,string UserName,string approveDate,string POorWo)
        {
            string query = "";
            query = "EXEC usp_POApprove_NewPortal '" + POcodeList + "','" + UserName + "','" + approveDate + "','"+ POorWo + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }

        /// <summary>
        /// Purchase orders open for editing, with the same filters as GetPOData.
        /// </summary>
        public List<OBLELIN.Models.lannedor_GENERAL_POASSET_HDR> GetDataForPOEdit(string FilterType, string VendorCode, string FirstDate1, string LastDate1, string POCode, string ManualPONo, string BaseLocationCode)
        {
            string query = "";
            query = "EXEC USP_PO_Listing_For_POEdit_NewPortal '" + FilterType + "','" + VendorCode + "','" + FirstDate1 + "','" + LastDate1 + "','" + POCode + "','" + ManualPONo + "','" + BaseLocationCode + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<OBLELIN.Models.lannedor_GENERAL_POASSET_HDR> _list = DataRowToObject.CreateListFromTable<OBLELIN.Models.lannedor_GENERAL_POASSET_HDR>(dt);
            return _list;
        }

        /// <summary>
        /// Header of one purchase order for editing.
        /// </summary>
        public DataTable GetPODetails(string POCode)
        {
            string query = "exec Usp_GetPoEditHeaderDetail '" + POCode + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        public DataTable GetPODetDetails(string POCode)
        {
            string query = "select srno=ROW_NUMBER() over (order by srno),TyreMFG_Code,qty,UnitType,rate,total,B.SKU_Desc+'~'+assetcd as assetcd,narration,WarrantyInYear from lannedor_GENERAL_POASSET_det A LEFT OUTER join Lannedor_PO_SKU_Master B on A.assetcd=B.SKU_ID  where pocode='" + POCode + "' order by srno";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;

        }
        public DataTable GetSKUPOUpdate(string XML1, string XML2, string EntryBy, string terms_condition, string remarks, string Specification, string PaymentTerms)
        {
            string query = "exec Usp_Update_SKUPO_Edit_NewPortal '" + XML1 + "','" + XML2 + "','" + EntryBy + "','" + terms_condition + "','" + remarks + "','" + Specification + "','" + PaymentTerms + "'";
            // Doubling each quote keeps the whole call text a single literal inside the VALUES
            // list.
            string query1 = "INSERT OBLELIN_Called_GCServices (String,ModuleName,Succes,ErrorMessage,EntryDate)" +
                "VALUES('" + query.Replace("'", "''") + "','PO EDIT WITHOUT SERIALNO','','',getdate())";
            DataTable dt1 = GF.GetDataTableFromSP(query1);
            DataTable dt = GF.GetDataTableFromSP("exec Usp_Update_SKUPO_Edit_NewPortal @p0,@p1,@p2,@p3,@p4,@p5,@p6", XML1, XML2, EntryBy, terms_condition, remarks, Specification, PaymentTerms);
            return dt;
        }
        /// <summary>
        /// Sets model.ToDate to 23:59:59 of the same day, which changes the caller's object,
        /// although the query uses only the day part.
        /// </summary>
        public List<JalleRel.Models.lannedor_BILLMST> GetBillForSubmission(TorbeTra.ViewModels.BillingFilterViewModel model,string Loccode, string CompanyCode, string UserID,string Finyear)
        {
            model.ToDate = Convert.ToDateTime((model.ToDate.ToString("dd MMM yyyy")) + " 23:59:59");
            string query = "exec [lannedor_BillSubmission_NewMVCPortal] '" + model.BillNo + "','" + model.BillingParty + "','" + model.BillType + "','" + model.FromDate.ToString("dd MMM yyyy") + "'," +
                "'" + model.ToDate.ToString("dd MMM yyyy") + "','" + Loccode + "','" + model.ManualBillNo + "','" + CompanyCode + "','" + Finyear + "'    ";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_BILLMST> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_BILLMST>(dt);

            return _list;
        }

        public DataTable SubmissionDone(string XMLStr, string BSUBEMPCD, string BILLSUBTO, string SUBTOTEL, string SubDate, string Location, string CompanyCode)
        {
            // BSUBEMPCD is sent both first and seventh, with the XML second.
            string query = "exec [usp_XML_Bill_Submission_NewPortal] '" + BSUBEMPCD + "','" + XMLStr + "','" + BILLSUBTO + "','" + SUBTOTEL + "'," +
                "'" + SubDate + "','" + Location + "','" + BSUBEMPCD + "','" + CompanyCode + "'   ";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "SubmissionDone", "", "");
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Customer search with a fixed '1' as the second argument.
        /// </summary>
        public List<JalleRel.Models.lannedor_CUSTHDR> GetCustomerListFromSearch(string Serach)
        {
            string query = "exec USP_GetCustomerList '" + Serach + "','1'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_CUSTHDR> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_CUSTHDR>(dt);
            return _list;
        }

        /// <summary>
        /// Changes ToDate the same way as GetBillForSubmission. model.BillType is passed twice,
        /// third and eighth, and the two year arguments go last.
        /// </summary>
        public List<JalleRel.Models.lannedor_BILLMST> GetBillForCollection(TorbeTra.ViewModels.BillingFilterViewModel model, string Loccode, string CompanyCode, string UserID, string BaseFinYear, string CurrCurrFinYear)
        {
            model.ToDate = Convert.ToDateTime((model.ToDate.ToString("dd MMM yyyy")) + " 23:59:59");
            string query = "exec [lannedor_BillCollection_Ver2_New] '" + model.BillNo + "','" + model.BillingParty + "','" + model.BillType + "','" + model.FromDate.ToString("dd MMM yyyy") + "','" + model.ToDate.ToString("dd MMM yyyy") + "','" + Loccode + "','" + model.ManualBillNo + "','" + model.BillType + "'" +
                ",'" + BaseFinYear + "','" + CurrCurrFinYear + "'";

            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_BILLMST> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_BILLMST>(dt);

            return _list;
        }
        /// <summary>
        /// Location goes first, then the four XML payloads, the year and the user.
        /// </summary>
        public DataTable CollectionDone(string GenXml, string Xml_Chq_Det, string Xml_BillMR_DET, string Xml_MRHDR, string BaseFinYear, string Location, string CompanyCode, string UserId)
        {
            string query = "exec [Usp_BillMR_Generate_NEWMVCPORTAL] '" + Location + "','" + GenXml + "','" + Xml_Chq_Det + "','" + Xml_BillMR_DET + "','" + Xml_MRHDR + "'," +
                "'" + BaseFinYear + "','" + UserId + "'   ";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "CollectionDone", "", "");
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Security-deposit ledgers for a branch.
        /// </summary>
        public List<JalleRel.Models.lannedor_acctinfo> GetSecurityLedger(string Branch)
        {
            string query = "exec Usp_Bind_Security_deposite_ledger '" + Branch + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_acctinfo> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_acctinfo>(dt);

            return _list;
        }
        /// <summary>
        /// Reads every row of the TDS receivable view.
        /// </summary>
        public List<JalleRel.Models.lannedor_acctinfo> GetTDSLedger(string Branch)
        {
            string query = " select Acccode,Accdesc from Vw_Tds_Recivable";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_acctinfo> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_acctinfo>(dt);

            return _list;
        }

        /// <summary>
        /// Active bill types other than codes 11 and 12, ordered as numbers so that "10" follows
        /// "9" rather than "1". The CAST fails if any remaining code is not numeric.
        /// </summary>
        public List<JalleRel.Models.Lannedor_Master_General> Get_Bill_Type_List()
        {
            string query = " SELECT CodeId,CodeDesc FROM LANNEDOR_MASTER_GENERAL WHERE CODETYPE='BILLTYP' AND CODEID NOT IN('11','12') AND StatusCode='Y' ORDER BY CAST(CODEID AS NUMERIC(10))";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.Lannedor_Master_General> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.Lannedor_Master_General>(dt);
            return _list;
        }

        /// <summary>
        /// Bill detail rows for one bill number.
        /// </summary>
        public List<JalleRel.Models.lannedor_BILLMST> GetBillCollection_FromBillNo(string BillNo)
        {
            string query = "exec [LANNEDOR_BILLMST_Detail_Ver1_NewPortal] '"+ BillNo + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_BILLMST> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_BILLMST>(dt);
            return _list;
        }

        /// <summary>
        /// Returns the first cell of the duplicate check, or "F" when reading it throws, for
        /// example when no row comes back.
        /// </summary>
        public string Duplicate_BillNO_Check(string BILLNO)
        {
            string status = "";
            string Qry = "EXEC LANNEDOR_Bill_Duplicate_Check_Collection '" + BILLNO + "'";
            DataTable dt = GF.GetDataTableFromSP(Qry);
            try { status = dt.Rows[0][0].ToString(); }
            catch (Exception) { status = "F"; }

            return status;
        }
        /// <summary>
        /// Reads column locname from the first row. An unknown code returns no row and Rows[0]
        /// throws.
        /// </summary>
        public string GetLocation(string lococde)
        {
            string locname = "";
            string query = "exec sp_get_locnm '" + lococde + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            locname = dt.Rows[0]["locname"].ToString();
            if (locname == null)
                locname = "";
            return locname;
        }

        /// <summary>
        /// Builds and runs exactly the same call, under the same label, as Collection_Process.
        /// </summary>
        public DataTable Collection_Process_old(string MR_Location, string Xml_Dkt_Bill, string Xml_Chq_Det, string Xml_BillMR_DET, string Xml_MRHDR, string FinYear, string EntryBy, string BillColType, string BillColType1)
        {
            string query = "exec [Usp_BillMR_Generate_Ver2_NewPortal] '" + MR_Location + "','" + Xml_Dkt_Bill + "','" + Xml_Chq_Det + "','" + Xml_BillMR_DET + "'," +
                "'" + Xml_MRHDR + "','" + FinYear + "','" + EntryBy + "','" + BillColType + "'";

            int a = GF.SaveRequestServices(query.Replace("'", "''"), "Collection_Process", "", "");
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Location, then four payloads, year, user and collection type, in that order.
        /// </summary>
        public DataTable Collection_Process(string MR_Location, string Xml_Dkt_Bill, string Xml_Chq_Det, string Xml_BillMR_DET, string Xml_MRHDR, string FinYear, string EntryBy, string BillColType)
        {
            string query = "exec [Usp_BillMR_Generate_Ver2_NewPortal] '" + MR_Location + "','" + Xml_Dkt_Bill + "','" + Xml_Chq_Det + "','" + Xml_BillMR_DET + "'," +
                "'" + Xml_MRHDR + "','" + FinYear + "','" + EntryBy + "','" + BillColType + "'";

            int a = GF.SaveRequestServices(query.Replace("'", "''"), "Collection_Process", "", "");
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }

        /// <summary>
        /// Runs the manual debit/credit voucher procedure; InsertSpecialCostVoucher runs the same
        /// procedure under another label.
        /// </summary>
        public DataTable InsertmanualDebitCreditVoucher(string XML, string XMLArticle)
        {
            string query = "exec usp_Generate_ManualAccountDetails_Ver4_NewPortal '" + XML + "','" + XMLArticle + "'";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "DebitCreditVoucher", "", "");
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }

        /// <summary>
        /// Returns a fixed list of eight account codes, active ones only.
        /// </summary>
        public List<JalleRel.Models.lannedor_acctinfo> GetTDSSectionList()
        {
            string query = " select Acccode ,Accdesc  FROM lannedor_acctinfo where Acccode IN ('LIA0116','LIA0112','LIA1141','LIA0823','LIA0385','LIA0348','LIA1737','CLA0014') and ACTIVEFLAG='Y'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_acctinfo> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_acctinfo>(dt);

            return _list;
        }
        /// <summary>
        /// TDS accounts for branch, user and type.
        /// </summary>
        public List<JalleRel.Models.lannedor_acctinfo> GetTDSSectionList_NewPortal(string BRCD, string UserName, string Type)
        {
            string query = "exec USP_Get_TDS_Details '" + BRCD + "','" + UserName + "','" + Type + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_acctinfo> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_acctinfo>(dt);

            return _list;
        }

        /// <summary>
        /// There is no space between the procedure name and the quote; the account code is the
        /// single argument.
        /// </summary>
        public DataTable GetCostTypeFromAccountCode(string AccountCode)
        {
            string query = "exec Usp_GetCostCodeForDrcrVoucher'" + AccountCode + "'";
            DataTable dt = GF.GetDataTableFromSP(query);

            return dt;
        }

        /// <summary>
        /// Validity rows for the account code and code type.
        /// </summary>
        public DataTable GetAccountCodeisValidorNot(string AccountCode, string CodeType)
        {
            string query = "exec [USP_GetAccountCodeIsValidOrNot_New_Portal] '" + AccountCode + "','" + CodeType + "' ";
            DataTable dt = GF.GetDataTableFromSP(query);

            return dt;
        }


        /// <summary>
        /// Search across the lists the procedure covers, with a fixed '1' second and Type third.
        /// </summary>
        public List<JalleRel.Models.lannedor_CUSTHDR> GetCustomerUserVehicleDriverListFromSearch(string Serach, string Type)
        {
            string query = "exec USP_GetEmployeeUserDriverVehicleList_New_Portal '" + Serach + "','1','" + Type + "'";
           
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_CUSTHDR> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_CUSTHDR>(dt);
            return _list;
        }

        /// <summary>
        /// Account search with a fixed '1'.
        /// </summary>
        public List<JalleRel.Models.lannedor_acctinfo> GetAccountCodeListFromSearch(string Serach)
        {
            string query = "exec USP_GetAccountCodeList '" + Serach + "','1'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_acctinfo> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_acctinfo>(dt);
            return _list;
        }

        /// <summary>
        /// The transaction date is today's date on the web server as dd MMM yyyy. The argument
        /// order is branch, date, year start, year, amount.
        /// </summary>
        public DataTable GetDR_VR_Trn_Halt(string ToTAMT, string BaseLocationCode, string FIN_Start, string fin_year, string BaseCompanyCode)
        {
            string query = "exec LANNEDOR_DR_VR_Trn_Halt '" + BaseLocationCode + "','" + DateTime.Now.ToString("dd MMM yyyy") + "','" + FIN_Start + "','" + fin_year + "','" + ToTAMT + "'/*,'" + BaseCompanyCode.Trim() + "'*/";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }

        /// <summary>
        /// Contra voucher from two XML payloads, passed as text to SaveRequestServices and then
        /// run.
        /// </summary>
        public DataTable GetContraVoucherSubmit(string Xml_Acccode_Details, string Xml_Other_Details)
        {
            string query = "exec usp_Generate_Ins_Up_ContraAccountDetails_Ver3_NewPortal '" + Xml_Acccode_Details + "','" + Xml_Other_Details + "'";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "Contra Voucher", "", "");
            DataTable dt = GF.GetDataTableFromSP(query);

            return dt;
        }



        /// <summary>
        /// Ledger accounts for a payment mode.
        /// </summary>
        public DataTable GetLedgerAccountFromPaymode(string Paymode)
        {
            string query = "exec USP_GetAccoutLedgerForContra '" + Paymode + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }

        /// <summary>
        /// Runs the same procedure as InsertMJV, under the label "JournalVoucher".
        /// </summary>
        public DataTable InsertJournalVoucher(string XML, string XMLArticle)
        {
            string query = "exec [usp_Generate_ManualJVAccountDetails_Ver3] '" + XML + "','" + XMLArticle + "'";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "JournalVoucher", "", "");
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }

        /// <summary>
        /// Same call as InsertJournalVoucher, labelled "InsertMJV".
        /// </summary>
        public DataTable InsertMJV(string XML, string XMLArticle)
        {
            string query = "exec [usp_Generate_ManualJVAccountDetails_Ver3] '" + XML + "','" + XMLArticle + "'";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "InsertMJV", "", "");
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }

        /// <summary>
        /// Same procedure as InsertmanualDebitCreditVoucher, labelled "SpecialCostVoucher".
        /// </summary>
        public DataTable InsertSpecialCostVoucher(string XML, string XMLArticle)
        {
            string query = "exec usp_Generate_ManualAccountDetails_Ver4_NewPortal '" + XML + "','" + XMLArticle + "'";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "SpecialCostVoucher", "", "");
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }

        /// <summary>
        /// Duplicate check for cheque number and date; Duplicate_ChqNO runs the same procedure.
        /// </summary>
        public DataTable GetChequeNoDuplicateorNot(string ChequeNo, string ChequeDate)
        {
            string query = "exec [LANNEDOR_Chq_Duplicate_Check] '" + ChequeNo + "','" + ChequeDate + "' ";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }

        /// <summary>
        /// Creates an advice header with its cheque details.
        /// </summary>
        public DataTable GetAdviceGenerationSubmit(string AdviceDt, string AdviceType, string RaisedOn, string RaisedBy, decimal PaymentAmount, string reason, string PayMode, string enclosed, string BaseFinYear, string AdvGenByCd, string fromAcccode, string ChequeNo, string ChequeDate, string ChqueEntry_YN_14, string COMPANY_CODE,string Adviceno)
        {
            // Used only as the text for SaveRequestServices.
            string query = "exec usp_Insert_lannedor_Advice_hdr_ChqDetail_NewPortal '" + AdviceDt + "','" + AdviceType + "','" + RaisedOn + "','" + RaisedBy + "','" + PaymentAmount.ToString() + "','" + reason + "'" +
               ",'" + PayMode + "','" + enclosed + "','" + BaseFinYear + "','" + AdvGenByCd + "','" + fromAcccode + "','" + ChequeNo + "','" + ChequeDate + "','" + ChqueEntry_YN_14 + "','" + COMPANY_CODE + "','"+ Adviceno+ "'";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "Advice Generation", "", "");
            // The call that runs passes all sixteen values behind @p0–@p15 in signature order,
            // with PaymentAmount as text.
            DataTable dt = GF.GetDataTableFromSP("exec usp_Insert_lannedor_Advice_hdr_ChqDetail_NewPortal @p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15",
                AdviceDt, AdviceType, RaisedOn, RaisedBy, PaymentAmount.ToString(), reason, PayMode, enclosed, BaseFinYear, AdvGenByCd, fromAcccode, ChequeNo, ChequeDate, ChqueEntry_YN_14, COMPANY_CODE, Adviceno);
            return dt;
        }

        /// <summary>
        /// Both dates are formatted dd MMM yyyy. transtable is passed as a plain value, and the
        /// company code goes last.
        /// </summary>
        public List<OBLELIN.Models.LANNEDOR_Advice_Hdr> GetAdivceAcknowledgementList(DateTime datefrom, DateTime dateto, string Adviceno, string raisedon, string transtable, string CompanyCode)
        {
            string query = "";
            string fromdate = datefrom.ToString("dd MMM yyyy");
            string todate = dateto.ToString("dd MMM yyyy");
            query = "exec usp_Advice_Acknowledge_NewPortal '" + fromdate + "','" + todate + "','" + Adviceno + "','" + raisedon + "','" + transtable + "','" + CompanyCode + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<OBLELIN.Models.LANNEDOR_Advice_Hdr> _list = DataRowToObject.CreateListFromTable<OBLELIN.Models.LANNEDOR_Advice_Hdr>(dt);
            return _list;
        }


        /// <summary>
        /// Sends nine values; the location and the user each appear twice through their twin
        /// parameters.
        /// </summary>
        public DataTable GetAdviceAcknowledgementSubmit(string Adviceno, string EntryBy, string accdate1, string BaseLocationCode, string BaseLocationCode1, string EntryBy1,
        string Toacccode, string accdatedp, string Year)
        {
            string query = "exec usp_Advice_updateData_NewPortal '" + Adviceno + "','" + EntryBy + "','" + accdate1 + "','" + BaseLocationCode + "','" + BaseLocationCode1 + "'," +
                "'" + EntryBy1 + "','" + Toacccode + "','" + accdatedp + "','" + Year + "'";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "Advice Acknowledgement", "", "");
            DataTable dt = GF.GetDataTableFromSP(query);

            return dt;
        }



        /// <summary>
        /// Cancellation candidates in the date range, optionally narrowed by voucher number.
        /// </summary>
        public List<OBLELIN.Models.LANNEDOR_Advice_Hdr> GetAdviceCancellationList(DateTime FromDate, DateTime ToDate,string VoucherNo)
        {
            string query = "";
            string fromdate = FromDate.ToString("dd MMM yyyy");
            string todate = ToDate.ToString("dd MMM yyyy");
            query = "exec USP_New_Advice_Cancellation_Listing_NewPortal '" + fromdate + "','" + todate + "','" + VoucherNo + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<OBLELIN.Models.LANNEDOR_Advice_Hdr> _list = DataRowToObject.CreateListFromTable<OBLELIN.Models.LANNEDOR_Advice_Hdr>(dt);
            return _list;
        }

        /// <summary>
        /// The cancel date is formatted dd MMM yyyy once and used for both the text and the call.
        /// </summary>
        public DataTable GetAdviceCancellationSubmit(string entryby, DateTime Cancel_Date, string Cancel_Reason, string Adviceno,string BaseFinancialYear)
        {
            string fromdate = Cancel_Date.ToString("dd MMM yyyy");
            string query = "usp_Advice_Cancellation_NewPortal '" + entryby + "','" + fromdate + "','" + Cancel_Reason + "','" + Adviceno + "','" + BaseFinancialYear + "'";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "AdviceCancellation", "", "");
            

            // The call that runs passes the five values behind @p0–@p4.
            DataTable dt = GF.GetDataTableFromSP("exec usp_Advice_Cancellation_NewPortal @p0,@p1,@p2,@p3,@p4", entryby, fromdate, Cancel_Reason, Adviceno, BaseFinancialYear);

            return dt;
        }

        /// <summary>
        /// Returns the share of tax still due after the rebate, (100 − rebate)/100 rounded to two
        /// places; a rebate of 70 gives 0.30. Only rows with a positive rebate count. With none,
        /// the null result converts to 0.
        /// </summary>
        public double GetRebateRate(DateTime date)
        {
            string query = "SELECT TOP 1 Cast((100-stax_rebate_per)/100 as Numeric(18,2)) AS stax_rebate_per FROM LanneDor_taxrebate ";
            query = query + " WHERE '" + date.ToString("dd MMM yyyy") + "' BETWEEN startdate AND enddate and stax_rebate_per>0";
            double dbStaxRebateRate;
            try
            {
                dbStaxRebateRate = Convert.ToDouble(GF.ExecuteScalerQuery(query));
            }
            catch (Exception e)
            {
                throw e;
            }
            return dbStaxRebateRate;
        }

        /// <summary>
        /// The current rate is chosen by the database clock through getdate(). No matching row
        /// makes Rows[0] throw.
        /// </summary>
        public decimal getServicetaxrate()
        {
            decimal svcrate;
            svcrate=0;

            DataTable dt = new DataTable();
            string timestr = System.DateTime.Now.ToString("dd MMM yyyy");
            string query2 = "";
            query2 = "SELECT TOP 1 ISNULL(svctax_rate,0) AS servicetaxrate FROM lannedor_chargemst where  getdate() BETWEEN startdate AND enddate";
            dt = GF.GetDataTableFromSP(query2);
            svcrate = Convert.ToDecimal(dt.Rows[0][0].ToString());
            return svcrate;
        }


        /// <summary>
        /// Cheque details for number and date.
        /// </summary>
        public DataTable GetChequeDetail(string Chqno, string ChqDate)
        {
            string query = "EXEC USP_GetChequeDetails '" + Chqno + "','" + ChqDate + "'";
            DataTable dt = GF.GetDataTableFromSP(query);

            return dt;
        }

        /// <summary>
        /// Returns rows for that cheque number and date whose Availabe_FOR_USE_YN is 'U'. Both
        /// sides of the date test use style-106 conversion.
        /// </summary>
        public DataTable checkBounceDetail(string Chqno, string ChqDate)
        {
            string formattedDate = "";
            formattedDate = Convert.ToDateTime(ChqDate).ToString("dd MMM yyyy");
            string query1 = "select Availabe_FOR_USE_YN from lannedor_Chq_Bounce_Reoffer_Details where chqno='" + Chqno + "' and convert(varchar,chqdt,106)=convert(datetime,'" + ChqDate + "',106) and Availabe_FOR_USE_YN='U'";
            DataTable dt = GF.GetDataTableFromSP(query1);
            return dt;
        }

        /// <summary>
        /// Documents linked to a bounced cheque.
        /// </summary>
        public List<TorbeTra.ViewModels.Cheque_det> ListChqBounceDocument(string Chqno, string ChqDate)
        {
            string query = "exec USP_Chq_Bounce_SHOW_Document '"+ Chqno + "','"+ ChqDate + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<TorbeTra.ViewModels.Cheque_det> _list = DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.Cheque_det>(dt);
            return _list;
        }

        /// <summary>
        /// Detail rows for a cheque.
        /// </summary>
        public List<TorbeTra.ViewModels.Cheque_det> ListChqDetail(string Chqno, string ChqDate)
        {
            string query = "exec USP_Chq_Details '" + Chqno + "','" + ChqDate + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<TorbeTra.ViewModels.Cheque_det> _list = DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.Cheque_det>(dt);

            return _list;
        }
        /// <summary>
        /// Builds the transaction table name from the year suffix as in WorkOrder_Done and passes
        /// it as the third value.
        /// </summary>
        public List<TorbeTra.ViewModels.Cheque_det> ListChqDeposit(string Chqno, string ChqDate,string fin_year)
        {
            string transTable = "Lannedor_acctrans_" + fin_year;
            string query = "exec USP_Chq_Deposit_Details '" + Chqno + "','" + ChqDate + "','" + transTable + "'";
            DataTable dt = GF.GetDataTableFromSP(query);

            List<TorbeTra.ViewModels.Cheque_det> _list = DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.Cheque_det>(dt);
            return _list;
        }

        /// <summary>
        /// Returns the literal "Sucess" after the procedure runs, or the exception message on any
        /// failure. Callers must compare against that exact spelling.
        /// </summary>
        public string Chq_Bounce_Updation(string Chqno, string ChqDate, string BounceDate, string UserName, string FinYear, string SubYear)
        {
            try
            {
                string query = "Exec USP_ChequeBounceProcess '" + Chqno + "','" + ChqDate + "','" + BounceDate + "','" + UserName + "','" + FinYear + "','" + SubYear + "'";
                int a = GF.SaveRequestServices(query.Replace("'", "''"), "Chq_Bounce_Updation", "", "");
                DataTable dt = GF.GetDataTableFromSP(query);
                return "Sucess";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
        /// <summary>
        /// Sends a fixed 1 ahead of the cheque fields and returns "Sucess" once the call returns.
        /// Exceptions are not caught here.
        /// </summary>
        public string Chq_Reoffer_Updation1(string Chqno, string ChqDate, string BounceDate, string UserName, string FinYear, string SubYear)
        {
            string query = "Exec USP_Chq_Bounce_Updation 1,'" + Chqno + "','" + ChqDate + "','" + BounceDate + "','" + UserName + "','" + FinYear + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return "Sucess";
        }

        /// <summary>
        /// An empty branchCode lists level-2 locations and level-1 locations, ordered by name. Any
        /// other value filters to that single code; null concatenates as empty text there.
        /// </summary>
        public List<JalleRel.Models.lannedor_location> BankLocationList(string branchCode)
        {
            string query = "";
            if(branchCode!="")
            {
                query = "select loccode as LocCode,loccode + ' : '+ locname as LocName from lannedor_location where  loccode='" + branchCode+"'";
            }
            else
            {
                query = "select loccode as LocCode,loccode + ' : '+ locname as LocName from lannedor_location where LOC_LEVEL='2' or loccode in (select loccode from lannedor_location where loc_level='1') order by locname";
            }
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_location> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_location>(dt);
            return _list;
        }

        /// <summary>
        /// Returns the region code itself, the locations reporting to it, and those reporting to
        /// them (two levels down), ordered by code.
        /// </summary>
        public List<JalleRel.Models.lannedor_location> RoLocationList(string Ro)
        {
            string query = " select loccode as LocCode,loccode + ' : '+ locname as LocName from lannedor_location where   (report_loc='" + Ro+"' or loccode='" + Ro+ "' or report_loc in (select loccode  from lannedor_location where report_loc='" + Ro + "')) order by loccode";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_location> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_location>(dt);
            return _list;
        }
        /// <summary>
        /// Bank locations for code and branch, as the procedure lists them.
        /// </summary>
        public List<JalleRel.Models.lannedor_location> LocationROWiseBANKList(string Code,string branchCode)
        {
            string query = "";
            query = "exec USP_Location_RO_Wise_BANK_Listing '"+Code+ "','" + branchCode + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_location> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_location>(dt);
            return _list;
        }

        /// <summary>
        /// Returns the description of account Code from table ATableName.
        /// </summary>
        public string getAccountDesc(string ATableName, string Code)
        {

            string acctdesc = "";
            // The table name must pass TableName before it is placed in the text; Code goes behind
            // @p0.
            string query = "select accdesc from " + TableName(ATableName) + "  with(NOLOCK) where acccode=@p0";
            DataTable dt = GF.GetDataTableFromSP(query, Code);
            // No matching account leaves no row, and Rows[0] throws.
            acctdesc = dt.Rows[0]["AccDesc"].ToString();
            if (acctdesc == null)
                acctdesc = "";
            return acctdesc;
        }

        // A table name cannot be a parameter: the name the caller gives is taken only as a plain name (letters, digits, _).
        static string TableName(string name)
        {
            // "lannedor_acctinfo" and "lannedor_acctrans_06_07" pass. "dbo.lannedor_acctinfo" is
            // rejected because '.' is not allowed, so a schema-qualified name cannot be used.
            if (name == null || !System.Text.RegularExpressions.Regex.IsMatch(name, "^[A-Za-z0-9_]+$")) throw new ArgumentException("Invalid table name: " + name);
            return name;
        }

        /// <summary>
        /// Sums credit and debit for the bank account before Fromdate in the given transaction
        /// table, skipping cancelled vouchers. ISNULL makes both 0.00 when nothing matches, so the
        /// single row is always present.
        /// </summary>
        public DataTable gettranjaction(string transTable, string Bankcode,string Fromdate)
        {
            string query = "Select isNull(sum(Credit),0.00) as Credit,isNull(sum(Debit),0.00) as Debit from " + transTable + "  With(NOLOCK) where   Acccode= '" + Bankcode + "' and Voucher_Cancel='N' and convert(varchar,transdate,106) < convert(datetime, '" +Fromdate+ "' ,106)";
            DataTable dt = GF.GetDataTableFromSP(query);

            return dt;
        }
        /// <summary>
        /// Opening credit and debit totals of the account, 0.00 when none exist.
        /// </summary>
        public DataTable getopening(string openTable, string Bankcode)
        {
            string query = "select isNull(sum(opencredit_i),0.00) as opencredit_i,isNull(sum(opendebit_i),0.00) as opendebit_i from " + openTable + "   With(NOLOCK) where   acccode= '" + Bankcode + "'";
            DataTable dt = GF.GetDataTableFromSP(query);

            return dt;
        }
        /// <summary>
        /// Same sums as gettranjaction, but for transactions between Fromdate and Todate inclusive.
        /// </summary>
        public DataTable getTotal_transactional(string transTable, string Bankcode, string Fromdate,string Todate)
        {
            string query = "Select isNull(sum(Credit),0.00) as Credit,isNull(sum(Debit),0.00) as Debit from " + transTable + "  With(NOLOCK) where   Acccode= '" + Bankcode + "' and Voucher_Cancel='N' and convert(varchar,transdate,106) between convert(datetime, '" + Fromdate + "' ,106) and convert(datetime, '" + Todate + "' ,106) ";
            DataTable dt = GF.GetDataTableFromSP(query);

            return dt;
        }
        /// <summary>
        /// Sends 'Credit' as the fifth argument; GetAccountTranDebitList differs only by sending
        /// 'Debit'.
        /// </summary>
        public List<TorbeTra.ViewModels.lannedor_acctrans_Model> GetAccountTranCreaditList(string transTable, string Bankcode, string Fromdate, string Todate, string TranType,string ChequeNo, string compayCode)
        {
            string query = "exec USP_Bank_Reconsilation_Module '" + Bankcode + "','" + Fromdate + "','" + Todate + "','" + transTable +
                "','Credit','" + TranType + "','" + ChequeNo + "','" + compayCode + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<TorbeTra.ViewModels.lannedor_acctrans_Model> _list = DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.lannedor_acctrans_Model>(dt);
            return _list;
        }
        /// <summary>
        /// Debit side of the same reconciliation procedure.
        /// </summary>
        public List<TorbeTra.ViewModels.lannedor_acctrans_Model> GetAccountTranDebitList(string transTable, string Bankcode, string Fromdate, string Todate, string TranType, string ChequeNo, string compayCode)
        {
            string query = "exec USP_Bank_Reconsilation_Module '" + Bankcode + "','" + Fromdate + "','" + Todate + "','" + transTable + "','Debit','"
                + TranType + "','" + ChequeNo + "','" + compayCode + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<TorbeTra.ViewModels.lannedor_acctrans_Model> _list = DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.lannedor_acctrans_Model>(dt);
            return _list;
        }
        /// <summary>
        /// Sets the clearing details on one transaction row identified by srno.
        /// </summary>
        public DataTable UpdateBankReModule(string transTable, string clearDate, string commet, decimal srno, string chkno, string chqdate, string ChqIssueddate)
        {
            // transTable is checked by TableName. The values go behind @p0–@p3 as clear date,
            // comment, issue date and srno.
            string query = "Update " + TableName(transTable) +" set chqcleardate=@p0,Comment=@p1,ChqIssueddate=@p2 where  srno=@p3";
            DataTable dt = GF.GetDataTableFromSP(query, clearDate, commet, ChqIssueddate, srno);
            return dt;
        }
        public DataTable UpdateBankReModule_06_07(string clearDate, string commet, string chkno, string chqdate,string ChqIssueddate)
        {
            // Writes to the fixed table lannedor_acctrans_06_07, and only on rows of bank-category
            // accounts for that cheque number and date.
            string query = "Update lannedor_acctrans_06_07 set chqcleardate='" + clearDate + "',Comment='" + commet + "',ChqIssueddate='" + ChqIssueddate + "' where    Chqno='" + chkno + "' and convert(datetime,chqdate,106)=convert(varchar,'" + chqdate + "',106) and acccode in (select acccode from lannedor_acctinfo where acccategory='BANK')";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        public DataTable UpdateBankReModule_det(string chkno, string chqdate)
        {
            // Marks every detail row of that cheque number and date as cleared.
            string query = "Update lannedor_chq_det set chq_clear='Y'  where  Chqno='" + chkno + "' and convert(datetime,chqdt,106)=convert(varchar,'" + chqdate + "',106)";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }

        /// <summary>
        /// The procedure takes the dates first, then VR, MR and the customer.
        /// </summary>
        public List<TorbeTra.ViewModels.lannedor_acctrans_TDS_Model> GetTDSReconlicationList(string VR, string MR, string Fromdate, string Todate,string CustNo)
        {
            string query = "exec USP_TDS_RECO_ACKNOWLEDGEMENT '"+ Fromdate + "','" + Todate + "','"+ VR + "','"+ MR + "','" + CustNo + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<TorbeTra.ViewModels.lannedor_acctrans_TDS_Model> _list = DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.lannedor_acctrans_TDS_Model>(dt);
            return _list;
        }
        /// <summary>
        /// Marks Form 16 as received for TDS row SRNO, passing file name, receive date and row
        /// number behind placeholders.
        /// </summary>
        public DataTable AddTDSReclocation(string FileName, string ReceiveDate, string SRNO)
        {
            string query = "UPDATE LANNEDOR_TDS_HDR SET FORM16_RCV_STATUS='Y',FORM16_RCV_COPYNM=@p0,FORM16_RCV_DT=@p1 WHERE Srno=@p2";
            DataTable dt = GF.GetDataTableFromSP(query, FileName, ReceiveDate, SRNO);
            return dt;
        }

        /// <summary>
        /// The caller's hidType is replaced: "1" when DocketNo is anything but "", "0" when it is
        /// exactly "". The first argument is always the fixed text 'Octroi'.
        /// </summary>
        public List<TorbeTra.ViewModels.OctroiFinalizationBill> GetOctrioFizaBillList(DateTime FromDate, DateTime ToDate, string PartyCode, string DocketNo,string FinYear, string hidType, string RO, string LO,string BillType)
        {
            if (DocketNo != "")
            {
                hidType = "1";
            }
            else
            {
                hidType = "0";
            }
            string query = "EXEC USP_OCTROI_BILL_FOR_FINALIZATION_NewPortal 'Octroi','" + GF.FormateDate(FromDate) + "','" + GF.FormateDate(ToDate) + "','" + PartyCode + "','" + DocketNo + "','" + FinYear + "','" + hidType + "','"+ RO + "','"+ LO + "','" + BillType + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<TorbeTra.ViewModels.OctroiFinalizationBill> _list = DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.OctroiFinalizationBill>(dt);
            return _list;
        }
        /// <summary>
        /// BillType "1" reads the bill's finalized flag; only when it is "N" does one batch set it
        /// to 'Y' and post the accounting with fixed arguments. An already finalized bill returns
        /// the empty table named "Table". Every other BillType runs the finalize procedure instead.
        /// </summary>
        public DataTable AddOctroiBill(string BillType, string  OctroiBill, string Finyear)
        {
            DataTable dtn = new DataTable();
            DataTable dt = new DataTable("Table");
            string query;
            string finalized = "";
            if (BillType == "1")
            {
                string query2 = "SELECT ISNULL(finalized,'N') as Finalized FROM lannedor_BILLMST WHERE BillNo='" + OctroiBill + "'";
                dtn = GF.GetDataTableFromSP(query2);
                // An unknown bill number returns no row, and Rows[0] throws.
                finalized = dtn.Rows[0]["finalized"].ToString();
                if (finalized == "N")
                {
                    // The update and the posting call are joined with ';' into one batch and sent
                    // in a single call.
                    query = "UPDATE dbo.lannedor_BILLMST WITH(ROWLOCK) SET finalized ='Y'";
                    query = query + " WHERE BillNo='" + OctroiBill + "';";
                    query = query + " exec usp_octroibill_transaction '1','" + OctroiBill + "','" + Finyear + "','06','E'";
                    dt = GF.GetDataTableFromSP(query);
                }
            }
            else
            {
                // This branch alone passes its text to SaveRequestServices before running.
                string query3 = "exec USP_Octroi_Bill_Finalized '" + OctroiBill + "','" + Finyear + "'";
                int a = GF.SaveRequestServices(query3.Replace("'", "''"), "Octroi_Bill_Finalized", "", "");
                dt = GF.GetDataTableFromSP(query3);
            }

            return dt;
        }
        /// <summary>
        /// Any exception during the lookup gives the fallback name "DKT_Summary_TAB".
        /// </summary>
        public string Tracking_Report_Name(string Type)
        {
            string query = "exec Tracking_Report_Name '" + Type + "'";
            string RptName;
            try
            {
                 RptName = Convert.ToString(GF.ExecuteScalerQuery(query));
            }
            catch (Exception)
            {
                RptName = "DKT_Summary_TAB";
            }
            
            return RptName;
        }


        /// <summary>
        /// "PRS" and "DRS" run the same header lookup. Style 6 writes the date as dd mon yy.
        /// </summary>
        public List<lannedor_pdchdr> GetPRSData(string PRSNo, string TYP)
        {
            string query = "";
            if(TYP == "PRS")
            {
                query = "SELECT PDCNO,PDCTY,CONVERT(varchar,PDCDT,6) AS PRSDate,Manualpdcno FROM lannedor_pdchdr WHERE PDCNO='" + PRSNo + "'";
            }
            else if(TYP == "DRS")
            {
                query = "SELECT PDCNO,PDCTY,CONVERT(varchar,PDCDT,6) AS PRSDate,Manualpdcno FROM lannedor_pdchdr WHERE PDCNO='" + PRSNo + "'";
            }
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_pdchdr> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_pdchdr>(dt);

            return _list;
        }

        /// <summary>
        /// The rate row is chosen by the web server's current date, formatted dd MMM yyyy.
        /// </summary>
        public DataTable GetServiceTaxRate()
        {
            string query = "SELECT TOP 1 ISNULL(svctax_rate,0) AS servicetaxrate,ISNULL(edu_cess_rate,0) AS educessrate,ISNULL(hedu_cess_rate,0) AS heducessrate FROM lannedor_chargemst ";
            query = query + " WHERE '" + DateTime.Now.ToString("dd MMM yyyy") + "' BETWEEN startdate AND enddate";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }

        /// <summary>
        /// Same duplicate check as GetChequeNoDuplicateorNot.
        /// </summary>
        public DataTable Duplicate_ChqNO(string Chqno, string ChqDate)
        {
            DataTable dt = new DataTable();
            string query = "EXEC LANNEDOR_Chq_Duplicate_Check '" + Chqno + "','" + ChqDate + "'";
            dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Runs the same halt procedure as GetDR_VR_Trn_Halt, but with a caller-supplied
        /// transaction date.
        /// </summary>
        public DataTable  DR_VR_Trn_Halt(string Brcd, string Trn_date, string FIN_Start, string fin_year, string Netamt)
        {
            DataTable dt = new DataTable();
            string query = "exec LANNEDOR_DR_VR_Trn_Halt '" + Brcd + "','" + Trn_date + "','" + FIN_Start + "','" + fin_year + "','" + Netamt + "'";
            dt = GF.GetDataTableFromSP(query);
            return dt;

        }

        /// <summary>
        /// The type is passed before the code, the reverse of the parameters.
        /// </summary>
        public List<JalleRel.Models.lannedor_CUSTHDR> GetCustmer_Type(string CUSTCD, string CUSTType)
        {
            string query = "exec USP_GetName '" + CUSTType + "','" + CUSTCD + "' ";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_CUSTHDR> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_CUSTHDR>(dt);
            return _list;
        }
        public List<JalleRel.Models.lannedor_CUSTHDR> GetCustmer(string CUSTCD)
        {
            string query = "select * from lannedor_CUSTHDR where CUSTCD=@p0 ";
            DataTable dt = GF.GetDataTableFromSP(query, CUSTCD);
            List<JalleRel.Models.lannedor_CUSTHDR> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_CUSTHDR>(dt);
            return _list;
        }

        /// <summary>
        /// Reads one Y/N rule of the 'Manual Vouchers' module. Each key (RoundOff,
        /// EditableServiceTax, CompanyDropDown, RowwiseSvcTax, Transwiserule, CostCenterRule) maps
        /// to one RULE_DESC. A count comes first, so a missing rule, or an unknown key, leaves "N".
        /// Ruletype must not be null, because CompareTo is called on it.
        /// </summary>
        public string ManualVouchersRule(string Ruletype)
        {
            double ruledesc = 0;
            string query = "";
            string rule = "N";
            if (Ruletype.CompareTo("RoundOff") == 0)
            {
                query = "select count(*) FROM lannedor_modules_rules where Module_Name='Manual Vouchers' and RULE_DESC='Decimal Values Y/N'";
                // count(*) converts to a double; anything above zero means the rule row exists.
                ruledesc = Convert.ToDouble(SqlHelper.ExecuteScalar(Connstr, CommandType.Text, query));
                if (ruledesc > 0)
                {
                    query = "select RULE_Y_N FROM lannedor_modules_rules where Module_Name='Manual Vouchers' and RULE_DESC='Decimal Values Y/N'";
                    // A NULL RULE_Y_N comes back as DBNull, whose ToString is "".
                    rule = SqlHelper.ExecuteScalar(Connstr, CommandType.Text, query).ToString();
                }
            }
            if (Ruletype.CompareTo("EditableServiceTax") == 0)
            {
                query = "select count(*) FROM lannedor_modules_rules where Module_Name='Manual Vouchers' and RULE_DESC='Editable ServiceTax Rate Y/N'";
                ruledesc = Convert.ToDouble(SqlHelper.ExecuteScalar(Connstr, CommandType.Text, query));
                if (ruledesc > 0)
                {
                    query = "select RULE_Y_N FROM lannedor_modules_rules where Module_Name='Manual Vouchers' and RULE_DESC='Editable ServiceTax Rate Y/N'";
                    rule = SqlHelper.ExecuteScalar(Connstr, CommandType.Text, query).ToString();
                }
            }

            if (Ruletype.CompareTo("CompanyDropDown") == 0)
            {
                query = "SELECT count(*) FROM LANNEDOR_MODULES_RULES WHERE Module_Name='Manual Vouchers' and RULE_DESC='Company Drop Down Y/N'";
                ruledesc = Convert.ToDouble(SqlHelper.ExecuteScalar(Connstr, CommandType.Text, query));
                if (ruledesc > 0)
                {
                    query = "SELECT RULE_Y_N FROM LANNEDOR_MODULES_RULES WHERE Module_Name='Manual Vouchers' and RULE_DESC='Company Drop Down Y/N'";
                    rule = SqlHelper.ExecuteScalar(Connstr, CommandType.Text, query).ToString();
                }

            }
            if (Ruletype.CompareTo("RowwiseSvcTax") == 0)
            {
                query = "SELECT count(*) FROM LANNEDOR_MODULES_RULES WHERE Module_Name='Manual Vouchers' and RULE_DESC='Ledger Wise Service Tax Y/N'";
                ruledesc = Convert.ToDouble(SqlHelper.ExecuteScalar(Connstr, CommandType.Text, query));
                if (ruledesc > 0)
                {
                    query = "SELECT RULE_Y_N FROM LANNEDOR_MODULES_RULES WHERE Module_Name='Manual Vouchers' and RULE_DESC='Ledger Wise Service Tax Y/N'";
                    rule = SqlHelper.ExecuteScalar(Connstr, CommandType.Text, query).ToString();
                }
            }

            if (Ruletype.CompareTo("Transwiserule") == 0)
            {
                query = "SELECT count(*) FROM LANNEDOR_MODULES_RULES WHERE Module_Name='Manual Vouchers' and RULE_DESC='Transaction Wise Account Category Y/N'";
                ruledesc = Convert.ToDouble(SqlHelper.ExecuteScalar(Connstr, CommandType.Text, query));
                if (ruledesc > 0)
                {
                    query = "SELECT RULE_Y_N FROM LANNEDOR_MODULES_RULES WHERE Module_Name='Manual Vouchers' and RULE_DESC='Transaction Wise Account Category Y/N'";
                    rule = SqlHelper.ExecuteScalar(Connstr, CommandType.Text, query).ToString();
                }

            }
            if (Ruletype.CompareTo("CostCenterRule") == 0)
            {
                query = "SELECT count(*) FROM LANNEDOR_MODULES_RULES WHERE Module_Name='Manual Vouchers' and RULE_DESC='Cost Center Wise Accounting'";
                ruledesc = Convert.ToDouble(SqlHelper.ExecuteScalar(Connstr, CommandType.Text, query));
                if (ruledesc > 0)
                {
                    query = "SELECT RULE_Y_N FROM LANNEDOR_MODULES_RULES WHERE Module_Name='Manual Vouchers' and RULE_DESC='Cost Center Wise Accounting'";
                    rule = SqlHelper.ExecuteScalar(Connstr, CommandType.Text, query).ToString();
                }

            }
            return rule;
        }

      
    /// <summary>
    /// Returns account CompanyCode if it is active. When the Account Master rule 'Set Branch Code
    /// For Account Head' is Y, the account must also have brcd 'All' or a brcd text that contains
    /// the branch code.
    /// </summary>
    public DataTable FindOutSystemAccountCode(string CompanyCode, string BranchCode)
        {
            // The branch is always HQTR in this method, whatever the caller passes.
            BranchCode = "HQTR";
            double count = 0;
            string BranchRule = "N";
            count = Convert.ToDouble(SqlHelper.ExecuteScalar(Connstr, CommandType.Text, "select count(*) from lannedor_modules_rules where Module_Name='Account Master' and RULE_DESC='Set Branch Code For Account Head'"));
            if (count > 0)
            {
                BranchRule = SqlHelper.ExecuteScalar(Connstr, CommandType.Text, "select RULE_Y_N from lannedor_modules_rules where Module_Name='Account Master' and RULE_DESC='Set Branch Code For Account Head'").ToString();
            }
            string Query = "";
            if (BranchRule == "Y")
            {
                Query = "select Acccode,Accdesc from lannedor_acctinfo where Activeflag='Y' and Acccode='" + CompanyCode + "' and (brcd like 'All' or PATINDEx ('%" + BranchCode + "%',brcd)>0)";
            }
            else
            {
                Query = "select Acccode,Accdesc from lannedor_acctinfo WITH(NOLOCK) where Activeflag='Y' AND Acccode='" + CompanyCode + "'";
            }
            // Returns the first table of the chosen query.
            DataTable dt = SqlHelper.ExecuteDataset(Connstr, CommandType.Text, Query).Tables[0];
            return dt;
        }

        /// <summary>
        /// True when at least one location has this code.
        /// </summary>
        public bool CheckLocation(string LocCode)
        {
            double count = 0;
            string Query = "Select Count(*) from lannedor_location where LocCode='" + LocCode + "'";
            count = Convert.ToDouble(SqlHelper.ExecuteScalar(Connstr, CommandType.Text, Query));
            if (count > 0) { return true; } else { return false; };
        }
        /// <summary>
        /// Runs the GST voucher procedure inside the caller's transaction and returns the voucher
        /// number from the first cell. Each XML goes through ReplaceSpecialCharacters first.
        /// </summary>
        public string InsertVoucherDetails(string Xml_Acccode_Details, string Xml_Other_Details, string xmlDocGSTCha, SqlTransaction trans)
        {
            string Voucherno = "";
            string query = "";
            try
            {
                query = "exec usp_Generate_ManualAccountDetail_Ver4GST '" + TorbeTra.Classes.ExtensionMethods.ReplaceSpecialCharacters(Xml_Acccode_Details)
                    + "','" + TorbeTra.Classes.ExtensionMethods.ReplaceSpecialCharacters(Xml_Other_Details) + "','" + TorbeTra.Classes.ExtensionMethods.ReplaceSpecialCharacters(xmlDocGSTCha) + "'";
                int a = GF.SaveRequestServices(query.Replace("'", "''"), "InsertVoucherDetails", "", "");
                // No row in the first table makes Rows[0] throw. The catch rethrows, so the error
                // reaches the caller that owns trans.
                Voucherno = SqlHelper.ExecuteDataset(trans, CommandType.Text, query).Tables[0].Rows[0][0].ToString();
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return Voucherno;
        }
        public double VoucherDiff(string Voucherno, string Fin_Year, SqlTransaction trans)
        {
            string query = "select sum(debit) - sum(credit) as Differance from lannedor_acctrans_" + Fin_Year + " where voucher_cancel='N' and voucherno='" + Voucherno + "'";
            double diff = 0;
            try
            {
                diff = Convert.ToDouble(SqlHelper.ExecuteScalar(trans, CommandType.Text, query));
            }
            catch (Exception Exc)
            {
                throw Exc;
            }
            return diff;
        }
        /// <summary>
        /// Stores a scanned invoice file name on the voucher with the server time, within trans.
        /// Returns true unless an exception is rethrown.
        /// </summary>
        public bool UpdateVendorBillScanDetail(string FileName, string Voucherno, SqlTransaction trans)
        {
            string query = "UPDATE LANNEDOR_VOUCHERTRANS_ARCH SET VEN_INV_FILE='" + FileName + "',VEN_INVDT=GETDATE() WHERE VOUCHERNO='" + Voucherno + "'";
            try
            {
                SqlHelper.ExecuteNonQuery(trans, CommandType.Text, query);
            }
            catch (Exception Exc)
            {
                throw Exc;
            }
            return true;
        }
        /// <summary>
        /// Opens its own connection from Connstr, outside any transaction, and reads the next
        /// voucher number for branch and year from the first column. With several rows the last
        /// wins; with none, "" is returned.
        /// </summary>
        public string NextVoucherno(string loccode, string finyear)
        {
            string Voucherno = "";
            SqlConnection Conn = new SqlConnection(Connstr);
            Conn.Open();
            string sp = "usp_next_VoucherNo_Wo_Output"; SqlCommand SCmd = new SqlCommand(sp, Conn);
            SCmd.CommandType = CommandType.StoredProcedure;
            SCmd.Parameters.Add("@brcd", SqlDbType.VarChar).Value = loccode.Trim();
            // @NextVoucherNo is sent as an input set to ""; the number comes from the result set,
            // not from this parameter.
            SCmd.Parameters.Add("@finyear", SqlDbType.VarChar).Value = finyear.Trim(); SCmd.Parameters.Add("@NextVoucherNo", SqlDbType.VarChar).Value = "";
            SqlDataReader sdr = null;
            sdr = SCmd.ExecuteReader();
            while (sdr.Read())
            {
                Voucherno = Convert.ToString(sdr[0]);
            }
            sdr.Close();
            // Reader and connection are closed in this order once reading ends.
            Conn.Close();
            if (Voucherno == null) Voucherno = "";
            return Voucherno;

        }
        /// <summary>
        /// Customer search limited to one branch, with a fixed '1' second.
        /// </summary>
        public List<JalleRel.Models.lannedor_CUSTHDR> GetCustomerListFromSearch_BranchWise(string Serach, string Location)
        {
            string query = "exec USP_GetCustomer_BranchWise_List '" + Serach + "','1','" + Location + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_CUSTHDR> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_CUSTHDR>(dt);
            return _list;
        }
        /// <summary>
        /// Branch-limited version of GetCustomerUserVehicleDriverListFromSearch.
        /// </summary>
        public List<JalleRel.Models.lannedor_CUSTHDR> GetCustomerUserVehicleDriverListFromSearch_BranchWise(string Serach, string Type, string Location)
        {
            string query = "exec USP_GetEmployeeUserDriverVehicleList_New_Portal_BranchWise '" + Serach + "','1','" + Type + "','" + Location + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_CUSTHDR> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_CUSTHDR>(dt);
            return _list;
        }

        /// <summary>
        /// Returns "Done" when the eligibility procedure runs without error, and the exception's
        /// message otherwise; the returned rows are not examined.
        /// </summary>
        public string CheckEditDocketAvilable(string XMLDocket)
        {
            string status = "Done";
            try
            {
                DataTable dt = new DataTable();
                string Xmlua = "<root></root>";
                string query = "EXEC USP_DOCKET_EDIT_ELIGIBLE '" + XMLDocket + "','" + Xmlua + "'";
                dt = GF.GetDataTableFromSP(query);
                status = "Done";
            }
            catch (Exception e)
            {
                status = e.Message;
            }
            return status;
        }

        /// <summary>
        /// Reads the main docket row, the one with docksf '.'. Columns are renamed to the names the
        /// model reads, such as insuyn as risktype and diplomat as flagoda; ddmmyydockdt is dockdt
        /// in style 103.
        /// </summary>
        public List<OBLELIN.Models.LanneDor_Master_Docket> Get_master_docket(string dockno)
        {
            string query = "SELECT dockdt as DOCKDT,dockno as DOCKNO,convert(varchar,dockdt,103) as ddmmyydockdt,";
            query = query + " party_code as PARTY_CODE,bacode,paybas as PAYBAS,orgncd AS ORGNCD,reassign_destcd AS DESTCD,company_code,";
            query = query + " party_as,stax_exmpt_yn,doctype as DOCTYP,insuyn AS risktype,editinfo,";
            query = query + "trn_mod AS TRN_MOD,LTRIM(RTRIM(service_class)) AS Service_Class,ftl_types AS ftltype,";
            query = query + "LTRIM(RTRIM(pickup_dely)) AS Pickup_Dely,from_loc AS from_loc,to_loc AS to_loc,pkgsty AS PKGSTY,";
            query = query + "prodcd AS PRODCD,spl_svc_req,cft_yn AS flagvolumetric,cod_dod AS flagcoddod,";
            query = query + "diplomat AS flagoda,localcn_yn AS flaglocal,loadtype,LTRIM(RTRIM(businesstype)) AS businesstype,dacc_yn AS flagdacc,";
            query = query + "permit_yn AS flagpermit,multipickup_yn AS flagmultipickup,industry,";
            query = query + "sourcedockno,multidelivery_yn AS flagmultidelivery,hday_appl_yn AS flaghdayadded,chrgwt as CHRGWT,ACTUWT,PKGSNO,fincmplbr,cdeldt as CDELDT,csgeaddr as CSGEADDR,CSGECD,CSGENM,CSGECity,CSGEPinCode,csgemobile,";
            query = query + "CSGNCD,CSGNNM,CSGNADDR,CSGNCity,CSGNPinCode,csgnmobile,";
            query = query + "insupl,insupldt,tot_modvat,tot_covers,ctr_no,privatemark,tpnumber";
            query = query + " FROM lannedor_master_docket a WHERE dockno='" + dockno + "' AND docksf='.'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<OBLELIN.Models.LanneDor_Master_Docket> _list = DataRowToObject.CreateListFromTable<OBLELIN.Models.LanneDor_Master_Docket>(dt);
            return _list;
        }
        /// <summary>
        /// Invoice lines of a docket. Value, packages and weight are converted to NUMERIC(12),
        /// which rounds them to whole numbers.
        /// </summary>
        public List<OBLELIN.Models.LanneDor_Master_Docket_Invoice> GetDocketInvoice(string dockno)
        {
            string query = "SELECT srno,invno as INVNO,invdt AS INVDT,CONVERT(NUMERIC(12),declval) AS DECLVAL,";
            query = query + "CONVERT(NUMERIC(12),pkgsno) AS PKGSNO,CONVERT(NUMERIC(12),actuwt) AS ACTUWT,vol_l as VOL_L,";
            query = query + "vol_b as VOL_B,vol_h as VOL_H,tot_cft as vol_cft,Part_No FROM lannedor_master_docket_invoice WHERE dockno='" + dockno + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<OBLELIN.Models.LanneDor_Master_Docket_Invoice> _list = DataRowToObject.CreateListFromTable<OBLELIN.Models.LanneDor_Master_Docket_Invoice>(dt);
            return _list;
        }
        /// <summary>
        /// Merges two reads. The charge row is widened with placeholder columns edd, billedat,
        /// staxregno, stax_paidby and codamt; the master docket's values are then copied into those
        /// columns on the first charge row only.
        /// </summary>
        public List<OBLELIN.Models.LanneDor_Master_Docket_Charges> GetFinEditStep4(string dockno)
        {
            string query = "SELECT edd='',billedat='',staxregno='',stax_paidby='',codamt=0,FOV as FOVCalculated,KKCessRate as KKCRate,ISNULL(KKCess,0) as KKCAmount,* FROM lannedor_master_docket_charges";
            query = query + " WHERE dockno='" + dockno + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            query = "SELECT CONVERT(VARCHAR,cdeldt,103) AS edd,fincmplbr AS billedat,stax_regno AS staxregno,stax_paidby,";
            query = query + "codamt FROM lannedor_master_docket WHERE dockno='" + dockno + "' AND docksf='.'";
            // Both the charge query and the master query must return a row; otherwise Rows[0]
            // throws.
            DataRow dtrow = GF.GetDataTableFromSP(query).Rows[0];
            dt.Rows[0]["codamt"] = dtrow["codamt"].ToString();
            dt.Rows[0]["edd"] = dtrow["edd"].ToString();
            dt.Rows[0]["billedat"] = dtrow["billedat"].ToString();
            dt.Rows[0]["staxregno"] = dtrow["staxregno"].ToString();
            dt.Rows[0]["stax_paidby"] = dtrow["stax_paidby"].ToString();
            List<OBLELIN.Models.LanneDor_Master_Docket_Charges> _list = DataRowToObject.CreateListFromTable<OBLELIN.Models.LanneDor_Master_Docket_Charges>(dt);
            return _list;
        }
        /// <summary>
        /// Performs the same merge on tables the caller supplies. DT1 is changed in place and must
        /// already have the five target columns and at least one row.
        /// </summary>
        public List<OBLELIN.Models.LanneDor_Master_Docket_Charges> GetFinEditStep4DataTable(DataTable DT1, DataTable DT2)
        {
            DataTable dt = DT1;
            DataRow dtrow = DT2.Rows[0];
            dt.Rows[0]["codamt"] = dtrow["codamt"].ToString();
            dt.Rows[0]["edd"] = dtrow["edd"].ToString();
            dt.Rows[0]["billedat"] = dtrow["billedat"].ToString();
            dt.Rows[0]["staxregno"] = dtrow["staxregno"].ToString();
            dt.Rows[0]["stax_paidby"] = dtrow["stax_paidby"].ToString();
            List<OBLELIN.Models.LanneDor_Master_Docket_Charges> _list = DataRowToObject.CreateListFromTable<OBLELIN.Models.LanneDor_Master_Docket_Charges>(dt);
            return _list;
        }

        /// <summary>
        /// THC rows for financial edit, with filters passed in order.
        /// </summary>
        public List<JalleRel.Models.lannedor_THC_SUMMARY> GetTHCEditList(string FromDate, string ToDate, string THCNo, string FinYear, string Type)
        {
            string query = "EXEC USP_THC_Financial_Edit_Data '" + FromDate + "','" + ToDate + "','" + THCNo + "','" + FinYear + "','" + Type + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_THC_SUMMARY> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_THC_SUMMARY>(dt);
            return _list;
        }
        /// <summary>
        /// PDC rows for financial edit, with the base location last.
        /// </summary>
        public List<JalleRel.Models.lannedor_THC_SUMMARY> GetPDCEditList(string FromDate, string ToDate, string THCNo, string FinYear, string Type, string BaseLocationCode)
        {
            string query = "EXEC USP_PDC_Financial_Edit_Data_NewPortal '" + FromDate + "','" + ToDate + "','" + THCNo + "','" + FinYear + "','" + Type + "','" + BaseLocationCode + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_THC_SUMMARY> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_THC_SUMMARY>(dt);
            return _list;
        }

        /// <summary>
        /// CONTTYP_Name reads "code : description" from the VCTYP general codes, or "" when none
        /// matches.
        /// </summary>
        public List<JalleRel.Models.lannedor_THC_SUMMARY> GetTHCEditDetail(string THCNo)
        {
            string query = "select thcno as THCNO,pcamt,ADVAMT,fincmplbr,balamtbrcd,FinStatus,routecd,Isnull(Financial_Edit,'') AS Financial_Edit,CONTTYP,CONTTYP_Name =Isnull((select CodeId+' : '+CodeDesc ";
            query = query + " from Lannedor_Master_General where CodeType='VCTYP' and CodeID=CONTTYP),'') from lannedor_THC_SUMMARY where thcno='" + THCNo + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_THC_SUMMARY> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_THC_SUMMARY>(dt);
            return _list;
        }
        /// <summary>
        /// PDC columns are renamed to the trip-summary names, such as PDCNo as THCNO and PDC_AMT as
        /// pcamt, and nulls become 0, so the same lannedor_THC_SUMMARY type carries them.
        /// </summary>
        public List<JalleRel.Models.lannedor_THC_SUMMARY> GetPDCEditDetail(string THCNo)
        {
            string query = "Select PDCNo as THCNO,fincmplbr,balamtbrcd,isnull(PDC_AMT,0) as pcamt,ISNULL(ADVAMT,0) as ADVAMT,isnull(BALAMT,0) as BALAMT,FinStatus,Isnull(Financial_Edit,'') AS Financial_Edit,";
            query = query + " CONTTYP,CONTTYP_Name =Isnull((select CodeId+' : '+CodeDesc from Lannedor_Master_General where CodeType='VCTYP' and CodeID=CONTTYP),''),vehno ";
            query = query + " from lannedor_PDCHDR where pdcno='" + THCNo + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_THC_SUMMARY> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_THC_SUMMARY>(dt);
            return _list;
        }


        /// <summary>
        /// Returns the route's standard amount as text, or "0.00" when the route has no row.
        /// </summary>
        public string StandardContractAmount(string RouteCode)
        {
            string amt = "0.00";
            string query = "select top 1 STDAMT=isnull(std_contamt,0.00) from lannedor_rutmas With(NOLOCK) where rutcd='" + RouteCode + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            if (dt.Rows.Count > 0)
            {
                amt= dt.Rows[0]["STDAMT"].ToString();
            }
            return amt;
        }
        /// <summary>
        /// Sends the fixed mode 'GE' first, then the trip number.
        /// </summary>
        public List<JalleRel.Models.lannedor_THC_SUMMARY> GetTHCCharge(string THCNo)
        {
            string query = "EXEC LannedorNet_THC_ChargeDET_Edit 'GE','" + THCNo + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_THC_SUMMARY> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_THC_SUMMARY>(dt);
            return _list;
        }
        /// <summary>
        /// Charge codes from the same list procedure, with 'GE'.
        /// </summary>
        public List<JalleRel.Models.lannedor_master_charge> GetchargeCodeList()
        {
            string query = "EXEC LannedorNet_CLList_Of_FinDet 'GE'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_master_charge> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_master_charge>(dt);
            return _list;
        }

        public string UpdateFINDET(string findetval, string THCNo)
        {
            string query = "UPDATE dbo.Lannedor_THC_PDC_FIN_DET SET " + findetval;
            query = query + " WHERE DocNo=@p0";
            DataTable dt = GF.GetDataTableFromSP(query, THCNo);
            return "SUCESS";
        }
        public string UpdateTHCSUMMARY(decimal Contamt, decimal Advamt, string Advamtpdat, string Balamtpdat, string HidEditedFiled, string THCNo)
        {
            string query = "UPDATE dbo.lannedor_THC_SUMMARY SET pcamt='" + Contamt.ToString() + "',ADVAMT='" + Advamt.ToString() + "',fincmplbr='" + Advamtpdat + "',";
            // FinStatus becomes 'GE' when Advamt > 0 and 'AD' otherwise; Advamt 500 gives GE, 0
            // gives AD. Amounts go in as decimal text in the current culture.
            query = query + " BalAmtBRCD='" + Balamtpdat + "',FinStatus=(CASE WHEN " + Advamt.ToString() + " > 0 THEN 'GE' ELSE 'AD' END),Financial_Edit='" + HidEditedFiled + "'";
            query = query + " WHERE thcno='" + THCNo + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return "SUCESS";
        }

        /// <summary>
        /// Applies the same update and status rule as UpdateTHCSUMMARY to the PDC header.
        /// </summary>
        public string UpdatePDCSUMMARY(decimal Contamt, decimal Advamt, string Advamtpdat, string Balamtpdat, string HidEditedFiled, string THCNo)
        {
            string query = "UPDATE dbo.lannedor_PDCHDR SET PDC_AMT='" + Contamt.ToString() + "',ADVAMT='" + Advamt.ToString() + "',fincmplbr='" + Advamtpdat + "',";
            query = query + "BalAmtBRCD='" + Balamtpdat + "', FinStatus=(CASE WHEN " + Advamt.ToString() + " > 0 THEN 'GE' ELSE 'AD' END),Financial_Edit='" + HidEditedFiled + "'";
            query = query + " WHERE PDCNo='" + THCNo + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return "SUCESS";
        }

        #region -- PRS Arrival ------
        /// <summary>
        /// The document number goes first, then the dates, unload-by, rate type and location.
        /// </summary>
        public DataTable PRSArrivalList(string fromdt, string todt, string DocNo, string UnloadBy, string RateType, string BaseLocationCode)
        {
            string query = "EXEC Usp_Get_PRSArrivalList '" + DocNo + "','" + fromdt + "','" + todt + "','" + UnloadBy + "','" + RateType + "','" + BaseLocationCode + "'";
            return GF.GetDataTableFromSP(query);
        }
        /// <summary>
        /// PDC lines for arrival, using the given rate type, unloading party and location.
        /// </summary>
        public List<TorbeTra.ViewModels.PRSArrivalsDetailViewModel> GetPDCDetailsObject(string PDCNO, string RateType, string UnloadBy, string BaseLocationCode)
        {
            string query = "exec USP_GetPDC_Details '" + PDCNO + "','" + RateType + "','" + UnloadBy + "','" + BaseLocationCode + "'";
            return DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.PRSArrivalsDetailViewModel>(GF.GetDataTableFromSP(query));
        }
        /// <summary>
        /// Caps the loading charge, then records the PRS arrival and returns the procedure's
        /// DataSet.
        /// </summary>
        public DataSet UpdatePRSArrival(string PRS_DETAILS, TorbeTra.ViewModels.PRSArrivalsViewModel PRSAVM, string UserId)
        {
            // UnloadBy "A", "XX5" or "XX8" keeps the entered LoadingCharge. Any other unloading
            // party has it capped at MaxLimit; 1200 against a limit of 1000 becomes 1000. The
            // capped value is written back into the caller's view model.
            if (PRSAVM.PAVM.UnloadBy == "A" || PRSAVM.PAVM.UnloadBy == "XX5" || PRSAVM.PAVM.UnloadBy == "XX8")
            {
                PRSAVM.PAVM.LoadingCharge = PRSAVM.PAVM.LoadingCharge;
            }
            else if (Convert.ToDecimal(PRSAVM.PAVM.LoadingCharge) > Convert.ToDecimal(PRSAVM.PAVM.MaxLimit))
            {
                PRSAVM.PAVM.LoadingCharge = PRSAVM.PAVM.MaxLimit;
            }
            // Used only as the text for SaveRequestServices.
            string query = "exec USP_UpdatePDC_Details '" + PRS_DETAILS + "','" + PRSAVM.PAVM.PDCNO + "','" + PRSAVM.PAVM.RateType + "','" + PRSAVM.PAVM.UnloadBy + "','" + PRSAVM.PAVM.LoadingCharge.ToString() + "'," +
                "'" + PRSAVM.PAVM.Rate.ToString() + "','" + PRSAVM.PAVM.ArrivalDT.ToString() + "','" + UserId + "','" + PRSAVM.PAVM.VendorCode_new + "','" + PRSAVM.PAVM.VendorName_new + "'";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "UpdatePRSArrival", "", "");
            // The call that runs passes the ten values behind @p0–@p9, with the arrival date in
            // DateTime.ToString() form.
            return GF.GetDataSetFromSP("exec USP_UpdatePDC_Details @p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9", PRS_DETAILS, PRSAVM.PAVM.PDCNO, PRSAVM.PAVM.RateType, PRSAVM.PAVM.UnloadBy, PRSAVM.PAVM.LoadingCharge.ToString(),
                PRSAVM.PAVM.Rate.ToString(), PRSAVM.PAVM.ArrivalDT.ToString(), UserId, PRSAVM.PAVM.VendorCode_new, PRSAVM.PAVM.VendorName_new);

        }
        #endregion -- PRS Arrival ------

        #region --Stock Inward --
        /// <summary>
        /// Purchase orders eligible for GRN. The dates go through FormateDate, the sixth argument
        /// is empty, and the fixed 'PO' comes last.
        /// </summary>
        public List<JalleRel.ViewModels.POGRNGenerationDetails> GetPOGRNGeneration(JalleRel.ViewModels.FuelBillEntyQuery FBE, string CompanyCode)
            {
            string query = "EXEC USP_DOCUMENT_FOR_GRN_GENERATION '" + GF.FormateDate(FBE.FromDate) + "','" + GF.FormateDate(FBE.ToDate) + "'," +
                "'" + FBE.RegionCode + "','" + FBE.LocationCode + "','" + FBE.VehicleNo + "','','" + FBE.VendorCode + "','" + FBE.MatCat + "','"+ CompanyCode.ToString() + "','PO'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.ViewModels.POGRNGenerationDetails> _list = DataRowToObject.CreateListFromTable<JalleRel.ViewModels.POGRNGenerationDetails>(dt);
            return _list;
        }
        /// <summary>
        /// PO lines to be received for one PO number.
        /// </summary>
        public List<JalleRel.ViewModels.POGRNGenerationDetails> GetGRNGenerationDetails(string PONo)
        {
            string query = "EXEC USP_GENERAL_PO_LIST_FOR_GRN_Ver1 '"+ PONo + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.ViewModels.POGRNGenerationDetails> _list = DataRowToObject.CreateListFromTable<JalleRel.ViewModels.POGRNGenerationDetails>(dt);
            return _list;
        }
        /// <summary>
        /// Returns the first cell; an empty result makes Rows[0] throw.
        /// </summary>
        public string CheckTyreNowithManufacturer(string TyreNo,string MFGID)
        {
            string query = "EXEC USP_CheckTyreNowithManufacturer '" + TyreNo + "','"+ MFGID + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt.Rows[0][0].ToString();
        }

        /// <summary>
        /// Assigned GRN items as "code:name", read through GetdatetablefromQuery rather than
        /// GetDataTableFromSP.
        /// </summary>
        public List<JalleRel.ViewModels.POGRNGenerationDetails> GetIteamCode()
        {
            string query = "select (ICode+':'+IName)As IteamName ,ICode from LANNEDOR_GRN_DET where Assign ='Y'";
            DataTable dt = GF.GetdatetablefromQuery(query);
            List<JalleRel.ViewModels.POGRNGenerationDetails> _list = DataRowToObject.CreateListFromTable<JalleRel.ViewModels.POGRNGenerationDetails>(dt);
            return _list;
        }
        /// <summary>
        /// Reassignment candidates by document, item, dates and location, also read through
        /// GetdatetablefromQuery.
        /// </summary>
        public List<JalleRel.ViewModels.POBillEntry> GRNGenerationReAssignList(JalleRel.ViewModels.FuelBillEntyQuery FBE)
        {
            string query = "exec Usp_GRN_GenerationReAssignList '"+ FBE.DocumentNo + "','"+ FBE.ITEMCODE + "','" + GF.FormateDate(FBE.FromDate) + "','" + GF.FormateDate(FBE.ToDate) + "','" + FBE.LocCode + "'";
            DataTable dt = GF.GetdatetablefromQuery(query);
            List<JalleRel.ViewModels.POBillEntry> _list = DataRowToObject.CreateListFromTable<JalleRel.ViewModels.POBillEntry>(dt);
            return _list;
        }
        /// <summary>
        /// Saves the reassignment XML with location, user, year and SKU.
        /// </summary>
        public DataTable InsertGRNGenerationReAssign(string XML1,string BaseLocationCode, string UserName, string Baseyear, string SKUID)
        {
            string query = "exec Usp_Insert_GRNGenerationReAssign '" + XML1 + "','" + BaseLocationCode + "','" + UserName + "','" + Baseyear + "','" + SKUID + "'";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "InsertGRNGenerationReAssign", "", "");
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Items open for assignment by vehicle, vendor, dates and location.
        /// </summary>
        public List<JalleRel.ViewModels.POBillEntry> GetGRNGenerationList(JalleRel.ViewModels.FuelBillEntyQuery FBE)
        {
            string query = "EXEC Usp_GRN_GenerationAssignList '" + FBE.VehicleNo + "', '" + FBE.VendorCode + "',  '" + GF.FormateDate(FBE.FromDate) + "','" + GF.FormateDate(FBE.ToDate) + "','"+ FBE.Location + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.ViewModels.POBillEntry> _list = DataRowToObject.CreateListFromTable<JalleRel.ViewModels.POBillEntry>(dt);
            return _list;
        }
        /// <summary>
        /// Saves the assignment XML the same way as the reassignment.
        /// </summary>
        public DataTable InsertGRNGenerationAssign(string XML1, string BaseLocationCode, string UserName, string Baseyear, string SKUID)
        {
            string query = "exec Usp_Insert_GRNGenerationAssign '" + XML1 + "','" + BaseLocationCode + "','"+ UserName + "','" + Baseyear + "','" + SKUID + "'";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "InsertGRNGenerationAssign", "", "");
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }

        /// <summary>
        /// Assign/reassign print list for a document, date range and type.
        /// </summary>
        public List<JalleRel.Models.OBLELIN_FixAssetType> Get_GRNASSIGNREASSIGNVIEWPRINPrintListView(string DocumentNo, string FromDate , string ToDate , string TYPE)
        {
            string query = "exec USP_GetGRNASSIGNREASSIGNVIEWPRINT '" + DocumentNo + "','" + FromDate + "','" + ToDate + "','" + TYPE + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.OBLELIN_FixAssetType> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.OBLELIN_FixAssetType>(dt);
            return _list;
        }

        #endregion -- Stock Inward --

        #region --PO Advance payment--
        /// <summary>
        /// From date, to date and PO number, in that order.
        /// </summary>
        public DataTable GetPOAdvancData(string PONo, string FromDate , string ToDate)
        {
            DataTable dtn = new DataTable();
            string query = "EXEC USP_FixAsset_PO_AdvancePayment_List '"+ FromDate + "','" + ToDate + "','" + PONo + "'";
            dtn = GF.GetDataTableFromSP(query);
            return dtn;
        }
        /// <summary>
        /// Checks whether a PO number can take an advance payment.
        /// </summary>
        public DataTable ChecPONo(string PoNo)
        {
            string query = "exec USP_CheckPONo_For_Advance_Payment '" + PoNo + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        /// <summary>
        /// Fourteen arguments with every amount as decimal text; the cheque XML goes last.
        /// </summary>
        public DataTable sp_Insert_PurchseOrderDetail_For_Advance_Payment(string pocode, decimal PO_AMOUNT, decimal PO_advamt, decimal pendamt, decimal ChequeAmount,decimal CashAmount, string ChequeDate, string PaymentMode, string ChequeNo, string BankLedger, string CashLedger, string BaseUserName, string BaseFinYear, string XML_Chq_Det)
        {
            string query = "exec sp_Insert_PurchseOrderDetail_For_Advance_Payment '" + pocode + "','" + PO_AMOUNT.ToString() + "','" + PO_advamt.ToString() + "','" + pendamt.ToString() + "'," +
                "'" + ChequeAmount.ToString() + "','" + CashAmount.ToString() + "','" + ChequeDate + "','" + PaymentMode + "','" + ChequeNo + "','" + BankLedger + "'," +
                "'" + CashLedger + "','" + BaseUserName + "','" + BaseFinYear + "','" + XML_Chq_Det + "'";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "sp_Insert_PurchseOrderDetail_For_Advance_Payment", "", "");
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        #endregion -- PO Advance payment --
        #region -- PRQ/Quick Doc Tab Entry MVC
        /// <summary>
        /// Rate per gram for branch, vehicle type, user and PDC type.
        /// </summary>
        public DataTable GetPDCRatePerGram(string BranchCode, string VehicleType, string UserName,string PDCType)
        {
            string query = "EXEC USP_GetPDCRatePerGram  '" + BranchCode + "','" + VehicleType + "','" + UserName + "','" + PDCType + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
     
        /// <summary>
        /// Ten filters, ending with Type.
        /// </summary>
        public DataTable GetPRQHistoryDT(string FromDate, string ToDate, string PRQNo, string CustCode, string Driver, string Super, string LocCode, string Status, string CompanyCode,string Type)
        {
            string query = "exec [USP_GetStatusList] '" + FromDate + "','" + ToDate + "','" + PRQNo + "','" + CustCode + "','" + Driver + "','" + Super + "','" + LocCode + "','" + Status + "','" + CompanyCode + "','"+ Type + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }

        /// <summary>
        /// Saves a quick docket from XML with year, user, company, branch and type.
        /// </summary>
        public DataTable SubmitPRQ(string XML, string FinYear, string UserName ,string CompanyCode, string BRCD,string Type)
        {
            string query = "exec USP_QUICK_DOCKET_ENTRY_NewPortal '" + XML + "','" + FinYear + "','" + UserName + "','" + CompanyCode + "','" + BRCD + "','" + Type + "'";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "SubmitPRQ", "", "");
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }

        /// <summary>
        /// Returns only the first table of the DataSet.
        /// </summary>
        public DataTable SubmitPRQRequest(string xmlDoc1, string BRCD, string UserName, string FinYear,string Type)
        {
            string query1 = "EXEC Usp_Submit_Pickup_Request_FromPortal '" + xmlDoc1 + "','" + BRCD + "','" + UserName + "','" + FinYear + "','" + Type + "'";
            int a = GF.SaveRequestServices(query1.Replace("'", "''"), "SubmitPRQRequest", "", "");
            DataTable dt = GF.GetDataSetFromSP(query1).Tables[0];
            
            return dt;
        }
        /// <summary>
        /// Origin state code for the docket's pay basis, origin, party, destination, user and
        /// location.
        /// </summary>
        public DataTable GetOriginStateCodeDocket(string Paybase, string ORGNCD, string PartyCode, string DestCD,string UserName, string Location)
        {
            string query = "EXEC USP_GetOrigineStateCode_docket '" + Paybase + "','" + ORGNCD + "','" + PartyCode + "','" + DestCD + "','" + UserName + "','" + Location + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        #endregion -- END  PRQ/Quick Doc Tab Entry --


        #region -- Debit Note  --
        /// <summary>
        /// Bills of a vendor that can take a debit note.
        /// </summary>
        public List<JalleRel.Models.lannedor_BILLMST> GetBillForDebitNote(string vendorCode)
        {
            string query = "exec usp_GetListOfBill_Generate_DebitNote '" + vendorCode + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.lannedor_BILLMST> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_BILLMST>(dt);
            return _list;
        }

        /// <summary>
        /// Each XML goes through ReplaceSpecialCharacters, and the first cell of the result is the
        /// new note number; an empty result throws from Rows[0].
        /// </summary>
        public string InsertDebitNoteDetails(string Xml_Mst_Details, string Xml_Det_Details, string xmlDocGSTCha)
        {
            string DebitNoteNo = "";
            string query = "";
            try
            {
                query = "exec usp_OBLELIN_CRDR_Insert '" + TorbeTra.Classes.ExtensionMethods.ReplaceSpecialCharacters(Xml_Mst_Details) 
                    + "','" + TorbeTra.Classes.ExtensionMethods.ReplaceSpecialCharacters(Xml_Det_Details) + "','" + TorbeTra.Classes.ExtensionMethods.ReplaceSpecialCharacters(xmlDocGSTCha) + "'";
                int a = GF.SaveRequestServices(query.Replace("'", "''"), "InsertDebitNoteDetails", "", "");
                
                DebitNoteNo = GF.GetDataTableFromSP(query).Rows[0][0].ToString();
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return DebitNoteNo;
           
        }
        #endregion

        #region-- Docket HO Verification
        /// <summary>
        /// Verifies a docket at HO for the user; the catch rethrows to the caller.
        /// </summary>
        public DataTable DocketHOVerificationSubmit(string DocumentNo, string BaseUserName)
        {
            string query = "";
            try
            {
                query = "EXEC USP_DocketHOVerify '" + DocumentNo + "','" + BaseUserName + "'";
                int a = GF.SaveRequestServices(query.Replace("'", "''"), "DocketHOVerifyDetails", "", "");
                
                DataTable dt = GF.GetDataTableFromSP(query);
                return dt;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Dates are formatted dd MMM yyyy, followed by billing party and docket number.
        /// </summary>
        public List<OBLELIN.Models.LanneDor_Master_Docket> GetDocketForHOVerification(TorbeTra.ViewModels.BillingFilterViewModel model)
        {
            string query = "EXEC USP_GetCustomerWiseDocketForVerification '" + model.FromDate.ToString("dd MMM yyyy") + "','" + model.ToDate.ToString("dd MMM yyyy") + "','" + model.BillingParty + "','" + model.DocketNo + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<OBLELIN.Models.LanneDor_Master_Docket> _list = DataRowToObject.CreateListFromTable<OBLELIN.Models.LanneDor_Master_Docket>(dt);

            return _list;
        }

        #endregion -- END Docket HO Verification--


        #region --Operational Transfert MVC --
        /// <summary>
        /// Saves an internal movement from XML with branch, user, year and company.
        /// </summary>
        public DataTable Internal_Movement_Insert(string XML1, string BRCD, string UserName, string basefinyear, string BaseCompanyCode)
            {
            string query = "exec Usp_Internal_Movement_Insert '" + XML1 + "','" + BRCD + "','" + UserName + "','" + basefinyear + "','" + BaseCompanyCode + "'";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "Internal_Movement", "", "");
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        #endregion -- END Operational Transfert MVC --

        /// <summary>
        /// Hold docket series from two XML payloads; every result table is kept.
        /// </summary>
        public DataSet SubmitHoldDocketSeries(string PRQXML, string QuickDocketXML, string BRCD, string UserName, 
            string FinYear, string CompanyCode, string Type)
        {
            string query = "EXEC Usp_Submit_Hold_Docket_Series_FromPortal '" + PRQXML + "','" + QuickDocketXML + "','"
                + BRCD + "','" + UserName + "','" + FinYear + "','" + CompanyCode + "','" + Type + "'";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "SubmitHoldDocketSeries", "", "");
            DataSet dt = GF.GetDataSetFromSP(query);
            return dt; 
        }

        #region-- EDocket Entry
        /// <summary>
        /// Saves an e-docket inside the caller's transaction. Unlike MasterDocketEntry it sends no
        /// charges and returns the procedure's first table instead of reading the output parameter.
        /// </summary>
        public System.Data.DataTable MasterEDocketEntry(string strXMLMasterEntry, string strXMLDocumentEntry, string strXMLInvoiceEntry, string strXMLBCSerialEntry, string FinYear4d, SqlTransaction trn)
        {
            XmlDocument xmlDocument = new XmlDocument();
            DataTable dt = new DataTable();
            try
            {
                SqlParameter[] arrParam1 = new SqlParameter[6];
                arrParam1[0] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "strXMLdocketMasterEntry", strXMLMasterEntry, SqlDbType.Xml);
                arrParam1[1] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "strXMLdocketDocumentEntry", strXMLDocumentEntry, SqlDbType.Xml);
                arrParam1[2] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "strXMLdocketInvoiceEntry", strXMLInvoiceEntry, SqlDbType.Xml);
                arrParam1[3] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "strXMLBCSerialEntry", strXMLBCSerialEntry, SqlDbType.Xml);
                arrParam1[4] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "finyear4d", FinYear4d, SqlDbType.NVarChar);
                arrParam1[5] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "strXMLOutPut", "<root></root>", SqlDbType.Xml, ParameterDirection.Output);
                try
                {
                    // The text passed to SaveRequestServices is built inside the try, so a failure
                    // there also reaches the caller, which owns trn.
                    string query = "exec USP_E_DOCKET_ENTRY_NewPortal '" + strXMLMasterEntry + "','" + strXMLDocumentEntry + "','" + strXMLInvoiceEntry + "','" + strXMLBCSerialEntry + "','" + FinYear4d + "'";
                    int a = GF.SaveRequestServices(query.Replace("'", "''"), "MasterEDocketEntry", "", "");
                    dt =  SqlHelper.ExecuteDataset(trn, CommandType.StoredProcedure, "USP_E_DOCKET_ENTRY_NewPortal", arrParam1).Tables[0];
                }
                catch (Exception exc)
                {
                    throw exc;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return dt;
        }

        /// <summary>
        /// FromDate and ToDate are converted from the model with Convert.ToDateTime, then formatted
        /// with FormateDate.
        /// </summary>
        public List<TorbeTra.ViewModels.LanneDor_Master_Docket_List> GetEDocketApprovedList(TorbeTra.ViewModels.LanneDor_Master_Docket_List WMD, string Location,string BaseUserName)
        {

            string query = "exec USP_EDocketApprovedList '" + GF.FormateDate(Convert.ToDateTime(WMD.FromDate)) + "','" + GF.FormateDate(Convert.ToDateTime(WMD.ToDate)) + "',"+
                "'" + WMD.DOCKNO + "','" + WMD.PARTY_CODE + "','" + Location + "','"+ BaseUserName + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<TorbeTra.ViewModels.LanneDor_Master_Docket_List> _list = DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.LanneDor_Master_Docket_List>(dt);
            return _list;
        }
        /// <summary>
        /// Approves or cancels an e-docket and returns the first cell; no row makes Rows[0] throw.
        /// </summary>
        public string EDocketApprovedNO(string dockno, string Username, string type, string CancelComment)
        {
            string Result = "";
            string query = "exec USP_Update_EDocketApproved @p0,@p1,@p2,@p3";
            // The values go behind @p0–@p3 as dockno, Username, CancelComment, type; CancelComment
            // comes before type, unlike the parameter list.
            DataTable dt = GF.GetDataTableFromSP(query, dockno, Username, CancelComment, type);
            Result = dt.Rows[0][0].ToString();
            return Result;
        }

        /// <summary>
        /// E-docket status rows for dates, docket, party, location and company.
        /// </summary>
        public DataTable GetEDocketCompletionListDT(string FromDate, string ToDate, string DOCKNO, string PARTY_CODE, string BaseLocationCode, string BaseCompanyCode)
        {
            string query = "exec [USP_GetEDocketStatusList] '" + FromDate + "','" + ToDate + "','" + DOCKNO + "','" + PARTY_CODE + "','" + BaseLocationCode + "','" + BaseCompanyCode + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }

        /// <summary>
        /// Passes only the formatted dates and the docket number.
        /// </summary>
        public List<TorbeTra.ViewModels.LanneDor_Master_Docket_List> EDocketViewList(TorbeTra.ViewModels.LanneDor_Master_Docket_List WMD, string Location)
        {
            string query = "exec USP_EDocketViewPrintList '" + GF.FormateDate(Convert.ToDateTime(WMD.FromDate)) + "','" + GF.FormateDate(Convert.ToDateTime(WMD.ToDate)) + "','" + WMD.DOCKNO + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<TorbeTra.ViewModels.LanneDor_Master_Docket_List> _list = DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.LanneDor_Master_Docket_List>(dt);
            return _list;
        }
        #endregion-- END EDocket Entry
        /// <summary>
        /// Cheque details for number and date.
        /// </summary>
        public DataTable USPGETCHEQUEDETAILS(string cheqno, string Cheqdate)
        {
            string query = "EXEC USP_GET_CHEQUE_DETAILS '" + cheqno + "','" + Cheqdate + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
              return dt;
        }
        /// <summary>
        /// Cheque register rows for number and date.
        /// </summary>
        public List<TorbeTra.ViewModels.CHQ_Register_Details_DET> GETCHEQLIST(string cheqno, string cheqdate)
        {
            string query = "EXEC GET_CHEQ_LIST '" + cheqno + "','" + cheqdate + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<TorbeTra.ViewModels.CHQ_Register_Details_DET> _list = DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.CHQ_Register_Details_DET>(dt);
            return _list;
        }

        #region -- ReBook MVC --------
        /// <summary>
        /// Returns the first cell of the rebook check, or "" when no row comes back.
        /// </summary>
        public string CNoteReBookProcessList(string Cnote, string Branch)
        {
            string query = "EXEC GetListReBookCNote '" + Cnote + "','" + Branch + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            string Result = "";
            if (dt.Rows.Count > 0)
            {
                Result = dt.Rows[0][0].ToString();
            }
            return Result;
        }
        /// <summary>
        /// Even this read passes its text to SaveRequestServices before running; every result table
        /// is returned.
        /// </summary>
        public DataSet GetRebookDocketDetails(string DockNo,string BranchType)
        {
            string query = "EXEC USP_GetRebookDocketDetails '" + DockNo + "','"+ BranchType + "'";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "GetRebookDocketDetails", "", "");
            DataSet dt = GF.GetDataSetFromSP(query);
            return dt;
        }
        /// <summary>
        /// Rebooks a docket in the caller's transaction, following the MasterDocketEntry flow but
        /// with the rebook procedure: Xml parameters, an output seeded with
        /// "&lt;root&gt;&lt;/root&gt;", and LoadXml on its value.
        /// </summary>
        public System.Xml.XmlDocument ReeBookDocketEntry(string strXMLMasterEntry, string strXMLChargesEntry, string strXMLDocumentEntry,
       string strXMLInvoiceEntry, string strXMLBCSerialEntry, string FinYear4d, SqlTransaction trn)
        {
            XmlDocument xmlDocument = new XmlDocument();
            string query = "exec USP_ReBook_DOCKET_ENTRY_NewPortal '" + strXMLMasterEntry + "','" + strXMLChargesEntry + "','" + strXMLDocumentEntry + "'," +
               "'" + strXMLInvoiceEntry + "','" + strXMLBCSerialEntry + "','" + FinYear4d + "','<root></root>'";
            int a = GF.SaveRequestServices(query.Replace("'", "''"), "ReBookDocketEntry", "", "");
            try
            {
                SqlParameter[] arrParam1 = new SqlParameter[7];
                arrParam1[0] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "strXMLdocketMasterEntry", strXMLMasterEntry, SqlDbType.Xml);
                arrParam1[1] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "strXMLdocketChargesEntry", strXMLChargesEntry, SqlDbType.Xml);
                arrParam1[2] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "strXMLdocketDocumentEntry", strXMLDocumentEntry, SqlDbType.Xml);
                arrParam1[3] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "strXMLdocketInvoiceEntry", strXMLInvoiceEntry, SqlDbType.Xml);
                arrParam1[4] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "strXMLBCSerialEntry", strXMLBCSerialEntry, SqlDbType.Xml);
                arrParam1[5] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "finyear4d", FinYear4d, SqlDbType.NVarChar);
                arrParam1[6] = OBLELIN.Controllers.ControllersHelper.GetSqlParameter("@" + "strXMLOutPut", "<root></root>", SqlDbType.Xml, ParameterDirection.Output);
                try
                {
                    SqlHelper.ExecuteDataset(trn, CommandType.StoredProcedure, "USP_ReBook_DOCKET_ENTRY_NewPortal", arrParam1);
                    xmlDocument.LoadXml(arrParam1[6].Value.ToString());
                }
                catch (Exception exc)
                {
                    throw exc;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return xmlDocument;
        }

        #endregion -- END ReBook MVC --------

        #region -- Eway Bill Update Part B --
        /// <summary>
        /// Documents of a trip that need an e-way bill Part B update.
        /// </summary>
        public List<TorbeTra.ViewModels.EwayBillUpdatePartB> GetEwayBillList(string DocNo,string TCNo)
        {
            string query = "EXEC Usp_GetDocNoForEwaybillPartBUpdateForTHC_PRS_DRS '" + DocNo + "','"+ TCNo + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<TorbeTra.ViewModels.EwayBillUpdatePartB> _list = DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.EwayBillUpdatePartB>(dt);
            return _list;
        }
        /// <summary>
        /// Stores Part B output XML against document and trip.
        /// </summary>
        public DataTable InsertPartBOutput(string Xml, string DocNo,string tcno)
        {
            string query = "EXEC InsertPartBOutput '" + Xml + "','" + DocNo + "','" + tcno + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        #endregion --END Eway Bill Update Part B --

        /// <summary>
        /// There is no space between the procedure name and the quote; the MR number is the single
        /// argument.
        /// </summary>
        public List<TorbeTra.ViewModels.Cheque_det> ListCashMRDocument(string MRNo)
        {
            string query = "exec USP_Cash_MR_SHOW_Document'" + MRNo + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<TorbeTra.ViewModels.Cheque_det> _list = DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.Cheque_det>(dt);
            return _list;
        }
        /// <summary>
        /// Returns "Sucess" after the cancellation runs, or the exception message on failure.
        /// </summary>
        public string CashMRCancellation(string MRNo, string UserName, string FinYear)
        {
            try
            {
                string query = "Exec USP_CashMRCancellationProcess '" + MRNo + "','" + UserName + "','" + FinYear + "'";
                int a = GF.SaveRequestServices(query.Replace("'", "''"), "Cash_MR_Cancellation", "", "");
                DataTable dt = GF.GetDataTableFromSP(query);
                return "Sucess";
            }
            catch (Exception e)
            {
                return e.Message;

            }

        }
        /// <summary>
        /// Takes no arguments and returns "Sucess" or the exception message.
        /// </summary>
        public string TokenDateExtende()
        {
            try
            {
    
                string query = "Exec TokenDateExtende";
                int a = GF.SaveRequestServices(query.Replace("'", "''"), "TokenDateExtende", "", "");
                DataTable dt = GF.GetDataTableFromSP(query);
                return "Sucess";
            }
            catch (Exception e)
            {
                return e.Message;
            }

        }

        #region -- Create Note MVC 17-jan-2020--
        /// <summary>
        /// Each XML goes through ReplaceSpecialCharacters, and the first cell is the new note
        /// number.
        /// </summary>
        public string InsertCreditNoteDetails(string Xml_Mst_Details, string xmlDocGSTCha)
        {
            string CreditNoteNo = "";
            string query = "";
            try
            {
                query = "exec usp_OBLELIN_CREDIT_NOTE_Insert '" + TorbeTra.Classes.ExtensionMethods.ReplaceSpecialCharacters(Xml_Mst_Details) + "','" + TorbeTra.Classes.ExtensionMethods.ReplaceSpecialCharacters(xmlDocGSTCha) + "'";
                int a = GF.SaveRequestServices(query.Replace("'", "''"), "InsertCreditNoteDetails", "", "");

                CreditNoteNo = GF.GetDataTableFromSP(query).Rows[0][0].ToString();
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return CreditNoteNo;
        }
        /// <summary>
        /// Same flow as InsertCreditNoteDetails with the ITC note procedure.
        /// </summary>
        public string InsertITCNoteDetails(string Xml_Mst_Details, string xmlDocGSTCha)
        {
            string ITCNotenNo = "";
            string query = "";
            try
            {
                query = "exec usp_OBLELIN_ITC_NOTE_Insert '" + TorbeTra.Classes.ExtensionMethods.ReplaceSpecialCharacters(Xml_Mst_Details) + "','" + TorbeTra.Classes.ExtensionMethods.ReplaceSpecialCharacters(xmlDocGSTCha) + "'";
                int a = GF.SaveRequestServices(query.Replace("'", "''"), "InsertITCNoteDetails", "", "");

                ITCNotenNo = GF.GetDataTableFromSP(query).Rows[0][0].ToString();
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return ITCNotenNo;
        }
        /// <summary>
        /// Even this lookup passes its text to SaveRequestServices; the first cell is the account
        /// code.
        /// </summary>
        public string GetITCAcccode(string BillNo)
        {
            string Acccode = "";
            string query = "";
            try
            {
                query = "exec USP_GetAcccodeForITC '" + BillNo + "'";
                int a = GF.SaveRequestServices(query.Replace("'", "''"), "GetITCAcccode", "", "");

                Acccode = GF.GetDataTableFromSP(query).Rows[0][0].ToString();
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return Acccode;
        }

        /// <summary>
        /// WithCreditNote goes in as "True" or "False".
        /// </summary>
        public List<JalleRel.ViewModels.CreditNoteModel> GetCreateNoteForCollection(string BillNo, bool  WithCreditNote, string PTMSCD)
        {
            string query = "exec [USP_GET_CREDIT_NOTE_LIST_FOR_BILL] '" + BillNo + "','" + WithCreditNote.ToString() + "','" + PTMSCD + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.ViewModels.CreditNoteModel> _list = DataRowToObject.CreateListFromTable<JalleRel.ViewModels.CreditNoteModel>(dt);
            return _list;



        }
        #endregion
        #region -- Booking Site- 31 December19 --
        /// <summary>
        /// EntryBy goes first, then the processed XML; the first cell is the box number.
        /// </summary>
        public string InsertCartoonBoxNO(string xmlDocCartoonBox, string EntryBy)
        {
            string CartoonBoxNo = "";
            string query = "";
            try
            {
                query = "exec usp_CartoonBoxNO_Insert '" +EntryBy + "','" + TorbeTra.Classes.ExtensionMethods.ReplaceSpecialCharacters(xmlDocCartoonBox) + "'";
                int a = GF.SaveRequestServices(query.Replace("'", "''"), "InsertCartoonBoxDetails", "", "");

                CartoonBoxNo = GF.GetDataTableFromSP(query).Rows[0][0].ToString();
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return CartoonBoxNo;
        }
        #endregion

        #region CoLoader Doc Entry
        /// <summary>
        /// Amt is concatenated directly, so its text follows the current culture.
        /// </summary>
        public DataTable GetCoLoaderCharges(string VendorCode, string TransMode, string FromCity, string ToCity, decimal Amt)
        {
            string query = "exec [GetCoLoaderCharges] '"+ VendorCode + "','"+ TransMode + "','"+ FromCity + "','" + ToCity + "','" + Amt + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            return dt;
        }
        #endregion


        /// <summary>
        /// Checks a docket number against the user through the procedure.
        /// </summary>
        public DataTable CheckCustomerDocketNo(string dockno, string Username)
        {
            string query = "exec USP_CheckCustomerDocketNo '"+ dockno + "','" + Username + "'";
            DataTable dt = GF.GetDataTableFromSP(query);

            return dt;
        }

        #region -- Operational Transfer MVC IN/OUT list--
        /// <summary>
        /// Internal movements listed for a location.
        /// </summary>
        public List<JalleRel.Models.OBLELIN_Internal_Movement> GetFMDIMList(string BaseLocationCode)
        {
            string query = "exec USP_InternalMovement_List '" + BaseLocationCode + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.OBLELIN_Internal_Movement> _list = DataRowToObject.CreateListFromTable<JalleRel.Models.OBLELIN_Internal_Movement>(dt);
            return _list;
        }
        #endregion
        #region -- ITC Setup--
        /// <summary>
        /// The setup XML goes through ReplaceSpecialCharacters, and the first cell of the result is
        /// returned.
        /// </summary>
        public string InsertITCSetupDetails(string Xml_Mst_Details)
        {
            string ITCSetupNo = "";
            string query = "";
            try
            {
                query = "exec USP_ITCSetup_Insert '" + TorbeTra.Classes.ExtensionMethods.ReplaceSpecialCharacters(Xml_Mst_Details) + "'";
                int a = GF.SaveRequestServices(query.Replace("'", "''"), "InsertITCSetupDetails", "", "");

                ITCSetupNo = GF.GetDataTableFromSP(query).Rows[0][0].ToString();
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return ITCSetupNo;
        }
        #endregion





    }
}
