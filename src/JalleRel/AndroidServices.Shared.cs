/*
 * Looks up e-way bills at an external API and stores the results through stored procedures,
 * generates e-invoices, and reads dockets, pincodes, customers and LPN document batches. Most
 * methods build an EXEC string, run it through GF, and map the returned rows to typed lists with
 * DataRowToObject. Each Get_ list method has a Stream twin that serializes its list with
 * GF.ReturnJSONStream. Both e-way bill methods follow the same steps: read API credentials from
 * USP_GetEwayAPIToken, send one GET per bill, decrypt the reply's rek with the stored sekKey to
 * get a session key, decrypt data with that key, then Base64- and UTF-8-decode the JSON. Caller
 * text reaches SQL only after ToSqlLiteral doubles its quotes, and most failures are returned as a
 * status or message string instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using JalleRel.Models;
using TorbeTra.Classes;
using TorbeTra.Areas.Web.Models;
using TorbeTra.ViewModels;

namespace JalleRel
{
    public partial class AndroidServices : IAndroidServices
    {
        /// <summary>
        /// One shared helper per service object; every stored-procedure call, request log and JSON
        /// stream in this class goes through it.
        /// </summary>
        GeneralFuncations GF = new GeneralFuncations();

        /// <summary>
        /// Read when the service object is constructed, so a missing "Live_DefaultConnection" entry
        /// makes construction throw, not a later call.
        /// </summary>
        string TestConnstr = ConfigurationManager.ConnectionStrings["Live_DefaultConnection"].ConnectionString;

        /// <summary>
        /// Lets a value sit inside a single-quoted T-SQL literal by doubling each quote, e.g.
        /// O'Neil becomes O''Neil. A null value becomes an empty string through Convert.ToString.
        /// Callers still add the surrounding quotes themselves.
        /// </summary>
        private static string ToSqlLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        #region PublicMethods
        /// <summary>
        /// Login request shape; RememberMe is the only non-string field, so the APK version and
        /// IMEI arrive as free text.
        /// </summary>
        public class WCFLoginModel
        {
            public string UserName { get; set; }
            public string Password { get; set; }
            public Boolean RememberMe { get; set; }
            public string APKVersion { get; set; }
            public string IMEINumber { get; set; }

        }

        /// <summary>
        /// Proof-of-delivery upload payload; the event time and coordinates stay strings, so
        /// nothing here parses or range-checks them.
        /// </summary>
        public class PODUpload
        {
            public string PODFileName { get; set; }
            public string PODLink { get; set; }
            public string EventDateTime { get; set; }
            public string Latitude { get; set; }
            public string Longitude { get; set; }

        }
        /// <summary>
        /// A vehicle registration with its position, coordinates kept as strings.
        /// </summary>
        public class vehicleStatuslist
        {
            public string Veh_reg { get; set; }
            public string Latitude { get; set; }
            public string Longitude { get; set; }
        }

        /// <summary>
        /// Pairs a vehicle registration with an integer Range value.
        /// </summary>
        public class NearestVehicle
        {
            public string Veh_reg { get; set; }
            public int Range { get; set; }
        }

        /// <summary>
        /// Quick-docket reply whose Status is an int, unlike QuickDocket_Response, which reports
        /// Success as a string.
        /// </summary>
        public class OBLELIN_QuickDocketResponse
        {
            public string DockNo { get; set; }
            public string Message { get; set; }
            public int Status { get; set; }
        }

        /// <summary>
        /// Flat e-way bill record for a docket; every field, including dates and distance, is a
        /// string.
        /// </summary>
        public class DocketEwaybill
        {
            public string EwayNo { get; set; }
            public string DOCKNO { get; set; }
            public string vehicleNo { get; set; }
            public string DOCKDT { get; set; }
            public string fromPlace { get; set; }
            public string fromState { get; set; }
            public string transMode { get; set; }
            public string remainingDistance { get; set; }
            public string Status { get; set; }
            public string fromPincode { get; set; }
            public string consignmentStatus { get; set; }
            public string transitType { get; set; }
            public string addressLine1 { get; set; }
            public string addressLine2 { get; set; }
            public string addressLine3 { get; set; }
            public string fromStateCode { get; set; }

        }
        /// <summary>
        /// Looks up each bill listed by USP_GetEwaybillPostEventData at the API and logs its
        /// validUpto through Usp_InsertEWAYBILL_ExpiredDate_Log. Nothing runs unless
        /// IsEwayBillNewAPI is exactly "true", and the comparison is case-sensitive. The result
        /// becomes "success" once any row is logged. An exception outside the inner insert stops
        /// the whole loop, and the exception text is returned instead.
        /// </summary>
        public string UpdateEwayBillValidDate()
        {
            GetEWayBill_Response1 eWayBill_Response = new GetEWayBill_Response1();
            try
            {

                // If this key is missing, ToString throws; the outer catch turns that into the
                // returned text.
                string IsEwayBillNewAPI = ConfigurationManager.AppSettings["IsEwayBillNewAPI"].ToString();
                // Credentials are loaded once before the loop and reused for every bill; the gst,
                // token and sekKey rows are picked out by CodeId.
                string sp = "exec USP_GetEwayAPIToken";
                DataTable tbData = GF.GetDataTableFromSP(sp);
                List<Lannedor_Master_General> objGeneralLst = DataRowToObject.CreateListFromTable<Lannedor_Master_General>(tbData);
                string s_Doc = "exec USP_GetEwaybillPostEventData";
                DataTable dt_Doc = GF.GetDataTableFromSP(s_Doc);
                DataTable dt = new DataTable();
                string query = "";
                string baseURL = "";
                if (IsEwayBillNewAPI == "true")
                {
                    if (dt_Doc.Rows.Count > 0)
                    {
                        // Each row must have EWayBillNo and DOCKNO columns; the bill number is
                        // appended to the query string as it is.
                        for (int i = 0; dt_Doc.Rows.Count > i; i++)
                        {

                            // The protocol setting is process-wide, so it is assigned before every
                            // request; it allows TLS 1.0 through 1.2.
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                            string myURL = ConfigurationManager.AppSettings["EwayAPIUrl"].ToString() + "/ewayapi/GetEwayBill?ewbNo=" + dt_Doc.Rows[i]["EWayBillNo"].ToString();
                            HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(myURL);
                            baseURL = myURL;
                            httpWReq.Method = "GET";
                            httpWReq.KeepAlive = true;
                            httpWReq.AllowAutoRedirect = false;
                            httpWReq.Accept = "*/*";
                            httpWReq.ContentType = "application/json";
                            httpWReq.Headers.Add("client-id", ConfigurationManager.AppSettings["EwayBillClientId"].ToString());
                            httpWReq.Headers.Add("client-secret", ConfigurationManager.AppSettings["EwayBillClientSecret"].ToString());
                            httpWReq.Headers.Add("gstin", objGeneralLst.Where(x => x.CodeId == "gst").Select(x => x.CodeDesc).FirstOrDefault());
                            httpWReq.Headers.Add("authtoken", objGeneralLst.Where(x => x.CodeId == "token").Select(x => x.CodeDesc).FirstOrDefault());


                            // An HTTP error status makes GetResponse throw WebException, which
                            // reaches the outer catch and skips all remaining rows.
                            using (var httpResponse = httpWReq.GetResponse())
                            {
                            var responseData = new StreamReader(httpResponse.GetResponseStream()).ReadToEnd();
                            JavaScriptSerializer serializer = new JavaScriptSerializer();
                            string dtJson = "";
                            EwayBillApiResponseForGet obResult_Get_V2 = serializer.Deserialize<EwayBillApiResponseForGet>(responseData);

                            // Status "1" means data holds the encrypted payload; any other value
                            // means error holds Base64-encoded JSON with error codes.
                            if (obResult_Get_V2.status == "1")
                            {

                                // Decryption has two stages. Decrypting rek with the stored sekKey
                                // gives the session key in Base64, and that key then decrypts
                                // data. DecryptBySymmerticKey returns Base64 of the plaintext, so
                                // the result is Base64-decoded once more and read as UTF-8 JSON.
                                string sek = DecryptBySymmerticKey(obResult_Get_V2.rek, Convert.FromBase64String(objGeneralLst.Where(x => x.CodeId == "sekKey").Select(x => x.CodeDesc).FirstOrDefault()));

                                string SummaryData = DecryptBySymmerticKey(obResult_Get_V2.data, Convert.FromBase64String(sek));
                                var responseBases = Convert.FromBase64String(SummaryData);
                                dtJson = System.Text.Encoding.UTF8.GetString(responseBases);
                                EwayBillDetails obResult = serializer.Deserialize<EwayBillDetails>(dtJson);
                                // An ewbNo of zero means the payload named no bill, so nothing is
                                // logged for that row.
                                if (obResult.ewbNo > 0)
                                {
                                    try
                                    {

                                        query = "exec Usp_InsertEWAYBILL_ExpiredDate_Log @p0,@p1,@p2,''";
                                        // Arguments bind to @p0..@p2 in order: docket, bill
                                        // number, and validUpto as the API sent it. The fourth
                                        // procedure argument is a fixed empty literal.
                                        dt = GF.GetDataTableFromSP(query, dt_Doc.Rows[i]["DOCKNO"].ToString(), dt_Doc.Rows[i]["EWayBillNo"].ToString(), obResult.validUpto);
                                        eWayBill_Response.status = "success";
                                    }
                                    catch (Exception ex1)
                                    {


                                    }
                                }

                            }
                            else
                            {
                                // The error payload is Base64 JSON. Its errorCodes replace
                                // responseData, so the log stores the codes rather than the raw
                                // reply.
                                var responseBases = Convert.FromBase64String(obResult_Get_V2.error);
                                dtJson = System.Text.Encoding.UTF8.GetString(responseBases);
                                Error obResult = serializer.Deserialize<Error>(dtJson);
                                responseData = obResult.errorCodes;
                                query = "exec Usp_InsertEWayBillListJsonDetails_New @p0,@p1,@p2,'BillDetails'";

                                // Logs the error codes, the API status and the request URL under
                                // the fixed 'BillDetails' tag.
                                dt = GF.GetDataTableFromSP(query, responseData.ToString(), obResult_Get_V2.status, baseURL);

                            }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, becomes the return value; code 0
                // is set only on the response object, which is not returned.
                eWayBill_Response.status = ex.ToString();

                eWayBill_Response.code = 0;

            }
            return eWayBill_Response.status;
        }


        /// <summary>
        /// Uses the same API lookup and decryption as UpdateEwayBillValidDate, but for a
        /// caller-supplied comma-separated list of bill numbers. Each bill's full details are
        /// stored through INSERT_Generation_EWayBill_DETAILS. Returns "success" if at least one
        /// bill was stored, the response's unset status if none was, or the exception text on
        /// failure.
        /// </summary>
        public string GetEWayBillDocDetails(string strEwayBills)
        {
            GetEWayBill_Response1 eWayBill_Response = new GetEWayBill_Response1();
            try
            {
                string IsEwayBillNewAPI = ConfigurationManager.AppSettings["IsEwayBillNewAPI"].ToString();
                DataTable dt = new DataTable();
                string query = "";
                string baseURL = "";
                if (IsEwayBillNewAPI == "true")
                {
                    if (strEwayBills != null && strEwayBills != "")
                    {
                        // long.Parse accepts spaces around each number, so "123, 456" works. An
                        // empty entry or a letter, as in "123,,456", throws FormatException before
                        // any bill is sent, and the call returns the exception text.
                        long[] EWBLst = Array.ConvertAll(strEwayBills.Split(','), long.Parse);
                        foreach (long EWBNo in EWBLst)
                        {

                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                            string myURL = ConfigurationManager.AppSettings["EwayAPIUrl"].ToString() + "/ewayapi/GetEwayBill?ewbNo=" + EWBNo.ToString();
                            HttpWebRequest httpWReq = (HttpWebRequest)WebRequest.Create(myURL);
                            baseURL = myURL;
                            // Credentials are re-read for every bill, so a token changed in the
                            // database between bills is used from the next request on.
                            string sp = "exec USP_GetEwayAPIToken";
                            DataTable tbData = GF.GetDataTableFromSP(sp);
                            List<Lannedor_Master_General> objGeneralLst = DataRowToObject.CreateListFromTable<Lannedor_Master_General>(tbData);
                            httpWReq.Method = "GET";
                            httpWReq.KeepAlive = true;
                            httpWReq.AllowAutoRedirect = false;
                            httpWReq.Accept = "/";
                            httpWReq.ContentType = "application/json";
                            httpWReq.Headers.Add("client-id", ConfigurationManager.AppSettings["EwayBillClientId"].ToString());
                            httpWReq.Headers.Add("client-secret", ConfigurationManager.AppSettings["EwayBillClientSecret"].ToString());
                            httpWReq.Headers.Add("gstin", objGeneralLst.Where(x => x.CodeId == "gst").Select(x => x.CodeDesc).FirstOrDefault());
                            httpWReq.Headers.Add("authtoken", objGeneralLst.Where(x => x.CodeId == "token").Select(x => x.CodeDesc).FirstOrDefault());


                            // An HTTP error status throws here and ends the loop in the outer
                            // catch, so bills after the failing one are not processed.
                            using (var httpResponse = httpWReq.GetResponse())
                            {
                            var responseData = new StreamReader(httpResponse.GetResponseStream()).ReadToEnd();
                            JavaScriptSerializer serializer = new JavaScriptSerializer();
                            string dtJson = "";
                            EwayBillApiResponseForGet obResult_Get_V2 = serializer.Deserialize<EwayBillApiResponseForGet>(responseData);

                            if (obResult_Get_V2.status == "1")
                            {

                                string sek = DecryptBySymmerticKey(obResult_Get_V2.rek, Convert.FromBase64String(objGeneralLst.Where(x => x.CodeId == "sekKey").Select(x => x.CodeDesc).FirstOrDefault()));

                                string SummaryData = DecryptBySymmerticKey(obResult_Get_V2.data, Convert.FromBase64String(sek));
                                var responseBases = Convert.FromBase64String(SummaryData);
                                dtJson = System.Text.Encoding.UTF8.GetString(responseBases);
                                EwayBillDetails obResult = serializer.Deserialize<EwayBillDetails>(dtJson);
                                // Only a payload with a positive ewbNo is stored.
                                if (obResult.ewbNo > 0)
                                {
                                    // Values this payload does not provide (docket, vehicle, mode,
                                    // weight, total distance) are sent as empty strings. Numbers
                                    // pass through Convert.ToString, so their text follows the
                                    // server's culture.
                                    string DOC_NO = "";
                                    string EWayBillNo = Convert.ToString(obResult.ewbNo);
                                    string EWAYBILLDATE = obResult.ewayBillDate;
                                    string EXPIRYDATE = obResult.validUpto;
                                    string SUPPLYTYPE = obResult.supplyType;
                                    string SUBSUPPLYTYPE = obResult.subSupplyType;
                                    string DOCTYPE = obResult.docType;
                                    string DOCNO = obResult.docNo;
                                    string DOCDATE = obResult.docDate;
                                    string FROMGSTIN = obResult.fromGstin;
                                    string FROMTRDNAME = obResult.fromTrdName;
                                    string FROMADDR1 = obResult.fromAddr1;
                                    string FROMADDR2 = obResult.fromAddr2;
                                    string FROMPLACE = obResult.fromPlace;
                                    string FROMPINCODE = Convert.ToString(obResult.fromPincode);
                                    string FROMSTATECODE = Convert.ToString(obResult.fromStateCode);
                                    string TOPLACE = obResult.toPlace;
                                    string TOSTATECODE = Convert.ToString(obResult.toStateCode);
                                    string TOPINCODE = Convert.ToString(obResult.toPincode);
                                    decimal TOTALVALUE = obResult.totalValue;
                                    decimal TOTINVVALUE = obResult.totInvValue;
                                    string CESSVALUE = Convert.ToString(obResult.cessValue);
                                    string VEHICALENO = "";
                                    string TRANSMODE = "";
                                    string GROSSWEIGHT = "";
                                    string ACTUALDIST = Convert.ToString(obResult.actualDist);
                                    string TOTALDIST = "";
                                    try
                                    {
                                        // Takes twenty-seven positional parameters. The argument
                                        // list below must keep this exact order, with TOTINVVALUE
                                        // last as @p26, or values land in the wrong columns.
                                        query = "exec INSERT_Generation_EWayBill_DETAILS @p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16,@p17,@p18,@p19,@p20,@p21,@p22,@p23,@p24,@p25,@p26";
                                        dt = GF.GetDataTableFromSP(query, DOC_NO, EWayBillNo, EWAYBILLDATE, EXPIRYDATE, SUPPLYTYPE, SUBSUPPLYTYPE, DOCTYPE, DOCNO, DOCDATE, FROMGSTIN, FROMTRDNAME, FROMADDR1, FROMADDR2, FROMPLACE, FROMPINCODE, FROMSTATECODE, TOPLACE, TOSTATECODE, TOPINCODE, TOTALVALUE, CESSVALUE, VEHICALENO, TRANSMODE, GROSSWEIGHT, ACTUALDIST, TOTALDIST, TOTINVVALUE);
                                        eWayBill_Response.status = "success";
                                    }
                                    catch (Exception ex1)
                                    {


                                    }
                                }

                            }
                            else
                            {
                                var responseBases = Convert.FromBase64String(obResult_Get_V2.error);
                                dtJson = System.Text.Encoding.UTF8.GetString(responseBases);
                                Error obResult = serializer.Deserialize<Error>(dtJson);
                                responseData = obResult.errorCodes;
                                query = "exec Usp_InsertEWayBillListJsonDetails_New @p0,@p1,@p2,'BillDetails'";

                                // The error codes, API status and URL are logged here just as in
                                // UpdateEwayBillValidDate.
                                dt = GF.GetDataTableFromSP(query, responseData, obResult_Get_V2.status, baseURL);
                            }
                            }
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                eWayBill_Response.status = ex.ToString();
                eWayBill_Response.code = 0;

            }
            return eWayBill_Response.status;
        }
       
      
        /// <summary>
        /// Maps the first row of USP_GetApiDocketDetails to DocketDetails. The result is Status
        /// true with "Done" when a row exists, false with "No Record Found" when none does, and
        /// false with the exception message on failure, so the method never throws.
        /// </summary>
        public DocketDetailsResponse GetApiDocketDetails(string DockNo)
        {
            DocketDetailsResponse DD_Response = new DocketDetailsResponse();
            try
            {
                // The docket number is quote-doubled and sent as a literal, e.g. A'1 becomes
                // 'A''1'.
                string sp = "EXEC USP_GetApiDocketDetails '" + ToSqlLiteral(DockNo) + "'";
                DataTable dt = GF.GetDataTableFromSP(sp);
                if(dt.Rows.Count>0)
                {
                    // Any rows after the first are ignored.
                    DD_Response.docketDetails = DataRowToObject.CreateListFromTable<DocketDetails>(dt).FirstOrDefault(); 
                    DD_Response.Status = true;
                    DD_Response.Message = "Done";
                }
                else
                {
                    DD_Response.Status = false;
                    DD_Response.Message = "No Record Found";
                }
            }
            catch(Exception ex)
            {
                DD_Response.Status = false;
                DD_Response.Message = ex.Message;
            }

            return DD_Response;
        }

        /// <summary>
        /// Builds an e-invoice request from three queries: API token and GSTIN, bill header, and
        /// bill items. It posts the request as JSON to EInvoiceGenerateURL and returns the status
        /// field of the parsed reply. If the token or header query returns no rows, Rows[0] throws,
        /// and the catch returns "Error " plus the message.
        /// </summary>
        public string GenerateEInvoiceMasterIndia(string BillNo)
        {
            GetEWayBill_Response eWayBill_Response = new GetEWayBill_Response();
            try
            {
                MainClass mainClass = new MainClass();


                string spToken = "EXEC USP_GetMasterIndiaEInvoiceAPIToken";
                DataTable dtToken = GF.GetDataTableFromSP(spToken);

                string sp = "EXEC Usp_GetBillDetails_For_EInvoice '" + ToSqlLiteral(BillNo) + "'";
                DataTable dt = GF.GetDataTableFromSP(sp);

                string sp1 = "EXEC Usp_GetBillDetails_For_EInvoice_ItemList '" + ToSqlLiteral(BillNo) + "'";
                DataTable dt1 = GF.GetDataTableFromSP(sp1);

                // Item rows become ItemsList objects and are sent unchanged as item_list, so their
                // property names become the JSON keys.
                List<ItemsList> itemsObjLst = DataRowToObject.CreateListFromTable<ItemsList>(dt1);
                mainClass.item_list = itemsObjLst;

                var json = JsonConvert.SerializeObject(mainClass);
                string results = "";
                string myURL = ConfigurationManager.AppSettings["EInvoiceGenerateURL"];
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(myURL);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "POST";
                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    // Anonymous-object member names serialize as the JSON keys, so renaming any of
                    // them changes the request the API receives. All header values come from row 0
                    // of the bill query and are sent as strings.
                    string json1 = new JavaScriptSerializer().Serialize(new
                    {
                        access_token = dtToken.Rows[0]["CodeDesc"].ToString(),
                        gstin = dtToken.Rows[0]["GSTNO"].ToString(),
                        data_source = "erp",
                        transaction_details = new
                        {
                            supply_type = "B2B",
                            charge_type = "N",
                            igst_on_intra = "N",
                            ecommerce_gstin = ""
                        },
                        document_details = new
                        {
                            document_type = "INV",
                            document_number = dt.Rows[0]["document_number"].ToString(),
                            document_date = dt.Rows[0]["document_date"].ToString()
                        },
                        seller_details = new
                        {
                            gstin = dt.Rows[0]["S_gstin"].ToString(),
                            legal_name = dt.Rows[0]["S_legal_name"].ToString(),
                            trade_name = dt.Rows[0]["S_trade_name"].ToString(),
                            address1 = dt.Rows[0]["S_address1"].ToString(),
                            address2 = dt.Rows[0]["S_address2"].ToString(),
                            location = dt.Rows[0]["S_location"].ToString(),
                            pincode = dt.Rows[0]["S_pincode"].ToString(),
                            state_code = dt.Rows[0]["S_state_code"].ToString(),
                            phone_number = dt.Rows[0]["S_phone_number"].ToString(),
                            email = dt.Rows[0]["S_email"].ToString(),
                        },
                        buyer_details = new
                        {
                            gstin = dt.Rows[0]["B_gstin"].ToString(),
                            legal_name = dt.Rows[0]["B_legal_name"].ToString(),
                            trade_name = dt.Rows[0]["B_trade_name"].ToString(),
                            address1 = dt.Rows[0]["B_address1"].ToString(),
                            address2 = dt.Rows[0]["B_address2"].ToString(),
                            location = dt.Rows[0]["B_location"].ToString(),
                            pincode = dt.Rows[0]["B_pincode"].ToString(),
                            place_of_supply = dt.Rows[0]["B_place_of_supply"].ToString(),
                            state_code = dt.Rows[0]["B_state_code"].ToString(),
                            phone_number = dt.Rows[0]["B_phone_number"].ToString(),
                            email = dt.Rows[0]["B_email"].ToString()
                        },
                        value_details = new
                        {
                            cgst_value = dt.Rows[0]["CGSTAmount"].ToString(),
                            sgst_value = dt.Rows[0]["SGSTAmount"].ToString(),
                            igst_value = dt.Rows[0]["IGSTAmount"].ToString(),
                            total_cess_value = dt.Rows[0]["total_cess_value"].ToString(),
                            OthChrg = "0",
                            Discount = "0",
                            total_assessable_value = dt.Rows[0]["BILLAMT"].ToString(),
                            total_cess_value_of_state = dt.Rows[0]["total_cess_value_of_state"].ToString(),
                            round_off_amount = dt.Rows[0]["round_off_amount"].ToString(),
                            total_invoice_value_additional_currency = dt.Rows[0]["total_invoice_value_additional_currency"].ToString()
                        },
                        item_list = itemsObjLst
                    });

                    streamWriter.Write(json1);
                }

                // An HTTP error status makes this call throw WebException, which the catch
                // reports.
                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    results = streamReader.ReadToEnd();

                    eWayBill_Response = JsonConvert.DeserializeObject<GetEWayBill_Response>(results.ToString());
                    // Both branches fall through, so the caller gets whatever top-level status the
                    // API returned.
                    if (eWayBill_Response.results.status == "Success")
                    {
                    }
                    else
                    {

                    }


                }

            }
            catch (Exception ex)
            {
                // If the failure happens before the reply is parsed, the message goes into the
                // empty response object created at the start.
                eWayBill_Response.status = "Error " + ex.Message.ToString();
                eWayBill_Response.code = 0;
            }
            return eWayBill_Response.status;
        }

        public class MainClass
        {
            public List<ItemsList> item_list { get; set; }

        }

        public partial class ItemsList
        {
            /// <summary>
            /// CreateListFromTable fills these from the item-list query, and the same names serve
            /// as JSON keys inside item_list.
            /// </summary>
            public string item_serial_number { get; set; }
            public string product_description { get; set; }
        }

        /// <summary>
        /// Runs USP_EWAYBILL_ExpiryList and maps every row. There is no filtering or error
        /// handling, so database errors reach the caller.
        /// </summary>
        public List<EWAYBILL_ExpiryList> Get_EwaybillExpireList()
        {
            string sp = "exec USP_EWAYBILL_ExpiryList";
            DataTable tbData = GF.GetDataTableFromSP(sp);
            List<EWAYBILL_ExpiryList> detailLst = DataRowToObject.CreateListFromTable<EWAYBILL_ExpiryList>(tbData);

            return detailLst;
        }
        /// <summary>
        /// Endpoint form of Get_EwaybillExpireList; the same list is serialized as JSON through
        /// GF.ReturnJSONStream.
        /// </summary>
        public Stream GetEwaybillExpireList()
        {
            List<EWAYBILL_ExpiryList> returnDts = Get_EwaybillExpireList();
            return GF.ReturnJSONStream<List<EWAYBILL_ExpiryList>>(returnDts);
        }

        /// <summary>
        /// Authorisation log entries for one docket; the docket number is quote-doubled into the
        /// literal.
        /// </summary>
        public List<EWayBillAuthLog> Get_EWayBillAuthLog(string DockNo)
        {
            string sp = "exec USP_EWayBillAuthLog '" + ToSqlLiteral(DockNo) + "'";
            DataTable tbData = GF.GetDataTableFromSP(sp);
            List<EWayBillAuthLog> detailLst = DataRowToObject.CreateListFromTable<EWayBillAuthLog>(tbData);

            return detailLst;
        }
        /// <summary>
        /// JSON-stream form of Get_EWayBillAuthLog.
        /// </summary>
        public Stream GetEWayBillAuthLog(string DockNo)
        {
            List<EWayBillAuthLog> returnDts = Get_EWayBillAuthLog(DockNo);
            return GF.ReturnJSONStream<List<EWayBillAuthLog>>(returnDts);
        }

        /// <summary>
        /// Expiry-update log entries for one docket, read through USP_ExpiryUpdate_Log with the
        /// number quote-doubled.
        /// </summary>
        public List<ExpiryUpdate_Log> Get_ExpiryUpdate_Log(string DockNo)
        {
            string sp = "exec USP_ExpiryUpdate_Log '" + ToSqlLiteral(DockNo) + "'";
            DataTable tbData = GF.GetDataTableFromSP(sp);
            List<ExpiryUpdate_Log> logLst = DataRowToObject.CreateListFromTable<ExpiryUpdate_Log>(tbData);

            return logLst;
        }
        /// <summary>
        /// JSON-stream form of Get_ExpiryUpdate_Log.
        /// </summary>
        public Stream GetExpiryUpdate_Log(string DockNo)
        {
            List<ExpiryUpdate_Log> returnDts = Get_ExpiryUpdate_Log(DockNo);
            return GF.ReturnJSONStream<List<ExpiryUpdate_Log>>(returnDts);
        }

        /// <summary>
        /// Takes Base64-encoded plaintext and a Base64 key, AES-encrypts, and returns Base64
        /// ciphertext. It uses ECB mode with PKCS7 padding, so no IV is involved. Passing its
        /// output and the decoded key to DecryptBySymmerticKey gives back the original Base64 text.
        /// Invalid Base64 or a key length AES rejects throws.
        /// </summary>
        public static string EncryptBySymmetricKey(string text, string sek)
        {
            try
            {
                byte[] bytesToEncrypt = Convert.FromBase64String(text);
                byte[] key = Convert.FromBase64String(sek);

                var crypt = new AesManaged();
                crypt.KeySize = 256;
                crypt.BlockSize = 128;
                crypt.Key = key;
                crypt.Mode = CipherMode.ECB;
                crypt.Padding = PaddingMode.PKCS7;

                ICryptoTransform transform = crypt.CreateEncryptor();
                byte[] bytesEncrypted = transform.TransformFinalBlock(bytesToEncrypt, 0, bytesToEncrypt.Length);

                // Clears the key material held by the AES object once the single transform is
                // finished.
                crypt.Clear();

                string res = Convert.ToBase64String(bytesEncrypted);
                return res;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reverses EncryptBySymmetricKey, but takes the key as raw bytes and returns the plaintext
        /// Base64-encoded rather than as text. The e-way bill flow therefore decodes the result
        /// once to get a key and again to get JSON. A wrong key or damaged ciphertext fails the
        /// padding check and throws CryptographicException.
        /// </summary>
        public static string DecryptBySymmerticKey(string encryptedText, byte[] key)
        {
            try
            {
                byte[] bytesToDecrypt = Convert.FromBase64String(encryptedText);

                var crypt = new AesManaged();
                crypt.KeySize = 256;
                crypt.BlockSize = 128;
                crypt.Key = key;
                crypt.Mode = CipherMode.ECB;
                crypt.Padding = PaddingMode.PKCS7;

                ICryptoTransform transform = crypt.CreateDecryptor();
                byte[] bytesDecrypted = transform.TransformFinalBlock(bytesToDecrypt, 0, bytesToDecrypt.Length);

                crypt.Clear();

                string SummaryData = Convert.ToBase64String(bytesDecrypted);
                return SummaryData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Perfect Clearance


        /// <summary>
        /// Sends the scanned document numbers for one LPN to Usp_LPNBarcodeSubmit as an XML batch,
        /// logging the request first. Returns the Status and Message from the first row the
        /// procedure returns. If Items is empty, it returns Success "0" straight away.
        /// </summary>
        public QuickDocket_Response SubmitLPNDocumentlist(LPNDocumentList LpnList)
        {
            QuickDocket_Response responseObj = new QuickDocket_Response();

            try
            {
                if (!string.IsNullOrEmpty(LpnList.Items))
                {
                    int result;
                    // Each comma-separated item becomes one LPNNo node that repeats the LPN
                    // number. For example, Items "D1,D2" with LPN L gives
                    // <quick><LPNNo><lpnno>L</lpnno><Document>D1</Document></LPNNo> followed by a
                    // second node for D2. An empty entry, as in "D1,,D2", still produces a node
                    // with an empty Document.
                    string[] items = LpnList.Items.Split(',');
                    string xmldata = "<quick>";
                    foreach (string item in items)
                    {
                        {
                            xmldata = xmldata + "<LPNNo>";
                            xmldata = xmldata + "<lpnno>" + ToSqlLiteral(LpnList.LPN_No) + "</lpnno>";
                            xmldata = xmldata + "<Document>" + ToSqlLiteral(item) + "</Document>";
                            xmldata = xmldata + "</LPNNo>";

                        }
                    }
                    xmldata = xmldata + "</quick>";
                    // The XML pieces were quote-doubled as they were built, so the XML goes
                    // straight into its literal; the other three values are doubled here.
                    string query = "EXEC Usp_LPNBarcodeSubmit '" + xmldata + "','" + ToSqlLiteral(LpnList.BRCD) + "','" + ToSqlLiteral(LpnList.UserName) + "','" + ToSqlLiteral(LpnList.CompanyCode) + "'";
                    // The request is logged before it runs, with its quotes doubled again, so the
                    // log holds the submission even when execution fails.
                    result = GF.SaveRequestServices(query.Replace("'", "''"), "SubmitLPNDocument", "", "");
                    DataSet ds = GF.GetDataSetFromSP(query);
                    // Expects a first row with Status and Message columns; an empty result throws
                    // and is reported by the catch.
                    responseObj.Success = ds.Tables[0].Rows[0]["Status"].ToString();
                    responseObj.Message = ds.Tables[0].Rows[0]["Message"].ToString();

                }
                else
                {
                    responseObj.Success = "0";
                    responseObj.Message = "Please  Scan Item";
                }
            }
            catch (Exception ex)
            {
                responseObj.Success = "0";
                responseObj.Message = ex.Message;
            }
            return responseObj;
        }

        /// <summary>
        /// Loads the whole pincode master and keeps only rows whose ActiveFlag is exactly "Y"; the
        /// filtering happens in memory, not in SQL.
        /// </summary>
        public List<lannedor_pincode_master> Get_PincodeMaster_List()
        {
            string sp = "exec USP_PincodeMaster_List";
            DataTable tbData = GF.GetDataTableFromSP(sp);
            List<lannedor_pincode_master> objLannedorPincodeMaster = DataRowToObject.CreateListFromTable<lannedor_pincode_master>(tbData);
            return objLannedorPincodeMaster.Where(c => c.ActiveFlag == "Y").ToList();
        }
        #endregion

        /// <summary>
        /// Returns a customer-and-pincode view model together with its mapping. The default Status
        /// 0, "Please enter valid data", is returned for an empty code, a pincode of zero or less,
        /// or an empty first result set. Exceptions are not caught and reach the caller.
        /// </summary>
        public CustomerPincodeMappingResponse GetCustomerPincodeMapping(string CustomerCode, int Pincode)
        {
            CustomerPincodeMappingResponse objResult = new CustomerPincodeMappingResponse();
            objResult.Status = 0;
            objResult.Message = "Please enter valid data";
            if (!string.IsNullOrEmpty(CustomerCode) && Pincode>0)
            {
                string query = "exec USP_GetCustomerPincodeMapping '" + ToSqlLiteral(CustomerCode) + "','" + Pincode.ToString() + "'";
                DataSet ds = GF.GetDataSetFromSP(query);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Result set 0 describes the customer and pincode, and result set 1 holds the
                    // mapping, so the procedure must return two tables whenever the first has
                    // rows.
                    CustomerPincodeMappingViewModel mappingViewModel = DataRowToObject.CreateListFromTable<CustomerPincodeMappingViewModel>(ds.Tables[0]).FirstOrDefault();
                    CustomerPincodeMapping obResult = new CustomerPincodeMapping();
                    obResult.Status = 1;
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        obResult = DataRowToObject.CreateListFromTable<CustomerPincodeMapping>(ds.Tables[1]).FirstOrDefault();
                        obResult.Status = 1;
                        mappingViewModel.CustomerPincodeMapping = obResult;
                    }
                    else
                    {
                        // A missing mapping does not fail the call: the outer Status stays 1,
                        // while the nested mapping carries Status 0 and "Mapping Not Exist".
                        obResult.Status = 0;
                        obResult.Message = "Mapping Not Exist";
                        mappingViewModel.CustomerPincodeMapping = obResult;
                    }
                   
                    objResult.Status = 1;
                    objResult.Message = "Success";
                    objResult.PincodeMappingViewModel = mappingViewModel;
                }
            }
            return objResult;
        }

        /// <summary>
        /// The search text is quote-doubled and passed as the procedure's single literal argument.
        /// The rows map straight to CustomerResponse with no error handling.
        /// </summary>
        public List<CustomerResponse> GetCustList(string Search) 
        {
            string sp = "exec USP_Get_Cust_List'"+ ToSqlLiteral(Search)+"'";
            DataTable dt = GF.GetDataTableFromSP(sp);
            return DataRowToObject.CreateListFromTable<CustomerResponse>(dt);
        }
        
    }
}
