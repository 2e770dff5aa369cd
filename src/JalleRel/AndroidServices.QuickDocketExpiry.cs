/*
 * Provides two service operations on the partial AndroidServices class, both of which build
 * stored-procedure commands as strings. QuickDocketEntry turns a docket request into an XML
 * fragment and runs it through one procedure. It maps the first result table to the response
 * header and the second table to its barcode serial list. UpdateEWayBillExpDate takes each row due
 * for extension and sends it through an external helper, first to decrypt a session key and then
 * to encrypt the payload, before posting it to the e-way bill update URL. When that call reports
 * success, the reply is decrypted and the new validity dates are logged. Errors are written
 * through Usp_InsertEWayBillAuthLog and rethrown to an outer handler, which ends the loop and
 * returns a JSON status; SqlText quotes values for these command strings.
 */
using Microsoft.ApplicationBlocks.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalleRel.Models;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.ServiceModel.Web;
using System.Text;
using System.Web.Script.Serialization;

namespace JalleRel
{
    public partial class AndroidServices : IAndroidServices
    {
        /// <summary>
        /// Returns the procedure's header row with its barcode serials attached, or, on any
        /// exception, a response whose Success is "0" and whose Message is the exception text.
        /// </summary>
        public QuickDocket_Response QuickDocketEntry(QuickDocket_Request oQuickDocket_Request)
        {

            QuickDocket_Response QuickDocketResponse = new QuickDocket_Response();
            List< QuickDocket_BarCodeSerial> barCodeSerial = new List<QuickDocket_BarCodeSerial>();

            try
            {
                string QuickDocket = "<quick><docket>";
                // SecurityElement.Escape turns &, <, >, " and ' into XML entities, so a station
                // code such as A&B is written as A&amp;B and cannot break the fragment.
                QuickDocket = QuickDocket + "<StationCode>" + SecurityElement.Escape(oQuickDocket_Request.StationCode) + "</StationCode>";
                QuickDocket = QuickDocket + "<orgncd>" + SecurityElement.Escape(oQuickDocket_Request.Orgncd) + "</orgncd>";
                QuickDocket = QuickDocket + "<destcd>" + SecurityElement.Escape(oQuickDocket_Request.Destcd) + "</destcd>";
                // The numeric package count and weight are written with plain ToString and are not
                // escaped; the charged weight is always sent as 0.
                QuickDocket = QuickDocket + "<pkgsno>" + oQuickDocket_Request.PKGS.ToString() + "</pkgsno>";
                QuickDocket = QuickDocket + "<actuwt>" + oQuickDocket_Request.Weight.ToString() + "</actuwt>";
                QuickDocket = QuickDocket + "<chrgwt>0</chrgwt>";
                QuickDocket = QuickDocket + "<entryby>" + SecurityElement.Escape(oQuickDocket_Request.EntryBy) + "</entryby>";
                // The branch element takes the origin code, so both tags carry the same value.
                QuickDocket = QuickDocket + "<brcd>" + SecurityElement.Escape(oQuickDocket_Request.Orgncd) + "</brcd>";
                QuickDocket = QuickDocket + "</docket></quick>";

                // SqlText doubles each single quote, so an EntryBy of O'Hara becomes O''Hara
                // inside its literal. The XML argument has none left to double, because Escape
                // already turned each quote into &apos;.
                string QuickDocketQuery = "exec USP_ANDROID_QUICK_DOCKET_ENTRY '" + SqlText(QuickDocket) + "','" + SqlText(oQuickDocket_Request.EntryBy) + "','" + SqlText(oQuickDocket_Request.CompanyCode) + "','" + SqlText(oQuickDocket_Request.Orgncd) + "'";

                // Before the query text goes to the request log, every quote in it is doubled
                // again, so '<quick>...' becomes ''<quick>...''; the procedure itself runs with
                // the undoubled text on the next line.
                int outflag = GF.SaveRequestServices(QuickDocketQuery.Replace("'", "''"), "QuickDocketEntry", "", "");
                // The procedure must return at least two tables. If table 0 has no rows, First
                // throws; if table 1 is missing, the index throws. Either way the catch below
                // handles it.
                DataSet ds = GF.GetDataSetFromSP(QuickDocketQuery);
                QuickDocketResponse = TorbeTra.Classes.DataRowToObject.CreateListFromTable<QuickDocket_Response>(ds.Tables[0]).First();
                barCodeSerial = TorbeTra.Classes.DataRowToObject.CreateListFromTable<QuickDocket_BarCodeSerial>(ds.Tables[1]);
                QuickDocketResponse.BarCodeSerial = barCodeSerial;
            }
            catch (Exception es)
            {
                // On failure the response may be the object created above, or one partly filled by
                // the header-row assignment, with only Success and Message set here.
                QuickDocketResponse.Success = "0";
                QuickDocketResponse.Message = es.Message.ToString();
            }
            return QuickDocketResponse;
        }
        /// <summary>
        /// Returns a JSON stream with Response and status, holding the outcome of the last row
        /// processed, or the exception text with status "0" if any step failed.
        /// </summary>
        public Stream UpdateEWayBillExpDate()
        {
            string TransactionId = string.Empty;
            string result = string.Empty;
            string status = string.Empty;
            string response = string.Empty;
            string data1 = string.Empty;
            string sek = string.Empty;
            string plainKey = string.Empty;
            string url = string.Empty;
            string appKey = string.Empty;
            string encryptedData = string.Empty;
            string InGeneral = string.Empty;

            DataTable dtUpdateExpdate2 = new DataTable();
            DataTable dtKeyResponse = new DataTable();
            // This fetch runs outside the try, so a failure here propagates to the caller instead
            // of producing the JSON reply.
            InGeneral = "exec USP_GETEWAYBILLEXPDATEUPDATE_bkp22";
            dtUpdateExpdate2 = GF.GetDataTableFromSP(InGeneral);
            int cnt = dtUpdateExpdate2.Rows.Count;
            try
            {
                // The key is fetched again for every row, and all three web calls are repeated per
                // row in a fixed order: decrypt key, encrypt payload, post extension.
                for (int i = 0; i < cnt; i++)
                {
                    InGeneral = "exec Usp_GetEwayBillKey";
                    dtKeyResponse = GF.GetDataTableFromSP(InGeneral);
                    // Row 0 must exist; an empty key table throws IndexOutOfRangeException, which
                    // the outer catch turns into a failed reply and which stops all remaining
                    // rows.
                    sek = dtKeyResponse.Rows[0]["sek"].ToString();
                    plainKey = dtKeyResponse.Rows[0]["plainKey"].ToString();
                    // The helper method name is appended straight to the ewayutility setting, so
                    // the setting must carry its own trailing separator.
                    url = ConfigurationManager.AppSettings["ewayutility"].ToString() + "decrptyBySyymetricKey";
                    Uri uri = new Uri(url);
                    // Keeps the decrypt endpoint because uri is reassigned below.
                    // The status "1" branch reuses it to decrypt the extension response.
                    Uri decryptURl = uri;
                    HttpWebRequest decryptwebrequest = WebRequest.Create(uri) as HttpWebRequest;
                    decryptwebrequest.Method = "POST";
                    decryptwebrequest.ContentType = "application/json";
                    using (var streamWriter = new StreamWriter(decryptwebrequest.GetRequestStream()))
                    {
                        // The JSON is built by concatenation, so sek and plainKey must contain no
                        // quote or backslash, or the body stops being valid JSON.
                        string json = "{\"encrpteddata\":" + "\"" + sek + "\"" + "," +
                                               "\"plainappkey\":" + "\"" + plainKey + "\"}";
                        streamWriter.Write(json);
                        streamWriter.Flush();
                        streamWriter.Close();

                        // GetResponse throws WebException for an error status, and the outer catch
                        // handles that the same way as any other failure.
                        var httpResponse5 = (HttpWebResponse)decryptwebrequest.GetResponse();
                        using (var streamReader = new StreamReader(httpResponse5.GetResponseStream()))
                        {
                            response = streamReader.ReadToEnd();
                            if (!string.IsNullOrEmpty(response))
                            {
                                try
                                {
                                    JObject joResponse6 = JObject.Parse(response);
                                    // If the helper returns an empty body, appKey is not set here
                                    // and keeps the previous row's value, or stays empty on the
                                    // first row.
                                    appKey = joResponse6["decrypteddata"].ToString();
                                }
                                catch (Exception ex)
                                {
                                    // The step prefix tells the log entries apart; the rethrow
                                    // sends the error on to the outer catch, which logs it a
                                    // second time.
                                    InGeneral = "exec Usp_InsertEWayBillAuthLog 'step 1 :" + SqlText(ex) + "'";
                                    dtKeyResponse = GF.GetDataTableFromSP(InGeneral);
                                    throw;
                                }
                            }
                            else
                            {
                                // An empty reply is only logged under the helper's method name;
                                // processing goes on with the current appKey.
                                response = "decrptyBySyymetricKey";
                                InGeneral = "exec Usp_InsertEWayBillAuthLog '" + response + "'";
                                dtKeyResponse = GF.GetDataTableFromSP(InGeneral);
                            }
                        }
                    }

                    url = ConfigurationManager.AppSettings["ewayutility"].ToString() + "encryptBySymmetricKey";
                    uri = new Uri(url);
                    decryptwebrequest = WebRequest.Create(uri) as HttpWebRequest;
                    decryptwebrequest.Method = "POST";
                    decryptwebrequest.ContentType = "application/json";
                    using (var streamWriter = new StreamWriter(decryptwebrequest.GetRequestStream()))
                    {
                        // The inner object is sent as an escaped string: each \\\" in the C# text
                        // yields \" in the body, so an ewbNo of 123 appears as
                        // "data":"{\"ewbNo\":\"123\",...}". extnRemarks and extnRsnCode are fixed
                        // values.
                        string json = "{\"data\":"+
                            "\"{"+
                                    "\\\"ewbNo\\\":\\\""+ dtUpdateExpdate2.Rows[i]["EWayBillNo"].ToString() + "\\\"," +
                                    "\\\"vehicleNo\\\":\\\"" + dtUpdateExpdate2.Rows[i]["vehicleNo"].ToString()+ "\\\"," +
                                    "\\\"fromPlace\\\":\\\"" + dtUpdateExpdate2.Rows[i]["fromPlace"].ToString() + "\\\"," +
                                    "\\\"fromState\\\":\\\"" + dtUpdateExpdate2.Rows[i]["fromState"].ToString() + "\\\"," +
                                    "\\\"remainingDistance\\\":\\\"" + dtUpdateExpdate2.Rows[i]["remainingDistance"].ToString()+ "\\\"," +
                                    "\\\"transDocNo\\\":\\\"" + dtUpdateExpdate2.Rows[i]["DOCKNO"]?.ToString() + "\\\"," +
                                  "\\\"transDocDate\\\":\\\"" + dtUpdateExpdate2.Rows[i]["DOCKDT"]?.ToString() + "\\\"," +
                                  "\\\"extnRemarks\\\":\\\"TEST\\\"," +
                                  "\\\"transMode\\\":\\\"" + dtUpdateExpdate2.Rows[i]["transMode"]?.ToString() + "\\\"," +
                                  "\\\"extnRsnCode\\\":\\\"1\\\"," +
                                  "\\\"fromPincode\\\":\\\"" + dtUpdateExpdate2.Rows[i]["fromPincode"].ToString() + "\\\"," +
                                  "\\\"consignmentStatus\\\":\\\"" + dtUpdateExpdate2.Rows[i]["consignmentStatus"].ToString() + "\\\"," +
                                  "\\\"transitType\\\":\\\"" + dtUpdateExpdate2.Rows[i]["transitType"].ToString() + "\\\"," +
                                  "\\\"addressLine1\\\":\\\"" + dtUpdateExpdate2.Rows[i]["addressLine1"].ToString() + "\\\"," +
                                  "\\\"addressLine2\\\":\\\"" + dtUpdateExpdate2.Rows[i]["addressLine2"].ToString() + "\\\"," +
                                  "\\\"addressLine3\\\":\\\"" + dtUpdateExpdate2.Rows[i]["addressLine3"].ToString() + "\\\"" +
                             "}\"" + "," +
                            "\"decrypteddata\":" + "\"" + appKey + "\"}";
                        streamWriter.Write(json);
                        streamWriter.Flush();
                        streamWriter.Close();

                        var httpResponse5 = (HttpWebResponse)decryptwebrequest.GetResponse();
                        using (var streamReader = new StreamReader(httpResponse5.GetResponseStream()))
                        {
                            response = streamReader.ReadToEnd();
                            if (!string.IsNullOrEmpty(response))
                            {
                                try
                                {
                                    JObject joResponse6 = JObject.Parse(response);
                                    // Empty helper responses leave encryptedData as it was.
                                    // The API call below still goes out with that value.
                                    encryptedData = joResponse6["encryptedData"].ToString();
                                }
                                catch (Exception ex)
                                {
                                    // This log entry carries no step prefix, unlike the decrypt
                                    // and reply-decrypt failures.
                                    InGeneral = "exec Usp_InsertEWayBillAuthLog '" + SqlText(ex) + "'";
                                    dtKeyResponse = GF.GetDataTableFromSP(InGeneral);
                                    throw;
                                }
                            }
                            else
                            {
                                response = "encryptBySymmetricKey";
                                InGeneral = "exec Usp_InsertEWayBillAuthLog '" + response + "'";
                                dtKeyResponse = GF.GetDataTableFromSP(InGeneral);
                            }
                        }
                    }

                    // Unlike the helper URLs, the update endpoint is taken whole from
                    // configuration.
                    url = ConfigurationManager.AppSettings["UpdateEwayBillExpURL"].ToString();
                    uri = new Uri(url);
                    decryptwebrequest = WebRequest.Create(uri) as HttpWebRequest;
                    // Each post gets a fresh transaction id: the fixed prefix followed by 15
                    // characters from GF.GenerateString.
                    TransactionId = "TELSAVEL" + GF.GenerateString(15);
                    decryptwebrequest.Method = "POST";
                    decryptwebrequest.ContentType = "application/json";
                    decryptwebrequest.Headers.Add("aua-txn", TransactionId);
                    // ref_code and authtoken come from row 0 of dtKeyResponse as it stands here,
                    // while gstin, merchantid and ip come from application settings.
                    decryptwebrequest.Headers.Add("ref_code", dtKeyResponse.Rows[0]["ref_code"].ToString());
                    decryptwebrequest.Headers.Add("gstin", ConfigurationManager.AppSettings["gstin"].ToString());
                    decryptwebrequest.Headers.Add("merchantid", ConfigurationManager.AppSettings["merchantid"].ToString());
                    decryptwebrequest.Headers.Add("ip", ConfigurationManager.AppSettings["ip"].ToString());
                    decryptwebrequest.Headers.Add("authtoken", dtKeyResponse.Rows[0]["authtoken"].ToString());
                    using (var streamWriter = new StreamWriter(decryptwebrequest.GetRequestStream()))
                    {
                        // The body wraps the helper's encryptedData under the EXTENDVALIDITY
                        // action.
                        string json = "{\"action\":" + "\"EXTENDVALIDITY\"" + "," +
                                      "\"data\":" + "\"" + encryptedData + "\"" + "}";
                        streamWriter.Write(json);
                        streamWriter.Flush();
                        streamWriter.Close();

                        var httpResponse5 = (HttpWebResponse)decryptwebrequest.GetResponse();
                        using (var streamReader = new StreamReader(httpResponse5.GetResponseStream()))
                        {
                            response = streamReader.ReadToEnd();
                            if (!string.IsNullOrEmpty(response))
                            {
                                try
                                {
                                    JObject joResponse6 = JObject.Parse(response);

                                    //Accesing the Values
                                    status = joResponse6["status"].ToString();
                                    // Only status "1" leads to decrypting and logging. Any other
                                    // status is kept in status and leaves result as it was, so the
                                    // final reply shows the last row's status.
                                    if (status == "1")
                                    {
                                        data1 = joResponse6["data"].ToString();
                                        // This reuses the decrypt endpoint saved before uri was
                                        // reassigned, now keyed with the appKey from the first
                                        // call.
                                        decryptwebrequest = WebRequest.Create(decryptURl) as HttpWebRequest;
                                        decryptwebrequest.Method = "POST";
                                        decryptwebrequest.ContentType = "application/json";
                                        using (var streamWriter1 = new StreamWriter(decryptwebrequest.GetRequestStream()))
                                        {
                                            // The json variable of the enclosing using block is
                                            // reused for the decrypt request.
                                            json = "{\"encrpteddata\":" + "\"" + data1 + "\"" + "," +
                                                   "\"plainappkey\":" + "\"" + appKey + "\"}";
                                            streamWriter1.Write(json);
                                            streamWriter1.Flush();
                                            streamWriter1.Close();
                                            var httpResponse7 = (HttpWebResponse)decryptwebrequest.GetResponse();
                                            using (var streamReader1 = new StreamReader(httpResponse7.GetResponseStream()))
                                            {
                                                response = streamReader1.ReadToEnd();
                                                if (!string.IsNullOrEmpty(response))
                                                {
                                                    try
                                                    {
                                                    JObject joResponse5 = JObject.Parse(response);
                                                    //Accesing the Values
                                                    result = joResponse5["decrypteddata"].ToString();
                                                    // result keeps the still-encoded decrypteddata,
                                                    // while response holds its decoded JSON text.
                                                    response = Base64DecodeString(joResponse5["decrypteddata"].ToString());
                                                    dynamic decryptdata = JObject.Parse(response);

                                                    // Writes the dock number, e-way bill number,
                                                    // validUpto and updatedDate from the decrypted reply
                                                    // to the expiry log, each quoted through SqlText.
                                                    InGeneral = "exec Usp_InsertEWAYBILL_ExpiredDate_Log '" + SqlText(dtUpdateExpdate2.Rows[i]["DOCKNO"].ToString()) + "','" + SqlText(dtUpdateExpdate2.Rows[i]["EWayBillNo"].ToString()) + "' ,'"
                                                                      + SqlText(decryptdata.validUpto) + "' ,'" + SqlText(decryptdata.updatedDate) + "'";
                                                    DataTable dtExpiredLog = GF.GetDataTableFromSP(InGeneral);
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // After this rethrow, the catch around the API reply
                                                        // logs the error again, and so does the outer catch,
                                                        // so one failure here produces three log entries.
                                                        InGeneral = "exec Usp_InsertEWayBillAuthLog 'step 3 :" + SqlText(ex) + "'";
                                                        dtKeyResponse = GF.GetDataTableFromSP(InGeneral);
                                                        throw;
                                                    }
                                                }
                                                else
                                                {
                                                    response = "decrypteddata";
                                                    InGeneral = "exec Usp_InsertEWayBillAuthLog '" + response + "'";
                                                    dtKeyResponse = GF.GetDataTableFromSP(InGeneral);
                                                }
                                            }
                                        }
                                    }
                                    }
                                    catch (Exception ex)
                                {
                                    // The exception is logged without a prefix and rethrown, so
                                    // the outer catch ends processing for all remaining rows.
                                    InGeneral = "exec Usp_InsertEWayBillAuthLog '" + SqlText(ex) + "'";
                                    dtKeyResponse = GF.GetDataTableFromSP(InGeneral);
                                    throw;
                                }
                            }
                            else
                            {
                                response = "UpdateEwayBillExpURL";
                                InGeneral = "exec Usp_InsertEWayBillAuthLog '" + response + "'";
                                dtKeyResponse = GF.GetDataTableFromSP(InGeneral);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // ex.ToString carries the exception type, message and stack trace into both the
                // reply and the log; the loop is abandoned, so later rows are not attempted.
                result = ex.ToString();
                status = "0";
                InGeneral = "exec Usp_InsertEWayBillAuthLog '" + SqlText(result) + "'";
                dtKeyResponse = GF.GetDataTableFromSP(InGeneral);
            }

            // The anonymous object is serialized with JavaScriptSerializer; its property names
            // become the reply's JSON keys.
            var json1 = new
            {
                Response = result,
                status = status
            };
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            String data = serializer.Serialize(json1);

            // WebOperationContext.Current is set only while a WCF web operation is running, so
            // calling this method outside one throws NullReferenceException.
            WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
            // A new MemoryStream built over the byte array starts at position 0, so the host reads
            // the whole JSON body.
            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(data));
            return ms;
        }
        /// <summary>
        /// Removes every hyphen before decoding, then reads the bytes as UTF-8.
        /// Convert.FromBase64String throws FormatException if the remaining text is not valid
        /// Base64.
        /// </summary>
        public static string Base64DecodeString(string inputStr)
        {
            byte[] decodedByteArray = Convert.FromBase64String(inputStr.Replace("-", ""));
            return Encoding.UTF8.GetString(decodedByteArray);
        }
        /// <summary>
        /// Null becomes an empty string; anything else uses ToString, so an Exception contributes
        /// its type, message and stack trace. Each single quote is doubled so the text fits inside
        /// a quoted SQL literal.
        /// </summary>
        private static string SqlText(object value)
        {
            return (value == null ? string.Empty : value.ToString()).Replace("'", "''");
        }
    }
}
