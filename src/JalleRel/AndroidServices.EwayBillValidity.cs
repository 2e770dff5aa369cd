/*
 * Extends the validity of e-way bills for dockets that stored procedures select, and logs each
 * outcome through further procedures. When the IsEwayBillNewAPI setting is "true", both entry
 * points send an encrypted EXTENDVALIDITY request. The synchronous post-event method first reads
 * each bill and uses its destination as the new starting point, while the async method builds the
 * request from the docket row alone. Both take the GSTIN, auth token and session key from
 * USP_GetEwayAPIToken rows, and both run a token-generation procedure when error code 106 or 238
 * comes back. With any other setting value, the post-event method leaves all the work to one
 * procedure, and the async method posts plain JSON to a separately configured URL.
 */
using Microsoft.ApplicationBlocks.Data;
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.IO;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.Data;
using System.Configuration;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Web.Script.Serialization;
using TorbeTra.Classes;
using TorbeTra.ViewModels;
using JalleRel.Models;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Drawing.Imaging;

namespace JalleRel
{
    public partial class AndroidServices:IAndroidServices
    {
        /// <summary>
        /// Processes every row returned by the post-event procedure. When the new API is on, it
        /// reads each bill, then requests a validity extension. An exception on one row is logged
        /// for that docket and the remaining rows are still processed.
        /// </summary>
        public void PostEvent_UpdateEWayBillExpDateMasterIndia(int Mode)
        {
            // Only the exact lowercase string "true" selects the API path; "True" or any other
            // value runs the procedure-only branch. The setting is read before any try block, so a
            // missing key throws NullReferenceException out of the method.
            string IsEwayBillNewAPI = ConfigurationManager.AppSettings["IsEwayBillNewAPI"].ToString();
            if (IsEwayBillNewAPI == "true")
            {
                GetEWayBill_Response ewayBillResponse = new GetEWayBill_Response();
                try
                {

                    // The token procedure is re-run for each bill at the start of its row, not
                    // once per run. A token regenerated after error 106 or 238 on one row is
                    // therefore picked up by the next row.
                    string SQRY1 = "EXEC USP_GetEwayAPIToken";
                    string SQRY = "USP_GetEwaybillPostEventData";
                    // Each row must supply EWayBillNo, DOCKNO, VehicleNo, DOCKDT, fromPlace,
                    // Transmode, remainingDistance, consignmentStatus, transitType and
                    // addressLine1 to addressLine3, since the payload below reads them by these
                    // names.
                    DataTable Dt = GF.GetDataTableFromSP(SQRY);
                    int DktDtCount = Dt.Rows.Count;

                    // Each row runs in its own try, so one failing bill does not stop the rest of
                    // the loop.
                    for (int i = 0; i < DktDtCount; i++)
                    {
                        try
                        {
                        // A DBNull bill number becomes "" through ToString, so rows with null or
                        // empty bill numbers are both skipped without any request or log entry.
                        string EwayBillNo = Dt.Rows[i]["EWayBillNo"].ToString();
                        if (!string.IsNullOrEmpty(EwayBillNo))
                        {
                            DataTable Dt1 = GF.GetDataTableFromSP(SQRY1);
                            // Each mapped row carries a CodeId that selects its value: "gst" gives
                            // the gstin header, "token" the authtoken header, and "sekKey" the
                            // base64 session key used for encryption and decryption.
                            var lstgm = DataRowToObject.CreateListFromTable<Lannedor_Master_General>(Dt1);
                            // SecurityProtocol is a process-wide setting, so this line applies to
                            // every later connection in the process, not only to this request.
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                            var getewybillurl = "" + ConfigurationManager.AppSettings["EwayAPIUrl"].ToString() + "/ewayapi/GetEwayBill?ewbNo=" + EwayBillNo;
                            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(getewybillurl);
                            // If the token procedure returns no rows, the request created above is
                            // never sent, and the row ends with no log entry.
                            if (Dt1.Rows.Count > 0)
                            {
                                httpWebRequest.Method = "GET";
                                httpWebRequest.KeepAlive = true;
                                httpWebRequest.AllowAutoRedirect = false;
                                httpWebRequest.Accept = "*/*";
                                httpWebRequest.ContentType = "application/json";
                                httpWebRequest.Headers.Add("client-id", ConfigurationManager.AppSettings["EwayBillClientId"].ToString());
                                httpWebRequest.Headers.Add("client-secret", ConfigurationManager.AppSettings["EwayBillClientSecret"].ToString());

                                httpWebRequest.Headers.Add("gstin", lstgm.Where(x => x.CodeId == "gst").Select(x => x.CodeDesc).FirstOrDefault());
                                httpWebRequest.Headers.Add("authtoken", lstgm.Where(x => x.CodeId == "token").Select(x => x.CodeDesc).FirstOrDefault());
                                // GetResponse throws WebException for an HTTP error status, so
                                // such a failure goes to the row's catch and is logged against the
                                // docket there.
                                using (WebResponse response = httpWebRequest.GetResponse())
                                {
                                var results = new StreamReader(response.GetResponseStream()).ReadToEnd();
                                JavaScriptSerializer serial = new JavaScriptSerializer();
                                EwayBillApiResponseForGet ewbres = serial.Deserialize<EwayBillApiResponseForGet>(results);
                                // A status of "1" is treated as success. Any other value goes to
                                // the else branch, which only decodes the error, so that bill gets
                                // no extension request and no log entry.
                                if (ewbres.status == "1")
                                {
                                    // Decryption has two layers. rek is decrypted with the stored
                                    // session key to give a base64 key, and that key decrypts
                                    // data. The result is itself base64, which is decoded to UTF-8
                                    // JSON describing the bill.
                                    var stek = DecryptBySymmerticKey(ewbres.rek, Convert.FromBase64String(lstgm.Where(x => x.CodeId == "sekKey").Select(x => x.CodeDesc).FirstOrDefault()));
                                    var dataStr = DecryptBySymmerticKey(ewbres.data, Convert.FromBase64String(stek));
                                    byte[] dataBytes = Convert.FromBase64String(dataStr);
                                    string requestData = Encoding.UTF8.GetString(dataBytes);
                                    EwayBillDetails billDetails = serial.Deserialize<EwayBillDetails>(requestData);
                                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                                    // The extension is posted to the bare /ewayapi/ path; the
                                    // action field of the request body selects the operation, not
                                    // the URL.
                                    var extendValidityUrl = "" + ConfigurationManager.AppSettings["EwayAPIUrl"].ToString() + "/ewayapi/";
                                    HttpWebRequest httpWebRequest2 = (HttpWebRequest)WebRequest.Create(extendValidityUrl);
                                    httpWebRequest2.Method = "POST";
                                    httpWebRequest2.KeepAlive = true;
                                    httpWebRequest2.Accept = "*/*";
                                    httpWebRequest2.ContentType = "application/json";
                                    httpWebRequest2.AllowAutoRedirect = false;
                                    httpWebRequest2.Headers.Add("client-id", ConfigurationManager.AppSettings["EwayBillClientId"].ToString());
                                    httpWebRequest2.Headers.Add("client-secret", ConfigurationManager.AppSettings["EwayBillClientSecret"].ToString());
                                    httpWebRequest2.Headers.Add("gstin", lstgm.Where(x => x.CodeId == "gst").Select(x => x.CodeDesc).FirstOrDefault());
                                    httpWebRequest2.Headers.Add("authtoken", lstgm.Where(x => x.CodeId == "token").Select(x => x.CodeDesc).FirstOrDefault());
                                    // The new starting point comes from the bill read above, not
                                    // from the docket row. The payload uses the bill's destination
                                    // state code as fromState and its toPlace as fromPlace.
                                    var toStateCode = billDetails.toStateCode.ToString();

                                    // The payload below takes bill number, vehicle, document
                                    // number and date, transport mode, remaining distance,
                                    // consignment status and transit type from this object. With
                                    // Mode 1 it sends transitType and all three address lines as
                                    // empty strings. With any other Mode it sends the row's
                                    // transitType and the bill's toPlace in every address line.
                                    // fromPincode is the bill's toPincode converted to int, so a
                                    // non-numeric value throws and the row is logged by its catch.
                                    DocketEwaybill docketEwaybill = new DocketEwaybill()
                                    {
                                        EwayNo = Dt.Rows[i]["EWayBillNo"].ToString(),
                                        DOCKNO = Dt.Rows[i]["DOCKNO"].ToString(),
                                        vehicleNo = Dt.Rows[i]["VehicleNo"].ToString(),
                                        DOCKDT = Dt.Rows[i]["DOCKDT"].ToString(),
                                        fromPlace = Dt.Rows[i]["fromPlace"].ToString(),
                                        transMode = Dt.Rows[i]["Transmode"].ToString(),
                                        remainingDistance = Dt.Rows[i]["remainingDistance"].ToString(),
                                        consignmentStatus = Dt.Rows[i]["consignmentStatus"].ToString(),
                                        transitType = Dt.Rows[i]["transitType"].ToString(),
                                        addressLine1 = Dt.Rows[i]["addressLine1"].ToString(),
                                        addressLine2 = Dt.Rows[i]["addressLine2"].ToString(),
                                        addressLine3 = Dt.Rows[i]["addressLine3"].ToString()
                                    };
                                    // ewbNo and remainingDistance are converted to numbers here,
                                    // so a non-numeric bill number or distance throws and the
                                    // row's catch logs it and moves on to the next row.
                                    var json = new JavaScriptSerializer().Serialize(new
                                    {
                                        ewbNo = Convert.ToUInt64(docketEwaybill.EwayNo),
                                        vehicleNo = docketEwaybill.vehicleNo,

                                        fromPlace = billDetails.toPlace,
                                        fromState = toStateCode,
                                        remainingDistance = Convert.ToInt32(docketEwaybill.remainingDistance),
                                        docnNo = docketEwaybill.DOCKNO,
                                        docnDate = docketEwaybill.DOCKDT,
                                        transDocDate = docketEwaybill.DOCKDT,
                                        transportMode = docketEwaybill.transMode,
                                        extnRsnCode = 1,
                                        extnRemarks = "ok",
                                        fromPincode = Convert.ToInt32(billDetails.toPincode),
                                        consignmentStatus = docketEwaybill.consignmentStatus,
                                        transitType = Mode == 1 ? "" : docketEwaybill.transitType,
                                        addressLine1 = Mode == 1 ? "" : billDetails.toPlace,
                                        addressLine2 = Mode == 1 ? "" : billDetails.toPlace,
                                        addressLine3 = Mode == 1 ? "" : billDetails.toPlace
                                    });
                                    JavaScriptSerializer serial1 = new JavaScriptSerializer();
                                    // authStr keeps the plain JSON, so the log entries below
                                    // record what was sent before encryption.
                                    string authStr = json;
                                    byte[] authBytes = Encoding.UTF8.GetBytes(authStr);

                                    // The body is encoded in stages: JSON to UTF-8 bytes, then
                                    // base64, then encryption with the session key. The key is
                                    // passed here as its base64 string, while the decrypt calls
                                    // receive decoded bytes.
                                    RequestPayload aRequestPayload = new RequestPayload()
                                    {
                                        action = "EXTENDVALIDITY",
                                        data = EncryptBySymmetricKey(Convert.ToBase64String(authBytes), lstgm.Where(x => x.CodeId == "sekKey").Select(x => x.CodeDesc).FirstOrDefault())
                                    };
                                    // Headers on an HttpWebRequest cannot change once
                                    // GetRequestStream is called, so every header must already be
                                    // set above.
                                    using (var streamWriter = new StreamWriter(httpWebRequest2.GetRequestStream()))
                                    {
                                        var json1 = serial1.Serialize(aRequestPayload);
                                        streamWriter.Write(json1);
                                        streamWriter.Flush();
                                        streamWriter.Close();
                                    }

                                    using (var response2 = httpWebRequest2.GetResponse())
                                    {
                                    var results2 = new StreamReader(response2.GetResponseStream()).ReadToEnd();
                                    serial1 = new JavaScriptSerializer();
                                    // The reply is another envelope with status, data and error
                                    // fields; its data, unlike the GET reply, has only one
                                    // encryption layer.
                                    ExtendValidity ewbres2 = serial1.Deserialize<ExtendValidity>(results2);
                                    // type records the outcome in the final log call: 1 when the
                                    // extension succeeds, 0 when the API returns an error.
                                    int type = 1;
                                    if (ewbres2.status == "1")
                                    {
                                        // A successful extension response is decrypted directly
                                        // with the stored session key; no rek step is involved.
                                        var data = DecryptBySymmerticKey(ewbres2.data, Convert.FromBase64String(lstgm.Where(x => x.CodeId == "sekKey").Select(x => x.CodeDesc).FirstOrDefault()));
                                        byte[] reqDatabytes = Convert.FromBase64String(data);
                                        string extendData = Encoding.UTF8.GetString(reqDatabytes);
                                        ExtendValidityResponse billDetails2 = serial1.Deserialize<ExtendValidityResponse>(extendData);
                                        // On success, results now holds the decrypted bill details
                                        // from the GET call, and the final log stores those. On
                                        // failure it holds the error codes instead.
                                        results = requestData;
                                        string SQry = billDetails2.ewayBillNo;
                                        // This stores the new validUpto for the docket and bill
                                        // and passes an empty string as the last argument; the
                                        // async method passes the response's updatedDate in that
                                        // position.
                                        SQRY = "exec Usp_InsertEWAYBILL_ExpiredDate_Log '" + SqlQuote(docketEwaybill.DOCKNO) + "','" + SqlQuote(docketEwaybill.EwayNo) + "' ,'" + SqlQuote(billDetails2.validUpto) + "' ,''";
                                        var DTTbl = GF.GetDataTableFromSP(SQRY);
                                    }
                                    else
                                    {
                                        type = 0;
                                        // The error field is base64 of JSON whose errorCodes
                                        // member is a single string.
                                        byte[] reqDatabytes = Convert.FromBase64String(ewbres2.error);
                                        string errorData = Encoding.UTF8.GetString(reqDatabytes);
                                        Error error = serial.Deserialize<Error>(errorData);
                                        results = error.errorCodes;
                                        // This logs the error codes, the docket, the plain request
                                        // JSON and type 0 before any token handling, so the entry
                                        // exists even if parsing the codes throws.
                                        SQRY = "exec Usp_InsertEWayBillAuthLog_Ver1 '" + SqlQuote(results.ToString()) + "','" + SqlQuote(docketEwaybill.DOCKNO) + "','" + SqlQuote(authStr) + "','" + type.ToString() + "'";
                                        var DTTbl = GF.GetDataTableFromSP(SQRY);
                                        //Need to regenerate Token when token get experied
                                        if (results.ToString() != null && results.ToString() != "" && (results.ToString().Contains("106") || results.ToString().Contains("238")))
                                        {
                                            // Assumes errorCodes is a comma-separated list of
                                            // integers with no spaces or trailing comma. Anything
                                            // else makes int.Parse throw, which the row's catch
                                            // logs as an error for that docket.
                                            int[] ErrorCodeNum = Array.ConvertAll(results.Split(',')
                                            , s => int.Parse(s));
                                            // The Contains test above is loose, and this loop
                                            // needs an exact match. For example, "238,301" parses
                                            // to [238, 301] and runs the procedure once. "1060"
                                            // passes Contains but parses to 1060 and runs nothing.
                                            // "106,238" runs the procedure twice.
                                            foreach (int i1 in ErrorCodeNum)
                                            {
                                                if (i1.ToString() == "106" || i1.ToString() == "238")
                                                {
                                                    // The configured token URL is handed to a procedure,
                                                    // which performs the call. The new token reaches
                                                    // later rows only through the token query at the
                                                    // start of each row.
                                                    SQRY = "EXEC USP_EXEAPIFromSP '" + ConfigurationManager.AppSettings["GenerateEwayBillTokenURL"] + "'";
                                                    var DTTbl2 = GF.GetDataTableFromSP(SQRY);
                                                }
                                            }
                                        }
                                        ewayBillResponse.status = "Error";
                                        ewayBillResponse.code = 0;
                                    }
                                    // Each extension reply, whether success or error, is also
                                    // written here with bill, docket, plain request, results and
                                    // type. An exception earlier in the row skips this entry, and
                                    // the row's catch logs it instead.
                                    SQRY = "EXEC USP_OBLELIN_EWB_ExpiryUpdate_Log '" + SqlQuote(docketEwaybill.EwayNo) + "','" + SqlQuote(docketEwaybill.DOCKNO) + "','" + SqlQuote(authStr) + "','" + SqlQuote(results) + "','" + type.ToString() + "'";
                                    var DT = GF.GetDataTableFromSP(SQRY);
                                    }
                                }
                                else
                                {
                                    byte[] reqDatabytes = Convert.FromBase64String(ewbres.error);
                                    string requestData = Encoding.UTF8.GetString(reqDatabytes);
                                }


                                }
                            }


                        }

                        }
                        catch (Exception ex)
                        {
                            // a failed bill is recorded in the log the monitor reads, and the next bill is processed
                            ewayBillResponse.status = "Error";
                            ewayBillResponse.code = 0;
                            GF.GetDataTableFromSP("exec Usp_InsertEWayBillAuthLog_Ver1 @p0,@p1,'','0'", ex.Message, Dt.Rows[i]["DOCKNO"].ToString());
                        }
                    }

                }
                catch (Exception ex)
                {
                    ewayBillResponse.status = "Error";
                    ewayBillResponse.code = 0;
                }

            }
            else
            {
                // Mode is concatenated into the call as a number, and the whole expiry update is
                // left to this procedure, with no HTTP request made here.
                string SQRY = "EXEC USP_EwayBill_Expiry_update_All  " + Mode.ToString();
                DataTable dttable = GF.GetdatetablefromQuery(SQRY);
            }

        }
        /// <summary>
        /// Returns ewayBillResponse.status. On the encrypted path, the status becomes "Error" after
        /// the first API error and is never reset. On the plain path, each row replaces the whole
        /// object with its parsed reply, so a later success can overwrite an earlier "Error".
        /// Exceptions inside a row are swallowed and leave the status unchanged, while a failure
        /// outside the loop sets "Error" and the exception message.
        /// </summary>
        public async  Task<string> UpdateEWayBillExpDateMasterIndia(int Mode)
        { GetEWayBill_Response ewayBillResponse = new GetEWayBill_Response();
            try
            {
                // Unlike the post-event method, each row here supplies every payload field,
                // including fromStateCode and fromPincode, so no bill is read from the API first.
                string SQRYMM = "EXEC USP_GETEWAYBILLEXPDATEUPDATE_Masterindia " + Mode.ToString();
                DataTable DtMM = await GF.GetDataTableFromQueryAsync(SQRYMM);
                int DktDtCount = DtMM.Rows.Count;
                // The setting is read inside the try here, so a missing key ends the run with
                // "Error" and its message rather than throwing.
                string IsEwayBillNewAPI = ConfigurationManager.AppSettings["IsEwayBillNewAPI"].ToString();
                var URL = "" + ConfigurationManager.AppSettings["EwayAPIUrl"].ToString() + "/ewayapi/";
                string SQRY1 = "EXEC USP_GetEwayAPIToken";
                // The token rows are loaded once before the loop and reloaded only after a token
                // regeneration, so all rows share the same lstgm until then.
                DataTable Dt1 = GF.GetDataTableFromSP(SQRY1);
                var lstgm = DataRowToObject.CreateListFromTable<Lannedor_Master_General>(Dt1);
                // The catch for each row is empty, so a failing row leaves only the log entries
                // written before the failure, and the loop continues.
                for (int i = 0; i < DktDtCount; i++)
                {
                    try
                    {

                        DocketEwaybill docketEwaybill = new DocketEwaybill()
                        {
                            EwayNo = DtMM.Rows[i]["EWayBillNo"].ToString(),
                            DOCKNO = DtMM.Rows[i]["DOCKNO"].ToString(),
                            vehicleNo = DtMM.Rows[i]["vehicleNo"].ToString(),
                            DOCKDT = DtMM.Rows[i]["DOCKDT"].ToString(),
                            fromPlace = DtMM.Rows[i]["fromPlace"].ToString(),
                            fromState = DtMM.Rows[i]["fromState"].ToString(),
                            transMode = DtMM.Rows[i]["transMode"].ToString(),
                            remainingDistance = DtMM.Rows[i]["remainingDistance"].ToString(),
                            Status = DtMM.Rows[i]["Status"].ToString(),
                            fromPincode = DtMM.Rows[i]["fromPincode"].ToString(),
                            consignmentStatus = DtMM.Rows[i]["consignmentStatus"].ToString(),
                            transitType = DtMM.Rows[i]["transitType"].ToString(),
                            addressLine1 = DtMM.Rows[i]["addressLine1"].ToString(),
                            addressLine2 = DtMM.Rows[i]["addressLine2"].ToString(),
                            addressLine3 = DtMM.Rows[i]["addressLine3"].ToString(),
                            fromStateCode = DtMM.Rows[i]["fromStateCode"].ToString()
                        };
                        string SQRY;
                        DataTable Dt;
                        // The setting is read once per run, so every row takes the same branch.
                        if (IsEwayBillNewAPI == "true")
                        {
                            
                          
                            var results = "";
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(URL);
                            httpWebRequest.Method = "POST";
                            httpWebRequest.KeepAlive = true;
                            httpWebRequest.Accept = "*/*";
                            httpWebRequest.ContentType = "application/json";
                            httpWebRequest.AllowAutoRedirect = false;
                            httpWebRequest.Headers.Add("client-id", ConfigurationManager.AppSettings["EwayBillClientId"].ToString());
                            httpWebRequest.Headers.Add("client-secret",   ConfigurationManager.AppSettings["EwayBillClientSecret"].ToString());

                            httpWebRequest.Headers.Add("gstin", lstgm.Where(x => x.CodeId == "gst").Select(x => x.CodeDesc).FirstOrDefault());
                            httpWebRequest.Headers.Add("authtoken", lstgm.Where(x => x.CodeId == "token").Select(x => x.CodeDesc).FirstOrDefault());

                            int fromPincode;
                            // A bad pincode falls back to 0 instead of throwing. For example,
                            // "123456" gives 123456, and "" or "12 34" gives 0. A non-numeric
                            // ewbNo or remainingDistance in the payload below still throws.
                            bool isNumeric = int.TryParse(docketEwaybill.fromPincode, out fromPincode);

                            // fromPlace and fromState come from the docket row, all three address
                            // lines repeat fromPlace, and Mode does not change any field, unlike
                            // in the post-event payload.
                            var json = new JavaScriptSerializer().Serialize(new
                            {
                                ewbNo = Convert.ToUInt64(docketEwaybill.EwayNo),
                                vehicleNo = docketEwaybill.vehicleNo,
                                fromPlace = docketEwaybill.fromPlace,
                                fromState = docketEwaybill.fromStateCode,
                                remainingDistance = Convert.ToInt32(docketEwaybill.remainingDistance),
                                docnNo = docketEwaybill.DOCKNO,
                                docnDate = docketEwaybill.DOCKDT,
                                transDocDate = docketEwaybill.DOCKDT,
                                transportMode = docketEwaybill.transMode,
                                extnRsnCode = 1,
                                extnRemarks = "ok",
                                fromPincode = isNumeric ? fromPincode : 0,
                                consignmentStatus = docketEwaybill.consignmentStatus,
                                transitType = docketEwaybill.transitType,
                                addressLine1 = docketEwaybill.fromPlace,
                                addressLine2 = docketEwaybill.fromPlace,
                                addressLine3 = docketEwaybill.fromPlace
                            });

                            JavaScriptSerializer serial = new JavaScriptSerializer();
                            string authStr = json;
                            byte[] authBytes = Encoding.UTF8.GetBytes(authStr);

                            RequestPayload aRequestPayload = new RequestPayload()
                            {
                                action = "EXTENDVALIDITY",
                                data = EncryptBySymmetricKey(Convert.ToBase64String(authBytes), lstgm.Where(x => x.CodeId == "sekKey").Select(x => x.CodeDesc).FirstOrDefault())
                            };
                            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                            {
                                var json1 = serial.Serialize(aRequestPayload);
                                streamWriter.Write(json1);
                                streamWriter.Flush();
                                streamWriter.Close();
                            }
                            // Only the response is awaited; GetRequestStream above still blocks
                            // the thread while the connection opens.
                            using (WebResponse response = await httpWebRequest.GetResponseAsync())
                            {
                            var results1 = new StreamReader(response.GetResponseStream()).ReadToEnd();
                            serial = new JavaScriptSerializer();
                            ExtendValidity ewbres = serial.Deserialize<ExtendValidity>(results1);
                            int type = 1;
                            if (ewbres.status == "1")
                            {
                                // As in the post-event method, a successful extension response has
                                // a single encryption layer under the stored session key.
                                var data = DecryptBySymmerticKey(ewbres.data, Convert.FromBase64String(lstgm.Where(x => x.CodeId == "sekKey").Select(x => x.CodeDesc).FirstOrDefault()));
                                byte[] reqDatabytes = Convert.FromBase64String(data);
                                string requestData = Encoding.UTF8.GetString(reqDatabytes);
                                ExtendValidityResponse billDetails = serial.Deserialize<ExtendValidityResponse>(requestData);
                                // Here results holds the decrypted extension response itself,
                                // whereas the post-event method stores the bill details from its
                                // GET call.
                                results = requestData;
                                // An exception from this log procedure is swallowed, so the final
                                // log entry below is still written with type 1.
                                try
                                {
                                    SQRY1 = "EXEC Usp_InsertEWAYBILL_ExpiredDate_Log '" + SqlQuote(docketEwaybill.DOCKNO) + "','" + SqlQuote(docketEwaybill.EwayNo) + "' ,'" + SqlQuote(billDetails.validUpto) + "' ,'" + SqlQuote(billDetails.updatedDate) + "'";
                                    Dt1 = GF.GetDataTableFromSP(SQRY1);
                                }
                                catch (Exception exp1) { }
                            }
                            else
                            {
                                type = 0;
                                byte[] reqDatabytes = Convert.FromBase64String(ewbres.error);
                                string requestData = Encoding.UTF8.GetString(reqDatabytes);
                                Error error = serial.Deserialize<Error>(requestData);
                                results = error.errorCodes;

                                try
                                {
                                    // This entry stores results1, the raw response envelope, while
                                    // the post-event method stores the decoded error codes at this
                                    // point.
                                    SQRY = "exec Usp_InsertEWayBillAuthLog_Ver1 '" + SqlQuote(results1.ToString()) + "','" + SqlQuote(docketEwaybill.DOCKNO) + "','" + SqlQuote(authStr) + "','" + type.ToString() + "'";
                                    var DTTbl = GF.GetDataTableFromSP(SQRY);
                                    //Need to regenerate Token when token get experied
                                    if (results.ToString() != null && results.ToString() != "" && (results.ToString().Contains("106") || results.ToString().Contains("238")))
                                    {
                                        // Codes must be comma-separated integers with no spaces.
                                        // Anything else makes int.Parse throw, which the catch
                                        // below turns into type 3.
                                        int[] ErrorCodeNum = Array.ConvertAll(results.Split(',')
                                        , s => int.Parse(s));
                                        foreach (int i1 in ErrorCodeNum)
                                        {
                                            if (i1.ToString() == "106" || i1.ToString() == "238")
                                            {
                                                SQRY = "EXEC USP_EXEAPIFromSP '" + ConfigurationManager.AppSettings["GenerateEwayBillTokenURL"] + "'";
                                                var DTTbl2 = GF.GetDataTableFromSP(SQRY);

                                                // After each regeneration the token rows are re-read
                                                // into lstgm, so the remaining rows send the new
                                                // authtoken and session key.
                                                string SQRY12 = "EXEC USP_GetEwayAPIToken";
                                                DataTable Dt12 = GF.GetDataTableFromSP(SQRY12);
                                                 lstgm = DataRowToObject.CreateListFromTable<Lannedor_Master_General>(Dt12);
                                            }
                                        }
                                    }
                                }
                                catch (Exception exp1) {
                                    // Type 3 marks a failure while logging the error or
                                    // regenerating the token. The row is still written to the
                                    // final log below, with its error codes.
                                    type = 3;
                                }
                                ewayBillResponse.status = "Error";
                                ewayBillResponse.code = 0;

                            }

                            // The final log gets type 1 on success, 0 on an API error, or 3 when
                            // error handling itself failed.
                            SQRY = "EXEC USP_OBLELIN_EWB_ExpiryUpdate_Log '" + SqlQuote(docketEwaybill.EwayNo) + "','" + SqlQuote(docketEwaybill.DOCKNO) + "','" + SqlQuote(authStr) + "','" + SqlQuote(results) + "','" + type.ToString() + "'";
                            Dt = GF.GetDataTableFromSP(SQRY);
                            }
                        }
                        else
                        {

                            // Token and GSTIN come from the first row of this procedure, re-read
                            // for each docket. An empty result makes Rows[0] throw, and the row's
                            // empty catch absorbs it.
                            SQRY = "EXEC USP_GetMasterIndiaWEBAPIToken";
                            DataTable Dtt = await GF.GetDataTableFromQueryAsync(SQRY);
                            string access_token = Dtt.Rows[0]["CodeDesc"].ToString();
                            string userGstin= Dtt.Rows[0]["GSTNO"].ToString();
                            var results = "";
                            // URL is overwritten with a separate setting for this path. This is
                            // possible because the branch choice is fixed for the whole run.
                            URL = ConfigurationManager.AppSettings["EwayBillValidityExtendURL"];
                            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(URL);
                            httpWebRequest.ContentType = "application/json";
                            httpWebRequest.Method = "POST";

                            string TempJson = "";

                            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                            {


                                // The body is plain JSON, not encrypted. The access token and
                                // GSTIN travel inside it, numeric fields are sent as the row's
                                // strings, the reason is given as text, and the address lines come
                                // from the row.
                                var json = new JavaScriptSerializer().Serialize(new
                                {
                                    access_token = access_token,
                                    userGstin = userGstin,
                                    ewbNo = docketEwaybill.EwayNo,
                                    vehicleNo = docketEwaybill.vehicleNo,
                                    fromPlace = docketEwaybill.fromPlace,
                                    fromState = docketEwaybill.fromState,
                                    remainingDistance = docketEwaybill.remainingDistance,
                                    docnNo = docketEwaybill.DOCKNO,
                                    docnDate = docketEwaybill.DOCKDT,
                                    transDocDate = docketEwaybill.DOCKDT,
                                    transportMode = docketEwaybill.transMode,
                                    extnRsnCode = "Natural Calamity",
                                    extnRemarks = "ok",
                                    fromPincode = docketEwaybill.fromPincode,
                                    consignmentStatus = docketEwaybill.consignmentStatus,
                                    transitType = docketEwaybill.transitType,
                                    addressLine1 = docketEwaybill.addressLine1,
                                    addressLine2 = docketEwaybill.addressLine2,
                                    addressLine3 = docketEwaybill.addressLine3
                                });
                                streamWriter.Write(json);
                                // TempJson keeps the body so the log calls below can record it
                                // after the writer is disposed.
                                TempJson = json;

                            }

                            // GetResponse throws WebException for an HTTP error status. Such a row
                            // reaches the empty catch without any log entry.
                            HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                            using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                            {
                                results = streamReader.ReadToEnd();
                         
                                // The whole response object is replaced, so its results member
                                // must be present. A reply without it makes the status check
                                // throw, and the row's catch absorbs that.
                                ewayBillResponse = JsonConvert.DeserializeObject<GetEWayBill_Response>(results.ToString());
                                if (ewayBillResponse.results.status == "Success")
                                {
                                    var EWBNONO = ewayBillResponse.ewayBillNo;
                                    // Empty validUpto and updatedDate are passed here, so this
                                    // path records that the extension succeeded but stores no new
                                    // expiry from the reply.
                                    SQRY = "exec Usp_InsertEWAYBILL_ExpiredDate_Log '" + SqlQuote(docketEwaybill.DOCKNO) + "','" + SqlQuote(docketEwaybill.EwayNo) + "' ,'' ,''";
                                    DataTable DTTbl = await GF.GetDataTableFromQueryAsync(SQRY);
                                }
                                else
                                {
                                    // This stores the raw reply, the docket and the request body
                                    // with a fixed type of "0".
                                    SQRY = "exec Usp_InsertEWayBillAuthLog_Ver1 '" + SqlQuote(results.ToString()) + "','" + SqlQuote(docketEwaybill.DOCKNO) + "','" + SqlQuote(TempJson) + "','" + "0" + "'";
                                    var DTTbl = await GF.GetDataTableFromQueryAsync(SQRY);

                                    ewayBillResponse.status = "Error";
                                    ewayBillResponse.code = 0;

                                }

                                // Each reply on this path is logged here with four arguments and
                                // no type, unlike the five-argument call on the encrypted path.
                                SQRY = "EXEC USP_OBLELIN_EWB_ExpiryUpdate_Log '" + SqlQuote(docketEwaybill.EwayNo) + "','" + SqlQuote(docketEwaybill.DOCKNO) + "','" + SqlQuote(TempJson) + "','" + SqlQuote(results) + "'";
                                DataTable DT = await GF.GetDataTableFromQueryAsync(SQRY);
                            }

                        }
                    }catch (Exception exp)
                    {  }
                }
            }
            catch (Exception ex)
            { ewayBillResponse.status = "Error";
                // Only failures outside the per-row try reach here, such as loading the docket
                // table, the setting or the token rows. Their message is kept with the "Error"
                // status.
                ewayBillResponse.statusmessage = ex.Message;
                ewayBillResponse.code = 0;
            }
            // The returned status is the last value set by the rules described at the method head,
            // so it reflects the whole run only on the encrypted path.
            return ewayBillResponse.status;
        }

    }

}
