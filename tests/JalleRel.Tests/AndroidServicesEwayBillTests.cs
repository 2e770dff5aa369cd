/*
 * Drives the e-way bill and e-invoice operations of AndroidServices.svc with GET requests, then
 * checks both the JSON replies and what the provider recorded. Every call goes through Get, which
 * builds an escaped query string from name/value pairs, fails the test on a non-success status and
 * parses the body. Decode turns the base64 ewdata and Response fields into JSON. The GSP checks
 * need GetEWayBillAuthDetails to have opened a session before Bill or UpdateVehiclePartB run. The
 * batch checks read back the logs the batch operations write, through GetExpiryUpdate_Log and
 * GetEWayBillAuthLog.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace JalleRel.Tests
{
    // AndroidServices' e-way bill and e-invoice jobs (J11-J15) against the provider stand-in (stubs/EwayBill, 8463), called
    // as the scheduler and the apps call them. One class: the tests run one after another (the token test replaces the token).
    public class AndroidServicesEwayBillTests
    {
        /// <summary>
        /// The base address of the service under test. Operation names are appended straight onto
        /// it, so it must keep its trailing slash.
        /// </summary>
        private const string Url = "http://127.0.0.1:8080/AndroidServices.svc/";
        /// <summary>
        /// The provider root. It is called directly only to replace the token and to list the
        /// issued e-invoices.
        /// </summary>
        private const string Provider = "http://127.0.0.1:8463/";
        /// <summary>
        /// One client is shared by every test. The long timeout lets a batch operation finish
        /// before the call is abandoned.
        /// </summary>
        private static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromMinutes(5) };

        private static JToken Get(string op, params string[] nameValues)
        {
            // Consecutive arguments are paired as name and value, and only the value is escaped.
            // For example ("EwayBill", "331000000101") gives EwayBill=331000000101. With no
            // arguments the query is empty and no '?' is appended. With an odd count, the integer
            // division drops the last name.
            string query = string.Join("&", Enumerable.Range(0, nameValues.Length / 2).Select(i => nameValues[2 * i] + "=" + Uri.EscapeDataString(nameValues[2 * i + 1])));
            HttpResponseMessage response = Http.GetAsync(Url + op + (query == "" ? "" : "?" + query)).Result;
            string text = response.Content.ReadAsStringAsync().Result;
            // The body is the assertion message, so a failing call shows the service's own error
            // text.
            Assert.True(response.IsSuccessStatusCode, text);
            // Any JSON token is accepted, because some operations answer with a bare string or
            // with null instead of an object.
            return JToken.Parse(text);
        }

        private static JObject Decode(JToken base64)
        {
            // The base64 text is decoded as UTF-8 before parsing, and that is what keeps non-ASCII
            // place names intact in the round trip checked below.
            return JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String((string)base64)));
        }

        // the bill as the GSP route reads it (GetEWayBillAuthDetails must have run)
        private static JObject Bill(string ewbNo)
        {
            JToken read = Get("GetEWayBillDetails", "EwayBill", ewbNo);
            // A status other than "1" means the GSP read failed. Only on "1" is ewdata, the base64
            // JSON of the bill, decoded.
            Assert.Equal("1", (string)read["status"]);
            return Decode(read["ewdata"]);
        }

        private static string ValidUpto(int days)
        {
            // Builds the expiry text the provider returns: the day the given number of days after
            // today, as day/month/year, followed by 11:59:00 PM.
            return DateTime.Today.AddDays(days).ToString("dd/MM/yyyy") + " 11:59:00 PM";
        }

        private static JToken Extension(string dockNo)
        {
            // Single fails the test unless the docket has exactly one extension log entry, so a
            // run that logs twice is caught.
            return Get("GetExpiryUpdate_Log", "DockNo", dockNo).Single();
        }

        [Fact]
        public void GspRouteSignsInReadsUpdatesPartBAndExtendsTheDueBill()
        {
            // Signing in stores the session that the later reads and the Part-B update rely on.
            // All four session fields must be non-empty.
            JToken session = Get("GetEWayBillAuthDetails");
            Assert.All(new[] { "ref_code", "plainappkey", "authtoken", "sek" }, k => Assert.NotEqual("", (string)session[k]));
            Assert.Equal("KE/2026/1041", (string)Bill("331000000101")["docNo"]);

            // A Part-B update with a new vehicle. In the vehicle list read later, this vehicle
            // sits between the original vehicle and the extension entry.
            JToken partB = Get("UpdateVehiclePartB", "EwayBill", "331000000101", "vehicleNo", "GJ01TX4401", "fromPlace", "AHMEDABAD", "fromState", "24",
                "transDocNo", "EWD0101", "transDocDate", "12/12/2026", "transMode", "1");
            Assert.Equal("1", (string)partB["status"]);
            // The expiry batch takes no parameters and extends the bills that are due. Its
            // Response is the base64 reply for the extended bill.
            JToken batch = Get("UpdateEWayBillExpDate");
            Assert.Equal("1", (string)batch["status"]);
            Assert.Equal(ValidUpto(3), (string)Decode(batch["Response"])["validUpto"]);

            JObject bill = Bill("331000000101");
            Assert.Equal(ValidUpto(3), (string)bill["validUpto"]);
            // Three entries in order: the vehicle at generation, the Part-B update, and the
            // extension. The extension repeats the original vehicle and is marked EXTND on the
            // last entry.
            Assert.Equal(new[] { "DL01GA1001", "GJ01TX4401", "DL01GA1001" }, bill["VehiclListDetails"].Select(v => (string)v["vehicleNo"]));
            Assert.Equal("EXTND", (string)bill["VehiclListDetails"].Last()["updMode"]);
        }

        [Fact]
        public void EncryptedRequestAndRepliesKeepTextThatIsNotAscii()
        {
            // Only the session is needed here, so the sign-in reply is not checked.
            Get("GetEWayBillAuthDetails");
            // The place name holds an en dash, a character outside ASCII. It must survive the
            // encrypted request and come back unchanged both in the reply and in the stored bill.
            JToken partB = Get("UpdateVehiclePartB", "EwayBill", "331000000502", "vehicleNo", "UP16CD3004", "fromPlace", "SANGANER – JAIPUR", "fromState", "8",
                "transDocNo", "ND0502", "transDocDate", "12/12/2026", "transMode", "1");
            Assert.Equal("1", (string)partB["status"]);
            Assert.NotNull((string)Decode(partB["ewdata"])["vehUpdDate"]);
            Assert.Equal("SANGANER – JAIPUR", (string)Bill("331000000502")["VehiclListDetails"].Last()["fromPlace"]);
        }

        [Fact]
        public void ApiBatchExtendsTheBillsInMovementByTheKilometresLeft()
        {
            // A mode 1 run. Afterwards the extension log for EWD0201 holds the request and the
            // provider's reply, each as JSON text.
            Get("UpdateEWayBillExpDateMasterIndia", "Mode", "1");
            JToken extended = Extension("EWD0201");
            // The pincode is sent as a JSON number, not a string.
            Assert.Equal(302001, (int)JObject.Parse((string)extended["RequestJSON"])["fromPincode"]);
            Assert.Equal(ValidUpto(8), (string)JObject.Parse((string)extended["ResponseJSON"])["validUpto"]);
            // the cancelled bill is refused and logged
            Assert.Contains("312", Get("GetEWayBillAuthLog", "DockNo", "EWD0711").Where(e => ((string)e["RequestJSON"]).Contains("\"ewbNo\""))
                .Select(e => (string)Decode(JObject.Parse((string)e["Error"])["error"])["errorCodes"]));
        }

        [Fact]
        public void ReplacedTokenIsRegeneratedAndTheNextBillExtended()
        {
            // a token generated elsewhere replaces the one the ERP keeps
            Assert.NotNull((string)JObject.Parse(Http.GetStringAsync(Provider + "Home/GenerateEwayBillToken").Result)["token"]);
            // The stored token is no longer valid, so the first bill of this mode 2 run is refused
            // with error 238. The next bill, EWD0302, must still be extended, which means a new
            // token was obtained within the same run.
            Get("UpdateEWayBillExpDateMasterIndia", "Mode", "2");
            JToken refused = Get("GetEWayBillAuthLog", "DockNo", "EWD0301").Single();
            Assert.Equal("238", (string)Decode(JObject.Parse((string)refused["Error"])["error"])["errorCodes"]);
            Assert.Equal(ValidUpto(3), (string)JObject.Parse((string)Extension("EWD0302")["ResponseJSON"])["validUpto"]);
            // each batch run gives its provider connections back: runs beyond the host's connection limit (24), the cancelled
            // bills refused each time, and the e-way bill jobs after them still answer
            Assert.All(Enumerable.Range(0, 30), i => Assert.Equal("Error", (string)Get("UpdateEWayBillExpDateMasterIndia", "Mode", (1 + i % 2).ToString())));
            Assert.Equal("Success", (string)Get("GetEWBDetailsMasterIndia", "EWBNo", "331000000401"));
        }

        [Fact]
        public void BillsAreImportedOnceAndTheTransporterListIsRead()
        {
            // the provider's list, matched on each docket bill's own document number and date, the first one too
            Assert.Equal("success", (string)Get("GETAPIToGetEWayBillsList"));
            // Exactly one row shows that the list import stored the bill once.
            Assert.Single(Service.Soap<IOperationService>("OperationService").GetEwayBillDetails("331000000101").Rows);
            // A second run has nothing left to import and answers with JSON null.
            Assert.Equal(JTokenType.Null, Get("GETAPIToGetEWayBillsList").Type);
            // the bill-by-bill import reads what the list could not match (EWD0601's bill, its document not known, no first address line), then nothing is left
            Assert.Equal("success", (string)Get("GETAPIToGetEWayBillsData"));
            Assert.Equal(JTokenType.Null, Get("GETAPIToGetEWayBillsData").Type);
            Assert.Equal("Success", (string)Get("GetEWBDetailsMasterIndia", "EWBNo", "331000000401"));
            // An unknown bill number is answered with Error rather than a fault.
            Assert.Equal("Error", (string)Get("GetEWBDetailsMasterIndia", "EWBNo", "331000000999"));
            // Only a date on which the transporter has bills answers success. The other date on
            // the next line yields null.
            Assert.Equal("success", (string)Get("GETAPIToGetEWayBillsGeneratedAgainstTransporter", "generated_date", "11/12/2026", "state_code", "27"));
            Assert.Equal(JTokenType.Null, Get("GETAPIToGetEWayBillsGeneratedAgainstTransporter", "generated_date", "01/12/2026", "state_code", "27").Type);
            // bills read by number: a trade name with an apostrophe, and a consignor without a second address line
            Assert.Equal("success", (string)Get("GetEWayBillDocDetails", "strEwayBills", "331000000801"));
            // The apostrophe in the trade name must be stored and read back unchanged through the
            // operation service.
            Assert.Equal("D'SOUZA TRADERS", (string)Service.Soap<IOperationService>("OperationService").GetEwayBillDetails("331000000801").Rows[0]["FromTrdName"]);
            Assert.Equal("success", (string)Get("GetEWayBillDocDetails", "strEwayBills", "331000000802"));
        }

        [Fact]
        public void ProviderUtilitiesMeasureUpdateAndCount()
        {
            // The distance between the two pincodes is returned as text. An unknown pincode gives
            // null.
            Assert.Equal("1166", (string)Get("CalculateDistanceMasterIndia", "fromPincode", "110001", "toPincode", "400001"));
            Assert.Equal(JTokenType.Null, Get("CalculateDistanceMasterIndia", "fromPincode", "110001", "toPincode", "999999").Type);
            // The same Part-B request is used for any bill number, so the bill alone decides the
            // outcome: the first is accepted, the second refused.
            Func<string, JToken> partB = ewb => Get("UpdateVehiclePartBMasterIndia", "eway_bill_number", ewb, "vehicle_number", "RJ14GB7007", "place_of_consignor", "JAIPUR",
                "state_of_consignor", "RAJASTHAN", "reason_code_for_vehicle_updation", "1", "reason_for_vehicle_updation", "Break down", "transporter_document_number", "EWD0601",
                "transporter_document_date", "12/12/2026", "mode_of_transport", "Road", "data_source", "erp");
            Assert.Equal("Success", (string)partB("331000000601"));
            Assert.Equal("Error", (string)partB("331000000701"));
            // Dates for the count are sent as year-month-day. A range that ends before it starts
            // is answered with Failed.
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            Assert.Equal("Success", (string)Get("EwayBIllCountMasterIndia", "from_date", today, "to_date", today));
            Assert.Equal("Failed", (string)Get("EwayBIllCountMasterIndia", "from_date", today, "to_date", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd")));
        }

        [Fact]
        public void MonitorScreensListExpiredBillsAndRefusedExtensions()
        {
            // The back-dated extension run answers Error because a bill is refused. The refusal is
            // then read from the auth log.
            Assert.Equal("Error", (string)Get("BackDateUpdateEWayBillExpDateMasterIndia"));
            // Of EWD0712's log entries, this run's entry is the one whose request carries
            // eway_bill_number.
            JToken refused = Get("GetEWayBillAuthLog", "DockNo", "EWD0712").Single(e => ((string)e["RequestJSON"]).Contains("eway_bill_number"));
            Assert.Equal(312, (int)JObject.Parse((string)refused["Error"])["results"]["code"]);
            // The stored request shows the access token as *** instead of its value.
            Assert.Equal("***", (string)JObject.Parse((string)refused["RequestJSON"])["access_token"]);
            // Each count of expired bills is paired with its mode: one bill in mode 1 and one in
            // mode 2.
            Assert.Equal(new[] { "1:1", "2:1" }, Get("GetEwaybillExpireList").Select(m => (string)m["Mode"] + ":" + (string)m["CNT"]));
        }

        [Fact]
        public void EInvoiceIsIssuedOnceForABill()
        {
            Assert.Equal("Success", (string)Get("GenerateEInvoiceMasterIndia", "BillNo", "BL-EINV-0001"));
            // An e-invoice is issued once per bill number, so a second request for the same bill
            // is answered with Failed.
            Assert.Equal("Failed", (string)Get("GenerateEInvoiceMasterIndia", "BillNo", "BL-EINV-0001"));
            // The provider's own list of issued e-invoices is read to check what was actually sent
            // for the bill.
            JToken issued = JArray.Parse(Http.GetStringAsync(Provider + "provider/einvoices").Result).Single(e => (string)e["DocumentNumber"] == "BL-EINV-0001");
            Assert.Equal("27AAACS2222B1Z3", (string)issued["BuyerGstin"]);
            Assert.Equal(2, (int)issued["Items"]);
            Assert.Equal(33600m, (decimal)issued["TotalItemValue"]);
            Assert.Equal(64, ((string)issued["Irn"]).Length);
        }
    }
}
