/*
 * Pulls e-way bill data from remote HTTP endpoints, pushes validity extensions and vehicle updates
 * to them, and records each outcome by passing exec strings to GF.GetDataTableFromSP. Most methods
 * first read an access token (CodeDesc) and a GSTIN (GSTNO) from row 0 of a token table. They then
 * send a JSON POST body or a GET query, deserialize the reply with Json.NET into
 * GetEWayBill_Response, and write success or failure logs. Every value placed in a quoted exec
 * argument goes through EscapeSqlLiteral, and token-bearing text bound for logs goes through
 * MaskSecretForLog. Each public method catches all exceptions and returns a status string instead
 * of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;
using TorbeTra.Classes;
using TorbeTra.ViewModels;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Configuration;
using JalleRel.Models;

using System.Security.Cryptography.X509Certificates;
using System.IO;

using System.Web;
namespace JalleRel
{
    public partial class AndroidServices : IAndroidServices
    {
        /// <summary>
        /// Extends e-way bill validity for every row returned by the back-date selection procedure:
        /// one POST per row, then a success log or a failure log for that row. Returns the status
        /// of the last response handled, or "Error" if an exception ended the run.
        /// </summary>
        public string BackDateUpdateEWayBillExpDateMasterIndia()
        {
            // If the selection returns no rows, the loop never runs and the method returns the
            // status of this freshly constructed object.
            GetEWayBill_Response gEWayBill_Response = new GetEWayBill_Response();
            string Responsestring = "";
            string dockno = "";
            // dockno and postdata are declared outside the loop, so each row overwrites them
            // before they are logged.
            string postdata = "";
            // One try wraps the whole loop, so an exception on any row stops the batch. That
            // includes a WebException from a non-success HTTP status, unparsable JSON, or a
            // missing column. Later rows are not sent, and the catch below sets "Error".
            try
            {
                string SpQureyJwtToken = "EXEC USP_GetMasterIndiaWEBAPIToken";
                // The token table must have at least one row; Rows[0] on an empty table throws and
                // the method returns "Error" without sending anything.
                DataTable dtJwtToken = GF.GetDataTableFromSP(SpQureyJwtToken);
                string SpQurey = "EXEC USP_GETEWAYBILLEXPDATEUPDATE_Masterindia_BackDate";
                DataTable dt = GF.GetDataTableFromSP(SpQurey);
                //1) EWayBillNo
                //2) DOCKNO
                //3) DOCKDT
                //4) transMode
                //5) fromPlace
                //6) fromState
                string jsontoken = dtJwtToken.Rows[0]["CodeDesc"].ToString();
                string gstno = dtJwtToken.Rows[0]["GSTNO"].ToString();
                // The token and GSTIN are copied into locals above, so reusing dtJwtToken for the
                // failure log later in the loop does not change the credentials sent for later
                // rows. Index captures the row count once before the first pass.
                for (int Index = dt.Rows.Count, Loop = 0; Loop < Index; Loop++)
                {
                    String EWayBillNo = dt.Rows[Loop]["EWayBillNo"].ToString();
                    // dockno holds the DOCKNO, which is sent as
                    // transporter_document_number. EWayBillNo holds the actual bill number.
                    dockno = dt.Rows[Loop]["DOCKNO"].ToString();
                    string vehicleNo = dt.Rows[Loop]["vehicleNo"].ToString();
                    string DOCKDT = dt.Rows[Loop]["DOCKDT"].ToString();
                    string fromPlace = dt.Rows[Loop]["fromPlace"].ToString();
                    string fromState = dt.Rows[Loop]["fromState"].ToString();
                    string transMode = dt.Rows[Loop]["transMode"].ToString();
                    string remainingDistance = dt.Rows[Loop]["remainingDistance"].ToString();
                    string Status = dt.Rows[Loop]["Status"].ToString();
                    string fromPincode = dt.Rows[Loop]["fromPincode"].ToString();
                    string consignmentStatus = dt.Rows[Loop]["consignmentStatus"].ToString();
                    string transitType = dt.Rows[Loop]["transitType"].ToString();
                    string addressLine1 = dt.Rows[Loop]["addressLine1"].ToString();
                    string addressLine2 = dt.Rows[Loop]["addressLine2"].ToString();
                    string addressLine3 = dt.Rows[Loop]["addressLine3"].ToString();




                    // The endpoint is read from configuration on every row; a missing key yields
                    // null, WebRequest.Create throws, and the batch ends.
                    var url = ConfigurationManager.AppSettings["EwayBillValidityExtendURL"];
                    var request = (HttpWebRequest)WebRequest.Create(url);

                    request.ContentType = "application/json";

                    request.Method = "POST";

                    HttpWebResponse response;

                    // The body must be written and the writer disposed before GetResponse, because
                    // disposing the writer flushes and closes the request stream.
                    using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                    {
                        // The anonymous type's property names become the JSON keys, so renaming a
                        // property changes the wire field. reason_of_extension and
                        // extension_remarks are fixed strings for every row.
                        var sserlize = (new JavaScriptSerializer()).Serialize(new
                        {
                            access_token = jsontoken,
                            gstin = gstno,
                            eway_bill_number = EWayBillNo,
                            vehicle_number = vehicleNo,
                            fromPlace = fromPlace,
                            fromState = fromState,
                            remaining_distance = remainingDistance,
                            transporter_document_number = dockno,
                            transporter_document_date = DOCKDT,
                            mode_of_transport = transMode,
                            reason_of_extension = "Natural Calamity",
                            extension_remarks = "ok",
                            fromPincode = fromPincode,
                            consignmentStatus = consignmentStatus,
                            transitType = transitType,
                            addressLine1 = addressLine1,
                            addressLine2 = addressLine2,
                            addressLine3 = addressLine3

                        });

                        streamWriter.Write(sserlize);
                        // Keeps a copy of the body with the token replaced by "***" for the
                        // failure log. Example: with token tok123, "access_token":"tok123" becomes
                        // "access_token":"***".
                        postdata = MaskSecretForLog(sserlize, jsontoken);

                    }
                    // HttpWebRequest.GetResponse throws WebException for error HTTP statuses, so
                    // only successful replies reach the parsing below.
                    response = (HttpWebResponse)request.GetResponse();



                    using (var streamReader = new StreamReader(response.GetResponseStream()))
                    {
                        Responsestring = streamReader.ReadToEnd();

                        gEWayBill_Response = JsonConvert.DeserializeObject<GetEWayBill_Response>(Responsestring.ToString());
                        // The extension reply carries its outcome under results.status, and the
                        // match against "Success" is case-sensitive. A reply without a results
                        // object throws here and ends the batch.
                        if (gEWayBill_Response.results.status == "Success")
                        {
                            string ewaybillno1 = gEWayBill_Response.ewayBillNo;
                            // Success log: the docket number and bill number, plus two empty
                            // trailing arguments.
                            string SpQurey1 = "exec Usp_InsertEWAYBILL_ExpiredDate_Log '" + EscapeSqlLiteral(dockno) + "','" + EscapeSqlLiteral(EWayBillNo) + "' ,'' ,''";
                            DataTable dt1 = GF.GetDataTableFromSP(SpQurey1);



                        }
                        else
                        {
                            // Failure log: the raw response, the docket number, the masked request
                            // body and a fixed '0'. The string and table variables are reused from
                            // the token lookup only as scratch.
                            SpQureyJwtToken = "exec Usp_InsertEWayBillAuthLog_Ver1 '" + EscapeSqlLiteral(Responsestring.ToString()) + "','" + EscapeSqlLiteral(dockno) + "','" + EscapeSqlLiteral(postdata) + "','0'";
                            dtJwtToken = GF.GetDataTableFromSP(SpQureyJwtToken);
                            // A later successful row replaces gEWayBill_Response with its own
                            // deserialized object. So if row A fails and row B succeeds, the
                            // method returns B's top-level status, not "Error".
                            gEWayBill_Response.status = "Error";
                            gEWayBill_Response.code = 0;

                        }
                    }
                }
            }

            catch (Exception e)
            {
                // Also records the exception message in statusmessage, but callers only receive
                // the status string.
                gEWayBill_Response.status = "Error";
                gEWayBill_Response.statusmessage = e.Message;
                gEWayBill_Response.code = 0;
            }

            return gEWayBill_Response.status;
        }
        /// <summary>
        /// Fetches one e-way bill's details with a GET and returns the status found inside the
        /// reply's results object, or "Error" on any exception.
        /// </summary>
        public string GetEWBDetailsMasterIndia(string EWBNo)
        {
            GetEWayBill_Response gEWayBill_Response = new GetEWayBill_Response();
            try
            {


                string SpQureyJwtToken = "exec USP_GetMasterIndiaWEBAPIToken";
                DataTable dtJwtToken = GF.GetDataTableFromSP(SpQureyJwtToken);
                string Responsestring = "";

                // The token, GSTIN and bill number travel in the query string, with action fixed
                // to GetEwayBill; the values are appended as given.
                string url = ConfigurationManager.AppSettings["EwayBillDataURL"] + "?access_token=" + dtJwtToken.Rows[0]["CodeDesc"].ToString()
                            + "&action=GetEwayBill&gstin=" + dtJwtToken.Rows[0]["GSTNO"].ToString() + "&eway_bill_number=" + EWBNo;
                WebRequest request = WebRequest.Create(url);
                // A GET carries no body, so the content length is set to zero before the request
                // is sent.
                request.ContentLength = 0;
                request.Method = "GET";
                request.ContentType = "application/json";
                using (WebResponse response = request.GetResponse())
                {
                    using (Stream strReader = response.GetResponseStream())
                    {
                        using (StreamReader objReader = new StreamReader(strReader))
                        {
                            string responseBody = objReader.ReadToEnd();
                            Responsestring = responseBody;
                            // Parsed in two steps: the whole body first, then its results object
                            // alone. The deserialized status therefore comes from results.status.
                            // A body without results throws and yields "Error".
                            JObject o = JObject.Parse(Responsestring.ToString());
                            JObject parsed = JObject.Parse(o["results"].ToString());
                            gEWayBill_Response = JsonConvert.DeserializeObject<GetEWayBill_Response>(parsed.ToString());

                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including an HTTP error status thrown by GetResponse, collapses to
                // "Error" with code 0; the exception itself is discarded.
                gEWayBill_Response.status = "Error";
                gEWayBill_Response.code = 0;
            }

            return gEWayBill_Response.status;


        }
        /// <summary>
        /// Sends a vehicle (part B) update for one e-way bill using the caller's values. Returns
        /// the reply's top-level status on success, or "Error" otherwise.
        /// </summary>
        public string UpdateVehiclePartBMasterIndia(string eway_bill_number, string vehicle_number, string place_of_consignor, string state_of_consignor,
            string reason_code_for_vehicle_updation, string reason_for_vehicle_updation, string transporter_document_number, string transporter_document_date,
            string mode_of_transport, string data_source)
        {
            GetEWayBill_Response gEWayBill_Response = new GetEWayBill_Response();
            try
            {

                string SpQureyJwtToken = "exec USP_GetMasterIndiaWEBAPIToken";
                // Only row 0 of the token table is read, for both the token and the GSTIN in the
                // body below.
                DataTable dtJwtToken = GF.GetDataTableFromSP(SpQureyJwtToken);
                string Responsestring = "";
                string url = ConfigurationManager.AppSettings["EwayBillVehicleUpdateURL"];
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json";

                request.Method = "POST";

                HttpWebResponse response;

                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    // mode is fixed to "Regular"; every other field is passed through from the
                    // parameters unchanged.
                    var sserlize = (new JavaScriptSerializer()).Serialize(new
                    {
                        access_token = dtJwtToken.Rows[0]["CodeDesc"].ToString(),
                        gstin = dtJwtToken.Rows[0]["GSTNO"].ToString(),
                        eway_bill_number = eway_bill_number,
                        vehicle_number = vehicle_number,
                        mode = "Regular",
                        place_of_consignor = place_of_consignor,
                        state_of_consignor = state_of_consignor,
                        reason_code_for_vehicle_updation = reason_code_for_vehicle_updation,
                        reason_for_vehicle_updation = reason_for_vehicle_updation,
                        transporter_document_number = transporter_document_number,
                        transporter_document_date = transporter_document_date,
                        mode_of_transport = mode_of_transport,
                        data_source = data_source

                    });
                    // Written inside the using block so the request stream is closed before
                    // GetResponse is called.
                    streamWriter.Write(sserlize);
                }
                response = (HttpWebResponse)request.GetResponse();

                using (var streamReader = new StreamReader(response.GetResponseStream()))
                {
                    Responsestring = streamReader.ReadToEnd();
                    gEWayBill_Response = JsonConvert.DeserializeObject<GetEWayBill_Response>(Responsestring.ToString());
                    // Unlike the extension batch, this reply is judged by its top-level status.
                    if (gEWayBill_Response.status == "Success")
                    {
                        gEWayBill_Response.code = 0;
                    }
                    else
                    {
                        string FunctionName = "UpdateEWayBillExpDateMasterIndia";
                        // Logs only the returned status string through the log procedure, then
                        // sets status "Error" with code 1.
                        string SpQurey = "exec Usp_InsertEWayBillAuthLog '" + EscapeSqlLiteral(gEWayBill_Response.status) + "'";
                        DataTable dt = GF.GetDataTableFromSP(SpQurey);
                        gEWayBill_Response.status = "Error";
                        gEWayBill_Response.code = 1;

                    }
                }
            }
            catch (Exception)
            {
                // Exceptions use code 1, the same code as a non-success reply.
                gEWayBill_Response.status = "Error";
                gEWayBill_Response.code = 1;
            }

            return gEWayBill_Response.status;
        }
        /// <summary>
        /// For every row from the selection procedure, looks up the bill's current details and
        /// writes its valid-until date back against that row's DOCKNO. Returns the last reply's
        /// results status, or "Error".
        /// </summary>
        public string UpdateDatabaseEWayBillExpiredDateMasterIndia(string EWBNo)
        {
            GetEWayBill_Response gEWayBill_Response = new GetEWayBill_Response();
            try
            {
                string SpQureyJwtToken = "exec USP_GetMasterIndiaWEBAPIToken";
                DataTable dtJwtToken = GF.GetDataTableFromSP(SpQureyJwtToken);
                string Responsestring = "";
                string spQurey = "exec GEP_EWayBillExpiredDate_1900";
                DataTable dt1 = GF.GetDataTableFromSP(spQurey);
                // Rows are handled one by one inside a single try, so an HTTP or parse failure on
                // one row skips all rows after it.
                for (int Index = dt1.Rows.Count, Loop = 0; Loop < Index; Loop++)
                {
                    // Cleared per row so text from the previous row is never parsed for the
                    // current one.
                    Responsestring = "";
                    // The bill number in each request comes from the row's EWayBillNo column.
                    string url = ConfigurationManager.AppSettings["EwayBillDataURL"] + "?access_token=" + dtJwtToken.Rows[0]["CodeDesc"].ToString()
                            + "&action=GetEwayBill&gstin=" + dtJwtToken.Rows[0]["GSTNO"].ToString() + "&eway_bill_number=" + dt1.Rows[Loop]["EWayBillNo"].ToString();
                    WebRequest request = WebRequest.Create(url);
                    request.ContentLength = 0;
                    request.Method = "GET";
                    request.ContentType = "application/json";
                    using (WebResponse response = request.GetResponse())
                    {
                        using (Stream strReader = response.GetResponseStream())
                        {
                            using (StreamReader objReader = new StreamReader(strReader))
                            {
                                string responseBody = objReader.ReadToEnd();
                                Responsestring = responseBody;
                                JObject o = JObject.Parse(Responsestring.ToString());
                                JObject parsed = JObject.Parse(o["results"].ToString());
                                gEWayBill_Response = JsonConvert.DeserializeObject<GetEWayBill_Response>(parsed.ToString());
                                // Only a "Success" results status triggers the write-back; any
                                // other reply leaves that row untouched and moves on.
                                if (gEWayBill_Response.status == "Success")
                                {
                                    string ewaybillno = gEWayBill_Response.message.eway_bill_number;
                                    // Passes the bill number as echoed in the reply, the reply's
                                    // eway_bill_valid_date, and the row's own DOCKNO, in that
                                    // order.
                                    string spQureyData = "exec USP_Update_EWayBillExpiredDate_1900_Dtae '" + EscapeSqlLiteral(gEWayBill_Response.message.eway_bill_number) + "','" + EscapeSqlLiteral(gEWayBill_Response.message.eway_bill_valid_date) + "','" + EscapeSqlLiteral(dt1.Rows[Loop]["DOCKNO"].ToString()) + "'";
                                    DataTable dt2 = GF.GetDataTableFromSP(spQureyData);
                                }
                                else
                                {

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Sets "Error" with code 0 for the first failing row; rows already updated are not
                // rolled back.
                gEWayBill_Response.status = "Error";
                gEWayBill_Response.code = 0;
            }
            return gEWayBill_Response.status;
        }
        /// <summary>
        /// Posts a date range to the count endpoint with the token and a fixed account email.
        /// Returns the reply's top-level status, or "Error" on an exception.
        /// </summary>
        public string EwayBIllCountMasterIndia(string from_date, string to_date)
        {
            GetEWayBill_Response gEWayBill_Response = new GetEWayBill_Response();
            try
            {
                string SpQureyJwtToken = "exec USP_GetMasterIndiaWEBAPIToken";
                DataTable dtJwtToken = GF.GetDataTableFromSP(SpQureyJwtToken);
                string Responsestring = "";
                string postdata = "";
                string url = ConfigurationManager.AppSettings["EwayBillApiCountURL"];
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json";
                request.Method = "POST";
                HttpWebResponse response;
                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    // The range values are sent exactly as the caller passes them; no parsing or
                    // checking happens here.
                    var sserlize = (new JavaScriptSerializer()).Serialize(new
                    {
                        access_token = dtJwtToken.Rows[0]["CodeDesc"].ToString(),
                        email = "apiuser@transport.example",
                        from_date = from_date,
                        to_date = to_date,
                    });
                    streamWriter.Write(sserlize);
                    // The masked body is kept for the failure log, so the token does not reach the
                    // log table.
                    postdata = MaskSecretForLog(sserlize, dtJwtToken.Rows[0]["CodeDesc"].ToString());
                }
                response = (HttpWebResponse)request.GetResponse();
                using (var streamReader = new StreamReader(response.GetResponseStream()))
                {
                    Responsestring = streamReader.ReadToEnd();
                    gEWayBill_Response = JsonConvert.DeserializeObject<GetEWayBill_Response>(Responsestring.ToString());
                    // A "Success" reply gets code 0 and the method returns its status as received.
                    if (gEWayBill_Response.status == "Success")
                    {
                        gEWayBill_Response.code = 0;
                    }
                    else
                    {
                        // Failure log: the raw response, an empty docket number, the masked body
                        // and '0'; the reply's own status is what is returned.
                        string SpQurey = "exec Usp_InsertEWayBillAuthLog_Ver1 '" + EscapeSqlLiteral(Responsestring.ToString()) + "','','" + EscapeSqlLiteral(postdata) + "','0'";
                        DataTable dt = GF.GetDataTableFromSP(SpQurey);


                    }
                }
            }
            catch (Exception)
            {
                // Exceptions use code 1 and return "Error".
                gEWayBill_Response.status = "Error";
                gEWayBill_Response.code = 1;
            }

            return gEWayBill_Response.status;
        }

        /// <summary>
        /// Asks the distance endpoint for the distance between two pincodes and returns the
        /// distance field read from the reply's results object.
        /// </summary>
        public string CalculateDistanceMasterIndia(string fromPincode, string toPincode)
        {
            GetEWayBill_Response gEWayBill_Response = new GetEWayBill_Response();
            try
            {


                string SpQureyJwtToken = "exec USP_GetMasterIndiaWEBAPIToken";
                DataTable dtJwtToken = GF.GetDataTableFromSP(SpQureyJwtToken);
                string Responsestring = "";

                // The token and both pincodes go in the query string.
                string url = ConfigurationManager.AppSettings["EwayBillDistanceURL"] + "?access_token=" + dtJwtToken.Rows[0]["CodeDesc"].ToString()
                            + "&fromPincode=" + fromPincode + "&toPincode=" + toPincode;
                WebRequest request = WebRequest.Create(url);
                request.ContentLength = 0;
                request.Method = "GET";
                request.ContentType = "application/json";
                using (WebResponse response = request.GetResponse())
                {
                    using (Stream strReader = response.GetResponseStream())
                    {
                        using (StreamReader objReader = new StreamReader(strReader))
                        {
                            string responseBody = objReader.ReadToEnd();
                            Responsestring = responseBody;
                            JObject o = JObject.Parse(Responsestring.ToString());
                            // distance is read from the results object, not from the top level of
                            // the reply.
                            JObject parsed = JObject.Parse(o["results"].ToString());
                            gEWayBill_Response = JsonConvert.DeserializeObject<GetEWayBill_Response>(parsed.ToString());

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure only status and code change, so the distance returned is whatever
                // this object held at the time of the exception.
                gEWayBill_Response.status = ex.ToString();
                gEWayBill_Response.code = 1;
            }

            return gEWayBill_Response.distance;

        }
        /// <summary>
        /// Runs the same validity-extension batch as the back-date method, but reads its rows from
        /// the "Second" selection procedure. Returns the status of the last response handled, or
        /// "Error".
        /// </summary>
        public string SecondUpdateEWayBillExpDateMasterIndia()
        {
            GetEWayBill_Response gEWayBill_Response = new GetEWayBill_Response();
            try
            {
                string SpQureyJwtToken = "exec USP_GetMasterIndiaWEBAPIToken";
                DataTable dtJwtToken = GF.GetDataTableFromSP(SpQureyJwtToken);
                string SpQurey = "exec USP_GETEWAYBILLEXPDATEUPDATE_Masterindia_Second";
                DataTable dt = GF.GetDataTableFromSP(SpQurey);
                //1) EWayBillNo
                //2) DOCKNO
                //3) DOCKDT
                //4) transMode
                //5) fromPlace
                //6) fromState
                string jsontoken = dtJwtToken.Rows[0]["CodeDesc"].ToString();
                string gstno = dtJwtToken.Rows[0]["GSTNO"].ToString();
                // Index captures the row count once, and the token and GSTIN locals read above
                // stay fixed for every row.
                for (int Index = dt.Rows.Count, Loop = 0; Loop < Index; Loop++)
                {
                    String EWayBillNo = dt.Rows[Loop]["EWayBillNo"].ToString();
                    // As in the back-date run, dockno is the DOCKNO, sent as the transporter
                    // document number.
                    string dockno = dt.Rows[Loop]["DOCKNO"].ToString();
                    string vehicleNo = dt.Rows[Loop]["vehicleNo"].ToString();
                    string DOCKDT = dt.Rows[Loop]["DOCKDT"].ToString();
                    string fromPlace = dt.Rows[Loop]["fromPlace"].ToString();
                    string fromState = dt.Rows[Loop]["fromState"].ToString();
                    string transMode = dt.Rows[Loop]["transMode"].ToString();
                    string remainingDistance = dt.Rows[Loop]["remainingDistance"].ToString();
                    string Status = dt.Rows[Loop]["Status"].ToString();
                    string fromPincode = dt.Rows[Loop]["fromPincode"].ToString();
                    string consignmentStatus = dt.Rows[Loop]["consignmentStatus"].ToString();
                    string transitType = dt.Rows[Loop]["transitType"].ToString();
                    string addressLine1 = dt.Rows[Loop]["addressLine1"].ToString();
                    string addressLine2 = dt.Rows[Loop]["addressLine2"].ToString();
                    string addressLine3 = dt.Rows[Loop]["addressLine3"].ToString();
                    // Declared inside the loop, so each row starts with an empty response and
                    // body; in the back-date method these variables persist across rows.
                    string Responsestring = "";
                    string postdata = "";




                    var url = ConfigurationManager.AppSettings["EwayBillValidityExtendURL"];
                    var request = (HttpWebRequest)WebRequest.Create(url);

                    request.ContentType = "application/json";

                    request.Method = "POST";

                    HttpWebResponse response;

                    using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                    {
                        var sserlize = (new JavaScriptSerializer()).Serialize(new
                        {
                            access_token = jsontoken,
                            gstin = gstno,
                            eway_bill_number = EWayBillNo,
                            vehicle_number = vehicleNo,
                            fromPlace = fromPlace,
                            fromState = fromState,
                            remaining_distance = remainingDistance,
                            transporter_document_number = dockno,
                            transporter_document_date = DOCKDT,
                            mode_of_transport = transMode,
                            reason_of_extension = "Natural Calamity",
                            extension_remarks = "ok",
                            fromPincode = fromPincode,
                            consignmentStatus = consignmentStatus,
                            transitType = transitType,
                            addressLine1 = addressLine1,
                            addressLine2 = addressLine2,
                            addressLine3 = addressLine3

                        });

                        streamWriter.Write(sserlize);
                        // The masked body is what reaches the failure log, never the raw token.
                        postdata = MaskSecretForLog(sserlize, jsontoken);

                    }
                    response = (HttpWebResponse)request.GetResponse();



                    using (var streamReader = new StreamReader(response.GetResponseStream()))
                    {
                        Responsestring = streamReader.ReadToEnd();

                        gEWayBill_Response = JsonConvert.DeserializeObject<GetEWayBill_Response>(Responsestring.ToString());
                        // As in the back-date run, the outcome is read from results.status and
                        // compared case-sensitively with "Success".
                        if (gEWayBill_Response.results.status == "Success")
                        {
                            string ewaybillno1 = gEWayBill_Response.ewayBillNo;
                            // Success log: the docket number and bill number, plus two empty
                            // trailing arguments.
                            string SpQurey1 = "exec Usp_InsertEWAYBILL_ExpiredDate_Log '" + EscapeSqlLiteral(dockno) + "','" + EscapeSqlLiteral(EWayBillNo) + "' ,'' ,''";
                            DataTable dt1 = GF.GetDataTableFromSP(SpQurey1);
                        }
                        else
                        {
                            // Failure log: the raw response, the docket number, the masked body
                            // and '0'. dtJwtToken is reused as scratch here, which is harmless
                            // because the credentials were already copied.
                            SpQureyJwtToken = "exec Usp_InsertEWayBillAuthLog_Ver1 '" + EscapeSqlLiteral(Responsestring.ToString()) + "','" + EscapeSqlLiteral(dockno) + "','" + EscapeSqlLiteral(postdata) + "','0'";
                            dtJwtToken = GF.GetDataTableFromSP(SpQureyJwtToken);
                            gEWayBill_Response.status = "Error";
                            gEWayBill_Response.code = 0;

                        }
                    }
                }
            }

            catch (Exception e)
            {
                // The exception message is kept in statusmessage, but only the status string is
                // returned.
                gEWayBill_Response.status = "Error";
                gEWayBill_Response.statusmessage = e.Message;
                gEWayBill_Response.code = 0;
            }

            return gEWayBill_Response.status;
        }
        /// <summary>
        /// Lists the e-way bills generated against the transporter and logs each one with
        /// INSERT_GP_EWayBill_DETAILS_LOG. A configuration flag chooses between two APIs: a
        /// header-authenticated API with encrypted replies, or the per-state token API. Returns a
        /// status, or the full exception text on failure.
        /// </summary>
        public string GETAPIToGetEWayBillsGeneratedAgainstTransporter(string generated_date, string state_code)
        {
            // gEWayBill_Response holds the listed records and supplies the return value;
            // gEWayBillResponse is not read afterwards.
            GetEWayBill_Response1 gEWayBill_Response = new GetEWayBill_Response1();
            GetEWayBill_Response gEWayBillResponse = new GetEWayBill_Response();
            try
            {
                var Responsestring = "";
                var apiLogUrl = "";
                // Only the exact string "true" selects the new API, so "True" or any other value
                // takes the per-state branch. A missing key throws on ToString and the method
                // returns the exception text.
                string isnewapi = ConfigurationManager.AppSettings["IsEwayBillNewAPI"].ToString();
                if (isnewapi == "true")
                {
                    string SpEwayToken = "exec USP_GetEwayAPIToken";
                    DataTable dtEwayToken = GF.GetDataTableFromSP(SpEwayToken);
                    // The token rows are mapped into objects, and the GSTIN, auth token and
                    // session key are picked by CodeId. If a CodeId is absent, FirstOrDefault
                    // gives null.
                    var EwayBillsTokenData = DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dtEwayToken);

                    // This assignment changes the process-wide protocol setting for connections
                    // opened afterward, not only for this request.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The date goes into the path query as passed in; this branch issues a single
                    // request for the given date.
                    var url = ConfigurationManager.AppSettings["EwayAPIUrl"].ToString()
                               + "/ewayapi/GetEwayBillsForTransporter?date=" + generated_date;
                    apiLogUrl = url;
                    var request = (HttpWebRequest)WebRequest.Create(url);

                    request.Method = "GET";
                    request.KeepAlive = true;
                    request.AllowAutoRedirect = false;
                    request.Accept = "*/*";
                    request.ContentType = "application/json";
                    // Authentication travels in headers: the client id and secret from
                    // configuration, plus the GSTIN and auth token from the token rows.
                    request.Headers.Add("client-id", ConfigurationManager.AppSettings["EwayBillClientId"].ToString());
                    request.Headers.Add("client-secret", ConfigurationManager.AppSettings["EwayBillClientSecret"].ToString());
                    request.Headers.Add("gstin", EwayBillsTokenData.Where(x => x.CodeId == "gst").Select(x => x.CodeDesc).FirstOrDefault());
                    request.Headers.Add("authtoken", EwayBillsTokenData.Where(x => x.CodeId == "token").Select(x => x.CodeDesc).FirstOrDefault());

                    using (var httpResponse = request.GetResponse())
                    {
                    var result = new StreamReader(httpResponse.GetResponseStream()).ReadToEnd();
                    var serializer = new JavaScriptSerializer();
                    var data = serializer.Deserialize<EwayBillApiResponseForGet>(result);

                    // A status of "1" means data is present; any other value is treated as an
                    // error reply carrying a base64 error payload.
                    if (data.status == "1")
                    {
                        // Decryption happens in two stages. First rek is decrypted with the stored
                        // base64 session key, which yields a base64 key. That key then decrypts
                        // data.
                        var keydecrypted = DecryptBySymmerticKey(data.rek, Convert.FromBase64String(EwayBillsTokenData.Where(x => x.CodeId == "sekKey").Select(x => x.CodeDesc).FirstOrDefault()));
                        var rspdecrypted = DecryptBySymmerticKey(data.data, Convert.FromBase64String(keydecrypted));

                        // The decrypted payload is itself base64; decoding it gives UTF-8 JSON, a
                        // list of bills.
                        byte[] bytes = Convert.FromBase64String(rspdecrypted);
                        Responsestring = Encoding.UTF8.GetString(bytes);

                        var EwaybillData = JsonConvert.DeserializeObject<List<EwayBillsForTransporter>>(Responsestring);


                        foreach (var s1 in EwaybillData)
                        {
                            // Records with a null or empty bill number are skipped. Status becomes
                            // "success" only if at least one record was logged; otherwise the
                            // fresh object's status is returned.
                            if (s1.ewbNo != null && s1.ewbNo != "")
                            {
                                // Ten arguments in a fixed order, the same order the per-state
                                // branch uses. The pin and state codes are converted with ToString
                                // before escaping.
                                string SpQurey = "exec INSERT_GP_EWayBill_DETAILS_LOG '" + EscapeSqlLiteral(s1.ewbNo) + "','" + EscapeSqlLiteral(s1.ewbDate) + "','" + EscapeSqlLiteral(s1.status) + "','" + EscapeSqlLiteral(s1.genGstin) + "','" + EscapeSqlLiteral(s1.docNo) + "','" + EscapeSqlLiteral(s1.docDate) + "','" + EscapeSqlLiteral(s1.delPinCode.ToString()) + "','" + EscapeSqlLiteral(s1.delStateCode.ToString()) + "','" + EscapeSqlLiteral(s1.delPlace) + "','" + EscapeSqlLiteral(s1.validUpto) + "'";
                                DataTable dt = GF.GetDataTableFromSP(SpQurey);
                                gEWayBill_Response.status = "success";
                            }

                        }
                    }
                    else
                    {
                        // The error field is base64 JSON; its errorCodes value is logged both as
                        // the response and as the message, together with the request URL.
                        byte[] data1 = Convert.FromBase64String(data.error);
                        string decodedString = Encoding.UTF8.GetString(data1);
                        var Errordata = serializer.Deserialize<Error>(decodedString);
                        Responsestring = Errordata.errorCodes;
                        string SpQurey = "exec Usp_InsertEWayBillListErrorDetails '" + EscapeSqlLiteral(Responsestring) + "','" + EscapeSqlLiteral(Responsestring) + "','" + EscapeSqlLiteral(apiLogUrl) + "','StateWise'";
                        DataTable dt = GF.GetDataTableFromSP(SpQurey);
                    }
                    }
                }
                else
                {
                    // The per-state branch: one GET per row of the state table, each using that
                    // row's gstStateCode and DateTimes as the state and date.
                    string SpQureyEWay = "exec GET_GST_STATE_CODE_FOREWAYBILL";
                    DataTable dtEWay = GF.GetDataTableFromSP(SpQureyEWay);

                    string SpQureyJwtToken = "exec USP_GetMasterIndiaWEBAPIToken";
                    DataTable dtJwtToken = GF.GetDataTableFromSP(SpQureyJwtToken);

                    string jsontoken = dtJwtToken.Rows[0]["CodeDesc"].ToString();
                    string gstno = dtJwtToken.Rows[0]["GSTNO"].ToString();
                    // An empty state table sends no request, and the fresh object's status is
                    // returned.
                    if (dtEWay.Rows.Count > 0)
                    {
                        for (int Index = 0; dtEWay.Rows.Count > Index; Index++)
                        {
                            string url = ConfigurationManager.AppSettings["EwayBillDataURL"] + "?access_token=" + jsontoken + "&action=GetEwayBillsForTransporterByState&gstin=" + gstno + "&state_code=" + dtEWay.Rows[Index]["gstStateCode"].ToString() + "&generated_date=" + dtEWay.Rows[Index]["DateTimes"].ToString() + "";
                            // The URL carries the token, so the copy kept for error logs has the
                            // token replaced by "***".
                            apiLogUrl = MaskSecretForLog(url, jsontoken);
                            WebRequest request = WebRequest.Create(url);
                            request.ContentLength = 0;
                            request.Method = "GET";
                            request.ContentType = "application/json";
                            // A WebException from any state's request jumps to the catch, so the
                            // states after it are not queried.
                            using (WebResponse response = request.GetResponse())
                            {
                                using (Stream strReader = response.GetResponseStream())
                                {
                                    using (StreamReader objReader = new StreamReader(strReader))
                                    {
                                        string responseBody = objReader.ReadToEnd();
                                        Responsestring = responseBody;
                                        JObject o = JObject.Parse(Responsestring.ToString());
                                        // Reads results.status directly; a reply without results
                                        // throws a NullReferenceException, which is caught below.
                                        string message = o["results"]["status"].ToString();

                                        if (message == "Success")
                                        {
                                            // On success, results.message holds an array with one
                                            // object per bill.
                                            JArray parsed = JArray.Parse(o["results"]["message"].ToString());
                                            int j = parsed.Count;
                                            for (int i = 0; j > i; i++)
                                            {


                                                // Each record replaces gEWayBill_Response, so the
                                                // returned status reflects the last record
                                                // deserialized in the last state queried.
                                                gEWayBill_Response = JsonConvert.DeserializeObject<GetEWayBill_Response1>((parsed[i]).ToString());
                                                if (gEWayBill_Response.eway_bill_number != null && gEWayBill_Response.eway_bill_number != "")
                                                {
                                                    string ewaybillno = gEWayBill_Response.eway_bill_number;
                                                    // ewaybill_date and doc_date are passed in that
                                                    // order, matching the new-API call, which sends
                                                    // ewbDate second and docDate sixth.
                                                    string ewaybill_date = gEWayBill_Response.eway_bill_date;
                                                    string status = gEWayBill_Response.eway_bill_status;
                                                    string gstin = gEWayBill_Response.gstin_of_generator;
                                                    string doc_no = gEWayBill_Response.document_number;
                                                    string doc_date = gEWayBill_Response.document_date;
                                                    string pincode = gEWayBill_Response.pincode_of_delivery;
                                                    string state_code1 = gEWayBill_Response.state_name_of_delivery;
                                                    string place_of_delivery = gEWayBill_Response.place_of_delivery;
                                                    string validUpto = gEWayBill_Response.eway_bill_valid_date;

                                                    // Same procedure and argument order as the new-API
                                                    // branch, with the delivery state name in the
                                                    // state-code position.
                                                    string SpQurey = "exec INSERT_GP_EWayBill_DETAILS_LOG '" + EscapeSqlLiteral(ewaybillno) + "','" + EscapeSqlLiteral(ewaybill_date) + "','" + EscapeSqlLiteral(status) + "','" + EscapeSqlLiteral(gstin) + "','" + EscapeSqlLiteral(doc_no) + "','" + EscapeSqlLiteral(doc_date) + "','" + EscapeSqlLiteral(pincode) + "','" + EscapeSqlLiteral(state_code1) + "','" + EscapeSqlLiteral(place_of_delivery) + "','" + EscapeSqlLiteral(validUpto) + "'";
                                                    DataTable dt = GF.GetDataTableFromSP(SpQurey);
                                                    gEWayBill_Response.status = "success";
                                                }

                                            }
                                        }
                                        else
                                        {
                                            // A non-success reply is logged whole, with its status
                                            // text and the masked URL, tagged 'StateWise'.
                                            string SpQurey = "exec Usp_InsertEWayBillListJsonDetails '" + EscapeSqlLiteral(o.ToString()) + "','" + EscapeSqlLiteral(message) + "','" + EscapeSqlLiteral(apiLogUrl) + "','StateWise'";
                                            DataTable dt = GF.GetDataTableFromSP(SpQurey);


                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Returns the full exception text, stack trace included, as the status instead of
                // "Error".
                gEWayBill_Response.status = ex.ToString();
                gEWayBill_Response.code = 0;
            }

            return gEWayBill_Response.status;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted T-SQL literal; for example
        /// O'Neil becomes O''Neil. Null stays null, and concatenating null in C# adds nothing, so
        /// the argument becomes ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Replaces every occurrence of secret in text with "***". Null or empty text is returned
        /// as is. A null or empty secret also returns the text unchanged, because string.Replace
        /// throws on a null or empty search value.
        /// </summary>
        private static string MaskSecretForLog(string text, string secret)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(secret))
                return text;
            return text.Replace(secret, "***");
        }
    }
}
