/*
 * Serves a mobile app's pickup-request, driver, customer and docket operations, almost all backed
 * by stored procedures. Each operation builds an EXEC command string, runs it through GF, maps the
 * returned rows onto model classes with CreateListFromTable, and writes the result to a UTF-8 JSON
 * stream. Many operations come in pairs: a Get_ method returns the typed list, and a same-named
 * method wraps that list as JSON. Every value placed inside a quoted procedure argument goes
 * through SqlValue first. Vehicle_Driver_List also calls two configured HTTP endpoints before it
 * queries the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace JalleRel
{
    public partial class AndroidServices : IAndroidServices
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted T-SQL literal, for
        /// example O'Neil becomes O''Neil. Null becomes the empty string, so a missing field
        /// reaches the procedure as '' and not as NULL. Non-string values go through ToString, so
        /// numbers take the current culture's format.
        /// </summary>
        private static string SqlValue(object Value)
        {
            return Value == null ? "" : Value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// First finds the pickup request by PrqNo and asks the nearest-vehicle endpoint for
        /// vehicles around its origin. It keeps the 20 nearest, then asks the status endpoint about
        /// those registrations. The comma-joined registrations and the statuses, serialized as XML,
        /// go to Get_Vehicle_Driver_List, and its list is returned as JSON.
        /// </summary>
        public System.IO.Stream Vehicle_Driver_List(string UserName, string PrqNo)
        {
            // Only the third filter argument is set. First() throws InvalidOperationException when
            // no request matches PrqNo.
            var Check_PRQ = Get_PRQ_List(null, null, PrqNo, null, null, null, null, null, null, null, null, null).First();
            // The base address comes from the NearestVehicleURL app setting, and the request's
            // origin coordinates are appended as query parameters.
            string URL = System.Configuration.ConfigurationManager.AppSettings["NearestVehicleURL"] + "?Gps_latitude=" + Check_PRQ.OriginLat + "&Gps_longitude=" + Check_PRQ.OriginLong + "";            
            string JsonData = GetVehicleList(URL);
            System.Collections.Generic.SortedList<string, object> nearestData = new System.Collections.Generic.SortedList<string, object>();
            System.Web.Script.Serialization.JavaScriptSerializer nearestSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            // The response must be a JSON object with a "Nearest_vehicle" key; otherwise the
            // SortedList indexer on the next line throws KeyNotFoundException.
            nearestData = nearestSerializer.Deserialize<System.Collections.Generic.SortedList<string, object>>(JsonData);
            var nearestVehicles = GF.DictionaryToObjectList<NearestVehicle>(nearestData["Nearest_vehicle"]);

            string VehNo = "";

            // OrderBy is stable, so vehicles with equal Range keep the endpoint's order. With 25
            // vehicles returned, only the 20 smallest ranges are used.
            foreach (var item in nearestVehicles.OrderBy(c => c.Range).Take(20))
            {
                // Joins registrations with no leading comma: A, B, C gives "A,B,C". When no
                // vehicle comes back, VehNo stays "" and the status endpoint is called with an
                // empty veh_reg.
                if (VehNo == "")
                {
                    VehNo = item.Veh_reg;
                }
                else
                {
                    VehNo = VehNo + "," + item.Veh_reg;
                }
            }
            // All selected registrations go to the status endpoint in one request.
            string URL1 = System.Configuration.ConfigurationManager.AppSettings["VehicleStatusURL"] + "?veh_reg=" + VehNo + "";
            string vehileData = GetVehicleList(URL1);
            System.Collections.Generic.SortedList<string, object> statusData = new System.Collections.Generic.SortedList<string, object>();
            System.Web.Script.Serialization.JavaScriptSerializer statusSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            statusData = statusSerializer.Deserialize<System.Collections.Generic.SortedList<string, object>>(vehileData);
            // The status response must carry a "vehicleStatuslist" key, or the indexer throws.
            var Alldetl = GF.DictionaryToObjectList<vehicleStatuslist>(statusData["vehicleStatuslist"]);

            System.Xml.XmlDocument VehXml = new System.Xml.XmlDocument();
            // The serializer is built from the runtime type of the status list. The XML is written
            // to memory and loaded into an XmlDocument so that InnerXml yields the text handed to
            // the procedure.
            System.Xml.Serialization.XmlSerializer Xml_Serializer_1 = new System.Xml.Serialization.XmlSerializer(Alldetl.GetType());
            using (System.IO.MemoryStream memStream = new System.IO.MemoryStream())
            {
                Xml_Serializer_1.Serialize(memStream, Alldetl);
                // Rewinds the stream before loading; otherwise Load would start reading at the end
                // of what was just written.
                memStream.Position = 0;
                VehXml.Load(memStream);
            }
            var Data = Get_Vehicle_Driver_List(UserName, PrqNo, VehNo, VehXml.InnerXml);

            System.IO.Stream JSONStream = this.GF.ReturnJSONStream<List<JalleRel.Models.lannedor_VEHICLE_HDR_Andoid>>(Data);
            return JSONStream;
        }
        /// <summary>
        /// Sends a POST with an empty body and content type application/json, then returns the
        /// whole response body as a string. A new CookieContainer is created for each call, so no
        /// cookies carry over between the two calls in Vehicle_Driver_List. A non-success status
        /// makes GetResponse throw WebException, and that exception reaches the caller.
        /// </summary>
        private string GetVehicleList(string URL)
        {
            try
            {
                System.Net.CookieContainer cookies = new System.Net.CookieContainer();
                var url2 = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(URL);
                url2.CookieContainer = cookies;
                url2.ContentType = "application/json";
                url2.Method = "POST";
                // The body is zero bytes long, but the request stream is still opened and closed,
                // and that sends the POST with Content-Length 0.
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes("");
                url2.ContentLength = bytes.Length;
                System.IO.Stream requestStream = url2.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                requestStream.Close();
                System.Net.HttpWebResponse ReceiveStream = (System.Net.HttpWebResponse)url2.GetResponse();
                // The requestStream variable is reused here to hold the response stream.
                requestStream = ReceiveStream.GetResponseStream();
                System.IO.StreamReader readStream = new System.IO.StreamReader(requestStream);
                string responseString = readStream.ReadToEnd();
                // Closes the response only after the body has been read in full, which releases
                // the connection.
                ReceiveStream.Close();
                return responseString;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Runs the assignment procedure with five arguments in a fixed order: vehicle,
        /// assigned-by, driver id, driver name and PRQ number. It reads Message and Statuss from
        /// the first result row, then returns them as statueCode and statueText together with the
        /// reloaded pickup request. Dt.Rows[0] throws when the procedure returns no rows.
        /// </summary>
        public System.IO.Stream Vehicle_Driver_Assign_PRQ_API(PRQ_Vehicle_Driver_Assign PRQ_Vehicle_Driver_Assign)
        {

            string SP = "EXEC USP_Vehicle_Driver_Assign_PRQ '" + SqlValue(PRQ_Vehicle_Driver_Assign.VehicleNo) + "','" + SqlValue(PRQ_Vehicle_Driver_Assign.AssignBy) + "','" + SqlValue(PRQ_Vehicle_Driver_Assign.DriverID) + "','" + SqlValue(PRQ_Vehicle_Driver_Assign.DriverName) + "','" + SqlValue(PRQ_Vehicle_Driver_Assign.PRQNo) + "'";
            System.Data.DataTable Dt = GF.GetDataTableFromSP(SP);
            string Name = "";
            string Statuss = "";
            Name = Dt.Rows[0]["Message"].ToString();
            Statuss = Dt.Rows[0]["Statuss"].ToString();


            // The request is read after the procedure has run, so the PRQ in the response shows
            // the state after assignment. First() throws if it cannot be found.
            var data = Get_PRQ_List("", "", PRQ_Vehicle_Driver_Assign.PRQNo, null, null, null, null, null, null, null, null, null).First();
            var obj = new { statueCode = Statuss, statueText = Name, PRQ = data };
            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            string json = serializer.Serialize(obj);
            // Needs an active web operation. Outside one, WebOperationContext.Current is null and
            // this line throws NullReferenceException.
            System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
            var Stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(json));
            return Stream;
        }

        /// <summary>
        /// Loads the whole general master list, then filters it in memory with an exact,
        /// case-sensitive match on CodeType. An unknown Status_Type gives an empty list.
        /// </summary>
        public List<JalleRel.Models.Lannedor_Master_General_Tab> Get_PRQ_Status_List(string Status_Type)
        {
            string SP = "exec [USP_GeneralMaster_List] ";
            System.Data.DataTable dt = this.GF.GetDataTableFromSP(SP);
            var List = TorbeTra.Classes.DataRowToObject.CreateListFromTable<JalleRel.Models.Lannedor_Master_General_Tab>(dt);
            return List.Where(c => c.CodeType == Status_Type).ToList();

        }
        public System.IO.Stream PRQ_Status_List(string Status_Type)
        {
            List<JalleRel.Models.Lannedor_Master_General_Tab> Data = Get_PRQ_Status_List(Status_Type);
            System.IO.Stream JSONStream = this.GF.ReturnJSONStream<List<JalleRel.Models.Lannedor_Master_General_Tab>>(Data);
            return JSONStream;
        }

        /// <summary>
        /// Serializes Obj_CCPL to XML and passes that text, with its BRCD and EntryBy, to the
        /// procedure. The procedure must return two tables: the first holds a single STATUS and
        /// MESSAGE row, the second holds the customer's preferred locations. Both are returned
        /// together as JSON.
        /// </summary>
        public System.IO.Stream CustomerPreferedLocation_Submit_API(CUST_PrefLocation PreferedLoc)
        {
            System.Xml.XmlDocument Rate_Xml = new System.Xml.XmlDocument();
            // Uses the runtime type of Obj_CCPL, so a null Obj_CCPL throws NullReferenceException
            // here.
            System.Xml.Serialization.XmlSerializer Xml_Serializer_1 = new System.Xml.Serialization.XmlSerializer(PreferedLoc.Obj_CCPL.GetType());
            using (System.IO.MemoryStream memStream = new System.IO.MemoryStream())
            {
                Xml_Serializer_1.Serialize(memStream, PreferedLoc.Obj_CCPL);
                memStream.Position = 0;
                Rate_Xml.Load(memStream);
            }


            // The XML text is quote-escaped like any other argument, because it travels inside a
            // T-SQL string literal.
            string SP = "EXEC Usp_Submit_PreferedLocation '" + SqlValue(Rate_Xml.InnerXml) + "','" + SqlValue(PreferedLoc.Obj_CCPL.BRCD) + "','" + SqlValue(PreferedLoc.Obj_CCPL.EntryBy) + "'";

            DataSet ds = this.GF.GetDataSetFromSP(SP);

            Models.OBLELIN_Customer_PreferedLocationResponse Obj_OBLELIN_Customer_PreferedLocationResponse = new Models.OBLELIN_Customer_PreferedLocationResponse();
            // The instance created on the line above is replaced. First() throws when the first
            // table has no rows.
            Obj_OBLELIN_Customer_PreferedLocationResponse = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Models.OBLELIN_Customer_PreferedLocationResponse>(ds.Tables[0]).First();
            // Tables[1] throws IndexOutOfRangeException when the procedure returns only one result
            // set.
            var PreferedLocationResponse = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Models.OBLELIN_Customer_PreferedLocation>(ds.Tables[1]);

            var obj = new { STATUS = Obj_OBLELIN_Customer_PreferedLocationResponse.STATUS, MESSAGE = Obj_OBLELIN_Customer_PreferedLocationResponse.MESSAGE, Data = PreferedLocationResponse };
            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            string json = serializer.Serialize(obj);
            System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
            var Stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(json));
            return Stream;
        }
        /// <summary>
        /// Passes customer code then branch code, in that order, and maps every returned row.
        /// </summary>
        public List<Models.OBLELIN_Customer_PreferedLocation> Get_PreferedLocation_List(string CustCode, string BRCD)
        {
            string SP = "EXEC USP_GetCustPreferedLocation '" + SqlValue(CustCode) + "','" + SqlValue(BRCD) + "'";
            System.Data.DataTable dt = this.GF.GetDataTableFromSP(SP);
            var PreferedLocationResponse = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Models.OBLELIN_Customer_PreferedLocation>(dt);
            return PreferedLocationResponse;
        }
        public System.IO.Stream PreferedLocation_List(string CustCode, string BRCD)
        {
            List<Models.OBLELIN_Customer_PreferedLocation> Data = Get_PreferedLocation_List(CustCode, BRCD);
            System.IO.Stream JSONStream = this.GF.ReturnJSONStream<List<Models.OBLELIN_Customer_PreferedLocation>>(Data);

            return JSONStream;
        }

        public List<Models.OBLELINPickupRequest_Address> Get_CustAddress_List(string CustomerCode, string Brcd, string PreferedLocation)
        {
            // Passes customer code, branch and preferred location, in that order. The trailing
            // space after the last argument has no effect.
            string SP = "EXEC USP_Distinct_Customer_Address '" + SqlValue(CustomerCode) + "','" + SqlValue(Brcd) + "','" + SqlValue(PreferedLocation) + "' ";
            System.Data.DataTable dt = this.GF.GetDataTableFromSP(SP);
            var PickupRequest_Address = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Models.OBLELINPickupRequest_Address>(dt);
            return PickupRequest_Address;

        }


        public System.IO.Stream CustAddress_List(string CustomerCode, string Brcd, string PreferedLocation)
        {
            List<Models.OBLELINPickupRequest_Address> Data = Get_CustAddress_List(CustomerCode, Brcd, PreferedLocation);
            System.IO.Stream JSONStream = this.GF.ReturnJSONStream<List<Models.OBLELINPickupRequest_Address>>(Data);

            return JSONStream;
        }

        public List<Models.OBLELINPickupRequest> Get_Driver_AssignPRQ_List(string DriverID, string UserName, string BRCD, string PRQNo)
        {
            // Argument order is driver id, user name, branch, PRQ number, and it must match the
            // procedure's parameter order.
            string SP = "EXEC USP_GetDriver_AssignPRQList '" + SqlValue(DriverID) + "','" + SqlValue(UserName) + "' ,'" + SqlValue(BRCD) + "','" + SqlValue(PRQNo) + "'";
            System.Data.DataTable dt = this.GF.GetDataTableFromSP(SP);
            var PreferedLocationResponse = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Models.OBLELINPickupRequest>(dt);
            return PreferedLocationResponse;
        }
        public System.IO.Stream Driver_AssignPRQ_List(string DriverID, string UserName, string BRCD, string PRQNo)
        {
            List<Models.OBLELINPickupRequest> Data = Get_Driver_AssignPRQ_List(DriverID, UserName, BRCD, PRQNo);
            System.IO.Stream JSONStream = this.GF.ReturnJSONStream<List<Models.OBLELINPickupRequest>>(Data);
            return JSONStream;
        }

        public System.IO.Stream PRQAssignRemoveDriver(AssignRemoveDriver AssignRemoveDriver)
        {
            // The same procedure serves both assigning and removing a driver; Flag, the sixth
            // argument, carries the choice.
            string SP = "EXEC USP_Assign_Declaine_Driver '" + SqlValue(AssignRemoveDriver.DriverID) + "','" + SqlValue(AssignRemoveDriver.VehicleNo) + "','" + SqlValue(AssignRemoveDriver.UserName) + "','" + SqlValue(AssignRemoveDriver.Brcd) + "','" + SqlValue(AssignRemoveDriver.PRQNo) + "','" + SqlValue(AssignRemoveDriver.Flag) + "'";

            DataSet ds = this.GF.GetDataSetFromSP(SP);

            Models.OBLELIN_Customer_PreferedLocationResponse Obj_OBLELIN_Customer_PreferedLocationResponse = new Models.OBLELIN_Customer_PreferedLocationResponse();
            Obj_OBLELIN_Customer_PreferedLocationResponse = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Models.OBLELIN_Customer_PreferedLocationResponse>(ds.Tables[0]).First();

            // Renames STATUS and MESSAGE to statueCode and statueText, the same response keys used
            // by Vehicle_Driver_Assign_PRQ_API.
            var obj = new { statueCode = Obj_OBLELIN_Customer_PreferedLocationResponse.STATUS, statueText = Obj_OBLELIN_Customer_PreferedLocationResponse.MESSAGE };
            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            string json = serializer.Serialize(obj);
            System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
            var Stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(json));
            return Stream;
        }
        public System.IO.Stream CompletePRQSubmit(CompletePRQ CompletePRQ)
        {
            // ActualWeight and ActualPKGS pass through SqlValue, so they reach the procedure as
            // their ToString text inside quotes.
            string SP = "EXEC USP_Complete_PRQ '" + SqlValue(CompletePRQ.UserName) + "','" + SqlValue(CompletePRQ.Brcd) + "','" + SqlValue(CompletePRQ.DriverId) + "','" + SqlValue(CompletePRQ.PrqNo) + "','" + SqlValue(CompletePRQ.ActualWeight) + "','" + SqlValue(CompletePRQ.ActualPKGS) + "'";

            DataSet ds = this.GF.GetDataSetFromSP(SP);

            Models.OBLELIN_Customer_PreferedLocationResponse Obj_OBLELIN_Customer_PreferedLocationResponse = new Models.OBLELIN_Customer_PreferedLocationResponse();
            Obj_OBLELIN_Customer_PreferedLocationResponse = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Models.OBLELIN_Customer_PreferedLocationResponse>(ds.Tables[0]).First();

            var obj = new { statueCode = Obj_OBLELIN_Customer_PreferedLocationResponse.STATUS, statueText = Obj_OBLELIN_Customer_PreferedLocationResponse.MESSAGE };
            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            string json = serializer.Serialize(obj);
            System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
            var Stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(json));
            return Stream;
        }
        /// <summary>
        /// Builds a single-docket XML document and passes it to the quick docket procedure. Before
        /// the procedure runs, the command is logged through SaveRequestServices. Returns the
        /// procedure's Status, Message and DockNo as StatusCode, StatusText and DocketNo.
        /// </summary>
        public System.IO.Stream QuickDocketGeneration(QuickDocketViewModel QuickDocketViewModel)
        {
            //Set XmL Data Info
            string StrXml = "<quick><docket>";
            // SecurityElement.Escape replaces <, >, &, " and ' with entities, so a field value
            // cannot break the element structure. The customer code fills both party_code and
            // entryby, and Orgncd fills both orgncd and brcd.
            StrXml = StrXml + "<party_code>" + System.Security.SecurityElement.Escape(QuickDocketViewModel.CustomerCode) + "</party_code>";
            StrXml = StrXml + "<from_loc>" + System.Security.SecurityElement.Escape(QuickDocketViewModel.City) + "</from_loc>";
            StrXml = StrXml + "<orgncd>" + System.Security.SecurityElement.Escape(QuickDocketViewModel.Orgncd) + "</orgncd>";
            StrXml = StrXml + "<destcd>" + System.Security.SecurityElement.Escape(QuickDocketViewModel.Destcd) + "</destcd>";
            // The numeric fields PKGS and Weight go in through ToString, without escaping.
            StrXml = StrXml + "<pkgsno>" + QuickDocketViewModel.PKGS.ToString() + "</pkgsno>";
            StrXml = StrXml + "<actuwt>" + QuickDocketViewModel.Weight.ToString() + "</actuwt>";
            // The charged weight is always sent as 0.
            StrXml = StrXml + "<chrgwt>0</chrgwt>";
            StrXml = StrXml + "<entryby>" + System.Security.SecurityElement.Escape(QuickDocketViewModel.CustomerCode) + "</entryby>";
            StrXml = StrXml + "<brcd>" + System.Security.SecurityElement.Escape(QuickDocketViewModel.Orgncd) + "</brcd>";
            StrXml = StrXml + "</docket></quick>";
            // The fourth procedure argument is always an empty string.
            string SP = "exec USP_Direct_QUICK_DOCKET_ENTRY '" + SqlValue(StrXml) + "','" + SqlValue(QuickDocketViewModel.FinStartYear) + "','" + SqlValue(QuickDocketViewModel.CustomerCode) + "','','" + SqlValue(QuickDocketViewModel.Orgncd) + "'";
            // Quotes are doubled a second time because the log call stores the command text itself
            // as a string value, so 'ABC' is stored as ''ABC''.
            int Docket = this.GF.SaveRequestServices(SP.Replace("'", "''"), "QuickDocketGeneration", "", "");
            // Runs after the log call, so an attempt is logged even when the procedure then fails.
            System.Data.DataSet ds = this.GF.GetDataSetFromSP(SP);

            OBLELIN_QuickDocketResponse OBLELIN_QuickDocketResponse = new OBLELIN_QuickDocketResponse();
            OBLELIN_QuickDocketResponse = TorbeTra.Classes.DataRowToObject.CreateListFromTable<OBLELIN_QuickDocketResponse>(ds.Tables[0]).First();

            var obj = new { StatusCode = OBLELIN_QuickDocketResponse.Status, StatusText = OBLELIN_QuickDocketResponse.Message, DocketNo = OBLELIN_QuickDocketResponse.DockNo };
            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            string json = serializer.Serialize(obj);
            System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
            var Stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(json));
            return Stream;
        }

        public System.IO.Stream DocketTracking(string DocketNo)
        {
            // Arguments are positional, and only the seventh carries the docket number; all the
            // others are fixed literals.
            string SP = "exec [lannedorNet_Tracking_Ver1] '','','','','','','" + SqlValue(DocketNo) + "','','','','DKT','1','20'";
            System.Data.DataTable dt = this.GF.GetDataTableFromSP(SP);
            var ListData = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.vw_OperationTrack>(dt);
            System.Web.Script.Serialization.JavaScriptSerializer serializer1 = new System.Web.Script.Serialization.JavaScriptSerializer();
            string json1 = serializer1.Serialize(ListData);

            string Status = "1";
            string Message = "DONE";

            // An unknown docket still returns a normal response, with Status "0" and an empty Data
            // array.
            if (ListData.Count == 0)
            {
                Status = "0";
                Message = "Docket No is not Valid";
            }

            // The JSON keys Status and Message come from the local variable names, so renaming
            // those variables changes the response.
            var obj = new { Status, Message, Data = ListData };
            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            json1 = serializer.Serialize(obj);
            System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
            var Stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(json1));
            return Stream;

        }
        /// <summary>
        /// Reads the request body as JSON and takes the first element of its "Cust_Change_Pass"
        /// array. It runs the password change and returns the procedure's rows as a JSON list.
        /// </summary>
        public System.IO.Stream Updte_Cust_Pass_API(System.IO.Stream Cust)
        {

            string Data = GF.StreamToJsonString(Cust);
            System.Collections.Generic.SortedList<string, object> datanew = new System.Collections.Generic.SortedList<string, object>();
            System.Web.Script.Serialization.JavaScriptSerializer js = new System.Web.Script.Serialization.JavaScriptSerializer();
            System.Data.DataTable dt = new System.Data.DataTable();
            datanew = js.Deserialize<System.Collections.Generic.SortedList<string, object>>(Data);
            // First() throws when the array is empty, and the indexer throws when the key is
            // missing.
            var Details = GF.DictionaryToObjectList<Models.lannedor_CUSTHDR_Android>(datanew["Cust_Change_Pass"]).First();
            dt = Update_Cust_Pass(Details);
            var custResponse = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Models.lannedor_CUSTHDR_Android_Response>(dt);
            System.IO.Stream JSONStream = this.GF.ReturnJSONStream<List<Models.lannedor_CUSTHDR_Android_Response>>(custResponse);

            return JSONStream;
        }
        /// <summary>
        /// Runs the password-change procedure. An exception from logging or execution is caught,
        /// and an empty DataTable with no columns is then returned, which the caller maps to an
        /// empty list. When the call succeeds, the finally block reads Message from the first row,
        /// so a procedure that returns no rows raises IndexOutOfRangeException out of this method.
        /// </summary>
        public System.Data.DataTable Update_Cust_Pass(Models.lannedor_CUSTHDR_Android ObjCUST)
        {
            string SP = "";
            string EX_Error = "";
            int logstatus = 0;
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {

                SP = "exec USP_Change_CustPass '" + SqlValue(ObjCUST.CUSTCD) + "','" + SqlValue(ObjCUST.CUSTPASS) + "','" + SqlValue(ObjCUST.UserName) + "','" + SqlValue(ObjCUST.Location) + "','" + SqlValue(ObjCUST.Company) + "','" + SqlValue(ObjCUST.IMEINo) + "'";
                // The log copy has **** in the password position, so the stored request text never
                // contains the new password.
                string LogSP = "exec USP_Change_CustPass '" + SqlValue(ObjCUST.CUSTCD) + "','****','" + SqlValue(ObjCUST.UserName) + "','" + SqlValue(ObjCUST.Location) + "','" + SqlValue(ObjCUST.Company) + "','" + SqlValue(ObjCUST.IMEINo) + "'";

                // Logging runs before the change itself, so every attempt is recorded.
                logstatus = this.GF.SaveRequestServices(LogSP.Replace("'", "''"), "Update_Cust_Pass", "0", "");


                dt = this.GF.GetDataTableFromSP(SP);

            }
            catch (Exception ex)
            {
                EX_Error = ex.Message;
            }

            finally
            {
                if (EX_Error == "")
                {
                    EX_Error = dt.Rows[0]["Message"].ToString();
                }

            }


            return dt;
        }
        public System.IO.Stream Check_Docket_Status_API(System.IO.Stream Docket_st)
        {

            string Data = GF.StreamToJsonString(Docket_st);
            System.Collections.Generic.SortedList<string, object> datanew = new System.Collections.Generic.SortedList<string, object>();
            System.Web.Script.Serialization.JavaScriptSerializer js = new System.Web.Script.Serialization.JavaScriptSerializer();
            System.Data.DataTable dt = new System.Data.DataTable();
            datanew = js.Deserialize<System.Collections.Generic.SortedList<string, object>>(Data);
            // Takes only the first entry of the "Docket_List" array and passes its DOCKNO on; any
            // further entries are ignored.
            var Details = GF.DictionaryToObjectList<Models.Lannedor_DocketNo>(datanew["Docket_List"]).First();
            dt = Docket_Delivered_Status(Details.DOCKNO);
            var delStatus = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Models.Lannedor_DocketNo_Del_Status>(dt);
            System.IO.Stream JSONStream = this.GF.ReturnJSONStream<List<Models.Lannedor_DocketNo_Del_Status>>(delStatus);

            return JSONStream;
        }
        /// <summary>
        /// Logs the command, then runs it. An exception is caught and leaves dt as an empty
        /// DataTable with no columns, so the caller returns an empty JSON list.
        /// </summary>
        public System.Data.DataTable Docket_Delivered_Status(string Dockets)
        {

            string SP = "";
            string EX_Error = "";
            int logstatus = 0;
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {

                SP = "exec USP_Get_Docket_Delivered_Status '" + SqlValue(Dockets) + "'";

                logstatus = this.GF.SaveRequestServices(SP.Replace("'", "''"), "USP_Get_Docket_Delivered_Status", "0", "");


                dt = this.GF.GetDataTableFromSP(SP);

            }
            catch (Exception ex)
            {
                EX_Error = ex.Message;
            }

            return dt;
        }

        public List<Models.Lannedor_Master_General_Tab> GetCustomerAPPVersion_List()
        {
            string SP = "EXEC USP_CustAPKVersion ";
            System.Data.DataTable dt = this.GF.GetDataTableFromSP(SP);
            var AppVersion = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Models.Lannedor_Master_General_Tab>(dt);
            return AppVersion;
        }
        public System.IO.Stream GetCustomerAPPVersion()
        {
            List<Models.Lannedor_Master_General_Tab> Alldetl = GetCustomerAPPVersion_List();
            System.Web.Script.Serialization.JavaScriptSerializer js = new System.Web.Script.Serialization.JavaScriptSerializer();
            string alltripDetails = js.Serialize(Alldetl);

            // Splits the rows into four fixed groups by exact CodeId. Rows with any other CodeId
            // are left out of the response, and a group with no rows serializes as an empty array.
            var obj = new { DRIVER = Alldetl.Where(c => c.CodeId == "DRIVER").ToList(), SUPERVISOR = Alldetl.Where(c => c.CodeId == "SUPERVISOR").ToList(), CUSTOMER = Alldetl.Where(c => c.CodeId == "CUSTOMER").ToList(), PINTRACK = Alldetl.Where(c => c.CodeId == "PINTRACK").ToList() };

            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            var json = serializer.Serialize(obj);

            System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
            var Stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(json));
            return Stream;
        }

        /// <summary>
        /// Parses the multipart body, checks the file name's extension, and saves the file under
        /// the FMScanDocument folder using the client's file name, overwriting any file of the same
        /// name. It returns "DONE___" plus a public URL built from UploadImageURL. Any failure
        /// comes back as a string starting with "ERROR", so no exception leaves the method.
        /// </summary>
        public string uploadImage(System.IO.Stream fileContents)
        {
            OBLELINDataService.Classes.MultipartParser p = new OBLELINDataService.Classes.MultipartParser(fileContents);
            try
            {
                string fileName = "";
                string UploadFileType = "";
                try
                {
                    fileName = p.Filename;
                    System.Drawing.Image img;

                    // GetFileName removes any directory part from the name the client sent, so the
                    // file lands directly in the configured folder.
                    string Miniimage = System.IO.Path.GetFileName(fileName);
                    // The match ignores case: "scan.PDF" gives ".pdf" and is accepted, while a
                    // name with no extension gives "" and is rejected.
                    if (!new[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".pdf" }.Contains(System.IO.Path.GetExtension(Miniimage).ToLowerInvariant()))
                        return "ERROR Invalid file type.";
                    UploadFileType = p.ContentType;
                    byte[] fileBytes = p.FileContents;
                    string FileName;
                    // Only the exact content type image/jpeg is decoded and saved as an image;
                    // every other accepted type goes down the raw-file branch.
                    if (UploadFileType != "image/jpeg")
                    {
                        // FileMode.Create replaces an existing file with the same name.
                        System.IO.FileStream fs = new System.IO.FileStream(System.Configuration.ConfigurationManager.AppSettings["FMScanDocument"] + Miniimage, System.IO.FileMode.Create);
                        byte[] bytes = fileBytes;
                        int read;
                        int total = 0;

                        while ((read = fileContents.Read(bytes, 0, bytes.Length)) > 0)
                        {
                            total += read;
                        }

                        fs.Write(bytes, 0, bytes.Length);
                        fs.Close();
                        fs.Dispose();

                    }
                    else
                    {
                        img = byteArrayToImage(fileBytes);
                        FileName = System.Configuration.ConfigurationManager.AppSettings["FMScanDocument"] + Miniimage;
                        img.Save(FileName);
                    }
                    // The returned address reuses the saved file name under the UploadImageURL
                    // base, so both settings must point at the same storage.
                    FileName = System.Configuration.ConfigurationManager.AppSettings["UploadImageURL"] + Miniimage;
                    return "DONE___" + FileName;
                }

                catch (Exception ex) { return "ERROR " + ex.Message; }
            }
            catch (Exception ex)
            { return "ERROR 456" + ex.Message; }
        }

        public System.IO.Stream GetPincodeDetails(string Pincode)
        {
            try
            {
                // String.Format puts the escaped pincode between the quotes in {0}.
                const string SP = "EXEC USP_GetPincodeDetails '{0}'";

                string formattedSP = String.Format(SP, SqlValue(Pincode));

                System.Data.DataTable dt = this.GF.GetDataTableFromSP(formattedSP);

                // An empty result becomes an error JSON stream, not an empty list.
                if (dt.Rows.Count == 0)
                {
                    return GF.ReturnJSONStreamError<String>("Pincode not Found.");
                }

                return this.GF.ReturnJSONStream<DataTable>(dt);
            }
            catch (Exception ex)
            {
                // Exceptions become error JSON as well, so the caller always receives a stream.
                return GF.ReturnJSONStreamError<String>(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Runs the website tracking procedure for a docket. When id is exactly "1", column 17 of
        /// every returned row is replaced with what ImageToBase64 returns for that row. A docket
        /// with no rows, or any exception, comes back as error JSON.
        /// </summary>
        public System.IO.Stream GetCustomerDocketTracking(string Dockno, string id)
        {
            try
            {
                const string SP = "EXEC USP_WebSiteTracking_Details '{0}','{1}'";
 
                string formattedSP = String.Format(SP, SqlValue(Dockno), SqlValue(id));

                System.Data.DataTable dt = this.GF.GetDataTableFromSP(formattedSP);

                if (dt.Rows.Count == 0)
                {
                    return GF.ReturnJSONStreamError<String>("Docket not Found.");
                }

                if (!string.IsNullOrEmpty(id) && id == "1")
                {
                    foreach(DataRow dr in dt.Rows)
                    {
                        // Column 17 is chosen by position, so adding or reordering the procedure's
                        // result columns changes which value gets overwritten.
                        dr[17] = ImageToBase64(dr);
                    }
                }
          

                return this.GF.ReturnJSONStream<DataTable>(dt);
            }
            catch (Exception ex)
            {
                return GF.ReturnJSONStreamError<String>(ex.Message.ToString());
            }
        }
    }
}
