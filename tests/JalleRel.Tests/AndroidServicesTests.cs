/*
 * Exercises AndroidServices.svc the way the mobile apps call it. It sends GET requests with query
 * strings, POST requests with JSON bodies, the same JSON as text/plain for raw-stream operations,
 * and multipart photo uploads. All of these end in Read, which fails on a non-success status and
 * parses the reply. BookDocket and SubmitPickup create the dockets and pickup requests that later
 * checks build on, alongside keys from Service.Key. Some checks also go to the operation and
 * master SOAP services, to the push endpoint on port 8462, and to the App_Data folder on disk.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace JalleRel.Tests
{
    // Calls AndroidServices.svc as the mobile apps do: REST over HttpClient, JSON or multipart bodies, query strings.
    public class AndroidServicesTests
    {
        /// <summary>
        /// Operation names are appended directly to this address, so it must keep its trailing
        /// slash.
        /// </summary>
        private const string Url = "http://127.0.0.1:8080/AndroidServices.svc/";
        /// <summary>
        /// One client is shared by every test. The long timeout lets slow operations answer before
        /// the call is abandoned.
        /// </summary>
        private static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromMinutes(5) };
        // a 2x2 PNG, the photo of the POD uploads
        private static readonly byte[] Photo = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAIAAAACCAIAAAD91JpzAAAAEElEQVR42mNQSDgARAwQCgAgjgUBD9g89AAAAABJRU5ErkJggg==");

        /// <summary>
        /// The body is read before the status is checked, so the service's error text becomes the
        /// failure message. Any JSON token is accepted, because replies may be bare strings.
        /// </summary>
        private static JToken Read(HttpResponseMessage response)
        {
            string text = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.IsSuccessStatusCode, text);
            return JToken.Parse(text);
        }

        private static JToken Get(string op, params string[] nameValues)
        {
            // Consecutive arguments form name=value pairs, and only the value is escaped. For
            // example ("DOCKNO", "NO-SUCH") gives ?DOCKNO=NO-SUCH. With no arguments, no '?' is
            // added.
            string query = string.Join("&", Enumerable.Range(0, nameValues.Length / 2).Select(i => nameValues[2 * i] + "=" + Uri.EscapeDataString(nameValues[2 * i + 1])));
            return Read(Http.GetAsync(Url + op + (query == "" ? "" : "?" + query)).Result);
        }

        // a DTO parameter takes the JSON body; a Stream parameter takes the raw body (sent as text/plain)
        private static JToken Post(string op, object body, string contentType = "application/json")
        {
            // The body is serialized with Json.NET and sent as UTF-8 with the given media type.
            // PostRaw passes text/plain, so a Stream-parameter operation receives the JSON text
            // unparsed.
            return Read(Http.PostAsync(Url + op, new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, contentType)).Result);
        }

        private static JToken PostRaw(string op, object body)
        {
            return Post(op, body, "text/plain");
        }

        private static string Upload(string fileName, string op = "POD_UploadImage")
        {
            var form = new MultipartFormDataContent();
            var file = new ByteArrayContent(Photo);
            // The bytes and content type are the same for every upload, so only the file name
            // decides whether it is accepted, as the .txt upload below shows.
            file.Headers.ContentType = new MediaTypeHeaderValue("image/jpeg");
            // The file name carries data: the POD operations take the docket number from it.
            form.Add(file, "file", fileName);
            // The reply is a JSON string: DONE___ followed by the saved image link, or text
            // starting with ERROR.
            return (string)Read(Http.PostAsync(Url + op, form).Result);
        }

        private static string BookDocket(string origin, int packages)
        {
            // Books a docket from the given origin to BOM. Success must be "1" before DockNo is
            // used.
            JToken docket = Post("QuickDocketEntry", new { StationCode = "ST01", Weight = 12.5m, PKGS = packages, Orgncd = origin, Destcd = "BOM", EntryBy = "C1001", CompanyCode = "C001" });
            Assert.Equal("1", (string)docket["Success"]);
            return (string)docket["DockNo"];
        }

        private static string SubmitPickup(string customer)
        {
            // A pickup request for the given customer at branch DEL. Its coordinates come back in
            // PRQ_List.
            JToken prq = Post("PRQ_Submit_API", new { Obj_CPR = new { CustomerCode = customer, BRCD = "DEL", EntryBy = customer, OriginLat = "28.6129", OriginLong = "77.2295" } });
            Assert.Equal(1, (int)prq["STATUS"]);
            Assert.Equal("DONE", (string)prq["MESSAGE"]);
            return (string)prq["Response"]["PRQNO"];
        }

        private static JToken Login(string imei, string password)
        {
            // Login posts raw JSON. Only the device IMEI and the password vary between the calls
            // below.
            return PostRaw("DALDAZA_Login", new { UserName = "PODUSER", Password = password, RememberMe = true, APKVersion = "2.4", IMEINumber = imei });
        }

        [Fact]
        public void StaffLoginNeedsARegisteredDeviceAndAppVersionAndPasswordUpdateWork()
        {
            JToken user = Login("356938035643809", "Pod@2026");
            Assert.Equal("DONE", (string)user["Message"]);
            Assert.Equal("DELHI", (string)user["BrachName"]);
            Assert.Equal("E1001", (string)user["EmpId"]);
            Assert.Equal("9800000001", (string)user["PhoneNo"]);
            Assert.Equal("OFFLINE DOCKET DELIVERY", (string)user["Menu_3"]);

            // The same password from a device that is not registered is refused, and UserId comes
            // back empty.
            JToken refused = Login("990000862471854", "Pod@2026");
            Assert.StartsWith("Your Device is Not Register", (string)refused["Message"]);
            Assert.Equal("", (string)refused["UserId"]);
            // A password that differs only in letter case fails, so the comparison is
            // case-sensitive.
            Assert.Equal("Password Does Not Match", (string)Login("356938035643809", "pod@2026")["Data"]["Message"]);
            // a deactivated user with the right password is refused with the error reply
            JToken inactive = PostRaw("DALDAZA_Login", new { UserName = "PODUSER2", Password = "Pod@2026", RememberMe = true, APKVersion = "2.4", IMEINumber = "356938035643809" });
            Assert.Equal("UserName and Password does not Match !!", (string)inactive["Data"]["Message"]);

            Assert.Equal("2.4", (string)Get("GetPODAPPVersion"));
            // Changing a customer's password clears FirstTimeLogin, and the new password then
            // works for the customer login.
            JToken customer = Get("PasswordUpdate", "UserName", "C1002", "NewPass", "Gupta#2026").Single();
            Assert.Equal(0, (int)customer["FirstTimeLogin"]);
            Assert.Equal("C1002", (string)Get("DALDAZA_Customer_Login", "UserName", "C1002", "Pass", "Gupta#2026").Single()["CUSTCD"]);
        }

        [Fact]
        public void PodImageIsSavedAndListedWithItsLink()
        {
            string docket = Service.Key("DK");
            // The name follows IMGn_docket_reference_POD.jpg. The docket taken from it is what
            // GC_POD_List finds afterwards.
            string reply = Upload("IMG1_" + docket + "_REF7_POD.jpg");
            Assert.StartsWith("DONE___http://127.0.0.1:8080/Images/FMScanDocument/POD/", reply);
            // The public link is whatever follows the DONE___ prefix.
            string link = reply.Substring("DONE___".Length);
            Assert.EndsWith("/IMG1_" + docket + "_REF7_POD.jpg", link);
            byte[] saved = Http.GetByteArrayAsync(link).Result;
            // Comparing the first eight bytes is enough to tell that the served file is the
            // uploaded photo and not an error page.
            Assert.Equal(Photo.Take(8), saved.Take(8));

            // With empty dates, the docket number alone must give exactly one entry, and that
            // entry's link must match the upload.
            JToken pod = Get("GC_POD_List", "BRCD", "DEL", "UserName", "PODUSER", "CompanyCode", "C001", "FromDate", "", "ToDate", "", "GCNo", docket).Single();
            Assert.Equal(link, (string)pod["PODLink"]);

            // POD_UploadImage123 stores the file under Images/<docket>/ rather than the POD
            // folder, as the fetched path shows.
            Assert.StartsWith("DONE___", Upload("IMG3_" + docket + "_REF8_POD.jpg", "POD_UploadImage123"));
            Assert.Equal(Photo.Take(8), Http.GetByteArrayAsync("http://127.0.0.1:8080/Images/" + docket + "/IMG3_" + docket + "_REF8_POD.jpg").Result.Take(8));

            // a booked docket is checked, its scan uploaded, then recorded against it
            string booked = BookDocket("DEL", 1), scan = "SCAN_" + booked + ".jpg";
            // Before any scan, the booked docket passes the validation with no link. An unknown
            // docket gives an empty list.
            Assert.Null((string)Get("CheckGCValidationForPODUpdate", "GCNO", booked).Single()["PODLink"]);
            Assert.Empty(Get("CheckGCValidationForPODUpdate", "GCNO", "NO-SUCH"));
            // uploadImage saves straight into FMScanDocument, not into its POD subfolder.
            string scanLink = Upload(scan, "uploadImage").Substring("DONE___".Length);
            Assert.Equal("http://127.0.0.1:8080/Images/FMScanDocument/" + scan, scanLink);
            Assert.Equal(Photo.Take(8), Http.GetByteArrayAsync(scanLink).Result.Take(8));
            Assert.Equal("ERROR Invalid file type.", Upload("NOTE_" + booked + ".txt", "uploadImage"));
            // Recording the scan name against the docket is what makes its link appear in the
            // validation check that follows.
            Assert.Equal("Done", (string)Get("GetGCForPODUpdate", "GCNO", booked, "ImageName", scan).Single()["Status"]);
            Assert.Equal(scanLink, (string)Get("CheckGCValidationForPODUpdate", "GCNO", booked).Single()["PODLink"]);
        }

        [Fact]
        public void PodFileNameCarriesAShortDocketNumberWithItsSuffixAndIsRefusedWithoutParts()
        {
            // The docket itself contains an underscore, yet underscores also separate the parts of
            // the file name. The listed DOCKNO must still equal the whole value.
            string docket = "K9_" + Service.Key("S");
            Assert.StartsWith("DONE___", Upload("IMG2_" + docket + "_R1_POD.jpg"));
            Assert.Equal(docket, (string)Get("GC_POD_List", "GCNo", docket).Single()["DOCKNO"]);
            // A name without the underscore-separated parts is refused.
            Assert.StartsWith("ERROR", Upload("photo.jpg"));
        }

        [Fact]
        public void DocketIsTrackedOnTheWebsiteApiAndTheCustomerAppLabel()
        {
            // Two packages, so NO_OF_PIECES and PKGSNO read 2 below.
            string docket = BookDocket("DEL", 2);
            JToken track = Get("TrackingWebsite_API_Json", "DOCKNO", docket);
            Assert.Equal("Success", (string)track["ActionFlag"]);
            JToken header = track["Header"].Single();
            Assert.Equal("DEL", (string)header["ORIGIN"]);
            Assert.Equal("BOM", (string)header["DESTINATION"]);
            Assert.Equal("2", (string)header["NO_OF_PIECES"]);
            Assert.Equal("SHARMA TEXTILES", (string)header["CLIENTNAME"]);
            Assert.Equal("DOCKET BOOKED", (string)track["Detail"].Single()["ACTIVITY"]);
            // An unknown docket is reported in ActionFlag rather than by an empty reply.
            Assert.Equal("Docket No not found.", (string)Get("TrackingWebsite_API_Json", "DOCKNO", "NO-SUCH")["ActionFlag"]);
            // The XML form of the same tracking starts with the header and the docket number.
            Assert.StartsWith("<HeaderDetail><DOCKNO>" + docket + "</DOCKNO>", (string)Get("Get_TrackingWebsite_API", "DOCKNO", docket, "Type", "XML"));
            JToken operation = Get("DocketTracking", "DocketNo", docket)["Data"].Single();
            Assert.Equal("DOCKET BOOKED", (string)operation["ACTIVITY"]);
            Assert.Equal("SHARMA TEXTILES", (string)operation["PARTY_NAME"]);
            Assert.Equal("0", (string)Get("DocketTracking", "DocketNo", "NO-SUCH")["Status"]);
            JToken api = Get("GetApiDocketDetails", "DockNo", docket)["docketDetails"];
            Assert.Equal("JALLEREL LOGISTICS", (string)api["TRANS_NAME"]);
            Assert.Equal("BOM", (string)api["TO_LOCATION"]);
            Assert.Equal(2, (int)api["PKGSNO"]);
            Assert.Equal("No Record Found", (string)Get("GetApiDocketDetails", "DockNo", "NO-SUCH")["Message"]);
            // UnDeliveredGC returns the docket only to the customer who booked it. For another
            // customer, or for an invoice number that does not match, it answers with odnn 0
            // instead of rows.
            Assert.Equal("DOCKET BOOKED", (string)Get("UnDeliveredGC", "StartDate", "", "EndDate", "", "DOCKNO", docket, "InvoiceNO", "", "UserName", "C1001").Single()["CURRENT_STATUS"]);
            Assert.Equal(0, (int)Get("UnDeliveredGC", "StartDate", "", "EndDate", "", "DOCKNO", docket, "InvoiceNO", "", "UserName", "C1002")["odnn"]);
            Assert.Equal("ED000001", (string)Get("UnDeliveredGC", "StartDate", "", "EndDate", "", "DOCKNO", "ED000001", "InvoiceNO", "INV-5521", "UserName", "CUST01").Single()["DOCKNO"]);
            Assert.Equal(0, (int)Get("UnDeliveredGC", "StartDate", "", "EndDate", "", "DOCKNO", "ED000001", "InvoiceNO", "INV-NONE", "UserName", "CUST01")["odnn"]);

            // a docket booked on the portal is found by the apps too
            string portal = Service.Key("D");
            // The portal booking goes through SubmitPRQ on the operation service with a docket
            // XML. The TranXaction column of the first row must read Done.
            Assert.Equal("Done", Service.Soap<IOperationService>("OperationService").SubmitPRQ("<root><Docket><DOCKNO>" + portal + "</DOCKNO><DOCKDT>2024-08-10</DOCKDT><PARTY_CODE>C1001</PARTY_CODE>" +
                "<PAYBAS>TBB</PAYBAS><DESTCD>BOM</DESTCD><PKGSNO>3</PKGSNO><ACTUWT>60</ACTUWT></Docket></root>", "2024-2025", "admin", "C001", "DEL", "Q").Rows[0]["TranXaction"]);
            // Each app lookup must see the portal docket, including its three packages, its BOM
            // destination and DEL as its current location.
            Assert.Equal("DOCKET BOOKED", (string)Get("TrackingWebsite_API_Json", "DOCKNO", portal)["Detail"].Single()["ACTIVITY"]);
            Assert.Equal("SHARMA TEXTILES", (string)Get("DocketTracking", "DocketNo", portal)["Data"].Single()["PARTY_NAME"]);
            Assert.Equal(3, (int)Get("CheckGCValidationForPODUpdate", "GCNO", portal).Single()["PKGSNO"]);
            Assert.Equal("BOM", (string)Get("GetApiDocketDetails", "DockNo", portal)["docketDetails"]["TO_LOCATION"]);
            Assert.Equal("DEL", (string)Get("UnDeliveredGC", "StartDate", "", "EndDate", "", "DOCKNO", portal, "InvoiceNO", "", "UserName", "C1001").Single()["CURRENT_LOCATION"]);

            // id 1 asks for the label as base64. The first two bytes FF D8 are the JPEG
            // start-of-image marker.
            byte[] label = Convert.FromBase64String((string)Get("GetCustomerDocketTracking", "Dockno", docket, "id", "1").Single()["LABEL"]);
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, label.Take(2));
            // id 0 still returns the row, but with an empty label.
            Assert.Equal("", (string)Get("GetCustomerDocketTracking", "Dockno", docket, "id", "0").Single()["LABEL"]);
            Assert.Equal("Docket not Found.", (string)Get("GetCustomerDocketTracking", "Dockno", "NO-SUCH", "id", "1")["Message"]);
        }

        [Fact]
        public void CustomerChangesThePasswordOfTheFirstLogin()
        {
            // The first login with the initial password is flagged FirstTimeLogin 1.
            Assert.Equal(1, (int)Get("DALDAZA_Customer_Login", "UserName", "C1001", "Pass", "Welcome1").Single()["FirstTimeLogin"]);
            // The raw body holds an array of changes under Cust_Change_Pass. Here it holds one
            // change, and one status row comes back.
            JToken changed = PostRaw("Updte_Cust_Pass_API", new { Cust_Change_Pass = new[] { new { CUSTCD = "C1001", CUSTPASS = "Sharma#2026", UserName = "C1001", Location = "DEL", Company = "C001", IMEINo = "356938035643809" } } });
            Assert.Equal("1", (string)changed.Single()["Status"]);
            Assert.Equal(0, (int)Get("DALDAZA_Customer_Login", "UserName", "C1001", "Pass", "Sharma#2026").Single()["FirstTimeLogin"]);
            // After the change, the old password fails and is answered with odnn 0.
            Assert.Equal(0, (int)Get("DALDAZA_Customer_Login", "UserName", "C1001", "Pass", "Welcome1")["odnn"]);
            Assert.Equal("2.0", (string)Get("GetCustomerAPPVersion")["CUSTOMER"].Single()["CodeDesc"]);
        }

        [Fact]
        public void PincodeLookupsShowTheCustomerMappingAndOnlyActivePincodes()
        {
            JToken mapped = Get("GetCustomerPincodeMapping", "CustomerCode", "C1001", "Pincode", "110001");
            Assert.Equal(1, (int)mapped["Status"]);
            Assert.Equal("NEW DELHI", (string)mapped["PincodeMappingViewModel"]["cityname"]);
            // The top-level Status shows the pincode was found. The nested Status shows the
            // customer is mapped to it.
            Assert.Equal(1, (int)mapped["PincodeMappingViewModel"]["CustomerPincodeMapping"]["Status"]);
            JToken unmapped = Get("GetCustomerPincodeMapping", "CustomerCode", "C1002", "Pincode", "110001")["PincodeMappingViewModel"]["CustomerPincodeMapping"];
            Assert.Equal("Mapping Not Exist", (string)unmapped["Message"]);
            // A pincode that is not listed as active gives Status 0 at the top level.
            Assert.Equal(0, (int)Get("GetCustomerPincodeMapping", "CustomerCode", "C1001", "Pincode", "110003")["Status"]);

            // Only the city's active pincodes are listed, and in exactly this order.
            Assert.Equal(new[] { "110001", "110002" }, Get("Pincode_List", "CityCode", "NEW DELHI").Select(p => (string)p["pincode"]));
            Assert.Equal("CONNAUGHT PLACE", (string)Get("GetPincodeDetails", "Pincode", "110001").Single()["Area"]);
            Assert.Equal("Pincode not Found.", (string)Get("GetPincodeDetails", "Pincode", "110003")["Message"]);
            Assert.Equal("C1002", (string)Get("GetCustList", "Search", "GUPTA").Single()["CUSTCD"]);
        }

        [Fact]
        public void PickupRequestIsBookedAndPushedToTheRegisteredTokens()
        {
            string customer = Service.Key("CU");
            // Two device tokens are registered for a new customer key. The push for the pickup
            // must go to both of them.
            foreach (string token in new[] { customer + "-A", customer + "-B" })
                Assert.Equal("1", (string)Post("Token_Generation_API", new { Obj_NotiFication = new { TokenNo = token, EntryBy = customer } })["STATUS"]);
            string prq = SubmitPickup(customer);

            // The endpoint on port 8462 lists the push messages it received. This PRQ's message is
            // picked by its data field.
            JToken push = Read(Http.GetAsync("http://127.0.0.1:8462/sent").Result).Single(m => (string)m["data"]["PRQ"] == prq);
            Assert.Equal(new[] { customer + "-A", customer + "-B" }, push["registration_ids"].Select(t => (string)t));
            Assert.Equal(prq + ":-New PRQ Generated", (string)push["data"]["title"]);
            JToken listed = Get("PRQ_List", "CustomerCode", customer).Single();
            Assert.Equal(prq, (string)listed["PRQNo"]);
            Assert.Equal("28.6129", (string)listed["OriginLat"]);

            // Each branch can be preferred once per customer. A repeat gives STATUS 0 and returns
            // the customer's current list, here BOM then DEL.
            foreach (string branch in new[] { "DEL", "BOM" })
                Assert.Equal(1, (int)Post("CustomerPreferedLocation_Submit_API", new { Obj_CCPL = new { BRCD = branch, EntryBy = customer } })["STATUS"]);
            JToken again = Post("CustomerPreferedLocation_Submit_API", new { Obj_CCPL = new { BRCD = "BOM", EntryBy = customer } });
            Assert.Equal(0, (int)again["STATUS"]);
            Assert.Equal(new[] { "BOM", "DEL" }, again["Data"].Select(l => (string)l["BRCD"]));
            Assert.Equal("BOM", (string)Get("PreferedLocation_List", "CustCode", customer, "BRCD", "BOM").Single()["BRCD"]);
            var portal = Service.Soap<IOperationService>("OperationService");
            // The same address is submitted twice through the portal, yet the address list must
            // show it only once.
            foreach (string address in new[] { "OKHLA PHASE 2", "NEHRU PLACE", "OKHLA PHASE 2" })
                portal.SubmitPRQRequest("<root><PRQ><CustCode>" + customer + "</CustCode><PickupAddress>" + address + "</PickupAddress><PKGS>1</PKGS></PRQ></root>", "DEL", "admin", "2024-2025", "P");
            // With preferred location DEL the portal addresses are listed. Swapping the branch and
            // the preferred location gives nothing.
            Assert.Equal(new[] { "NEHRU PLACE", "OKHLA PHASE 2" }, Get("CustAddress_List", "CustomerCode", customer, "Brcd", "BOM", "PreferedLocation", "DEL").Select(a => (string)a["PickupAddress"]));
            Assert.Empty(Get("CustAddress_List", "CustomerCode", customer, "Brcd", "DEL", "PreferedLocation", "BOM"));
        }

        [Fact]
        public void NearestVehiclesAreOfferedAndTheAssignedOneReachesTheDriverApp()
        {
            string prq = SubmitPickup(Service.Key("CU"));
            // The offered vehicles must come back in exactly this order.
            Assert.Equal(new[] { "DL01GA1001", "DL01GA1002", "UP16CD3004", "HR55AB2003", "MH12EF4005" },
                Get("Vehicle_Driver_List", "UserName", "PODUSER", "PrqNo", prq).Select(v => (string)v["VEHNO"]));

            string driver = Service.Key("DR");
            // Assigning records the vehicle on the PRQ and puts the PRQ in the driver's assigned
            // list.
            JToken assigned = Post("Vehicle_Driver_Assign_PRQ_API", new { VehicleNo = "DL01GA1001", AssignBy = "PODUSER", DriverID = driver, DriverName = "SURESH", PRQNo = prq });
            Assert.Equal("1", (string)assigned["statueCode"]);
            Assert.Equal("DL01GA1001", (string)assigned["PRQ"]["VehicleNo"]);
            Assert.Equal(prq, (string)Get("Driver_AssignPRQ_List", "DriverID", driver, "UserName", driver, "BRCD", "DEL", "PRQNo", "").Single()["PRQNo"]);

            // Flag D drops the driver from the PRQ and flag A takes it. This vehicle is the one
            // recorded when the PRQ is completed.
            Func<string, string, JToken> take = (id, flag) => Post("PRQAssignRemoveDriver", new { DriverID = id, VehicleNo = "DL01GA1002", UserName = id, Brcd = "DEL", PRQNo = prq, Flag = flag });
            Assert.Equal(1, (int)take(driver, "D")["statueCode"]);
            Assert.Empty(Get("Driver_AssignPRQ_List", "DriverID", driver, "UserName", driver, "BRCD", "DEL", "PRQNo", ""));
            // Removing the same driver a second time is refused with statueCode 0.
            Assert.Equal(0, (int)take(driver, "D")["statueCode"]);
            // The driver login's Driver_Id is what takes the PRQ further down.
            JToken login = Get("DALDAZA_Driver_Login", "UserId", "DRV501", "Password", "Drv@2026").Single();
            Assert.Equal(1, (int)login["FirstTimeLogin"]);
            string type = Service.Key("VT");
            // A vehicle type added through the master service must show up in the app's type list.
            Service.Soap<IMasterService>("MasterService").AddEditVehicleTypeMaster("<DocumentElement><Type_Code>" + type + "</Type_Code><Type_Name>TATA ACE</Type_Name><ActiveFlag>Y</ActiveFlag></DocumentElement>", "N", "2024");
            Assert.Equal("TATA ACE", (string)Get("Vehicle_Type_List").Single(t => (string)t["Type_Code"] == type)["Type_Name"]);
            // A password that differs only in letter case fails for drivers too.
            Assert.Equal(0, (int)Get("DALDAZA_Driver_Login", "UserId", "DRV501", "Password", "drv@2026")["odnn"]);
            string me = (string)login["Driver_Id"];
            Assert.Equal(1, (int)take(me, "A")["statueCode"]);
            Func<string, JToken> complete = id => Post("CompletePRQSubmit", new { UserName = id, Brcd = "DEL", DriverId = id, PrqNo = prq, ActualWeight = 18.5m, ActualPKGS = 3 });
            // Only the driver holding the PRQ can complete it: the removed driver gets 0 and the
            // driver who took it gets 1.
            Assert.Equal(0, (int)complete(driver)["statueCode"]);
            Assert.Equal(1, (int)complete(me)["statueCode"]);
            JToken done = Get("PRQ_List", "PRQNo", prq).Single();
            Assert.Equal("COMPLETED", (string)done["Status"]);
            Assert.Equal("DL01GA1002", (string)done["VehicleNo"]);

            // a fault comes back as the JSON error with status 500
            HttpResponseMessage fault = Http.PostAsync(Url + "Vehicle_Driver_Assign_PRQ_API", new StringContent("{\"PRQNo\":\"NO-SUCH\"}", Encoding.UTF8, "application/json")).Result;
            Assert.Equal(500, (int)fault.StatusCode);
            Assert.Equal("Sequence contains no elements", (string)JToken.Parse(fault.Content.ReadAsStringAsync().Result)["Message"]);
        }

        [Fact]
        public void QuickDocketGetsOneBarcodeSerialAPackage()
        {
            JToken locations = Get("GetDeliveryControlLocation");
            Assert.Contains("BOM", locations["LocationList"].Select(l => (string)l["LocCode"]));
            // Three packages give barcode serials 1, 2 and 3, all on the new docket.
            JToken docket = Post("QuickDocketEntry", new { StationCode = "ST01", Weight = 40m, PKGS = 3, Orgncd = "DEL", Destcd = "BOM", EntryBy = "C1001", CompanyCode = "C001" });
            Assert.Equal("1", (string)docket["Success"]);
            Assert.Equal(new[] { 1, 2, 3 }, docket["BarCodeSerial"].Select(b => (int)b["PkgSrNo"]));
            Assert.All(docket["BarCodeSerial"], b => Assert.Equal((string)docket["DockNo"], (string)b["DockNo"]));
            // A request with zero packages is refused with Success "0".
            Assert.Equal("0", (string)Post("QuickDocketEntry", new { Orgncd = "DEL", Destcd = "BOM", PKGS = 0 })["Success"]);

            // QuickDocketGeneration answers with StatusCode and DocketNo. Tracking the new docket
            // then confirms its client and destination.
            JToken direct = Post("QuickDocketGeneration", new { CustomerCode = "C1002", City = "DELHI", Orgncd = "DEL", Destcd = "BLR", PKGS = 4, Weight = 30m, FinStartYear = "2026" });
            Assert.Equal(1, (int)direct["StatusCode"]);
            JToken booked = Get("TrackingWebsite_API_Json", "DOCKNO", (string)direct["DocketNo"])["Header"].Single();
            Assert.Equal("GUPTA AGENCIES", (string)booked["CLIENTNAME"]);
            Assert.Equal("BLR", (string)booked["DESTINATION"]);
            Assert.Equal(0, (int)Post("QuickDocketGeneration", new { CustomerCode = "C1002", Orgncd = "DEL", Destcd = "BLR", PKGS = 0 })["StatusCode"]);
            // A city name containing an ampersand is still accepted.
            Assert.Equal(1, (int)Post("QuickDocketGeneration", new { CustomerCode = "C1002", City = "OKHLA R&D PARK", Orgncd = "DEL", Destcd = "BLR", PKGS = 1, Weight = 5m, FinStartYear = "2026" })["StatusCode"]);
        }

        [Fact]
        public void LpnDocumentsAreScannedAndAnEmptyScanIsRefused()
        {
            string lpn = Service.Key("LPN");
            // Items is a comma-separated list, and the message counts its entries, so two invoices
            // give "2 Document(s)".
            JToken scanned = Post("SubmitLPNDocumentlist", new { LPN_No = lpn, Items = "INV101,INV102", BRCD = "DEL", UserName = "PODUSER", CompanyCode = "C001" });
            Assert.Equal("1", (string)scanned["Success"]);
            Assert.Equal("2 Document(s) Scanned For LPN " + lpn, (string)scanned["Message"]);
            // An empty item list is refused with this exact message, double space included.
            Assert.Equal("Please  Scan Item", (string)Post("SubmitLPNDocumentlist", new { LPN_No = lpn, Items = "" })["Message"]);
        }

        [Fact]
        public void TabDeliversDocketsOfADrsButNotItsLastOne()
        {
            var criteria = new { DRSJson = new[] { new { DRSNO = "DRS/DEL/0001", BRCD = "DEL", UserName = "PODUSER", CompanyCode = "C001", FromDate = "", ToDate = "", IMEINo = "356938035643809" } } };
            // The DRS list shows the dockets of the DRS that are not yet delivered.
            Assert.Equal(new[] { "D7001", "D7002", "D7003" }, PostRaw("DRS_DOCKET_List_API", criteria).Select(d => (string)d["DOCKNO"]));
            // Each delivery posts one docket of the DRS with its delivery date, time and person.
            Func<string, JToken> deliver = docket => PostRaw("DRS_DOCKET_Delivered_API", new { DRS_Delivered_Json = new[] { new { DOCKNO = docket, DRS = "DRS/DEL/0001", DOCKSF = ".", DELYDATE = "2026-12-13", DELYTIME = "10:30", DELYPERSON = "RAVI" } } });
            Assert.Equal("1", (string)deliver("D7001")["status"]);
            Assert.Equal("1", (string)deliver("D7002")["status"]);
            JToken status = PostRaw("Check_Docket_Status_API", new { Docket_List = new[] { new { DOCKNO = "D7001" } } }).Single();
            Assert.Equal("Y", (string)status["Delivered"]);
            // The stored delivery person reads back with an OK prefix.
            Assert.Equal("OK RAVI", (string)status["DELYPERSON"]);
            JToken last = deliver("D7003");
            // The last undelivered docket of the DRS is refused with status 0 and onn 1, and it
            // stays in the list.
            Assert.Equal("0", (string)last["status"]);
            Assert.Equal(1, (int)last["onn"]);
            Assert.Equal(new[] { "D7003" }, PostRaw("DRS_DOCKET_List_API", criteria).Select(d => (string)d["DOCKNO"]));
        }

        [Fact]
        public void DashboardDataIsCachedInAppData()
        {
            // A fresh branch key means the dashboard counts only the two dockets booked here: 2 +
            // 3 packages give 5.
            string branch = Service.Key("B");
            BookDocket(branch, 2);
            BookDocket(branch, 3);
            // Parameters are name@value pairs joined by ^. The reply is Done, and the rows are
            // written to a file named from the procedure and the parameter values.
            Assert.Equal("Done", (string)Get("DashboardData", "ProcName", "USP_Dashboard_DocketCount", "Parameters", "BRCD@" + branch + "^Group@ALL"));
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries' folder to the folder holding run.sh, where the
            // service's App_Data is found.
            while (!File.Exists(Path.Combine(root, "run.sh")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            JToken row = JToken.Parse(File.ReadAllText(Path.Combine(root, "src/JalleRel/App_Data/USP_Dashboard_DocketCount_" + branch + "_ALL.txt"))).Single();
            Assert.Equal(2, (int)row["Dockets"]);
            Assert.Equal(5, (int)row["Packages"]);
            // A procedure name containing a folder part is refused with this message.
            Assert.Equal("Invalid file name.", (string)Get("DashboardData", "ProcName", "App_Data/x", "Parameters", "BRCD@" + branch));
        }
    }
}
