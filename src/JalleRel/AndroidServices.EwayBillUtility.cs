/*
 * Runs the e-way bill calls for the service: it gets an access token from configured portal
 * endpoints, reads it back later to fetch or update a bill, and leaves all encryption and
 * decryption to a separate HTTP service whose base URL is the "ewayutility" setting.
 * GetEWayBillAuthDetails chains four requests, each feeding the next, and passes ref_code,
 * plainappkey, authtoken and sek to Usp_InsertEWayBillAuthDetails. GetEWayBillDetails and
 * UpdateVehiclePartB instead read sek, plainKey, ref_code and authtoken from the first row of
 * Usp_GetEwayBillKey, so they depend on that row being present. Failures are written through
 * Usp_InsertEWayBillAuthLog, and the e-way bill results go back as UTF-8 JSON streams. The same
 * class also draws a label image, writes dashboard query results to text files and lists delivery
 * locations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using TorbeTra.Classes;
using System.Linq;
using System.Web.Script.Serialization;
using System.ServiceModel.Web;
using System.Net;
using Newtonsoft.Json.Linq;
using System.Configuration;
using JalleRel.Models;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using System.Drawing.Drawing2D;

namespace JalleRel
{
    public partial class AndroidServices : IAndroidServices
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a single-quoted SQL literal, e.g.
        /// O'Neil becomes O''Neil; null is returned as null, and string concatenation then treats
        /// it as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Draws fields of the row onto the Label.png template at fixed pixel positions, encodes
        /// the result as JPEG and returns it as a base64 string. The row must have at least 19
        /// columns, because indexes up to 18 are read; a shorter row throws
        /// IndexOutOfRangeException.
        /// </summary>
        private string ImageToBase64(DataRow row)
        {
            string filepath = HttpContext.Current.Server.MapPath("~/bin/") + "Label.png";
            Bitmap bmp = new Bitmap(filepath);
            Graphics g2 = Graphics.FromImage(bmp);
            g2.SmoothingMode = SmoothingMode.AntiAlias;
            string fontName = "Verdana";
            // Columns 1 and 2 are joined with no separator between them, e.g. "AB" and "123" print
            // as "AB123".
            g2.DrawString(row[1].ToString() + row[2].ToString(), new Font(fontName, 22, FontStyle.Bold), SystemBrushes.WindowText, new Point(70, 190));
            g2.DrawString(row[4].ToString(), new Font(fontName, 16, FontStyle.Bold), SystemBrushes.WindowText, new Point(20, 110));
            g2.DrawString(row[6].ToString(), new Font(fontName, 16, FontStyle.Bold), SystemBrushes.WindowText, new Point(125, 110));
            g2.DrawString(row[16].ToString(), new Font(fontName, 16, FontStyle.Bold), SystemBrushes.WindowText, new Point(230, 110));
            // Column 18 is drawn twice: large in the font named "Code 128" here, and small in
            // Verdana just beneath it, so a readable copy sits under the coded one.
            g2.DrawString(row[18].ToString(), new Font("Code 128", 26, FontStyle.Regular), SystemBrushes.WindowText, new Point(190, 20));
            g2.DrawString(row[18].ToString(), new Font(fontName, 10, FontStyle.Regular), SystemBrushes.WindowText, new Point(200, 60));
            g2.DrawString(row[0].ToString(), new Font(fontName, 12, FontStyle.Regular), SystemBrushes.WindowText, new Point(90, 225));
            MemoryStream memory = new MemoryStream();
            // The template is read as PNG but always written out as JPEG, so any transparency in
            // it is lost.
            bmp.Save(memory, System.Drawing.Imaging.ImageFormat.Jpeg);
            memory.Position = 0;
            byte[] imageBytes = memory.ToArray();
            return Convert.ToBase64String(imageBytes);
        }
        /// <summary>
        /// Gets a reference code, then an encrypted app key, then an encrypted password, and
        /// finally sek and authtoken, using the output of each call in the next. Every local starts
        /// as "", so the JSON reply always carries all four fields, empty where a step was skipped.
        /// </summary>
        public Stream GetEWayBillAuthDetails()
        {
            string ref_code = "";
            string app_key = "";
            string plainappkey = "";
            string password = "";
            string authtoken = "";
            string sek = "";
            string Responses = "";
            string Query = "";
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                // A missing appSettings key yields null, and calling ToString on it throws; the
                // outer catch logs that and rethrows it.
                string getrefurl = ConfigurationManager.AppSettings["getrefcodeURL"].ToString();
                var refuri = new Uri(getrefurl);
                var refwebRequest = WebRequest.Create(refuri) as HttpWebRequest;
                refwebRequest.Method = "GET";
                refwebRequest.ContentType = "application/json";
                refwebRequest.Headers.Add("clientid", ConfigurationManager.AppSettings["clientid"].ToString());
                refwebRequest.Headers.Add("clientsecret", ConfigurationManager.AppSettings["clientsecret"].ToString());
                refwebRequest.Headers.Add("apikey", ConfigurationManager.AppSettings["apikey"].ToString());
                refwebRequest.Headers.Add("merchantid", ConfigurationManager.AppSettings["merchantid"].ToString());
                refwebRequest.Headers.Add("ip", ConfigurationManager.AppSettings["ip"].ToString());
                using (var refhttpResponse = refwebRequest.GetResponse() as HttpWebResponse)
                {
                    var refstreamReader = new StreamReader(refhttpResponse.GetResponseStream());
                    Responses = refstreamReader.ReadToEnd();

                    // An empty body logs only the marker text "getrefcodeURL" and skips every
                    // later request, so authtoken stays "" and nothing is saved.
                    if (!string.IsNullOrEmpty(Responses))
                    {
                        try
                        {
                            JObject RefObject = JObject.Parse(Responses);
                            // Only status "1" goes on to the later calls; any other status leaves
                            // all four values empty and writes no log entry.
                            if (RefObject["status"].ToString() == "1")
                            {
                                ref_code = RefObject["ref_code"].ToString();
                                string getkeyurl = ConfigurationManager.AppSettings["ewayutility"].ToString() + "getAppKey";
                                var keyuri = new Uri(getkeyurl);
                                var keywebRequest = WebRequest.Create(keyuri) as HttpWebRequest;
                                keywebRequest.Method = "POST";
                                keywebRequest.ContentType = "application/json";

                                using (var keystreamWriter = new StreamWriter(keywebRequest.GetRequestStream()))
                                {
                                    // The body is built by concatenation, so the Publickey setting
                                    // must not contain a double quote or backslash, or the JSON
                                    // sent will not parse.
                                    string data = "{\"publickey\":\"" + ConfigurationManager.AppSettings["Publickey"].ToString() + "\"}";
                                    keystreamWriter.Write(data);
                                    keystreamWriter.Flush();
                                    // The request body has to be written and closed before
                                    // GetResponse is called, because HttpWebRequest sends the body
                                    // from that stream.
                                    keystreamWriter.Close();
                                    var keyhttpResponse = (HttpWebResponse)keywebRequest.GetResponse();
                                    using (var keystreamReader = new StreamReader(keyhttpResponse.GetResponseStream()))
                                    {
                                        Responses = keystreamReader.ReadToEnd();
                                        if (!string.IsNullOrEmpty(Responses))
                                        {
                                            try
                                            {
                                                JObject KeyObject = JObject.Parse(Responses);
                                                // app_key goes into the access-token request below,
                                                // while plainappkey is saved and returned, and the
                                                // other methods use it as the key to decrypt sek.
                                                app_key = KeyObject["app_key"].ToString();
                                                plainappkey = KeyObject["plainappkey"].ToString();
                                            }
                                            catch (Exception ex)
                                            {
                                                // The parse failure is logged here and then
                                                // rethrown, so each enclosing catch logs it again:
                                                // one failure gives three log entries.
                                                Query = "exec Usp_InsertEWayBillAuthLog '" + EscapeSql(ex.ToString()) + "'";
                                                dt = GF.GetDataTableFromSP(Query);
                                                throw;
                                            }
                                        }
                                        else
                                        {
                                            // An empty reply is logged by its step name only, and
                                            // the method goes on with app_key still "", so the
                                            // password and token requests still run.
                                            Responses = "getAppKey";
                                            Query = "exec Usp_InsertEWayBillAuthLog '" + Responses + "'";
                                            dt = GF.GetDataTableFromSP(Query);
                                        }
                                    }
                                }

                                #region Get Password

                                // Sends the public key together with the configured password and
                                // keeps the "password" field of the reply, which is then placed
                                // into the token request.
                                string getpwdurl = ConfigurationManager.AppSettings["ewayutility"].ToString() + "getEncryptPassword";
                                var pwduri = new Uri(getpwdurl);
                                var pwdwebRequest = WebRequest.Create(pwduri) as HttpWebRequest;
                                pwdwebRequest.Method = "POST";
                                pwdwebRequest.ContentType = "application/json";
                                using (StreamWriter pwdstreamWriter = new StreamWriter(pwdwebRequest.GetRequestStream()))
                                {
                                    string pwddata = "{\"publickey\":\"" + ConfigurationManager.AppSettings["Publickey"].ToString() + "\",\"password\":\"" + ConfigurationManager.AppSettings["password"].ToString() + "\"}";
                                    pwdstreamWriter.Write(pwddata);
                                    pwdstreamWriter.Flush();
                                    pwdstreamWriter.Close();
                                    var pwdhttpResponse = (HttpWebResponse)pwdwebRequest.GetResponse();
                                    using (StreamReader pwdstreamReader = new StreamReader(pwdhttpResponse.GetResponseStream()))
                                    {
                                        Responses = pwdstreamReader.ReadToEnd();
                                        if (!string.IsNullOrEmpty(Responses))
                                        {
                                            try
                                            {
                                                JObject PwdObject = JObject.Parse(Responses);
                                                password = PwdObject["password"].ToString();
                                            }
                                            catch (Exception ex)
                                            {
                                                Query = "exec Usp_InsertEWayBillAuthLog '" + EscapeSql(ex.ToString()) + "'";
                                                dt = GF.GetDataTableFromSP(Query);
                                                throw;
                                            }
                                        }
                                        else
                                        {
                                            Responses = "getEncryptPassword";
                                            Query = "exec Usp_InsertEWayBillAuthLog '" + Responses + "'";
                                            dt = GF.GetDataTableFromSP(Query);
                                        }
                                    }
                                }

                                #endregion Get Password

                                #region Get authtoken

                                string getauthurl = ConfigurationManager.AppSettings["getauthtokenURL"].ToString();
                                var authuri = new Uri(getauthurl);
                                var authwebRequest = WebRequest.Create(authuri) as HttpWebRequest;
                                // Each portal call gets a fresh aua-txn header made from a fixed
                                // prefix and the text returned by GF.GenerateString(15).
                                string txnnumber = "TELSAVEL" + GF.GenerateString(15);
                                authwebRequest.Method = "POST";
                                authwebRequest.ContentType = "application/json";
                                authwebRequest.Headers.Add("aua-txn", txnnumber);
                                authwebRequest.Headers.Add("ref_code", ref_code);
                                authwebRequest.Headers.Add("gstin", ConfigurationManager.AppSettings["gstin"].ToString());
                                authwebRequest.Headers.Add("merchantid", ConfigurationManager.AppSettings["merchantid"].ToString());
                                authwebRequest.Headers.Add("ip", ConfigurationManager.AppSettings["ip"].ToString());
                                using (var authstreamWriter = new StreamWriter(authwebRequest.GetRequestStream()))
                                {
                                    // The action is always ACCESSTOKEN; password and app_key are
                                    // the values from the two earlier steps, or "" if one of those
                                    // replies was empty.
                                    string authdata = "{\"password\":\"" + password + "\",\"app_key\":\"" + app_key + "\",\"action\":\"ACCESSTOKEN\",\"username\":\"" + ConfigurationManager.AppSettings["username"].ToString() + "\"}";
                                    authstreamWriter.Write(authdata);
                                    authstreamWriter.Flush();
                                    authstreamWriter.Close();
                                    var authhttpResponse = (HttpWebResponse)authwebRequest.GetResponse();
                                    using (var authstreamReader = new StreamReader(authhttpResponse.GetResponseStream()))
                                    {
                                        Responses = authstreamReader.ReadToEnd();
                                        if (!string.IsNullOrEmpty(Responses))
                                        {
                                            try
                                            {
                                                JObject AuthObject = JObject.Parse(Responses);
                                                // sek stays encrypted here; GetEWayBillDetails and
                                                // UpdateVehiclePartB decrypt it later with
                                                // plainappkey to get the session key.
                                                sek = AuthObject["sek"].ToString();
                                                authtoken = AuthObject["authtoken"].ToString();
                                            }
                                            catch (Exception ex)
                                            {
                                                Query = "exec Usp_InsertEWayBillAuthLog '" + EscapeSql(ex.ToString()) + "'";
                                                dt = GF.GetDataTableFromSP(Query);
                                                throw;
                                            }
                                        }
                                        else
                                        {
                                            // The marker names the setting whose call came back
                                            // empty, so the log shows which step failed.
                                            Responses = "getauthtokenURL";
                                            Query = "exec Usp_InsertEWayBillAuthLog '" + Responses + "'";
                                            dt = GF.GetDataTableFromSP(Query);
                                        }
                                    }
                                }
                            }
                            #endregion Get authtoken
                        }
                        catch (Exception ex)
                        {
                            Query = "exec Usp_InsertEWayBillAuthLog '" + EscapeSql(ex.ToString()) + "'";
                            dt = GF.GetDataTableFromSP(Query);
                            throw;
                        }
                    }
                    else
                    {
                        Responses = "getrefcodeURL";
                        Query = "exec Usp_InsertEWayBillAuthLog '" + Responses + "'";
                        dt = GF.GetDataTableFromSP(Query);
                    }
                }
                // The insert is built on every path but runs only when authtoken was received, so
                // blank values are never passed to the procedure.
                Query = "exec Usp_InsertEWayBillAuthDetails '" + EscapeSql(ref_code) + "','" + EscapeSql(plainappkey) + "','" + EscapeSql(authtoken) + "','" + EscapeSql(sek) + "'";
                if (authtoken != "")
                    dt = GF.GetDataTableFromSP(Query);
            }
            catch (Exception ex)
            {
                ref_code = "";
                plainappkey = "";
                authtoken = "";
                sek = "";
                // The failure is logged and then rethrown, so the caller gets the exception
                // instead of a JSON body.
                Query = "exec Usp_InsertEWayBillAuthLog '" + EscapeSql(ex.ToString()) + "'";
                dt = GF.GetDataTableFromSP(Query);
                throw;
            }
            // The anonymous type's property names become the JSON keys: ref_code, plainappkey,
            // authtoken and sek.
            var ewaybillwebResponse = new { ref_code, plainappkey, authtoken, sek };
            JavaScriptSerializer jsSerializer1 = new JavaScriptSerializer();
            string json1 = jsSerializer1.Serialize(ewaybillwebResponse);
            // Because the method returns a Stream, the service sends these bytes as they are, and
            // this header is what marks them as JSON.
            System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
            MemoryStream stream1 = new MemoryStream(Encoding.UTF8.GetBytes(json1));
            return stream1;
        }
        /// <summary>
        /// Fetches one e-way bill and decrypts it in three chained calls: sek with plainKey gives a
        /// session key, rek with that session key gives a response key, and data with the response
        /// key gives the bill. Each call's output is the key for the next, so the order cannot
        /// change.
        /// </summary>
        public Stream GetEWayBillDetails(string EwayBill)
        {
            string ewdata = "";
            string status = "";
            string data = "";
            string rek = "";
            string sek = "";
            string decryptString = "";
            string plainappkey = "";
            string Responses = "";
            string decryteddataString = "";
            string geturl="";
            try
            {
                // Only the first row is used; if the procedure returns no rows, Rows[0] throws,
                // and the catch below passes that on to the caller.
                string disQuery = "exec Usp_GetEwayBillKey";
                System.Data.DataTable dataTable = GF.GetDataTableFromSP(disQuery);
                sek = dataTable.Rows[0]["sek"].ToString();
                plainappkey = dataTable.Rows[0]["plainKey"].ToString();

                string geturl1 = ConfigurationManager.AppSettings["getewaybillURL"].ToString();
                // The bill number is appended to the query string as given, with no URL encoding.
                string geturl2 = "?ewbNo=" + EwayBill;
                geturl=geturl1+geturl2;
                var u = new Uri(geturl);
                HttpWebRequest webRequest = WebRequest.Create(u) as HttpWebRequest;
                string txnnumber = "TELSAVEL" + GF.GenerateString(15);
                webRequest.Method = "GET";
                webRequest.ContentType = "application/json";
                webRequest.Headers.Add("aua-txn", txnnumber);
                // ref_code and authtoken come from the same stored row as sek, so all four must
                // come from a single GetEWayBillAuthDetails run.
                webRequest.Headers.Add("ref_code", dataTable.Rows[0]["ref_code"].ToString());
                webRequest.Headers.Add("gstin", ConfigurationManager.AppSettings["gstin"].ToString());
                webRequest.Headers.Add("merchantid", ConfigurationManager.AppSettings["merchantid"].ToString());
                webRequest.Headers.Add("ip", ConfigurationManager.AppSettings["ip"].ToString());
                webRequest.Headers.Add("authtoken", dataTable.Rows[0]["authtoken"].ToString());

                using (var httpResponse = webRequest.GetResponse() as HttpWebResponse)
                {
                    var streamReader = new StreamReader(httpResponse.GetResponseStream());
                    Responses = streamReader.ReadToEnd();

                    // Unlike the other calls, this reply is not checked for being empty, so an
                    // empty body makes JObject.Parse throw.
                    JObject jsonObject = JObject.Parse(Responses);
                    status = jsonObject["status"].ToString();
                    // For any status other than "1", the method returns that status with ewdata as
                    // "", and none of the portal's reply is passed on.
                    if (status == "1")
                    {
                        data = jsonObject["data"].ToString();
                        rek = jsonObject["rek"].ToString();

                        // The endpoint name is appended exactly as the utility service spells it;
                        // the other decrypt calls in this class use the same text.
                        string geturl3 = ConfigurationManager.AppSettings["ewayutility"].ToString() + "decrptyBySyymetricKey";
                        var u1 = new Uri(geturl3);
                        var webRequest1 = WebRequest.Create(u1) as HttpWebRequest;
                        webRequest1.Method = "POST";
                        webRequest1.ContentType = "application/json";
                        using (var streamWriter = new StreamWriter(webRequest1.GetRequestStream()))
                        {
                            // The first decrypt uses the stored sek and plainKey; its
                            // "decrypteddata" result is the session key.
                            string sekData = "{\"encrpteddata\":\"" + sek + "\",\"plainappkey\":\"" + plainappkey + "\"}";
                            streamWriter.Write(sekData);
                            streamWriter.Flush();
                            streamWriter.Close();

                            var httpResponse1 = (HttpWebResponse)webRequest1.GetResponse();
                            using (var streamReader1 = new StreamReader(httpResponse1.GetResponseStream()))
                            {
                                Responses = streamReader1.ReadToEnd();
                                JObject jsonObject1 = JObject.Parse(Responses);
                                decryteddataString = jsonObject1["decrypteddata"].ToString();
                            }
                        }

                        // HttpWebRequest objects can be used only once, so each decrypt call
                        // creates a new request to the same URI u1.
                        var webRequest2 = WebRequest.Create(u1) as HttpWebRequest;
                        webRequest2.Method = "POST";
                        webRequest2.ContentType = "application/json";
                        using (var streamWriter = new StreamWriter(webRequest2.GetRequestStream()))
                        {
                            // rek from the portal reply is decrypted with the session key, and the
                            // result is the key for the bill data.
                            string authtokenData = "{\"encrpteddata\":\"" + rek + "\",\"plainappkey\":\"" + decryteddataString + "\"}";
                            streamWriter.Write(authtokenData);
                            streamWriter.Flush();
                            streamWriter.Close();

                            var httpResponse2 = (HttpWebResponse)webRequest2.GetResponse();
                            using (var streamReader1 = new StreamReader(httpResponse2.GetResponseStream()))
                            {
                                Responses = streamReader1.ReadToEnd();
                                JObject jsonObject1 = JObject.Parse(Responses);
                                decryptString = jsonObject1["decrypteddata"].ToString();
                            }
                        }

                        var webRequest3 = WebRequest.Create(u1) as HttpWebRequest;
                        webRequest3.Method = "POST";
                        webRequest3.ContentType = "application/json";
                        using (var streamWriter = new StreamWriter(webRequest3.GetRequestStream()))
                        {
                            // The data field is decrypted with the key from the previous step; the
                            // result is the e-way bill text returned as ewdata.
                            string authtokenData = "{\"encrpteddata\":\"" + data + "\",\"plainappkey\":\"" + decryptString + "\"}";
                            streamWriter.Write(authtokenData);
                            streamWriter.Flush();
                            streamWriter.Close();

                            var httpResponse2 = (HttpWebResponse)webRequest3.GetResponse();
                            using (var streamReader1 = new StreamReader(httpResponse2.GetResponseStream()))
                            {
                                Responses = streamReader1.ReadToEnd();
                                JObject jsonObject1 = JObject.Parse(Responses);
                                ewdata = jsonObject1["decrypteddata"].ToString();
                            }
                        }

                    }
                }
            }
            catch (Exception)
            {
                // Nothing is logged here; the exception reaches the caller unchanged, unlike
                // UpdateVehiclePartB, which turns errors into a status "0" reply.
                throw;
            }
            // ewdata is serialized as one JSON string, so any JSON text the service decrypted
            // comes out escaped inside it.
            var ewaybillwebResponse = new { ewdata, status };
            JavaScriptSerializer jsSerializer1 = new JavaScriptSerializer();
            string json1 = jsSerializer1.Serialize(ewaybillwebResponse);
            System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
            MemoryStream stream1 = new MemoryStream(Encoding.UTF8.GetBytes(json1));
            return stream1;
        }
        /// <summary>
        /// Updates a bill's vehicle details (action VEHEWB) in four calls: decrypt sek to get the
        /// session key, encrypt the update payload with that key, post it to the portal, and
        /// decrypt the portal's data with the same session key. Every exception ends in the outer
        /// catch, which returns status "0" with the exception text instead of throwing.
        /// </summary>
        public Stream UpdateVehiclePartB(string EwayBill, string vehicleNo, string fromPlace, string fromState, string transDocNo, string transDocDate, string transMode)
        {
            string status = "";
            string ewdata = "";
            string sek = "";
            string Query = "";
            string plainappkey = "";
            string decryteddataString = "";
            string encryteddataString = "";
            string Responses = "";
            string encrypteddata = "";
            // dataTable first holds the key row, and the portal request below reads ref_code and
            // authtoken from it; the log calls on the error paths before that point reassign it to
            // whatever the log procedure returns.
            System.Data.DataTable dataTable = new System.Data.DataTable();
            try
            {
                Query = "exec Usp_GetEwayBillKey";
                dataTable = GF.GetDataTableFromSP(Query);
                sek = dataTable.Rows[0]["sek"].ToString();
                plainappkey = dataTable.Rows[0]["plainKey"].ToString();
                string geturl = ConfigurationManager.AppSettings["ewayutility"].ToString() + "decrptyBySyymetricKey";
                var u = new Uri(geturl);
                var webRequest = WebRequest.Create(u) as HttpWebRequest;
                webRequest.Method = "POST";
                webRequest.ContentType = "application/json";
                using (var streamWriter = new StreamWriter(webRequest.GetRequestStream()))
                {
                    string authtokenData = "{\"encrpteddata\":\"" + sek + "\",\"plainappkey\":\"" + plainappkey + "\"}";
                    streamWriter.Write(authtokenData);
                    streamWriter.Flush();
                    streamWriter.Close();

                    var httpResponse = (HttpWebResponse)webRequest.GetResponse();
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        Responses = streamReader.ReadToEnd();
                        // An empty reply is logged by step name, and the method goes on with
                        // decryteddataString still "", so the encrypt call runs without a key.
                        if (!string.IsNullOrEmpty(Responses))
                        {
                            try
                            {
                                JObject DecryptObject = JObject.Parse(Responses);
                                decryteddataString = DecryptObject["decrypteddata"].ToString();
                            }
                            catch (Exception ex)
                            {
                                Query = "exec Usp_InsertEWayBillAuthLog '" + EscapeSql(ex.ToString()) + "'";
                                dataTable = GF.GetDataTableFromSP(Query);
                                throw;
                            }
                        }
                        else
                        {
                            Responses = "decrptyBySyymetricKey";
                            Query = "exec Usp_InsertEWayBillAuthLog '" + Responses + "'";
                            dataTable = GF.GetDataTableFromSP(Query);
                        }
                    }
                }

                string geturl1 = ConfigurationManager.AppSettings["ewayutility"].ToString() + "encryptBySymmetricKey";
                var u1 = new Uri(geturl1);
                var webRequest1 = WebRequest.Create(u1) as HttpWebRequest;
                webRequest1.Method = "POST";
                webRequest1.ContentType = "application/json";
                using (var streamWriter = new StreamWriter(webRequest1.GetRequestStream()))
                {
                    // The payload is a JSON object serialized into the string field "data", so its
                    // quotes are escaped twice. For example, EwayBill 123 gives data
                    // {"EwbNo":"123",...} once parsed. ReasonCode is always "4" and ReasonRem is
                    // always "First Time". The other values are inserted as given, so a double
                    // quote in any of them breaks the JSON.
                    string authtokenData = "{\"data\":\"{\\\"EwbNo\\\":\\\"" + EwayBill + "\\\",\\\"VehicleNo\\\":\\\"" + vehicleNo + "\\\",\\\"FromPlace\\\":\\\"" + fromPlace + "\\\",\\\"FromState\\\":\\\"" + fromState + "\\\",\\\"ReasonCode\\\":\\\"4\\\",\\\"ReasonRem\\\":\\\"First Time\\\",\\\"TransDocNo\\\":\\\"" + transDocNo + "\\\",\\\"TransDocDate\\\":\\\"" + transDocDate + "\\\",\\\"TransMode\\\":\\\"" + transMode + "\\\"}\",\"decrypteddata\":\"" + decryteddataString + "\"}";
                    streamWriter.Write(authtokenData);
                    streamWriter.Flush();
                    streamWriter.Close();

                    var httpResponse = (HttpWebResponse)webRequest1.GetResponse();
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        Responses = streamReader.ReadToEnd();
                        if (!string.IsNullOrEmpty(Responses))
                        {
                            try
                            {
                                JObject EncryptObject = JObject.Parse(Responses);
                                // This service returns "encryptedData" in camel case, unlike the
                                // "decrypteddata" key its decrypt endpoint uses.
                                encryteddataString = EncryptObject["encryptedData"].ToString();
                            }
                            catch (Exception ex)
                            {
                                Query = "exec Usp_InsertEWayBillAuthLog '" + EscapeSql(ex.ToString()) + "'";
                                dataTable = GF.GetDataTableFromSP(Query);
                                throw;
                            }
                        }
                        else
                        {
                            // An empty reply is logged by step name, and the portal is still
                            // called with "" as the encrypted data.
                            Responses = "encryptBySymmetricKey";
                            Query = "exec Usp_InsertEWayBillAuthLog '" + Responses + "'";
                            dataTable = GF.GetDataTableFromSP(Query);
                        }
                    }
                }

                string geturl2 = ConfigurationManager.AppSettings["updatevhnoURL"].ToString();
                var u2 = new Uri(geturl2);
                var webRequest2 = WebRequest.Create(u2) as HttpWebRequest;
                string txnnumber = "TELSAVEL" + GF.GenerateString(15);
                webRequest2.Method = "POST";
                webRequest2.ContentType = "application/json";
                webRequest2.Headers.Add("aua-txn", txnnumber);
                // These two headers are read from dataTable as it stands at this point, not as it
                // was first loaded.
                webRequest2.Headers.Add("ref_code", dataTable.Rows[0]["ref_code"].ToString());
                webRequest2.Headers.Add("gstin", ConfigurationManager.AppSettings["gstin"].ToString());
                webRequest2.Headers.Add("merchantid", ConfigurationManager.AppSettings["merchantid"].ToString());
                webRequest2.Headers.Add("ip", ConfigurationManager.AppSettings["ip"].ToString());
                webRequest2.Headers.Add("authtoken", dataTable.Rows[0]["authtoken"].ToString());
                using (var streamWriter2 = new StreamWriter(webRequest2.GetRequestStream()))
                {
                    // Only the encrypted payload is sent; the action name VEHEWB tells the portal
                    // which operation to run.
                    string dataString = "{\"action\":\"VEHEWB\",\"data\":\"" + encryteddataString + "\"}";
                    streamWriter2.Write(dataString);
                    streamWriter2.Flush();
                    streamWriter2.Close();

                    var httpResponse2 = (HttpWebResponse)webRequest2.GetResponse();
                    using (var streamReader2 = new StreamReader(httpResponse2.GetResponseStream()))
                    {
                        Responses = streamReader2.ReadToEnd();
                        if (!string.IsNullOrEmpty(Responses))
                        {
                            try
                            {
                                JObject DataObject = JObject.Parse(Responses);

                                status = DataObject["status"].ToString();
                                // Only status "1" is followed by decryption; otherwise the
                                // portal's status is returned and ewdata stays "".
                                if (status == "1")
                                {
                                    encrypteddata = DataObject["data"].ToString();

                                    // Reuses the decrypt URI u from the first step, and the key is
                                    // the session key itself; this method has no rek step like
                                    // GetEWayBillDetails has.
                                    var webRequest3 = WebRequest.Create(u) as HttpWebRequest;
                                    webRequest3.Method = "POST";
                                    webRequest3.ContentType = "application/json";
                                    using (var streamWriter = new StreamWriter(webRequest3.GetRequestStream()))
                                    {
                                        string decryptDataString = "{\"encrpteddata\":\"" + encrypteddata + "\",\"plainappkey\":\"" + decryteddataString + "\"}";
                                        streamWriter.Write(decryptDataString);
                                        streamWriter.Flush();
                                        streamWriter.Close();

                                        var httpResponse3 = (HttpWebResponse)webRequest3.GetResponse();
                                        using (var streamReader = new StreamReader(httpResponse3.GetResponseStream()))
                                        {
                                            Responses = streamReader.ReadToEnd();
                                            if (!string.IsNullOrEmpty(Responses))
                                            {
                                                try
                                                {
                                                    JObject DecryptObject = JObject.Parse(Responses);
                                                    ewdata = DecryptObject["decrypteddata"].ToString();
                                                }
                                                catch (Exception ex)
                                                {
                                                    Query = "exec Usp_InsertEWayBillAuthLog '" + EscapeSql(ex.ToString()) + "'";
                                                    dataTable = GF.GetDataTableFromSP(Query);
                                                    throw;
                                                }
                                            }
                                            else
                                            {
                                                // The marker names the field that could not be read,
                                                // not a configuration setting.
                                                Responses = "decrypteddata";
                                                Query = "exec Usp_InsertEWayBillAuthLog '" + Responses + "'";
                                                dataTable = GF.GetDataTableFromSP(Query);
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Query = "exec Usp_InsertEWayBillAuthLog '" + EscapeSql(ex.ToString()) + "'";
                                dataTable = GF.GetDataTableFromSP(Query);
                                throw;
                            }
                        }
                        else
                        {
                            Responses = "updatevhnoURL";
                            Query = "exec Usp_InsertEWayBillAuthLog '" + Responses + "'";
                            dataTable = GF.GetDataTableFromSP(Query);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This error is not rethrown: the caller gets status "0" and the full exception
                // text, stack trace included, in ewdata.
                ewdata = ex.ToString();
                status = "0";
                Query = "exec Usp_InsertEWayBillAuthLog '" + EscapeSql(ex.ToString()) + "'";
                dataTable = GF.GetDataTableFromSP(Query);
            }
            var webResponse = new { ewdata, status };
            JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
            string json = jsSerializer.Serialize(webResponse);
            System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
            MemoryStream stream1 = new MemoryStream(Encoding.UTF8.GetBytes(json));
            return stream1;
        }
        /// <summary>
        /// The value is joined directly to the file name, so the configured folder must end with a
        /// path separator, or the name is glued onto the folder's last segment.
        /// </summary>
        public string FolderPath { get { return ConfigurationManager.AppSettings["App_Data"].ToString(); } }
        /// <summary>
        /// Joins the parts with underscores and adds ".txt", e.g. ("Proc","B1","") gives
        /// "Proc_B1_.txt". It throws ArgumentException if any part holds a character that is not
        /// allowed in a file name, which on Windows includes both slash characters, so the file
        /// cannot leave the folder.
        /// </summary>
        private static string DashboardFileName(params string[] parts)
        {
            string name = String.Join("_", parts) + ".txt";
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                throw new ArgumentException("Invalid file name.");
            }
            return name;
        }
        /// <summary>
        /// Runs the named procedure with the parameters parsed from "name@value^name@value" and
        /// writes its single result table as JSON to a text file named after the procedure, branch
        /// and group. It returns "Done", "Not Done", or the message of an exception raised inside
        /// the try.
        /// </summary>
        public string DashboardData(string ProcName, string Parameters)
        {
            string[] fileNameParts = new[] { ProcName };
            IDictionary<string, string> paras = new Dictionary<string, string>();
            string resultString;
            if (!string.IsNullOrEmpty(Parameters))
            {
                // Branch and group are chosen by position, not by parameter name: the first pair's
                // value is the branch and the second's is the group. With three or more pairs both
                // are "", giving a file such as "Proc__.txt".
                int parameterCount = Parameters.Split('^').Length;
                string branch, @group;
                switch (parameterCount)
                {
                    case 1:
                        // For example, "Branch@B1^Group@G2" gives branch "B1" and group "G2". A
                        // pair with no '@' throws IndexOutOfRangeException here, before the try,
                        // so the exception reaches the caller instead of being returned as text.
                        branch = Parameters.Split('^')[0].Split('@')[1];
                        @group = "";
                        break;
                    case 2:
                        branch = Parameters.Split('^')[0].Split('@')[1];
                        @group = Parameters.Split('^')[1].Split('@')[1];
                        break;
                    default:
                        branch = "";
                        @group = "";
                        break;
                }
                var dictionaryArray = Parameters.Split('^');
                // The text before '@' becomes the key and the text after it the value. A repeated
                // key makes ToDictionary throw ArgumentException, again outside the try. Any text
                // after a second '@' in a pair is dropped.
                paras = dictionaryArray.ToDictionary(key => key.Split('@')[0], value => value.Split('@')[1]);
                fileNameParts = new[] { ProcName, branch, @group };
            }
            try
            {
                // Building the name inside the try means an invalid file name comes back as the
                // exception message instead of being thrown.
                string FileName = FolderPath + DashboardFileName(fileNameParts);
                System.Data.DataSet dataset = GF.GetdatasetFromParams(ProcName, paras);
                // The file is written only when exactly one table comes back; zero or several
                // tables give "Not Done" and leave any earlier file as it was.
                if (dataset.Tables.Count == 1)
                {
                    // Json.NET writes the DataTable as an array with one object per row, and
                    // WriteAllText replaces any earlier file with the same name.
                    File.WriteAllText(FileName, JsonConvert.SerializeObject(dataset.Tables[0]));
                    resultString = "Done";
                }
                else
                {
                    resultString = "Not Done";
                }
            }
            catch (Exception ex)
            {
                resultString = ex.Message;
            }
            return resultString;
        }
        #region Get DeliveryControlLocation Api
        /// <summary>
        /// Runs Usp_GetQuickDocketDestinationLocation and maps its first table to
        /// GetDelieveryLocation items with DataRowToObject.CreateListFromTable. Success is the
        /// string "1" with the message "Done", or "0" with the exception message, so callers never
        /// get an exception from this method.
        /// </summary>
        public GetDelieveryLocationResponse GetDeliveryControlLocation()
        {
            GetDelieveryLocationResponse Responses = new GetDelieveryLocationResponse();
            try
            {
                List<GetDelieveryLocation> lstGetDelieveryLocations = new List<GetDelieveryLocation>();
                string Query = "EXEC Usp_GetQuickDocketDestinationLocation ";
                System.Data.DataSet dataSet = GF.GetDataSetFromSP(Query);
                // If the procedure returns no tables, Tables[0] throws, and that ends in the catch
                // below with Success "0".
                lstGetDelieveryLocations = DataRowToObject.CreateListFromTable<GetDelieveryLocation>(dataSet.Tables[0]);
                Responses.LocationList = lstGetDelieveryLocations;
                Responses.Success = "1";
                Responses.Message = "Done";
            }
            catch (Exception ex)
            {
                Responses.Success = "0";
                Responses.Message = ex.Message;
            }
            return Responses;
        }
        #endregion
    }
}
