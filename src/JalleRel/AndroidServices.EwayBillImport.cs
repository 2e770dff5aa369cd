/*
 * Pulls e-way bill records from remote HTTP APIs and stores them through stored procedures, making
 * one request for each row that a listing procedure returns. GETAPIToGetEWayBillsList searches by
 * document number and date. GETAPIToGetEWayBillsData and TempGETAPIToGetEWayBillsData fetch each
 * bill by its number, and the IsEwayBillNewAPI setting chooses between two APIs. Each good record
 * is flattened into 27 quoted positional arguments for an insert procedure, and a failed response
 * goes to a logging procedure instead. Text values pass through EscapeSqlText before they are
 * placed inside single quotes, and every method returns a status string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
namespace JalleRel
{
    public partial class AndroidServices : IAndroidServices
    {
        /// <summary>
        /// For every document row from GET_EWayBill_DOCUMENT_DETAILS, asks the list API for the
        /// bills matching that document number and date, and inserts each bill that has a number.
        /// Rows are handled one after another. The first exception that escapes stops the run, so
        /// rows after a failing request are not tried, and the returned text then holds the
        /// exception instead of a status.
        /// </summary>
        public string GETAPIToGetEWayBillsList()
        {
            // stDataObj is replaced by every deserialized message item, so the return value
            // reflects the last item handled, not the whole run. For example, with item A inserted
            // and then item B lacking a bill number, the result is B's own status field, not
            // "success".
            TorbeTra.ViewModels.GetEWayBill_Response1 stDataObj = new TorbeTra.ViewModels.GetEWayBill_Response1();
            TorbeTra.ViewModels.GetEWayBill_Response objcheckToken = new TorbeTra.ViewModels.GetEWayBill_Response();
            try
            {
                // The token and GSTIN are read once, before the loop, and reused for every
                // document row, so a value that changes in the database during a run is not picked
                // up.
                string strQry = "exec USP_GetMasterIndiaWEBAPIToken";
                DataTable dt = GF.GetDataTableFromSP(strQry);
                // Only the first row is read. If the procedure returns no rows, Rows[0] throws,
                // and the outer catch returns the exception text before any request is made.
                string AcessToken = dt.Rows[0]["CodeDesc"].ToString();
                string GSTIN = dt.Rows[0]["GSTNO"].ToString();


                // Each row must have document_number and document_date columns. An empty result
                // skips the loop and leaves the status as the new object holds it.
                string strQry1 = "exec GET_EWayBill_DOCUMENT_DETAILS";
                DataTable dt2 = GF.GetDataTableFromSP(strQry1);
                if (dt2.Rows.Count > 0)
                {
                    for (int i = 0; dt2.Rows.Count > i; i++)
                    {
                        string json = "";
                        string url = "";
                        // Values are joined as they are, without URL encoding, so they must not
                        // contain characters such as & or #. For token T, GSTIN G, document D1 and
                        // date DD the query ends in
                        // ?access_token=T&action=GetEwayBillsForTransporterByState&gstin=G&document_number=D1&document_date=DD&generate_status=1&page=1&limit=20.
                        // Only page 1 with limit 20 is ever requested.
                        url = System.Configuration.ConfigurationManager.AppSettings["EwayBillListURL"] + "?access_token=" + AcessToken + "&action=GetEwayBillsForTransporterByState&gstin=" + GSTIN + "&document_number=" + dt2.Rows[i]["document_number"].ToString() + "&document_date=" + dt2.Rows[i]["document_date"].ToString() + "&generate_status=" + 1 + "&page=1&limit=20";
                        string L_result = url;
                        // A bodyless GET. ContentLength is zero, and the content type header goes
                        // out with no payload.
                        System.Net.WebRequest request = System.Net.WebRequest.Create(url);
                        request.ContentLength = 0;
                        request.Method = "GET";
                        request.ContentType = "application/json";
                        // GetResponse throws on an HTTP error status or a network failure. That
                        // exception reaches the outer catch and ends the whole run, so later
                        // document rows get no request.
                        using (System.Net.WebResponse response = request.GetResponse())
                        {
                            using (System.IO.Stream file = response.GetResponseStream())
                            using (System.IO.StreamReader reader = new System.IO.StreamReader(file))
                            {
                                string Responsedata = reader.ReadToEnd();
                                json = Responsedata;
                                // The body must be a JSON object with a results node. If results
                                // is missing, the indexer yields null, the chained ["status"] then
                                // throws, and the run ends.
                                Newtonsoft.Json.Linq.JObject job = Newtonsoft.Json.Linq.JObject.Parse(json.ToString());
                                string Status = job["results"]["status"].ToString();
                                // The comparison is exact and case-sensitive, so "success" or
                                // "SUCCESS" falls through to the logging branch.
                                if (Status == "Success")
                                {
                                    // Here results.message must be a JSON array. It is turned back
                                    // into text and reparsed, and each element is deserialized on
                                    // its own.
                                    Newtonsoft.Json.Linq.JArray Finaldata = Newtonsoft.Json.Linq.JArray.Parse(job["results"]["message"].ToString());
                                    for (int j = 0; Finaldata.Count > j; j++)
                                    {
                                        // Each element becomes a fresh object, so fields missing
                                        // from that element take the type's defaults rather than
                                        // values from the previous item.
                                        stDataObj = Newtonsoft.Json.JsonConvert.DeserializeObject<TorbeTra.ViewModels.GetEWayBill_Response1>(Finaldata[j].ToString());

                                        // Items with a null or empty eway_bill_number are skipped
                                        // without any logging, and stDataObj still points at them.
                                        if (stDataObj.eway_bill_number != null && stDataObj.eway_bill_number != "")
                                        {

                                            // The fields are copied into locals in the same order
                                            // the insert procedure takes its arguments, which
                                            // keeps the query below easy to check against that
                                            // order.
                                            string eway_bill_typess = stDataObj.eway_bill_type;
                                            string eway_bill_numberss = stDataObj.eway_bill_number;
                                            string eway_bill_datess = stDataObj.eway_bill_date;
                                            string eway_bill_valid_dateess = stDataObj.eway_bill_valid_date;
                                            string supply_typess = stDataObj.supply_type;
                                            string sub_supply_typess = stDataObj.sub_supply_type;
                                            string document_typess = stDataObj.document_type;
                                            string document_numberss = stDataObj.document_number;
                                            string document_datess = stDataObj.document_date;
                                            string gstin_of_consignorss = stDataObj.gstin_of_consignor;
                                            string legal_name_of_consignorss = stDataObj.legal_name_of_consignor;
                                            string address1_of_consignorss = stDataObj.address1_of_consignor;
                                            string address2_of_consignorss = stDataObj.address2_of_consignor;
                                            string place_of_consignorss = stDataObj.place_of_consignor;
                                            string pincode_of_consignorss = stDataObj.pincode_of_consignor;
                                            string state_of_consignorss = stDataObj.state_of_consignor;
                                            string place_of_consigneess = stDataObj.place_of_consignee;
                                            string state_of_supplyss = stDataObj.state_of_supply;
                                            string pincode_of_consigneess = stDataObj.pincode_of_consignee;
                                            // The two decimal amounts are written with ToString,
                                            // which uses the current thread culture. They are not
                                            // passed through EscapeSqlText, since a decimal cannot
                                            // contain a quote.
                                            decimal taxable_amountss = stDataObj.taxable_amount;
                                            decimal total_invoice_valuess = stDataObj.total_invoice_value;
                                            string cess_amountss = stDataObj.cess_amount;
                                            string transporter_document_numberss = stDataObj.transporter_document_number;
                                            string transportation_modess = stDataObj.transportation_mode;
                                            string transporter_document_datess = stDataObj.transporter_document_date;
                                            string transportation_distancess = stDataObj.transportation_distance;
                                            string vehicle_numberess = stDataObj.vehicle_number;

                                            // Builds a call with 27 quoted positional arguments.
                                            // Nothing names the parameters, so the order must
                                            // match the procedure's parameter list exactly. A null
                                            // text value comes back from EscapeSqlText as null,
                                            // which concatenation turns into an empty literal ''.
                                            string strQryTemp = "exec INSERT_Generation_EWayBill_DETAILS '" + EscapeSqlText(eway_bill_typess) + "'," +
                                                "'" + EscapeSqlText(eway_bill_numberss) + "'," +
                                                "'" + EscapeSqlText(eway_bill_datess) + "'," +
                                                "'" + EscapeSqlText(eway_bill_valid_dateess) + "'," +
                                                "'" + EscapeSqlText(supply_typess) + "'," +
                                                "'" + EscapeSqlText(sub_supply_typess) + "'," +
                                                "'" + EscapeSqlText(document_typess) + "'," +
                                                "'" + EscapeSqlText(document_numberss) + "'," +
                                                "'" + EscapeSqlText(document_datess) + "'," +
                                                "'" + EscapeSqlText(gstin_of_consignorss) + "'," +
                                                "'" + EscapeSqlText(legal_name_of_consignorss) + "'," +
                                                "'" + EscapeSqlText(address1_of_consignorss) + "'," +
                                                "'" + EscapeSqlText(address2_of_consignorss) + "'," +
                                                "'" + EscapeSqlText(place_of_consignorss) + "'," +
                                                "'" + EscapeSqlText(pincode_of_consignorss) + "'," +
                                                "'" + EscapeSqlText(state_of_consignorss) + "'," +
                                                "'" + EscapeSqlText(place_of_consigneess) + "'," +
                                                "'" + EscapeSqlText(state_of_supplyss) + "'," +
                                                "'" + EscapeSqlText(pincode_of_consigneess) + "'," +
                                                "'" + taxable_amountss.ToString() + "'," +
                                                "'" + EscapeSqlText(cess_amountss) + "'," +
                                                "'" + EscapeSqlText(transporter_document_numberss) + "'," +
                                                "'" + EscapeSqlText(transportation_modess) + "'," +
                                                "'" + EscapeSqlText(transporter_document_datess) + "'," +
                                                "'" + EscapeSqlText(transportation_distancess) + "'," +
                                                "'" + EscapeSqlText(vehicle_numberess) + "'," +
                                                "'" + total_invoice_valuess.ToString() + "'";
                                            // The returned table is not inspected. Only the call
                                            // itself matters here.
                                            DataTable Tempdt = GF.GetDataTableFromSP(strQryTemp);
                                            // This is set only after the insert call returns. An
                                            // exception there skips this line and goes to the
                                            // outer catch, which stops the run.
                                            stDataObj.status = "success";
                                        }
                                    }

                                }
                                else
                                {
                                    // Any status other than Success stores the whole response
                                    // JSON, the status and the request URL, tagged 'BillDetails'.
                                    // The method's status is not changed, so a failed lookup does
                                    // not show in the return value.
                                    strQry = "exec Usp_InsertEWayBillListJsonDetails '" + EscapeSqlText(job.ToString()) + "','" + EscapeSqlText(Status) + "','" + EscapeSqlText(url) + "','BillDetails'";
                                    dt = GF.GetDataTableFromSP(strQry);
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from the database, the network or JSON parsing, stops the
                // remaining rows. Its full text, including the stack trace, becomes the return
                // value, and code is set to 0.
                stDataObj.status = ex.ToString();
                stDataObj.code = 0;
            }
            // With no rows or no inserted bills, this returns whatever status the held object
            // carries: the new object's starting value, or the value the last deserialized item
            // supplied.
            return stDataObj.status;
        }



        /// <summary>
        /// Fetches full details for every bill number listed by GET_EWayBill_DOCUMENT_DETAILS and
        /// inserts them. IsEwayBillNewAPI is compared case-sensitively with "true". That value
        /// selects the header-authenticated API, whose payload comes back encrypted. Any other
        /// value, including "True", selects the query-token API, whose message is plain JSON.
        /// </summary>
        public string GETAPIToGetEWayBillsData()
        {
            // On the first path stDataObj is never replaced, so once one insert succeeds the
            // return stays "success" for the rest of the run. On the second path it is replaced
            // for every row, as in the list method.
            TorbeTra.ViewModels.GetEWayBill_Response1 stDataObj = new TorbeTra.ViewModels.GetEWayBill_Response1();
            try
            {
                // If the setting is missing, the indexer returns null and ToString throws. The
                // method then returns exception text without reading any rows or calling any API.
                string IsNewAPI = System.Configuration.ConfigurationManager.AppSettings["IsEwayBillNewAPI"].ToString();
                // This is the same listing procedure the list method uses, but only its
                // eway_bill_number column is read here.
                string strQry = "exec GET_EWayBill_DOCUMENT_DETAILS";
                DataTable dt2 = GF.GetDataTableFromSP(strQry);
                DataTable dt = new DataTable();
                string Responsedata = "";
                string url = "";
                if (IsNewAPI == "true")
                {
                    if (dt2.Rows.Count > 0)
                    {
                        for (int i = 0; dt2.Rows.Count > i; i++)
                        {
                              // SecurityProtocol is a process-wide setting of ServicePointManager.
                              // Assigning it here also affects later requests anywhere in the same
                              // process, including those made by the other methods. It is set
                              // again for every row, before the request is created.
                              System.Net.ServicePointManager.SecurityProtocol =
                                                 System.Net.SecurityProtocolType.Tls
                                                 | System.Net.SecurityProtocolType.Tls11
                                                 | System.Net.SecurityProtocolType.Tls12;
                            // The bill number goes into the query string without encoding. A fixed
                            // path starting with a slash is appended to EwayAPIUrl, so that
                            // setting is expected to have no trailing slash.
                            url = System.Configuration.ConfigurationManager.AppSettings["EwayAPIUrl"].ToString()+"/ewayapi/GetEwayBill?ewbNo=" + dt2.Rows[i]["eway_bill_number"].ToString();
                            var request = (HttpWebRequest)WebRequest.Create(url);
                            // The token procedure runs once per bill, so each request uses the
                            // values stored at that moment. Its rows are mapped by CodeId, and the
                            // rows gst, token and sekKey are read from them below.
                            string sQry = "exec USP_GetEwayAPIToken";
                            DataTable dt3 = GF.GetDataTableFromSP(sQry);
                            // CreateListFromTable maps each row onto Lannedor_Master_General. Only
                            // its CodeId and CodeDesc are used in this method.
                            List<JalleRel.Models.Lannedor_Master_General> objGeneral = TorbeTra.Classes.DataRowToObject.CreateListFromTable<JalleRel.Models.Lannedor_Master_General>(dt3);
                            request.Method = "GET";
                            request.KeepAlive = true;
                            // Redirects are not followed. KeepAlive lets consecutive bills reuse a
                            // connection to the same host.
                            request.AllowAutoRedirect = false;
                            request.Accept = "*/*";
                            request.ContentType = "application/json";
                            // client-id and client-secret come from configuration. gstin and
                            // authtoken come from the procedure rows whose CodeId is gst and
                            // token, and FirstOrDefault gives null when such a row is absent.
                            request.Headers.Add("client-id", System.Configuration.ConfigurationManager.AppSettings["EwayBillClientId"].ToString());
                            request.Headers.Add("client-secret", System.Configuration.ConfigurationManager.AppSettings["EwayBillClientSecret"].ToString());
                            request.Headers.Add("gstin", objGeneral.Where(x => x.CodeId == "gst").Select(x => x.CodeDesc).FirstOrDefault());
                            request.Headers.Add("authtoken", objGeneral.Where(x => x.CodeId == "token").Select(x => x.CodeDesc).FirstOrDefault());
                            // An HTTP error status or a network failure throws from GetResponse
                            // and ends the whole run through the outer catch, even though insert
                            // errors below are caught.
                            using (var response = request.GetResponse())
                            {
                            var responseString = new StreamReader(response.GetResponseStream()).ReadToEnd();
                            JavaScriptSerializer serializer = new JavaScriptSerializer();
                            string Decriptresultdata = "";
                            // JavaScriptSerializer maps the response envelope and throws on a body
                            // that is not JSON. The envelope's status is compared as the string
                            // "1", and anything else, including a missing status, goes to the
                            // error branch.
                            TorbeTra.ViewModels.EwayBillApiResponseForGet myDeserializedClass = serializer.Deserialize<TorbeTra.ViewModels.EwayBillApiResponseForGet>(responseString);
                            if (myDeserializedClass.status == "1")
                            {
                                // The payload is unwrapped in two stages. First, the stored sekKey
                                // is Base64-decoded into key bytes and passed to
                                // DecryptBySymmerticKey with rek. That result is itself Base64 and
                                // is decoded into the key for data. The second call's output is
                                // Base64 again, and its bytes are read as UTF-8 JSON. The order
                                // cannot change, because the key for data exists only after rek is
                                // processed.
                                string Decriptresultdata1 = DecryptBySymmerticKey(myDeserializedClass.rek, Convert.FromBase64String(objGeneral.Where(x => x.CodeId == "sekKey").Select(x => x.CodeDesc).FirstOrDefault()));
                                string Decriptresultdata2 = DecryptBySymmerticKey(myDeserializedClass.data, Convert.FromBase64String(Decriptresultdata1));
                                byte[] data = Convert.FromBase64String(Decriptresultdata2);
                                Decriptresultdata = System.Text.Encoding.UTF8.GetString(data);
                                TorbeTra.ViewModels.EwayBillDetails eway_bill = serializer.Deserialize<TorbeTra.ViewModels.EwayBillDetails>(Decriptresultdata);
                                // A zero, negative or absent ewbNo skips the insert without
                                // logging. The status is left as it was.
                                if (eway_bill.ewbNo > 0)
                                {
                                    // This API gives no bill type, transporter document, mode,
                                    // date or vehicle, so those arguments are sent as empty
                                    // strings. Numeric fields are turned into text with
                                    // Convert.ToString.
                                    string eway_bill_typess = "";
                                    string eway_bill_numberss = Convert.ToString(eway_bill.ewbNo);
                                    string eway_bill_datess = eway_bill.ewayBillDate;
                                    string eway_bill_valid_dateess = eway_bill.validUpto;
                                    string supply_typess = eway_bill.supplyType;
                                    string sub_supply_typess = eway_bill.subSupplyType;
                                    string document_typess = eway_bill.docType;
                                    string document_numberss = eway_bill.docNo;
                                    string document_datess = eway_bill.docDate;
                                    string gstin_of_consignorss = eway_bill.fromGstin;
                                    string legal_name_of_consignorss = eway_bill.fromTrdName;
                                    // Both address lines are escaped here and then placed in the
                                    // query without further escaping. Escaping them again would
                                    // double every quote twice, turning O'Neil into O''''Neil.
                                    string address1_of_consignorss = EscapeSqlText(eway_bill.fromAddr1); ;
                                    string address2_of_consignorss = EscapeSqlText(eway_bill.fromAddr2); ;
                                    string place_of_consignorss = eway_bill.fromPlace;                                    
                                    string pincode_of_consignorss = Convert.ToString(eway_bill.fromPincode);
                                    string state_of_consignorss = Convert.ToString(eway_bill.fromStateCode);
                                    string place_of_consigneess = eway_bill.toPlace;
                                    string state_of_supplyss = Convert.ToString(eway_bill.toStateCode);
                                    string pincode_of_consigneess =Convert.ToString(eway_bill.toPincode);
                                    // totalValue fills the taxable amount argument, and
                                    // totInvValue fills the total invoice value argument.
                                    decimal taxable_amountss = eway_bill.totalValue;
                                    decimal total_invoice_valuess = eway_bill.totInvValue;
                                    string cess_amountss =Convert.ToString(eway_bill.cessValue);
                                    string transporter_document_numberss = "";
                                    string transportation_modess = "";
                                    string transporter_document_datess = "";
                                    string transportation_distancess = Convert.ToString(eway_bill.actualDist);
                                    string vehicle_numberess = "";

                                    // An exception from the insert is caught and ignored. The loop
                                    // moves on to the next bill, and status keeps its earlier
                                    // value. In the list method, by contrast, an insert failure
                                    // ends the run.
                                    try
                                    {
                                        // The 27 arguments follow the same order as in the list
                                        // method. The legal name is escaped inside the query, and
                                        // the addresses were already escaped above.
                                        sQry = "exec INSERT_Generation_EWayBill_DETAILS '" + EscapeSqlText(eway_bill_typess) + "'," +
                                        "'" + EscapeSqlText(eway_bill_numberss) + "'," +
                                        "'" + EscapeSqlText(eway_bill_datess) + "'," +
                                        "'" + EscapeSqlText(eway_bill_valid_dateess) + "'," +
                                        "'" + EscapeSqlText(supply_typess) + "'," +
                                        "'" + EscapeSqlText(sub_supply_typess) + "'," +
                                        "'" + EscapeSqlText(document_typess) + "'," +
                                        "'" + EscapeSqlText(document_numberss) + "'," +
                                        "'" + EscapeSqlText(document_datess) + "'," +
                                        "'" + EscapeSqlText(gstin_of_consignorss) + "'," +
                                        "'" + EscapeSqlText(legal_name_of_consignorss) + "'," +
                                        "'" + address1_of_consignorss + "'," +
                                        "'" + address2_of_consignorss + "'," +
                                        "'" + EscapeSqlText(place_of_consignorss) + "'," +
                                        "'" + EscapeSqlText(pincode_of_consignorss) + "'," +
                                        "'" + EscapeSqlText(state_of_consignorss) + "'," +
                                        "'" + EscapeSqlText(place_of_consigneess) + "'," +
                                        "'" + EscapeSqlText(state_of_supplyss) + "'," +
                                        "'" + EscapeSqlText(pincode_of_consigneess) + "'," +
                                        "'" + taxable_amountss.ToString() + "'," +
                                        "'" + EscapeSqlText(cess_amountss) + "'," +
                                        "'" + EscapeSqlText(transporter_document_numberss) + "'," +
                                        "'" + EscapeSqlText(transportation_modess) + "'," +
                                        "'" + EscapeSqlText(transporter_document_datess) + "'," +
                                        "'" + EscapeSqlText(transportation_distancess) + "'," +
                                        "'" + EscapeSqlText(vehicle_numberess) + "'," +
                                        "'" + total_invoice_valuess.ToString() + "'";
                                        DataTable Tempdt = GF.GetDataTableFromSP(sQry);
                                        stDataObj.status = "success";
                                    }
                                    catch (Exception exs)
                                    {

                                    }
                                }
                            }
                            else
                            {
                                // On failure the error field holds Base64 text. It is decoded as
                                // UTF-8 and deserialized into Error, and its errorCodes text
                                // replaces responseString. If error is missing, FromBase64String
                                // throws and the run ends.
                                byte[] data = Convert.FromBase64String(myDeserializedClass.error);
                                string decodedString = System.Text.Encoding.UTF8.GetString(data);
                                Error Erroeinfo = serializer.Deserialize<Error>(decodedString);
                                responseString = Erroeinfo.errorCodes;
                                // Logs the error codes, the envelope status and the request URL
                                // under the 'BillDetails' tag through the _New procedure. status
                                // is not changed.
                                strQry = "exec Usp_InsertEWayBillListJsonDetails_New'" + EscapeSqlText(responseString.ToString()) + "','" + EscapeSqlText(myDeserializedClass.status) + "','" + EscapeSqlText(url) + "','BillDetails'";
                                dt = GF.GetDataTableFromSP(strQry);
                            }
                            }
                        }
                    }
                }
                else
                {
                    // On this path the token is read before the bill rows are checked. An empty
                    // token result therefore throws at Rows[0] even when there are no bills to
                    // process.
                    strQry = "exec USP_GetMasterIndiaWEBAPIToken";
                    dt = GF.GetDataTableFromSP(strQry);
                    string AcessToken = dt.Rows[0]["CodeDesc"].ToString();
                    string GSTIN = dt.Rows[0]["GSTNO"].ToString();
                    if (dt2.Rows.Count > 0)
                    {
                      
                        for (int i = 0; dt2.Rows.Count > i; i++)
                        {
                            string json = "";
                            // One bill per request, joined without encoding. For token T, GSTIN G
                            // and bill N the query ends in
                            // ?access_token=T&action=GetEwayBill&gstin=G&eway_bill_number=N.
                            url = System.Configuration.ConfigurationManager.AppSettings["EwayBillDataURL"] + "?access_token=" + AcessToken + "&action=GetEwayBill&gstin=" + GSTIN + "&eway_bill_number=" + dt2.Rows[i]["eway_bill_number"].ToString();
                            string L_result = url;
                            System.Net.WebRequest request = System.Net.WebRequest.Create(url);
                            request.ContentLength = 0;
                            request.Method = "GET";
                            request.ContentType = "application/json";
                            using (System.Net.WebResponse response = request.GetResponse())
                            {
                                using (System.IO.Stream file = response.GetResponseStream())
                                using (System.IO.StreamReader reader = new System.IO.StreamReader(file))
                                {
                                    Responsedata = reader.ReadToEnd();
                                    json = Responsedata;
                                    Newtonsoft.Json.Linq.JObject job = Newtonsoft.Json.Linq.JObject.Parse(json.ToString());
                                    string Status = job["results"]["status"].ToString();
                                    // As in the list method, the match with "Success" is
                                    // case-sensitive, and any other value is logged rather than
                                    // inserted.
                                    if (Status == "Success")
                                    {
                                        // Here results.message holds a single bill object, not an
                                        // array, so it is kept as text and deserialized once.
                                        string Finaldata = job["results"]["message"].ToString();
                                        // len is fixed at 1, so the loop body runs exactly once
                                        // per response.
                                        int len = 1;

                                        for (int j = 0; len > j; j++)
                                        {
                                            // This replaces stDataObj, so until an insert sets
                                            // "success", its status is whatever the message JSON
                                            // supplied.
                                            stDataObj = Newtonsoft.Json.JsonConvert.DeserializeObject<TorbeTra.ViewModels.GetEWayBill_Response1>(Finaldata.ToString());

                                            if (stDataObj.eway_bill_number != null && stDataObj.eway_bill_number != "")
                                            {

                                                string eway_bill_typess = stDataObj.eway_bill_type;
                                                string eway_bill_numberss = stDataObj.eway_bill_number;
                                                string eway_bill_datess = stDataObj.eway_bill_date;
                                                string eway_bill_valid_dateess = stDataObj.eway_bill_valid_date;
                                                string supply_typess = stDataObj.supply_type;
                                                string sub_supply_typess = stDataObj.sub_supply_type;
                                                string document_typess = stDataObj.document_type;
                                                string document_numberss = stDataObj.document_number;
                                                string document_datess = stDataObj.document_date;
                                                string gstin_of_consignorss = stDataObj.gstin_of_consignor;
                                                // The legal name and both address lines are escaped
                                                // at assignment and inserted as they are below. The
                                                // other text fields are escaped inside the query, so
                                                // each value is escaped exactly once.
                                                string legal_name_of_consignorss = EscapeSqlText(stDataObj.legal_name_of_consignor); ;
                                                string address1_of_consignorss = EscapeSqlText(stDataObj.address1_of_consignor); ;
                                                string address2_of_consignorss = EscapeSqlText(stDataObj.address2_of_consignor);                                             
                                                string place_of_consignorss = stDataObj.place_of_consignor;
                                                string pincode_of_consignorss = stDataObj.pincode_of_consignor;
                                                string state_of_consignorss = stDataObj.state_of_consignor;
                                                string place_of_consigneess = stDataObj.place_of_consignee;
                                                string state_of_supplyss = stDataObj.state_of_supply;
                                                string pincode_of_consigneess = stDataObj.pincode_of_consignee;
                                                decimal taxable_amountss = stDataObj.taxable_amount;
                                                decimal total_invoice_valuess = stDataObj.total_invoice_value;
                                                string cess_amountss = stDataObj.cess_amount;
                                                string transporter_document_numberss = stDataObj.transporter_document_number;
                                                string transportation_modess = stDataObj.transportation_mode;
                                                string transporter_document_datess = stDataObj.transporter_document_date;
                                                string transportation_distancess = stDataObj.transportation_distance;
                                                string vehicle_numberess = stDataObj.vehicle_number;
                                                // Insert exceptions are caught and ignored, so one
                                                // record the procedure rejects does not stop the
                                                // later bills.
                                                try
                                                {
                                                    string strQryTemp = "exec INSERT_Generation_EWayBill_DETAILS '" + EscapeSqlText(eway_bill_typess) + "'," +
                                                    "'" + EscapeSqlText(eway_bill_numberss) + "'," +
                                                    "'" + EscapeSqlText(eway_bill_datess) + "'," +
                                                    "'" + EscapeSqlText(eway_bill_valid_dateess) + "'," +
                                                    "'" + EscapeSqlText(supply_typess) + "'," +
                                                    "'" + EscapeSqlText(sub_supply_typess) + "'," +
                                                    "'" + EscapeSqlText(document_typess) + "'," +
                                                    "'" + EscapeSqlText(document_numberss) + "'," +
                                                    "'" + EscapeSqlText(document_datess) + "'," +
                                                    "'" + EscapeSqlText(gstin_of_consignorss) + "'," +
                                                    "'" + legal_name_of_consignorss + "'," +
                                                    "'" + address1_of_consignorss + "'," +
                                                    "'" + address2_of_consignorss + "'," +
                                                    "'" + EscapeSqlText(place_of_consignorss) + "'," +
                                                    "'" + EscapeSqlText(pincode_of_consignorss) + "'," +
                                                    "'" + EscapeSqlText(state_of_consignorss) + "'," +
                                                    "'" + EscapeSqlText(place_of_consigneess) + "'," +
                                                    "'" + EscapeSqlText(state_of_supplyss) + "'," +
                                                    "'" + EscapeSqlText(pincode_of_consigneess) + "'," +
                                                    "'" + taxable_amountss.ToString() + "'," +
                                                    "'" + EscapeSqlText(cess_amountss) + "'," +
                                                    "'" + EscapeSqlText(transporter_document_numberss) + "'," +
                                                    "'" + EscapeSqlText(transportation_modess) + "'," +
                                                    "'" + EscapeSqlText(transporter_document_datess) + "'," +
                                                    "'" + EscapeSqlText(transportation_distancess) + "'," +
                                                    "'" + EscapeSqlText(vehicle_numberess) + "'," +
                                                    "'" + total_invoice_valuess.ToString() + "'";
                                                    DataTable Tempdt = GF.GetDataTableFromSP(strQryTemp);
                                                    stDataObj.status = "success";
                                                }
                                                catch (Exception exs) { }
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // Non-Success responses are logged with the full response
                                        // JSON, the status and the URL, through the procedure
                                        // without the _New suffix.
                                        strQry = "exec Usp_InsertEWayBillListJsonDetails '" + EscapeSqlText(job.ToString()) + "','" + EscapeSqlText(Status) + "','" + EscapeSqlText(url) + "','BillDetails'";
                                        dt = GF.GetDataTableFromSP(strQry);
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Network, parsing and token errors all land here and stop the remaining bills.
                // Insert errors do not, because they are caught inside the loop.
                stDataObj.status = ex.ToString();
                stDataObj.code = 0;
            }
            return stDataObj.status;
        }
        /// <summary>
        /// Runs the same two paths as GETAPIToGetEWayBillsData, over the rows of TEMP_GetEwaybil.
        /// On the first path it stores records with Temp_INSERT_EWayBill_DETAILS and logs failures
        /// with Temp_InsertEWayBillError, keyed by bill number. The second path writes to the same
        /// procedures as GETAPIToGetEWayBillsData. This method never sets
        /// ServicePointManager.SecurityProtocol, so it uses the protocols the process already has,
        /// including any set by an earlier GETAPIToGetEWayBillsData call.
        /// </summary>
        public string TempGETAPIToGetEWayBillsData()
        {
            // As on the first path of GETAPIToGetEWayBillsData, stDataObj is kept for the whole
            // first path, so a single successful insert makes the return "success".
            TorbeTra.ViewModels.GetEWayBill_Response1 stDataObj = new TorbeTra.ViewModels.GetEWayBill_Response1();
            try
            {
                // If the setting is missing, ToString throws, and the method returns exception
                // text before TEMP_GetEwaybil runs.
                string IsNewAPI = System.Configuration.ConfigurationManager.AppSettings["IsEwayBillNewAPI"].ToString();
                // The rows must have an eway_bill_number column, which is used both in the URL and
                // in error logging.
                string strQry = "exec TEMP_GetEwaybil";
                DataTable dt2 = GF.GetDataTableFromSP(strQry);
                DataTable dt = new DataTable();
                string Responsedata = "";
                string url = "";
                if (IsNewAPI == "true")
                {
                    if (dt2.Rows.Count > 0)
                    {
                        for (int i = 0; dt2.Rows.Count > i; i++)
                        {
                            // Same URL shape as in GETAPIToGetEWayBillsData. The bill number is
                            // not encoded, and EwayAPIUrl is expected without a trailing slash.
                            url = System.Configuration.ConfigurationManager.AppSettings["EwayAPIUrl"].ToString() + "/ewayapi/GetEwayBill?ewbNo=" + dt2.Rows[i]["eway_bill_number"].ToString();
                            var request = (HttpWebRequest)WebRequest.Create(url);
                            // The token rows are reread for every bill, so the gst, token and
                            // sekKey values can change between requests within one run.
                            string sQry = "exec USP_GetEwayAPIToken";
                            DataTable dt3 = GF.GetDataTableFromSP(sQry);

                            List<JalleRel.Models.Lannedor_Master_General> objGeneral = TorbeTra.Classes.DataRowToObject.CreateListFromTable<JalleRel.Models.Lannedor_Master_General>(dt3);
                            request.Method = "GET";
                            request.KeepAlive = true;
                            request.AllowAutoRedirect = false;
                            request.Accept = "*/*";
                            request.ContentType = "application/json";
                            request.Headers.Add("client-id", System.Configuration.ConfigurationManager.AppSettings["EwayBillClientId"].ToString());
                            request.Headers.Add("client-secret", System.Configuration.ConfigurationManager.AppSettings["EwayBillClientSecret"].ToString());
                            // gstin and authtoken come from the rows with CodeId gst and token.
                            // FirstOrDefault gives null when such a row is missing.
                            request.Headers.Add("gstin", objGeneral.Where(x => x.CodeId == "gst").Select(x => x.CodeDesc).FirstOrDefault());
                            request.Headers.Add("authtoken", objGeneral.Where(x => x.CodeId == "token").Select(x => x.CodeDesc).FirstOrDefault());
                            // An HTTP error status or a network failure throws here and ends the
                            // run, so later rows of TEMP_GetEwaybil are not requested.
                            using (var response = request.GetResponse())
                            {
                            var responseString = new StreamReader(response.GetResponseStream()).ReadToEnd();
                            JavaScriptSerializer serializer = new JavaScriptSerializer();
                            string Decriptresultdata = "";
                            TorbeTra.ViewModels.EwayBillApiResponseForGet myDeserializedClass = serializer.Deserialize<TorbeTra.ViewModels.EwayBillApiResponseForGet>(responseString);
                            // Only the exact string "1" counts as success. Any other status, or
                            // none, is treated as an error.
                            if (myDeserializedClass.status == "1")
                            {
                                // Same two-stage unwrapping as in GETAPIToGetEWayBillsData. The
                                // decoded sekKey opens rek, the Base64 result of that opens data,
                                // and the final Base64 text is read as UTF-8 JSON.
                                string Decriptresultdata1 = DecryptBySymmerticKey(myDeserializedClass.rek, Convert.FromBase64String(objGeneral.Where(x => x.CodeId == "sekKey").Select(x => x.CodeDesc).FirstOrDefault()));
                                string Decriptresultdata2 = DecryptBySymmerticKey(myDeserializedClass.data, Convert.FromBase64String(Decriptresultdata1));
                                byte[] data = Convert.FromBase64String(Decriptresultdata2);
                                Decriptresultdata = System.Text.Encoding.UTF8.GetString(data);
                                TorbeTra.ViewModels.EwayBillDetails eway_bill = serializer.Deserialize<TorbeTra.ViewModels.EwayBillDetails>(Decriptresultdata);
                                // Bills without a positive ewbNo are skipped without logging.
                                if (eway_bill.ewbNo > 0)
                                {
                                    string eway_bill_typess = "";
                                    string eway_bill_numberss = Convert.ToString(eway_bill.ewbNo);
                                    string eway_bill_datess = eway_bill.ewayBillDate;
                                    string eway_bill_valid_dateess = eway_bill.validUpto;
                                    string supply_typess = eway_bill.supplyType;
                                    string sub_supply_typess = eway_bill.subSupplyType;
                                    string document_typess = eway_bill.docType;
                                    string document_numberss = eway_bill.docNo;
                                    string document_datess = eway_bill.docDate;
                                    string gstin_of_consignorss = eway_bill.fromGstin;
                                    string legal_name_of_consignorss = eway_bill.fromTrdName;
                                    // The address lines are escaped once here and added to the
                                    // query below without EscapeSqlText.
                                    string address1_of_consignorss = EscapeSqlText(eway_bill.fromAddr1); ;
                                    string address2_of_consignorss = EscapeSqlText(eway_bill.fromAddr2); ;
                                    string place_of_consignorss = eway_bill.fromPlace;
                                    string pincode_of_consignorss = Convert.ToString(eway_bill.fromPincode);
                                    string state_of_consignorss = Convert.ToString(eway_bill.fromStateCode);
                                    string place_of_consigneess = eway_bill.toPlace;
                                    string state_of_supplyss = Convert.ToString(eway_bill.toStateCode);
                                    string pincode_of_consigneess = Convert.ToString(eway_bill.toPincode);
                                    decimal taxable_amountss = eway_bill.totalValue;
                                    decimal total_invoice_valuess = eway_bill.totInvValue;
                                    string cess_amountss = Convert.ToString(eway_bill.cessValue);
                                    string transporter_document_numberss = "";
                                    string transportation_modess = "";
                                    string transporter_document_datess = "";
                                    string transportation_distancess = Convert.ToString(eway_bill.actualDist);
                                    string vehicle_numberess = "";

                                    // Insert exceptions are caught and ignored, so processing
                                    // moves on to the next bill.
                                    try
                                    {
                                        // Same 27-argument order as
                                        // INSERT_Generation_EWayBill_DETAILS, sent to
                                        // Temp_INSERT_EWayBill_DETAILS instead.
                                        sQry = "exec Temp_INSERT_EWayBill_DETAILS '" + EscapeSqlText(eway_bill_typess) + "'," +
                                        "'" + EscapeSqlText(eway_bill_numberss) + "'," +
                                        "'" + EscapeSqlText(eway_bill_datess) + "'," +
                                        "'" + EscapeSqlText(eway_bill_valid_dateess) + "'," +
                                        "'" + EscapeSqlText(supply_typess) + "'," +
                                        "'" + EscapeSqlText(sub_supply_typess) + "'," +
                                        "'" + EscapeSqlText(document_typess) + "'," +
                                        "'" + EscapeSqlText(document_numberss) + "'," +
                                        "'" + EscapeSqlText(document_datess) + "'," +
                                        "'" + EscapeSqlText(gstin_of_consignorss) + "'," +
                                        "'" + EscapeSqlText(legal_name_of_consignorss) + "'," +
                                        "'" + address1_of_consignorss + "'," +
                                        "'" + address2_of_consignorss + "'," +
                                        "'" + EscapeSqlText(place_of_consignorss) + "'," +
                                        "'" + EscapeSqlText(pincode_of_consignorss) + "'," +
                                        "'" + EscapeSqlText(state_of_consignorss) + "'," +
                                        "'" + EscapeSqlText(place_of_consigneess) + "'," +
                                        "'" + EscapeSqlText(state_of_supplyss) + "'," +
                                        "'" + EscapeSqlText(pincode_of_consigneess) + "'," +
                                        "'" + taxable_amountss.ToString() + "'," +
                                        "'" + EscapeSqlText(cess_amountss) + "'," +
                                        "'" + EscapeSqlText(transporter_document_numberss) + "'," +
                                        "'" + EscapeSqlText(transportation_modess) + "'," +
                                        "'" + EscapeSqlText(transporter_document_datess) + "'," +
                                        "'" + EscapeSqlText(transportation_distancess) + "'," +
                                        "'" + EscapeSqlText(vehicle_numberess) + "'," +
                                        "'" + total_invoice_valuess.ToString() + "'";
                                        DataTable Tempdt = GF.GetDataTableFromSP(sQry);
                                        stDataObj.status = "success";
                                    }
                                    catch (Exception exs)
                                    {

                                    }
                                }
                            }
                            else
                            {
                                // The error field holds Base64 text of a JSON Error object. If it
                                // is missing, FromBase64String throws and the run ends.
                                byte[] data = Convert.FromBase64String(myDeserializedClass.error);
                                string decodedString = System.Text.Encoding.UTF8.GetString(data);
                                Error Erroeinfo = serializer.Deserialize<Error>(decodedString);
                                responseString = Erroeinfo.errorCodes;
                                // Logs only the error codes and the bill number of the current
                                // row. The URL and the envelope status are not recorded here.
                                strQry = "exec Temp_InsertEWayBillError'" + EscapeSqlText(responseString.ToString()) + "','"+ EscapeSqlText(dt2.Rows[i]["eway_bill_number"].ToString())+"'";
                                dt = GF.GetDataTableFromSP(strQry);
                            }
                            }
                        }
                    }
                }
                else
                {
                    // The token is read before the row count is checked, so an empty token result
                    // throws even when TEMP_GetEwaybil returns no rows.
                    strQry = "exec USP_GetMasterIndiaWEBAPIToken";
                    dt = GF.GetDataTableFromSP(strQry);
                    string AcessToken = dt.Rows[0]["CodeDesc"].ToString();
                    string GSTIN = dt.Rows[0]["GSTNO"].ToString();
                    if (dt2.Rows.Count > 0)
                    {

                        for (int i = 0; dt2.Rows.Count > i; i++)
                        {
                            string json = "";
                            // One bill per request, joined without encoding, as in
                            // GETAPIToGetEWayBillsData.
                            url = System.Configuration.ConfigurationManager.AppSettings["EwayBillDataURL"] + "?access_token=" + AcessToken + "&action=GetEwayBill&gstin=" + GSTIN + "&eway_bill_number=" + dt2.Rows[i]["eway_bill_number"].ToString();
                            string L_result = url;
                            System.Net.WebRequest request = System.Net.WebRequest.Create(url);
                            request.ContentLength = 0;
                            request.Method = "GET";
                            request.ContentType = "application/json";
                            using (System.Net.WebResponse response = request.GetResponse())
                            {
                                using (System.IO.Stream file = response.GetResponseStream())
                                using (System.IO.StreamReader reader = new System.IO.StreamReader(file))
                                {
                                    Responsedata = reader.ReadToEnd();
                                    json = Responsedata;
                                    Newtonsoft.Json.Linq.JObject job = Newtonsoft.Json.Linq.JObject.Parse(json.ToString());
                                    string Status = job["results"]["status"].ToString();
                                    // The match with "Success" is case-sensitive. Any other value
                                    // goes to the logging branch.
                                    if (Status == "Success")
                                    {
                                        // results.message holds one bill object, so it is
                                        // deserialized once. len fixed at 1 makes the loop run
                                        // exactly once.
                                        string Finaldata = job["results"]["message"].ToString();
                                        int len = 1;

                                        for (int j = 0; len > j; j++)
                                        {
                                            stDataObj = Newtonsoft.Json.JsonConvert.DeserializeObject<TorbeTra.ViewModels.GetEWayBill_Response1>(Finaldata.ToString());

                                            if (stDataObj.eway_bill_number != null && stDataObj.eway_bill_number != "")
                                            {

                                                string eway_bill_typess = stDataObj.eway_bill_type;
                                                string eway_bill_numberss = stDataObj.eway_bill_number;
                                                string eway_bill_datess = stDataObj.eway_bill_date;
                                                string eway_bill_valid_dateess = stDataObj.eway_bill_valid_date;
                                                string supply_typess = stDataObj.supply_type;
                                                string sub_supply_typess = stDataObj.sub_supply_type;
                                                string document_typess = stDataObj.document_type;
                                                string document_numberss = stDataObj.document_number;
                                                string document_datess = stDataObj.document_date;
                                                string gstin_of_consignorss = stDataObj.gstin_of_consignor;
                                                // The legal name and addresses are escaped here and
                                                // inserted raw below. The remaining text fields are
                                                // escaped in the query.
                                                string legal_name_of_consignorss = EscapeSqlText(stDataObj.legal_name_of_consignor); ;
                                                string address1_of_consignorss = EscapeSqlText(stDataObj.address1_of_consignor); ;
                                                string address2_of_consignorss = EscapeSqlText(stDataObj.address2_of_consignor);
                                                string place_of_consignorss = stDataObj.place_of_consignor;
                                                string pincode_of_consignorss = stDataObj.pincode_of_consignor;
                                                string state_of_consignorss = stDataObj.state_of_consignor;
                                                string place_of_consigneess = stDataObj.place_of_consignee;
                                                string state_of_supplyss = stDataObj.state_of_supply;
                                                string pincode_of_consigneess = stDataObj.pincode_of_consignee;
                                                decimal taxable_amountss = stDataObj.taxable_amount;
                                                decimal total_invoice_valuess = stDataObj.total_invoice_value;
                                                string cess_amountss = stDataObj.cess_amount;
                                                string transporter_document_numberss = stDataObj.transporter_document_number;
                                                string transportation_modess = stDataObj.transportation_mode;
                                                string transporter_document_datess = stDataObj.transporter_document_date;
                                                string transportation_distancess = stDataObj.transportation_distance;
                                                string vehicle_numberess = stDataObj.vehicle_number;
                                                // Insert exceptions are caught and ignored. On this
                                                // path the rows still go to
                                                // INSERT_Generation_EWayBill_DETAILS, not to the
                                                // Temp procedure.
                                                try
                                                {
                                                    string strQryTemp = "exec INSERT_Generation_EWayBill_DETAILS '" + EscapeSqlText(eway_bill_typess) + "'," +
                                                    "'" + EscapeSqlText(eway_bill_numberss) + "'," +
                                                    "'" + EscapeSqlText(eway_bill_datess) + "'," +
                                                    "'" + EscapeSqlText(eway_bill_valid_dateess) + "'," +
                                                    "'" + EscapeSqlText(supply_typess) + "'," +
                                                    "'" + EscapeSqlText(sub_supply_typess) + "'," +
                                                    "'" + EscapeSqlText(document_typess) + "'," +
                                                    "'" + EscapeSqlText(document_numberss) + "'," +
                                                    "'" + EscapeSqlText(document_datess) + "'," +
                                                    "'" + EscapeSqlText(gstin_of_consignorss) + "'," +
                                                    "'" + legal_name_of_consignorss + "'," +
                                                    "'" + address1_of_consignorss + "'," +
                                                    "'" + address2_of_consignorss + "'," +
                                                    "'" + EscapeSqlText(place_of_consignorss) + "'," +
                                                    "'" + EscapeSqlText(pincode_of_consignorss) + "'," +
                                                    "'" + EscapeSqlText(state_of_consignorss) + "'," +
                                                    "'" + EscapeSqlText(place_of_consigneess) + "'," +
                                                    "'" + EscapeSqlText(state_of_supplyss) + "'," +
                                                    "'" + EscapeSqlText(pincode_of_consigneess) + "'," +
                                                    "'" + taxable_amountss.ToString() + "'," +
                                                    "'" + EscapeSqlText(cess_amountss) + "'," +
                                                    "'" + EscapeSqlText(transporter_document_numberss) + "'," +
                                                    "'" + EscapeSqlText(transportation_modess) + "'," +
                                                    "'" + EscapeSqlText(transporter_document_datess) + "'," +
                                                    "'" + EscapeSqlText(transportation_distancess) + "'," +
                                                    "'" + EscapeSqlText(vehicle_numberess) + "'," +
                                                    "'" + total_invoice_valuess.ToString() + "'";
                                                    DataTable Tempdt = GF.GetDataTableFromSP(strQryTemp);
                                                    stDataObj.status = "success";
                                                }
                                                catch (Exception exs) { }
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // Non-Success responses are logged with the full JSON, the
                                        // status and the URL, tagged 'BillDetails'.
                                        strQry = "exec Usp_InsertEWayBillListJsonDetails '" + EscapeSqlText(job.ToString()) + "','" + EscapeSqlText(Status) + "','" + EscapeSqlText(url) + "','BillDetails'";
                                        dt = GF.GetDataTableFromSP(strQry);
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any uncaught exception stops the remaining rows and becomes the return text,
                // including the stack trace.
                stDataObj.status = ex.ToString();
                stDataObj.code = 0;
            }
            return stDataObj.status;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a T-SQL string literal: O'Neil
        /// becomes O''Neil, and '' becomes ''''. A null input returns null, which concatenation
        /// turns into an empty literal. Applying it twice doubles the quotes again, so every value
        /// must pass through it exactly once.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
