/*
 * Declares the web HTTP contract that a WCF host maps onto URLs. Each operation is reached by its
 * HTTP verb plus its UriTemplate, and the runtime binds query variables or the request body to the
 * parameters by name. The contract holds no state and sets no call order, so each request stands
 * alone. Responses take three shapes. A Stream is written to the client byte for byte. A string
 * under the Json response format goes out as a quoted JSON string literal. A typed result is
 * serialized to JSON by the runtime.
 */
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Threading.Tasks;
using JalleRel.Models;
using TorbeTra.ViewModels;
using TorbeTra.Areas.Web.Models;

namespace JalleRel
{
    // REST/JSON contract of the mobile apps: a Stream parameter is the raw POST body (JSON or multipart), one DTO
    // parameter is a bare JSON body, simple parameters come from the query string.
    [ServiceContract]
    public interface IAndroidServices
    {
        /// <summary>
        /// Credentials come from the raw POST body, not the query string, so the implementation
        /// reads and parses the stream itself. The Stream result is sent unchanged, so its content
        /// type is whatever the implementation sets.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DALDAZA_Login", BodyStyle = WebMessageBodyStyle.Bare)]
        Stream DALDAZA_Login(Stream stream);

        /// <summary>
        /// The string result is JSON-encoded as a string literal, so the version value reaches the
        /// client wrapped in quotes.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetPODAPPVersion", ResponseFormat = WebMessageFormat.Json)]
        string GetPODAPPVersion();

        /// <summary>
        /// A WebGet with no ResponseFormat would default to XML, but a Stream result bypasses
        /// formatting, so the implementation's bytes are sent as they are.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "CheckGCValidationForPODUpdate?GCNO={GCNO}")]
        Stream CheckGCValidationForPODUpdate(string GCNO);

        /// <summary>
        /// Both query variables are bound by name, and one left out of the URL reaches the method
        /// as null, so either GCNO or ImageName can arrive null.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetGCForPODUpdate?GCNO={GCNO}&ImageName={ImageName}")]
        Stream GetGCForPODUpdate(string GCNO, string ImageName);

        /// <summary>
        /// Has the same route shape as POD_UploadImage below. The body arrives as an unparsed
        /// stream, so a multipart upload is split into parts by the implementation, not by WCF.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "POD_UploadImage123", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        string POD_UploadImage123(Stream fileContents);

        /// <summary>
        /// A raw Stream parameter must be the only body parameter, and it needs Bare style. Any
        /// further input for this operation would have to come through the UriTemplate, or the
        /// contract fails to load.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "POD_UploadImage", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        string POD_UploadImage(Stream fileContents);

        /// <summary>
        /// All six query variables arrive as strings, FromDate and ToDate included, so date parsing
        /// and the date format clients send are settled inside the implementation.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GC_POD_List?BRCD={BRCD}&UserName={UserName}&CompanyCode={CompanyCode}&FromDate={FromDate}&ToDate={ToDate}&GCNo={GCNo}")]
        Stream GC_POD_List(string BRCD, string UserName, string CompanyCode, string FromDate, string ToDate, string GCNo);

        /// <summary>
        /// The result is a string under the Json format. If the implementation returns text that is
        /// already JSON, the client receives it escaped inside a string literal and must decode it
        /// twice.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Get_TrackingWebsite_API?DOCKNO={DOCKNO}&Type={Type}", ResponseFormat = WebMessageFormat.Json)]
        string Get_TrackingWebsite_API(string DOCKNO, string Type);

        /// <summary>
        /// Whatever text the implementation builds, XML included, is delivered as one JSON string
        /// literal because of the Json response format.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "TrackingWebsite_API_Xml?DOCKNO={DOCKNO}", ResponseFormat = WebMessageFormat.Json)]
        string TrackingWebsite_API_Xml(string DOCKNO);

        /// <summary>
        /// Unlike TrackingWebsite_API_Xml, this operation returns a Stream, which skips string
        /// encoding, so the body reaches the client exactly as written.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "TrackingWebsite_API_Json?DOCKNO={DOCKNO}")]
        Stream TrackingWebsite_API_Json(string DOCKNO);

        [OperationContract]
        [WebGet(UriTemplate = "POD_Image_Link?DOCKNO={DOCKNO}", ResponseFormat = WebMessageFormat.Json)]
        string POD_Image_Link(string DOCKNO);

        /// <summary>
        /// Both values travel in the query string and are URL-decoded before binding. A NewPass
        /// containing &amp; or # must be percent-encoded by the caller, or the value is cut short.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "PasswordUpdate?UserName={UserName}&NewPass={NewPass}")]
        Stream PasswordUpdate(string UserName, string NewPass);

        [OperationContract]
        [WebGet(UriTemplate = "Vehicle_Driver_List?UserName={UserName}&PrqNo={PrqNo}")]
        Stream Vehicle_Driver_List(string UserName, string PrqNo);

        /// <summary>
        /// With Bare body style, the POST body is the JSON object itself and is not wrapped in a
        /// member named after the parameter. It is deserialized straight into the DTO.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Vehicle_Driver_Assign_PRQ_API", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json)]
        Stream Vehicle_Driver_Assign_PRQ_API(PRQ_Vehicle_Driver_Assign PRQ_Vehicle_Driver_Assign);

        /// <summary>
        /// Status_Type is free text from the query, and a missing value binds as null.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "PRQ_Status_List?Status_Type={Status_Type}")]
        Stream PRQ_Status_List(string Status_Type);

        /// <summary>
        /// Takes the same kind of body as Vehicle_Driver_Assign_PRQ_API, a bare JSON object.
        /// Serialized members absent from it keep their default values in the deserialized
        /// CUST_PrefLocation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CustomerPreferedLocation_Submit_API", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json)]
        Stream CustomerPreferedLocation_Submit_API(CUST_PrefLocation PreferedLoc);

        [OperationContract]
        [WebGet(UriTemplate = "PreferedLocation_List?CustCode={CustCode}&BRCD={BRCD}")]
        Stream PreferedLocation_List(string CustCode, string BRCD);

        /// <summary>
        /// The template variable names must keep matching the method's parameter names, or the host
        /// rejects the contract when it opens. Brcd here and BRCD elsewhere are separate variables.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "CustAddress_List?CustomerCode={CustomerCode}&Brcd={Brcd}&PreferedLocation={PreferedLocation}")]
        Stream CustAddress_List(string CustomerCode, string Brcd, string PreferedLocation);

        /// <summary>
        /// The contract treats DriverID and PRQNo as strings and does not restrict them to numbers.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Driver_AssignPRQ_List?DriverID={DriverID}&UserName={UserName}&BRCD={BRCD}&PRQNo={PRQNo}")]
        Stream Driver_AssignPRQ_List(string DriverID, string UserName, string BRCD, string PRQNo);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "PRQAssignRemoveDriver", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json)]
        Stream PRQAssignRemoveDriver(AssignRemoveDriver AssignRemoveDriver);

        /// <summary>
        /// The CompletePRQ type is the request schema. Renaming or retyping its serialized members
        /// changes what clients must post.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CompletePRQSubmit", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json)]
        Stream CompletePRQSubmit(CompletePRQ CompletePRQ);

        /// <summary>
        /// Answers with a raw Stream, while QuickDocketEntry, which also takes a JSON body, returns
        /// a typed response.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "QuickDocketGeneration", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json)]
        Stream QuickDocketGeneration(QuickDocketViewModel QuickDocketViewModel);

        [OperationContract]
        [WebGet(UriTemplate = "DocketTracking?DocketNo={DocketNo}")]
        Stream DocketTracking(string DocketNo);

        /// <summary>
        /// The customer data comes as an unparsed POST body, so the implementation decides its
        /// format.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Updte_Cust_Pass_API", BodyStyle = WebMessageBodyStyle.Bare)]
        Stream Updte_Cust_Pass_API(Stream Cust);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Check_Docket_Status_API", BodyStyle = WebMessageBodyStyle.Bare)]
        Stream Check_Docket_Status_API(Stream Docket_st);

        /// <summary>
        /// Returns a raw Stream, while GetPODAPPVersion returns a JSON-encoded string, so the two
        /// version endpoints answer in different shapes.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetCustomerAPPVersion")]
        Stream GetCustomerAPPVersion();

        /// <summary>
        /// Its route differs only in case and suffix from the other upload routes, and it likewise
        /// receives the body as one raw stream.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "uploadImage", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        string uploadImage(Stream fileContents);

        [OperationContract]
        [WebGet(UriTemplate = "GetPincodeDetails?Pincode={Pincode}")]
        Stream GetPincodeDetails(string Pincode);

        [OperationContract]
        [WebGet(UriTemplate = "GetCustomerDocketTracking?Dockno={Dockno}&id={id}")]
        Stream GetCustomerDocketTracking(string Dockno, string id);

        [OperationContract]
        [WebGet(UriTemplate = "UnDeliveredGC?StartDate={StartDate}&EndDate={EndDate}&DOCKNO={DOCKNO}&InvoiceNO={InvoiceNO}&UserName={UserName}")]
        Stream UnDeliveredGC(string StartDate, string EndDate, string DOCKNO, string InvoiceNO, string UserName);

        [OperationContract]
        [WebGet(UriTemplate = "Get_PODUpload_Listing?DockNo={DockNo}")]
        Stream Get_PODUpload_Listing(string DockNo);

        /// <summary>
        /// A void operation replies with an empty body, so the Json response format has nothing to
        /// format here.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "DoWork", ResponseFormat = WebMessageFormat.Json)]
        void DoWork();

        /// <summary>
        /// Input comes from the raw POST body rather than from query variables, so the
        /// implementation parses it.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DRS_DOCKET_List_API", BodyStyle = WebMessageBodyStyle.Bare)]
        Stream DRS_DOCKET_List_API(Stream DRS);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DRS_DOCKET_Delivered_API", BodyStyle = WebMessageBodyStyle.Bare)]
        Stream DRS_DOCKET_Delivered_API(Stream DRS_Delivered);

        /// <summary>
        /// Both login values come from the query string, unlike DALDAZA_Login, which reads them
        /// from the POST body.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "DALDAZA_Customer_Login?UserName={UserName}&Pass={Pass}")]
        Stream DALDAZA_Customer_Login(string UserName, string Pass);

        [OperationContract]
        [WebGet(UriTemplate = "City_List")]
        Stream City_List();

        [OperationContract]
        [WebGet(UriTemplate = "State_List")]
        Stream State_List();

        /// <summary>
        /// CityCode binds from the query as a string, and null arrives when it is omitted.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Pincode_List?CityCode={CityCode}")]
        Stream Pincode_List(string CityCode);

        /// <summary>
        /// The PickupRequest is read from a bare JSON body. Its serialized member names are the
        /// field names clients must send.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "PRQ_Submit_API", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json)]
        Stream PRQ_Submit_API(PickupRequest PRQ);

        /// <summary>
        /// Twelve query variables bind by name. Any that are left out arrive as null, and their
        /// order in the URL does not matter.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "PRQ_List?FromDate={FromDate}&ToDate={ToDate}&PRQNo={PRQNo}&CustomerCode={CustomerCode}&Driver={Driver}&SuperVisor={SuperVisor}&Status={Status}&BRCD={BRCD}&UserName={UserName}&CompanyCode={CompanyCode}&IMEINo={IMEINo}&CustType={CustType}")]
        Stream PRQ_List(string FromDate, string ToDate, string PRQNo, string CustomerCode, string Driver, string SuperVisor, string Status, string BRCD, string UserName, string CompanyCode, string IMEINo, string CustType);

        /// <summary>
        /// The request body is a bare JSON object shaped by the NotiFication type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Token_Generation_API", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json)]
        Stream Token_Generation_API(NotiFication Notification);

        /// <summary>
        /// The credentials travel as query variables, the same way as in DALDAZA_Customer_Login.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "DALDAZA_Driver_Login?UserId={UserId}&Password={Password}")]
        Stream DALDAZA_Driver_Login(string UserId, string Password);

        [OperationContract]
        [WebGet(UriTemplate = "Vehicle_Type_List")]
        Stream Vehicle_Type_List();

        [OperationContract]
        [WebGet(UriTemplate = "GetEWayBillAuthDetails")]
        Stream GetEWayBillAuthDetails();

        [OperationContract]
        [WebGet(UriTemplate = "GetEWayBillDetails?EwayBill={EwayBill}")]
        Stream GetEWayBillDetails(string EwayBill);

        /// <summary>
        /// transDocDate and every other value arrive as strings, so their formats are checked only
        /// by the implementation.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "UpdateVehiclePartB?EwayBill={EwayBill}&vehicleNo={vehicleNo}&fromPlace={fromPlace}&fromState={fromState}&transDocNo={transDocNo}&transDocDate={transDocDate}&transMode={transMode}")]
        Stream UpdateVehiclePartB(string EwayBill, string vehicleNo, string fromPlace, string fromState, string transDocNo, string transDocDate, string transMode);

        /// <summary>
        /// Both values arrive as plain strings, and any structure inside Parameters is decoded by
        /// the implementation.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "DashboardData?ProcName={ProcName}&Parameters={Parameters}", ResponseFormat = WebMessageFormat.Json)]
        string DashboardData(string ProcName, string Parameters);

        /// <summary>
        /// The typed result is serialized to JSON by the runtime. Its serializable members form the
        /// response body.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetDeliveryControlLocation", ResponseFormat = WebMessageFormat.Json)]
        GetDelieveryLocationResponse GetDeliveryControlLocation();

        /// <summary>
        /// The Mode query value must parse as an integer, or the request fails before reaching the
        /// method. On success the reply body is empty.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "PostEvent_UpdateEWayBillExpDateMasterIndia?Mode={Mode}", ResponseFormat = WebMessageFormat.Json)]
        void PostEvent_UpdateEWayBillExpDateMasterIndia(int Mode);

        /// <summary>
        /// WCF treats a Task-returning operation as asynchronous and sends the reply when the task
        /// completes. The string result is then JSON-encoded like the synchronous string results.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "UpdateEWayBillExpDateMasterIndia?Mode={Mode}", ResponseFormat = WebMessageFormat.Json)]
        Task<string> UpdateEWayBillExpDateMasterIndia(int Mode);

        /// <summary>
        /// Both directions are JSON: the body is a bare QuickDocket_Request, and the
        /// QuickDocket_Response is serialized back.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "QuickDocketEntry", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        QuickDocket_Response QuickDocketEntry(QuickDocket_Request oQuickDocket_Request);

        /// <summary>
        /// Takes no input, so every call asks for the same work and returns a raw Stream.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "UpdateEWayBillExpDate")]
        Stream UpdateEWayBillExpDate();

        [OperationContract]
        [WebGet(UriTemplate = "GETAPIToGetEWayBillsList", ResponseFormat = WebMessageFormat.Json)]
        string GETAPIToGetEWayBillsList();

        [OperationContract]
        [WebGet(UriTemplate = "GETAPIToGetEWayBillsData", ResponseFormat = WebMessageFormat.Json)]
        string GETAPIToGetEWayBillsData();

        [OperationContract]
        [WebGet(UriTemplate = "TempGETAPIToGetEWayBillsData", ResponseFormat = WebMessageFormat.Json)]
        string TempGETAPIToGetEWayBillsData();

        [OperationContract]
        [WebGet(UriTemplate = "BackDateUpdateEWayBillExpDateMasterIndia", ResponseFormat = WebMessageFormat.Json)]
        string BackDateUpdateEWayBillExpDateMasterIndia();

        [OperationContract]
        [WebGet(UriTemplate = "GetEWBDetailsMasterIndia?EWBNo={EWBNo}", ResponseFormat = WebMessageFormat.Json)]
        string GetEWBDetailsMasterIndia(string EWBNo);

        /// <summary>
        /// Ten query variables bind by name from one template. Any that are omitted reach the
        /// method as null.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "UpdateVehiclePartBMasterIndia?eway_bill_number={eway_bill_number}&vehicle_number={vehicle_number}&place_of_consignor={place_of_consignor}&state_of_consignor={state_of_consignor}&reason_code_for_vehicle_updation={reason_code_for_vehicle_updation}&reason_for_vehicle_updation={reason_for_vehicle_updation}&transporter_document_number={transporter_document_number}&transporter_document_date={transporter_document_date}&mode_of_transport={mode_of_transport}&data_source={data_source}", ResponseFormat = WebMessageFormat.Json)]
        string UpdateVehiclePartBMasterIndia(string eway_bill_number, string vehicle_number, string place_of_consignor, string state_of_consignor, string reason_code_for_vehicle_updation, string reason_for_vehicle_updation, string transporter_document_number, string transporter_document_date, string mode_of_transport, string data_source);

        [OperationContract]
        [WebGet(UriTemplate = "UpdateDatabaseEWayBillExpiredDateMasterIndia?EWBNo={EWBNo}", ResponseFormat = WebMessageFormat.Json)]
        string UpdateDatabaseEWayBillExpiredDateMasterIndia(string EWBNo);

        /// <summary>
        /// from_date and to_date are strings, so the date format is agreed between the caller and
        /// the implementation.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "EwayBIllCountMasterIndia?from_date={from_date}&to_date={to_date}", ResponseFormat = WebMessageFormat.Json)]
        string EwayBIllCountMasterIndia(string from_date, string to_date);

        [OperationContract]
        [WebGet(UriTemplate = "CalculateDistanceMasterIndia?fromPincode={fromPincode}&toPincode={toPincode}", ResponseFormat = WebMessageFormat.Json)]
        string CalculateDistanceMasterIndia(string fromPincode, string toPincode);

        [OperationContract]
        [WebGet(UriTemplate = "SecondUpdateEWayBillExpDateMasterIndia", ResponseFormat = WebMessageFormat.Json)]
        string SecondUpdateEWayBillExpDateMasterIndia();

        /// <summary>
        /// Both filters are strings taken from the query, and generated_date is not parsed by the
        /// contract.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GETAPIToGetEWayBillsGeneratedAgainstTransporter?generated_date={generated_date}&state_code={state_code}", ResponseFormat = WebMessageFormat.Json)]
        string GETAPIToGetEWayBillsGeneratedAgainstTransporter(string generated_date, string state_code);

        [OperationContract]
        [WebGet(UriTemplate = "UpdateEwayBillValidDate", ResponseFormat = WebMessageFormat.Json)]
        string UpdateEwayBillValidDate();

        [OperationContract]
        [WebGet(UriTemplate = "GetEWayBillDocDetails?strEwayBills={strEwayBills}", ResponseFormat = WebMessageFormat.Json)]
        string GetEWayBillDocDetails(string strEwayBills);

        /// <summary>
        /// The return type is nested in the AndroidServices class. Its serializable members form
        /// the JSON body clients read.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetApiDocketDetails?DockNo={DockNo}", ResponseFormat = WebMessageFormat.Json)]
        AndroidServices.DocketDetailsResponse GetApiDocketDetails(string DockNo);

        [OperationContract]
        [WebGet(UriTemplate = "GenerateEInvoiceMasterIndia?BillNo={BillNo}", ResponseFormat = WebMessageFormat.Json)]
        string GenerateEInvoiceMasterIndia(string BillNo);

        [OperationContract]
        [WebGet(UriTemplate = "GetEwaybillExpireList")]
        Stream GetEwaybillExpireList();

        [OperationContract]
        [WebGet(UriTemplate = "GetEWayBillAuthLog?DockNo={DockNo}")]
        Stream GetEWayBillAuthLog(string DockNo);

        [OperationContract]
        [WebGet(UriTemplate = "GetExpiryUpdate_Log?DockNo={DockNo}")]
        Stream GetExpiryUpdate_Log(string DockNo);

        /// <summary>
        /// Returns the same QuickDocket_Response type as QuickDocketEntry, so both endpoints share
        /// one response shape.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SubmitLPNDocumentlist", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        QuickDocket_Response SubmitLPNDocumentlist(LPNDocumentList LpnList);

        /// <summary>
        /// A List result is serialized as a JSON array: an empty list gives [] and a null list
        /// gives null.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Get_PincodeMaster_List", ResponseFormat = WebMessageFormat.Json)]
        List<lannedor_pincode_master> Get_PincodeMaster_List();

        /// <summary>
        /// Pincode is an int here, while other Pincode parameters in the contract are strings. Text
        /// that is not a number fails to convert, and leading zeros are lost.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetCustomerPincodeMapping?CustomerCode={CustomerCode}&Pincode={Pincode}", ResponseFormat = WebMessageFormat.Json)]
        CustomerPincodeMappingResponse GetCustomerPincodeMapping(string CustomerCode, int Pincode);

        /// <summary>
        /// Search arrives as a single string. The result list goes out as a JSON array.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetCustList?Search={Search}", ResponseFormat = WebMessageFormat.Json)]
        List<CustomerResponse> GetCustList(string Search);
    }
}
