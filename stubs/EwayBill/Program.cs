// E-way bill and e-invoice provider stand-in for this project (a plain replacement, not the providers' services),
// started by run.sh on 127.0.0.1:8463 (port as first argument). It keeps the e-way bills of ewaybills.json in memory
// and answers exactly the calls AndroidServices makes, doing their work on those bills:
//   /ewayapi/...       the e-way bill API (headers client-id, client-secret, gstin, authtoken):
//                      GET GetEwayBill?ewbNo=, GET GetEwayBillsForTransporter?date=dd/MM/yyyy, POST / {action:"EXTENDVALIDITY", data}
//   /gsp/...           the same API through the older GSP route (headers ref_code, gstin, merchantid, authtoken):
//                      GET refcode, POST auth {action:"ACCESSTOKEN"}, GET GetEwayBill?ewbNo=, POST vehewb, POST extendvalidity
//   /ewayutility/...   the GSP's crypto helper: getAppKey, getEncryptPassword, decrptyBySyymetricKey, encryptBySymmetricKey
//   /provider/...      the tax-filing provider's utilities (access_token): getEwayBillData, ewayBill/list,
//                      updateVehicleNumber, Userapis/apicount, distance, ewayBillValidityExtend, generateEinvoice;
//                      GET einvoices lists the e-invoices issued (what a test reads back)
//   /Home/GenerateEwayBillToken   the ERP's own token page: a new API session for the taxpayer, answered as {gst, token, sekKey}
// Crypto, as the callers use it: AES-256-ECB with PKCS7 padding, everything Base64. A session key (sek) is sent
// encrypted with the app key (GSP route) and kept by the ERP in plain (API route); a bill read answers
// data = AES(rek, bill JSON) and rek = AES(sek, rek); other replies answer data = AES(sek, JSON). On the GSP route the
// app key and password travel RSA-encrypted (PKCS#1 v1.5) with the public key whose private half is in ewaybills.json.
// Errors of the e-way bill API: {"status":"0","error":Base64({"errorCodes":"n"})}, n one of
//   100 bad request, 106 token expired (6 hours), 109 decryption failed, 110 client id/secret, 111 gstin not of this
//   account, 238 invalid auth token (unknown, or replaced by a newer token), 312 bill not active, 325 no such bill,
//   330 not a party to the bill, 340 remaining distance, 341 movement details missing, 342 pincode/state, 400 date.
// Validity: one day for every 200 km or part of it, ending at 11:59 PM; distances are great-circle km between
// pincode coordinates.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

static class Program
{
    const string DateFormat = "dd/MM/yyyy hh:mm:ss tt";
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly TimeSpan TokenLife = TimeSpan.FromHours(6);
    static readonly object Gate = new object();
    static JsonObject Data;
    static readonly Dictionary<long, JsonObject> Bills = new Dictionary<long, JsonObject>();
    static readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();
    static readonly HashSet<string> RefCodes = new HashSet<string>();
    static readonly List<(DateTime When, string What)> ProviderCalls = new List<(DateTime, string)>();
    static readonly List<JsonObject> EInvoices = new List<JsonObject>();
    static RSA GspKey;

    class Session { public string Gstin, Route; public byte[] Sek; public DateTime Issued; public bool Replaced; }
    class Fail : Exception { public readonly string Code; public Fail(string code, string message) : base(message) { Code = code; } }

    static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8463;
        Data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ewaybills.json"))).AsObject();
        GspKey = RSA.Create();
        GspKey.ImportFromPem((string)Data["gspPrivateKey"]);
        foreach (JsonObject bill in Data["bills"].AsArray().Select(b => b.DeepClone().AsObject()))
            Bills[(long)bill["ewbNo"]] = Complete(bill);
        var seed = Data["apiSession"];
        Sessions[(string)seed["authtoken"]] = new Session { Gstin = Gstin, Route = "api", Sek = Convert.FromBase64String((string)seed["sek"]), Issued = DateTime.Now };

        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        Console.WriteLine($"e-way bill stand-in on 127.0.0.1:{port}, {Bills.Count} bills");
        while (true)
        {
            var ctx = listener.GetContext();
            Task.Run(() => Serve(ctx));
        }
    }

    static string Gstin => (string)Data["taxpayer"]["gstin"];

    // ---- the bills ------------------------------------------------------------------------------------------------
    static JsonObject Pin(object pincode) => Data["pincodes"][Convert.ToString(pincode, Inv)] as JsonObject;

    static int Distance(object from, object to)
    {
        JsonObject a = Pin(from), b = Pin(to);
        if (a == null || b == null) throw new Fail("342", "unknown pincode");
        double r(JsonNode n) => (double)n * Math.PI / 180;
        double p1 = r(a["lat"]), p2 = r(b["lat"]), dl = r(b["lon"]) - r(a["lon"]);
        double h = Math.Pow(Math.Sin((p2 - p1) / 2), 2) + Math.Cos(p1) * Math.Cos(p2) * Math.Pow(Math.Sin(dl / 2), 2);
        // Distances here are straight great-circle km on a sphere of radius 6371 km, rounded to
        // whole km. The real e-way bill system uses road distances between PIN codes, and a road
        // is never shorter than the straight line, so bills here can get fewer validity days than
        // the real system would give them.
        return (int)Math.Round(2 * 6371 * Math.Asin(Math.Sqrt(h)));
    }

    static string ValidUpto(DateTime from, int km) =>
        from.Date.AddDays(Math.Max(1, (km + 199) / 200)).AddHours(23).AddMinutes(59).ToString(DateFormat, Inv);

    static JsonObject Complete(JsonObject b)
    {
        JsonObject from = Pin(b["fromPincode"]), to = Pin(b["toPincode"]);
        b["fromPlace"] = (string)from["place"]; b["fromStateCode"] = (int)from["state"];
        b["toPlace"] = (string)to["place"]; b["toStateCode"] = (int)to["state"];
        b["actualDist"] = Distance(b["fromPincode"], b["toPincode"]);
        b["totInvValue"] = (decimal)b["totalValue"] + (decimal)b["cgstValue"] + (decimal)b["sgstValue"] + (decimal)b["igstValue"] + (decimal)b["cessValue"];
        var generated = DateTime.ParseExact((string)b["ewayBillDate"], DateFormat, Inv);
        if (b["validUpto"] == null) b["validUpto"] = ValidUpto(generated, (int)b["actualDist"]);
        b["extendedTimes"] = 0;
        var vehicle = new JsonObject { ["updMode"] = "OTHR", ["vehicleNo"] = (string)b["vehicleNo"], ["fromPlace"] = (string)b["fromPlace"],
            ["fromState"] = (int)b["fromStateCode"], ["transMode"] = (string)b["transMode"], ["transDocNo"] = "", ["transDocDate"] = "",
            ["enteredDate"] = (string)b["ewayBillDate"] };
        b.Remove("vehicleNo");
        b["VehiclListDetails"] = new JsonArray(vehicle);
        return b;
    }

    static JsonObject Bill(JsonNode ewbNo)
    {
        if (ewbNo == null || !long.TryParse(ewbNo.ToString(), out long no) || !Bills.TryGetValue(no, out var bill))
            throw new Fail("325", "no such e-way bill");
        return bill;
    }

    static int StateCode(JsonNode state)
    {
        string s = state?.ToString().Trim() ?? "";
        if (int.TryParse(s, out int code)) return code;
        var named = Data["states"].AsObject().FirstOrDefault(kv => string.Equals((string)kv.Value, s, StringComparison.OrdinalIgnoreCase));
        if (named.Key == null) throw new Fail("342", "unknown state " + s);
        return int.Parse(named.Key);
    }

    static string Text(JsonObject o, params string[] names) =>
        names.Select(n => o[n]?.ToString()).FirstOrDefault(v => !string.IsNullOrEmpty(v)) ?? "";

    // validity extension: the bill moves on from fromPincode with remainingDistance km to go
    static JsonObject Extend(JsonObject req, string gstin)
    {
        var bill = Bill(req["ewbNo"] ?? req["eway_bill_number"]);
        if ((string)bill["status"] != "ACT") throw new Fail("312", "e-way bill is not active");
        if (gstin != (string)bill["transporterId"] && gstin != (string)bill["fromGstin"]) throw new Fail("330", "not a party to the bill");
        if (!int.TryParse(Text(req, "remainingDistance", "remaining_distance"), out int remaining) || remaining <= 0 || remaining > (int)bill["actualDist"])
            throw new Fail("340", "remaining distance must be 1 to " + bill["actualDist"]);
        string status = Text(req, "consignmentStatus"), vehicle = Text(req, "vehicleNo", "vehicle_number");
        if (status == "M" ? vehicle == "" : status != "T" || Text(req, "transitType") == "" || Text(req, "addressLine1") == "")
            throw new Fail("341", "in movement needs the vehicle, in transit the transit type and address");
        var pin = Pin(Text(req, "fromPincode"));
        int state = StateCode(req["fromState"]);
        if (pin == null || (int)pin["state"] != state) throw new Fail("342", "pincode not in the state");
        var now = DateTime.Now;
        // Validity is always recomputed from now, whenever an extension is asked for. This stub
        // does not check that the current validity ends within the window the real system allows
        // for an extension, which runs from eight hours before expiry to eight hours after it.
        bill["validUpto"] = ValidUpto(now, remaining);
        bill["extendedTimes"] = (int)bill["extendedTimes"] + 1;
        bill["VehiclListDetails"].AsArray().Add(new JsonObject { ["updMode"] = "EXTND", ["vehicleNo"] = vehicle,
            ["fromPlace"] = Text(req, "fromPlace"), ["fromState"] = state, ["transMode"] = Text(req, "transMode", "transportMode", "mode_of_transport"),
            ["transDocNo"] = Text(req, "transDocNo", "docnNo", "transporter_document_number"),
            ["transDocDate"] = Text(req, "transDocDate", "transporter_document_date"), ["enteredDate"] = now.ToString(DateFormat, Inv) });
        return new JsonObject { ["ewayBillNo"] = (long)bill["ewbNo"], ["updatedDate"] = now.ToString(DateFormat, Inv), ["validUpto"] = (string)bill["validUpto"] };
    }

    // part B: a new vehicle for the bill
    static JsonObject UpdateVehicle(JsonObject bill, string gstin, string vehicle, JsonNode fromState, string fromPlace, string reason, string remark,
        string docNo, string docDate, string mode)
    {
        if ((string)bill["status"] != "ACT") throw new Fail("312", "e-way bill is not active");
        if (gstin != (string)bill["transporterId"] && gstin != (string)bill["fromGstin"]) throw new Fail("330", "not a party to the bill");
        if (vehicle == "" || fromPlace == "") throw new Fail("341", "vehicle and place are required");
        var now = DateTime.Now.ToString(DateFormat, Inv);
        bill["VehiclListDetails"].AsArray().Add(new JsonObject { ["updMode"] = "VEH", ["vehicleNo"] = vehicle, ["fromPlace"] = fromPlace,
            ["fromState"] = StateCode(fromState), ["reasonCode"] = reason, ["reasonRem"] = remark, ["transMode"] = mode,
            ["transDocNo"] = docNo, ["transDocDate"] = docDate, ["enteredDate"] = now });
        return new JsonObject { ["vehUpdDate"] = now, ["validUpto"] = (string)bill["validUpto"] };
    }

    static DateTime Day(string text)
    {
        foreach (var f in new[] { "dd/MM/yyyy", "yyyy-MM-dd", "dd-MM-yyyy" })
            if (DateTime.TryParseExact(text ?? "", f, Inv, DateTimeStyles.None, out var d)) return d;
        throw new Fail("400", "invalid date " + text);
    }

    static DateTime Generated(JsonObject bill) => DateTime.ParseExact((string)bill["ewayBillDate"], DateFormat, Inv).Date;

    // ---- crypto -----------------------------------------------------------------------------------------------------
    static byte[] Aes256(byte[] key, byte[] data, bool encrypt)
    {
        using var aes = Aes.Create();
        aes.Key = key;
        return encrypt ? aes.EncryptEcb(data, PaddingMode.PKCS7) : aes.DecryptEcb(data, PaddingMode.PKCS7);
    }

    static string Seal(byte[] key, string json) => Convert.ToBase64String(Aes256(key, Encoding.UTF8.GetBytes(json), true));

    static JsonObject Open(byte[] key, string data)
    {
        try { return JsonNode.Parse(Encoding.UTF8.GetString(Aes256(key, Convert.FromBase64String(data ?? ""), false))).AsObject(); }
        catch (Exception e) when (!(e is Fail)) { throw new Fail("109", "decryption failed"); }
    }

    static byte[] RsaOpen(string b64)
    {
        try { return GspKey.Decrypt(Convert.FromBase64String(b64 ?? ""), RSAEncryptionPadding.Pkcs1); }
        catch (Exception) { throw new Fail("109", "decryption failed"); }
    }

    // ---- sessions ---------------------------------------------------------------------------------------------------
    static Session NewSession(string route)
    {
        foreach (var old in Sessions.Values.Where(s => s.Gstin == Gstin && s.Route == route)) old.Replaced = true;
        var session = new Session { Gstin = Gstin, Route = route, Sek = RandomNumberGenerator.GetBytes(32), Issued = DateTime.Now };
        Sessions[Convert.ToHexString(RandomNumberGenerator.GetBytes(12))] = session;
        return session;
    }

    static string TokenOf(Session s) => Sessions.First(kv => kv.Value == s).Key;

    static Session Authorize(HttpListenerRequest req, string route)
    {
        if (route == "api" && (req.Headers["client-id"] != (string)Data["apiClient"]["clientId"] || req.Headers["client-secret"] != (string)Data["apiClient"]["clientSecret"]))
            throw new Fail("110", "invalid client id or secret");
        if (route == "gsp" && req.Headers["merchantid"] != (string)Data["gspClient"]["merchantid"])
            throw new Fail("110", "invalid merchant");
        if (req.Headers["gstin"] != Gstin) throw new Fail("111", "gstin not of this account");
        if (!Sessions.TryGetValue(req.Headers["authtoken"] ?? "", out var s) || s.Route != route || s.Replaced) throw new Fail("238", "invalid auth token");
        if (DateTime.Now - s.Issued > TokenLife) throw new Fail("106", "token expired");
        return s;
    }

    static JsonObject ReadBill(Session s, JsonNode ewbNo)
    {
        var bill = Bill(ewbNo);
        var rek = RandomNumberGenerator.GetBytes(32);
        return new JsonObject { ["status"] = "1", ["data"] = Convert.ToBase64String(Aes256(rek, Encoding.UTF8.GetBytes(bill.ToJsonString()), true)),
            ["rek"] = Convert.ToBase64String(Aes256(s.Sek, rek, true)) };
    }

    // ---- the provider's utilities -----------------------------------------------------------------------------------
    static JsonObject ProviderBill(JsonObject b)
    {
        var lastVehicle = b["VehiclListDetails"].AsArray().Last();
        // The fields supply_type, sub_supply_type and transportation_mode always get fixed values
        // here, and the bill's own transMode is not read. Every status other than ACT is reported
        // as Cancelled. The real service reports each bill's own supply type, transport mode and
        // status.
        return new JsonObject
        {
            ["eway_bill_number"] = b["ewbNo"].ToString(), ["eway_bill_date"] = (string)b["ewayBillDate"], ["eway_bill_valid_date"] = (string)b["validUpto"],
            ["eway_bill_status"] = (string)b["status"] == "ACT" ? "Active" : "Cancelled", ["supply_type"] = "Outward", ["sub_supply_type"] = "Supply",
            ["document_type"] = (string)b["docType"], ["document_number"] = (string)b["docNo"], ["document_date"] = (string)b["docDate"],
            ["gstin_of_consignor"] = (string)b["fromGstin"], ["legal_name_of_consignor"] = (string)b["fromTrdName"],
            ["address1_of_consignor"] = (string)b["fromAddr1"], ["address2_of_consignor"] = (string)b["fromAddr2"],
            ["place_of_consignor"] = (string)b["fromPlace"], ["pincode_of_consignor"] = b["fromPincode"].ToString(),
            ["state_of_consignor"] = (string)Data["states"][b["fromStateCode"].ToString()], ["place_of_consignee"] = (string)b["toPlace"],
            ["state_of_supply"] = (string)Data["states"][b["toStateCode"].ToString()], ["pincode_of_consignee"] = b["toPincode"].ToString(),
            ["taxable_amount"] = (decimal)b["totalValue"], ["total_invoice_value"] = (decimal)b["totInvValue"], ["cess_amount"] = b["cessValue"].ToString(),
            ["transporter_document_number"] = (string)lastVehicle["transDocNo"], ["transportation_mode"] = "Road",
            ["transporter_document_date"] = (string)lastVehicle["transDocDate"], ["transportation_distance"] = b["actualDist"].ToString(),
            ["vehicle_number"] = (string)lastVehicle["vehicleNo"], ["gstin_of_generator"] = (string)b["fromGstin"],
            ["pincode_of_delivery"] = b["toPincode"].ToString(), ["state_name_of_delivery"] = (string)Data["states"][b["toStateCode"].ToString()],
            ["place_of_delivery"] = (string)b["toPlace"]
        };
    }

    static JsonObject Ok(JsonNode message, JsonObject extra = null)
    {
        var results = new JsonObject { ["message"] = message, ["status"] = "Success", ["code"] = 200 };
        var reply = new JsonObject { ["status"] = "Success", ["results"] = results };
        foreach (var kv in extra ?? new JsonObject()) { results[kv.Key] = kv.Value.DeepClone(); reply[kv.Key] = kv.Value.DeepClone(); }
        return reply;
    }

    static JsonObject Provider(string path, Dictionary<string, string> q, JsonObject body)
    {
        string token = body != null ? Text(body, "access_token") : q.GetValueOrDefault("access_token");
        bool einvoice = path == "generateEinvoice";
        if (token != (string)Data[einvoice ? "einvoiceAccount" : "providerAccount"]["accessToken"]) throw new Fail("401", "invalid access token");
        ProviderCalls.Add((DateTime.Now, path));
        string gstin = body != null ? Text(body, "gstin", "userGstin") : q.GetValueOrDefault("gstin", "");
        switch (path)
        {
            case "getEwayBillData" when q.GetValueOrDefault("action") == "GetEwayBill":
                return Ok(ProviderBill(Bill(q.GetValueOrDefault("eway_bill_number"))));
            case "getEwayBillData" when q.GetValueOrDefault("action") == "GetEwayBillsForTransporterByState":
            {
                var day = Day(q.GetValueOrDefault("generated_date"));
                int state = StateCode(q.GetValueOrDefault("state_code"));
                return Ok(new JsonArray(Bills.Values.Where(b => (string)b["transporterId"] == gstin && Generated(b) == day && (int)b["toStateCode"] == state)
                    .OrderBy(b => (long)b["ewbNo"]).Select(b => (JsonNode)ProviderBill(b)).ToArray()));
            }
            case "ewayBill/list":
            {
                int page = int.Parse(q.GetValueOrDefault("page", "1")), limit = int.Parse(q.GetValueOrDefault("limit", "20"));
                var found = Bills.Values.Where(b => ((string)b["transporterId"] == gstin || (string)b["fromGstin"] == gstin)
                        && (string)b["docNo"] == q.GetValueOrDefault("document_number") && (string)b["docDate"] == q.GetValueOrDefault("document_date"))
                    .OrderBy(b => (long)b["ewbNo"]).Skip((page - 1) * limit).Take(limit);
                return Ok(new JsonArray(found.Select(b => (JsonNode)ProviderBill(b)).ToArray()));
            }
            case "updateVehicleNumber":
                if (gstin != Gstin) throw new Fail("111", "gstin not of this account");
                return Ok(UpdateVehicle(Bill(body["eway_bill_number"]), gstin, Text(body, "vehicle_number"), body["state_of_consignor"], Text(body, "place_of_consignor"),
                    Text(body, "reason_code_for_vehicle_updation"), Text(body, "reason_for_vehicle_updation"), Text(body, "transporter_document_number"),
                    Text(body, "transporter_document_date"), Text(body, "mode_of_transport")));
            case "Userapis/apicount":
            {
                if (Text(body, "email") != (string)Data["providerAccount"]["email"]) throw new Fail("401", "unknown user");
                DateTime from = Day(Text(body, "from_date")), to = Day(Text(body, "to_date"));
                if (to < from) throw new Fail("400", "to_date before from_date");
                return Ok(new JsonObject { ["api_count"] = ProviderCalls.Count(c => c.When.Date >= from && c.When.Date <= to) });
            }
            case "distance":
                return Ok(null, new JsonObject { ["distance"] = Distance(q.GetValueOrDefault("fromPincode"), q.GetValueOrDefault("toPincode")).ToString(Inv) });
            case "ewayBillValidityExtend":
            {
                if (gstin != Gstin) throw new Fail("111", "gstin not of this account");
                var extended = Extend(body, gstin);
                return Ok(extended, new JsonObject { ["ewayBillNo"] = extended["ewayBillNo"].ToString() });
            }
            case "generateEinvoice":
                return Ok(EInvoice(body));
        }
        throw new Fail("404", "unknown call");
    }

    // IRN: SHA-256 of the seller GSTIN, financial year, document type and number, as hex
    static JsonObject EInvoice(JsonObject body)
    {
        var doc = body["document_details"] as JsonObject;
        var seller = body["seller_details"] as JsonObject;
        var buyer = body["buyer_details"] as JsonObject;
        var items = body["item_list"] as JsonArray;
        // This stub checks only that these blocks are present, that the seller GSTIN matches, and
        // that the two amounts in value_details parse as numbers. Item values are summed into
        // TotalItemValue but never compared with the invoice totals, which the real invoice
        // registration portal does validate.
        if (doc == null || seller == null || buyer == null || items == null || items.Count == 0) throw new Fail("400", "document, seller, buyer and items are required");
        if (Text(seller, "gstin") != Text(body, "gstin")) throw new Fail("111", "seller gstin not of this account");
        var values = body["value_details"] as JsonObject;
        if (values == null || new[] { "OthChrg", "Discount" }.Any(k => !decimal.TryParse(Text(values, k), NumberStyles.Number, Inv, out _)))
            throw new Fail("400", "other charges and discount must be amounts");
        var date = Day(Text(doc, "document_date"));
        int fy = date.Month >= 4 ? date.Year : date.Year - 1;
        string key = Text(seller, "gstin") + fy + "-" + (fy + 1) % 100 + Text(doc, "document_type") + Text(doc, "document_number");
        string irn = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(key))).ToLowerInvariant();
        if (EInvoices.Any(e => (string)e["Irn"] == irn)) throw new Fail("2150", "duplicate IRN");
        var issued = new JsonObject
        {
            ["Irn"] = irn, ["AckNo"] = 112610000001L + EInvoices.Count, ["AckDt"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", Inv),
            ["DocumentNumber"] = Text(doc, "document_number"), ["SellerGstin"] = Text(seller, "gstin"), ["BuyerGstin"] = Text(buyer, "gstin"),
            ["BuyerName"] = Text(buyer, "legal_name"), ["Items"] = items.Count,
            ["TotalItemValue"] = items.Sum(i => decimal.Parse(i["total_item_value"]?.ToString() ?? "0", Inv))
        };
        EInvoices.Add(issued);
        return new JsonObject { ["Irn"] = irn, ["AckNo"] = issued["AckNo"].DeepClone(), ["AckDt"] = issued["AckDt"].DeepClone() };
    }

    // ---- the GSP's crypto helper ------------------------------------------------------------------------------------
    static JsonObject Utility(string method, JsonObject body)
    {
        switch (method)
        {
            case "getAppKey":
            {
                var key = RandomNumberGenerator.GetBytes(32);
                return new JsonObject { ["app_key"] = RsaSeal(Text(body, "publickey"), key), ["plainappkey"] = Convert.ToBase64String(key) };
            }
            case "getEncryptPassword":
                return new JsonObject { ["password"] = RsaSeal(Text(body, "publickey"), Encoding.UTF8.GetBytes(Text(body, "password"))) };
            case "decrptyBySyymetricKey":
                return new JsonObject { ["decrypteddata"] = Convert.ToBase64String(Aes256(Convert.FromBase64String(Text(body, "plainappkey")), Convert.FromBase64String(Text(body, "encrpteddata")), false)) };
            case "encryptBySymmetricKey":
                return new JsonObject { ["encryptedData"] = Seal(Convert.FromBase64String(Text(body, "decrypteddata")), Text(body, "data")) };
        }
        throw new Fail("404", "unknown call");
    }

    static string RsaSeal(string publicKey, byte[] data)
    {
        using var rsa = RSA.Create();
        rsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(publicKey), out _);
        return Convert.ToBase64String(rsa.Encrypt(data, RSAEncryptionPadding.Pkcs1));
    }

    // ---- the GSP route ----------------------------------------------------------------------------------------------
    static JsonObject Gsp(string path, HttpListenerRequest req, Dictionary<string, string> q, JsonObject body)
    {
        var gsp = Data["gspClient"];
        if (path == "refcode")
        {
            if (new[] { "clientid", "clientsecret", "apikey", "merchantid", "ip" }.Any(h => req.Headers[h] != (string)gsp[h])) throw new Fail("110", "invalid client");
            string code = Convert.ToHexString(RandomNumberGenerator.GetBytes(8));
            RefCodes.Add(code);
            return new JsonObject { ["status"] = "1", ["ref_code"] = code };
        }
        if (!RefCodes.Contains(req.Headers["ref_code"] ?? "")) throw new Fail("110", "unknown ref_code");
        if (path == "auth")
        {
            if (req.Headers["gstin"] != Gstin || req.Headers["merchantid"] != (string)gsp["merchantid"]) throw new Fail("111", "gstin not of this account");
            if (Text(body, "action") != "ACCESSTOKEN") throw new Fail("100", "unknown action");
            var appKey = RsaOpen(Text(body, "app_key"));
            string password = Encoding.UTF8.GetString(RsaOpen(Text(body, "password")));
            if (Text(body, "username") != (string)Data["taxpayer"]["username"] || password != (string)Data["taxpayer"]["password"])
                throw new Fail("108", "invalid login credentials");
            var s = NewSession("gsp");
            return new JsonObject { ["status"] = "1", ["authtoken"] = TokenOf(s), ["sek"] = Convert.ToBase64String(Aes256(appKey, s.Sek, true)) };
        }
        var session = Authorize(req, "gsp");
        switch (path)
        {
            case "GetEwayBill":
                return ReadBill(session, q.GetValueOrDefault("ewbNo"));
            case "vehewb" when Text(body, "action") == "VEHEWB":
            {
                var r = Open(session.Sek, Text(body, "data"));
                var done = UpdateVehicle(Bill(r["EwbNo"]), session.Gstin, Text(r, "VehicleNo"), r["FromState"], Text(r, "FromPlace"), Text(r, "ReasonCode"),
                    Text(r, "ReasonRem"), Text(r, "TransDocNo"), Text(r, "TransDocDate"), Text(r, "TransMode"));
                return new JsonObject { ["status"] = "1", ["data"] = Seal(session.Sek, done.ToJsonString()) };
            }
            case "extendvalidity" when Text(body, "action") == "EXTENDVALIDITY":
                return new JsonObject { ["status"] = "1", ["data"] = Seal(session.Sek, Extend(Open(session.Sek, Text(body, "data")), session.Gstin).ToJsonString()) };
        }
        throw new Fail("100", "unknown call");
    }

    // ---- the e-way bill API -----------------------------------------------------------------------------------------
    static JsonObject Api(string path, HttpListenerRequest req, Dictionary<string, string> q, JsonObject body)
    {
        var session = Authorize(req, "api");
        if (path == "GetEwayBill") return ReadBill(session, q.GetValueOrDefault("ewbNo"));
        if (path == "GetEwayBillsForTransporter")
        {
            var day = Day(q.GetValueOrDefault("date"));
            var list = new JsonArray(Bills.Values.Where(b => (string)b["transporterId"] == session.Gstin && Generated(b) == day).OrderBy(b => (long)b["ewbNo"])
                .Select(b => (JsonNode)new JsonObject { ["ewbNo"] = (long)b["ewbNo"], ["ewbDate"] = (string)b["ewayBillDate"], ["status"] = (string)b["status"],
                    ["genGstin"] = (string)b["fromGstin"], ["docNo"] = (string)b["docNo"], ["docDate"] = (string)b["docDate"], ["delPinCode"] = (int)b["toPincode"],
                    ["delStateCode"] = (int)b["toStateCode"], ["delPlace"] = (string)b["toPlace"], ["validUpto"] = (string)b["validUpto"],
                    ["extendedTimes"] = (int)b["extendedTimes"] }).ToArray());
            var rek = RandomNumberGenerator.GetBytes(32);
            return new JsonObject { ["status"] = "1", ["data"] = Convert.ToBase64String(Aes256(rek, Encoding.UTF8.GetBytes(list.ToJsonString()), true)),
                ["rek"] = Convert.ToBase64String(Aes256(session.Sek, rek, true)) };
        }
        if (path == "" && req.HttpMethod == "POST" && Text(body, "action") == "EXTENDVALIDITY")
            return new JsonObject { ["status"] = "1", ["data"] = Seal(session.Sek, Extend(Open(session.Sek, Text(body, "data")), session.Gstin).ToJsonString()) };
        throw new Fail("100", "unknown call");
    }

    // ---- HTTP -------------------------------------------------------------------------------------------------------
    static void Serve(HttpListenerContext ctx)
    {
        var req = ctx.Request;
        string path = req.Url.AbsolutePath, text = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
        var q = new Dictionary<string, string>();
        var parsed = System.Web.HttpUtility.ParseQueryString(req.Url.Query);
        foreach (string k in parsed.AllKeys) if (k != null) q[k] = parsed[k];
        JsonNode reply;
        lock (Gate)
        {
            JsonObject body = null;
            string route = path.Split('/', StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? "";
            string rest = path.Length > route.Length + 2 ? path.Substring(route.Length + 2).TrimEnd('/') : "";
            try
            {
                if (text.Trim() != "") body = JsonNode.Parse(text) as JsonObject;
                reply = route switch
                {
                    "ewayapi" => Api(rest, req, q, body),
                    "gsp" => Gsp(rest, req, q, body),
                    "ewayutility" => Utility(rest, body),
                    "provider" when rest == "einvoices" => new JsonArray(EInvoices.Select(e => e.DeepClone()).ToArray()),
                    "provider" => Provider(rest, q, body),
                    "Home" when rest == "GenerateEwayBillToken" => Token(),
                    _ => throw new Fail("404", "unknown call")
                };
            }
            catch (Exception e)
            {
                var fail = e as Fail ?? new Fail(e is JsonException || e is FormatException ? "100" : "500", e.Message);
                Console.WriteLine($"{path}: {fail.Code} {fail.Message}");
                reply = route == "provider"
                    ? new JsonObject { ["status"] = "Failed", ["results"] = new JsonObject { ["status"] = "Failed", ["message"] = fail.Message, ["code"] = int.Parse(fail.Code) } }
                    : route == "ewayutility" || route == "Home" ? new JsonObject { ["error"] = fail.Message }
                    : new JsonObject { ["status"] = "0", ["error"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(new JsonObject { ["errorCodes"] = fail.Code, ["message"] = fail.Message }.ToJsonString())) };
            }
        }
        var bytes = Encoding.UTF8.GetBytes(reply.ToJsonString());
        ctx.Response.ContentType = "application/json";
        ctx.Response.KeepAlive = false;
        ctx.Response.ContentLength64 = bytes.Length;
        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        ctx.Response.Close();
    }

    static JsonObject Token()
    {
        var s = NewSession("api");
        return new JsonObject { ["gst"] = s.Gstin, ["token"] = TokenOf(s), ["sekKey"] = Convert.ToBase64String(s.Sek) };
    }
}
