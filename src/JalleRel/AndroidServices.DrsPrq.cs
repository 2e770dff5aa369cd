/*
 * Serves mobile-client operations: each endpoint takes arguments from the request or a JSON/XML
 * body, runs a stored procedure or SQL text through GF, maps the rows onto model lists with
 * DataRowToObject and returns JSON as a UTF-8 MemoryStream. Caller-supplied values reach SQL text
 * only through SqlQuote, and values placed in hand-built XML go through XmlText. Calls that change
 * data first pass their SQL text, quotes doubled again, to GF.SaveRequestServices and then execute
 * it. Delivery, pickup-request and notification steps chain several of these methods, described
 * where they occur. Some endpoints turn exceptions into an {odnn, status, accessToken} JSON
 * object, while others let them propagate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Microsoft.ApplicationBlocks.Data;
using System.Data.SqlClient;
using System.IO;
using TorbeTra.ViewModels;
using TorbeTra.Classes;
using Newtonsoft.Json;
using System.Web.Script.Serialization;
using System.ServiceModel.Web;
using System.ServiceModel;
using JalleRel.Models;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Xml;
using System.Xml.Serialization;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace JalleRel
{
public partial class AndroidServices : IAndroidServices
{
    #region Undelivered Getways
    /// <summary>
    /// Returns the mapped rows through GF.ReturnJSONStream_DT when any exist. Otherwise it returns
    /// a small status object with odnn 0, so the client gets JSON in every path instead of a fault.
    /// </summary>
    public Stream UnDeliveredGC(string StartDate, string EndDate, string DOCKNO, string InvoiceNO, string UserName)
    {
        System.Data.DataTable dt = new DataTable();
        List<UnDiliverdGC> UDG = new List<UnDiliverdGC>();
        try
        {
            dt = DTUndiveleredGC_Detail(StartDate, EndDate, DOCKNO, InvoiceNO, UserName);

            // A null table and a table with zero rows both take the "Not Have Any Record" branch.
            if (dt != null && dt.Rows.Count > 0)
            {
                UDG = DataRowToObject.CreateListFromTable<UnDiliverdGC>(dt);
              return GF.ReturnJSONStream_DT<List<UnDiliverdGC>>(UDG, dt);
            }
            else
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                string jsonArrayOutput = serializer.Serialize(UDG);

                // This object replaces the serialized empty list above, so only odnn, status and
                // an empty accessToken reach the client.
                var pavan1 = new { odnn = 0, status = "Not Have Any Record", accessToken = "" };
                JavaScriptSerializer serializer3 = new JavaScriptSerializer();
                jsonArrayOutput = serializer3.Serialize(pavan1);

                WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
                var byteArray = Encoding.UTF8.GetBytes(jsonArrayOutput);
                var streamResult = new MemoryStream(byteArray);
                return streamResult;
            }
        }
        catch (Exception ex)
        {
            string Message = ex.Message;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string jsonArrayOutput = serializer.Serialize(UDG);

            // The exception text is sent back in the status field, with odnn 0 as in the empty
            // case.
            var pavan1 = new { odnn = 0, status = ex.Message, accessToken = "" };
            JavaScriptSerializer serializer3 = new JavaScriptSerializer();
            jsonArrayOutput = serializer3.Serialize(pavan1);

            // The content type is set on the current web operation context, so this only works
            // while a WCF web request is being served.
            WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
            var byteArray = Encoding.UTF8.GetBytes(jsonArrayOutput);
            var streamResult = new MemoryStream(byteArray);
            return streamResult;
        }
    }

    public DataTable DTUndiveleredGC_Detail(string StartDate, string EndDate, string DOCKNO, string InvoiceNO, string UserName)
    {
        // Arguments are positional, so their order here must match the parameter order of
        // Usp_UndeliverGC.
        string sql = "exec Usp_UndeliverGC '" + SqlQuote(StartDate) + "','" + SqlQuote(EndDate) + "','" + SqlQuote(DOCKNO) + "','" + SqlQuote(InvoiceNO) + "','" + SqlQuote(UserName) + "'";
        System.Data.DataTable dt1 = GF.GetDataTableFromSP(sql);
        return dt1;
    }
    #endregion

    #region GetPODUpload
    public PODUpload GET_PODUpload(string DockNo)
    {
        // The query selects constant text for both POD columns and today's date as day,
        // abbreviated month name and year, so it always yields exactly one row. DockNo does not
        // enter the query.
        string sql_PODUpload = "select 'PODFileName' as PODFileName,'PODLink' as PODLink," +
                                "'" + System.DateTime.Now.ToString("dd MMM yyyy") + "' EventDateTime ";
        System.Data.DataTable dtUpload = GF.GetDataTableFromSP(sql_PODUpload);
        List<PODUpload> PODUpload = DataRowToObject.CreateListFromTable<PODUpload>(dtUpload);
        // First() is safe here only because the constant SELECT above returns one row.
        return PODUpload.First();
    }

    public Stream Get_PODUpload_Listing(string DockNo)
    {
        PODUpload PODUpload = GET_PODUpload(DockNo);
        // Credentials and client id come from AppSettings keys. A missing key serializes as null
        // rather than throwing.
        var jsonData = new
        {
            username = System.Configuration.ConfigurationManager.AppSettings["PODUploadUserName"],
            password = System.Configuration.ConfigurationManager.AppSettings["PODUploadPassword"],
            clientId = System.Configuration.ConfigurationManager.AppSettings["PODUploadClientId"],
            source = "DALDAZA",
            dockno = DockNo,
            PODUpload = PODUpload
        };

        JavaScriptSerializer serializer3 = new JavaScriptSerializer();
        string jsonArrayOutput = serializer3.Serialize(jsonData);

        WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
        var byteArray = Encoding.UTF8.GetBytes(jsonArrayOutput);
        var streamResult = new MemoryStream(byteArray);
        return streamResult;
    }
    #endregion

    public void DoWork()
    {
    }

    #region DRS_Docket_Details

    /// <summary>
    /// The body must be a JSON object with a DRSJson member. A missing key throws
    /// KeyNotFoundException, and an empty DRSJson list makes First() throw; neither is caught here.
    /// </summary>
    public Stream DRS_DOCKET_List_API(Stream DRS)
    {
        String StreamString;
        StreamString = GF.StreamToJsonString(DRS);
        System.Collections.Generic.SortedList<string, object> deserializeObj = new SortedList<string, object>();
        JavaScriptSerializer sr = new JavaScriptSerializer();
        System.Data.DataTable dt = new System.Data.DataTable();

        deserializeObj = sr.Deserialize<SortedList<string, object>>(StreamString);

        // Only the first criteria entry is used; any further entries in DRSJson are ignored.
        Lannedor_DocketNo_Criteria obj_Criteria = GF.DictionaryToObjectList<Lannedor_DocketNo_Criteria>(deserializeObj["DRSJson"]).First();

        dt = DRS_DOCKET_List(obj_Criteria);
        Lannedor_DocketNo Obj_DRS = new Lannedor_DocketNo();

        List<Lannedor_DocketNo> DRS_receiptsLst = DataRowToObject.CreateListFromTable<Lannedor_DocketNo>(dt);

        return GF.ReturnJSONStream<List<Lannedor_DocketNo>>(DRS_receiptsLst);
    }

    public DataTable DRS_DOCKET_List(Lannedor_DocketNo_Criteria ObjDRS)
    {
        string sql = ""; string MESSAGE = "";
        int SvaeStatus = 0;
        DataTable Dt1 = new System.Data.DataTable();
        try
        {

            // Seven arguments in the order DRS number, branch, user, company, from date, to date
            // and IMEI; this order must match USP_Get_DRS_Docket_Detais.
            sql = "exec USP_Get_DRS_Docket_Detais '" + SqlQuote(ObjDRS.DRSNO) + "','" + SqlQuote(ObjDRS.BRCD) + "','" + SqlQuote(ObjDRS.UserName) + "','" + SqlQuote(ObjDRS.CompanyCode) + "','" + SqlQuote(ObjDRS.FromDate) + "','" + SqlQuote(ObjDRS.ToDate) + "','" + SqlQuote(ObjDRS.IMEINo) + "'";

            // Quotes are doubled a second time so the whole exec text can itself travel as a
            // literal into the logging call.
            SvaeStatus = GF.SaveRequestServices(sql.Replace("'", "''"), "USP_Get_DRS_Docket_Detais", "0", "");

            Dt1 = GF.GetDataTableFromSP(sql);
            return Dt1;

        }
        catch (Exception ex)
        {
            MESSAGE = ex.Message;
        }

        return Dt1;
    }

    #endregion

    #region Delivery_DRS_Submit
    /// <summary>
    /// Reads DRS_Delivered_Json from the body, counts undelivered dockets on the same DRS as the
    /// given docket and only attempts the update when at least two are pending. The remaining one
    /// is left for the normal flow, not this offline path.
    /// </summary>
    public Stream DRS_DOCKET_Delivered_API(Stream DRS_Delivered)
    {
        String StreamString;
        StreamString = GF.StreamToJsonString(DRS_Delivered);
        System.Collections.Generic.SortedList<string, object> deserializeObj = new SortedList<string, object>();
        JavaScriptSerializer sr = new JavaScriptSerializer();
        System.Data.DataTable dt = new System.Data.DataTable();

        deserializeObj = sr.Deserialize<SortedList<string, object>>(StreamString);

        Lannedor_DRS_DocketNo_Delivered Obj_Criteria = GF.DictionaryToObjectList<Lannedor_DRS_DocketNo_Delivered>(deserializeObj["DRS_Delivered_Json"]).First();

        // For the docket's status row A, the CROSS APPLY counts every row in the same DRS whose
        // Delivered flag is N. For example, three pending dockets on the DRS give CNT 3.
        string S1 = " SELECT X.CNT FROM LanneDor_Trans_Docket_Status A CROSS APPLY(SELECT COUNT(*) AS CNT FROM LanneDor_Trans_Docket_Status B WHERE B.DRS=A.DRS AND B.Delivered='N') X WHERE A.DOCKNO='" + SqlQuote(Obj_Criteria.DOCKNO) + "'";
        DataTable DT_Count; DT_Count = GF.GetDataTableFromSP(S1);
        // Rows[0] is read directly, so the docket must have a row in LanneDor_Trans_Docket_Status.
        // If it has several rows, only the first count is used.
        int Count = Convert.ToInt32(DT_Count.Rows[0][0].ToString());
        string MESSAGE = "";
        // Counts of 0 and 1 skip the update. Zero means nothing is pending, and one means this is
        // the last pending docket on the DRS.
        if ((Count != 1) && (Count != 0))
            MESSAGE = DRS_Delivered_List(Obj_Criteria, Count);
        Lannedor_DRS_DocketNo_Delivered_Response obj = new Lannedor_DRS_DocketNo_Delivered_Response();

        // The message is copied before the Count == 1 branch below, so the "Last Docket" text
        // never reaches accessToken; that text only forces STATUS to 0.
        obj.MESSAGE = MESSAGE.ToUpper();
        // Traced results: Count 3 with a DONE update gives onn 0, status "1" and accessToken
        // "DONE". Count 1 gives onn 1, status "0" and an empty accessToken. Count 0 gives onn 0,
        // status "0" and an empty accessToken.
        if (Count == 1)
        {
            Count = 1;
            MESSAGE = "Last Docket Not Delivered From Tab.";
        }
        else
        {
            Count = 0;
        }

        if (MESSAGE.ToUpper() == "DONE") { obj.STATUS = "1"; } else { obj.STATUS = "0"; }


        var jsonData = new
        {
            onn = Count,
            status = obj.STATUS,
            accessToken = obj.MESSAGE,
            DRS_Delivered_Json = obj
        };

        JavaScriptSerializer serializer2 = new JavaScriptSerializer();
        string jsonArrayOutput = serializer2.Serialize(jsonData);

        WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
        var byteArray = Encoding.UTF8.GetBytes(jsonArrayOutput);
        var streamResult = new MemoryStream(byteArray);
        return streamResult;
    }

    /// <summary>
    /// Marks one docket delivered with all of its loaded packages by sending a one-docket XML
    /// document to usp_XML_DRS_Update_Single_NewPortal_Tab. It returns "DONE" on success, an
    /// explanatory text, an empty string when the procedure does not confirm, or the exception
    /// message.
    /// </summary>
    public String DRS_Delivered_List(Lannedor_DRS_DocketNo_Delivered ObjDRS, int Counts)
    {
        string sql = ""; string MESSAGE = "";
        int SvaeStatus = 0;
        DataTable Dt1 = new System.Data.DataTable();
        try
        {

            // Only the Delivered column of this status row is used below. The ISNULL turns a
            // missing flag into N, so such a docket counts as undelivered.
            string S1 = "SELECT isnull(DelPkgQty,0) as DelPkgQty,isnull(PendPkgQty,0) as PendPkgQty,isnull(Delivered,'N') as Delivered,isnull(DRSUpdated,'N') as  DRSUpdated FROM LanneDor_Trans_Docket_Status WHERE Dockno='" + SqlQuote(ObjDRS.DOCKNO) + "'";
            DataTable DT1; DT1 = GF.GetDataTableFromSP(S1);
            // PKGSNO_Load for this DRS, docket and suffix is the package count reported as both
            // pending and delivered. No matching row throws, and the catch below turns that into
            // the returned message.
            string sql_First_PackegeNo = "SELECT PKGSNO_Load FROM lannedor_PDCTRN WITH(NOLOCK) WHERE PDCNO='" + SqlQuote(ObjDRS.DRS) + "' AND DOCKNO='" + SqlQuote(ObjDRS.DOCKNO) + "' and DOCKSF='" + SqlQuote(ObjDRS.DOCKSF) + "'";
            System.Data.DataTable dtFirstPackageNo = GF.GetDataTableFromSP(sql_First_PackegeNo);
            int pkgscnt = Convert.ToInt32(dtFirstPackageNo.Rows[0]["PKGSNO_Load"].ToString());

            string F1 = DT1.Rows[0]["Delivered"].ToString();
            // The Counts test repeats the caller's rule, so the method stays consistent if it is
            // called directly with a count of 0 or 1.
            if ((F1 == "N") && (Counts != 1) && (Counts != 0))
            {
                int PklPkgCnt = pkgscnt;


                // HubLocType is reassigned to F before it is written, so DELYSTATUS is always F in
                // this document.
                string HubLocType = "U";
                string StrNewPortal = "<root>";
                StrNewPortal = StrNewPortal + "<DRS>";
                StrNewPortal = StrNewPortal + "<DRSCode>" + XmlText(ObjDRS.DRS) + "</DRSCode>";
                StrNewPortal = StrNewPortal + "<CLOSEKM>0</CLOSEKM>";
                StrNewPortal = StrNewPortal + "<DOCKET>" + XmlText(ObjDRS.DOCKNO) + "</DOCKET>";
                StrNewPortal = StrNewPortal + "<DOCKETSF>" + XmlText(ObjDRS.DOCKSF) + "</DOCKETSF>";
                // Both package elements carry the same number. For example, a PKGSNO_Load of 5
                // writes 5 pending and 5 delivered, so no packages stay open.
                StrNewPortal = StrNewPortal + "<PKGSWASPENDING>" + pkgscnt + "</PKGSWASPENDING>";
                StrNewPortal = StrNewPortal + "<PKGSDELIVERED>" + pkgscnt + "</PKGSDELIVERED>";
                HubLocType = "F";
                StrNewPortal = StrNewPortal + "<DELYDATE>" + XmlText(ObjDRS.DELYDATE) + "</DELYDATE>";
                StrNewPortal = StrNewPortal + "<DELYSTATUS>" + HubLocType + "</DELYSTATUS>";
                StrNewPortal = StrNewPortal + "<DELYTIME>" + XmlText(ObjDRS.DELYTIME) + "</DELYTIME>";
                StrNewPortal = StrNewPortal + "<DELYREASON>TAB OFFLINE DELIVERED</DELYREASON>";
                // The delivery person is prefixed with "OK " in the XML, while the unprefixed name
                // is passed as the procedure's first argument.
                StrNewPortal = StrNewPortal + "<DELYPERSON>OK " + XmlText(ObjDRS.DELYPERSON) + "</DELYPERSON>";
                StrNewPortal = StrNewPortal + "<CODDODAMOUNT>0</CODDODAMOUNT>";
                StrNewPortal = StrNewPortal + "<CODDODCOLLECTED>0</CODDODCOLLECTED>";
                StrNewPortal = StrNewPortal + "<CODDODNO>0</CODDODNO>";
                StrNewPortal = StrNewPortal + "</DRS>";
                StrNewPortal = StrNewPortal + "</root>";

                // The XML is escaped in two layers. XmlText keeps values from breaking the element
                // structure, and SqlQuote then keeps the whole document inside one SQL literal.
                sql = "exec  usp_XML_DRS_Update_Single_NewPortal_Tab '" + SqlQuote(ObjDRS.DELYPERSON) + "','" + SqlQuote(StrNewPortal) + "'";
                SvaeStatus = GF.SaveRequestServices(sql.Replace("'", "''"), "Insert_DRS_Update_Single_TAB", "0", "");
                DataSet dsUpdate; dsUpdate = GF.GetDataSetFromSP(sql);
                if (dsUpdate != null && dsUpdate.Tables.Count > 0 && dsUpdate.Tables[0] != null && dsUpdate.Tables[0].Rows.Count > 0)
                {
                    // Success is signalled by the second column of the first result row being "1".
                    // Any other value, or no rows, leaves MESSAGE empty, which the caller maps to
                    // status 0.
                    if (dsUpdate.Tables[0].Rows[0][1].ToString() == "1")
                    {
                        MESSAGE = "DONE";
                    }
                }
            }
            else
            {
                // Counts 0 also falls into the else branch below and reports "Allready Delivered."
                if (Counts == 1)
                {
                    MESSAGE = "This Is Last Docket Of This DRS. So Not Updated From Tab.";
                }
                else
                {
                    MESSAGE = "Allready Delivered.";
                }
            }
        }
        catch (Exception ex)
        {
            MESSAGE = ex.Message;
        }

        return MESSAGE;
    }

    #endregion

        #region Login_Page
    /// <summary>
    /// Looks up the user through USP_User_Details and returns the matched rows with their table. An
    /// empty result makes First() throw, which is caught and reported in status with odnn 0.
    /// </summary>
    public Stream DALDAZA_Customer_Login(string UserName, string Pass)
    {
        System.Data.DataTable dt = new DataTable();
        List<lannedor_CUSTHDR> Login = new List<lannedor_CUSTHDR>();
        lannedor_CUSTHDR OBJlogin = new lannedor_CUSTHDR();
        try
        {
            dt = DTLogin_Detail(UserName, Pass);
            Login = DataRowToObject.CreateListFromTable<lannedor_CUSTHDR>(dt);
            OBJlogin = Login.First();
            // Both branches return the same stream, so FirstTimeLogin does not change the
            // response; it is only read here.
            if (OBJlogin.FirstTimeLogin == 1)
            {
                return GF.ReturnJSONStream_DT<List<lannedor_CUSTHDR>>(Login, dt);
            }
            else
            {
                return GF.ReturnJSONStream_DT<List<lannedor_CUSTHDR>>(Login, dt);
            }
        }
        catch (Exception ex)
        {
            string Message = ex.Message;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string jsonArrayOutput = serializer.Serialize(Login);

            // The error object replaces the serialized login list, so only the exception text
            // reaches the client.
            var jsonData1 = new { odnn = 0, status = ex.Message, accessToken = "" };
            JavaScriptSerializer serializer2 = new JavaScriptSerializer();
            jsonArrayOutput = serializer2.Serialize(jsonData1);

            WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
            var byteArray = Encoding.UTF8.GetBytes(jsonArrayOutput);
            var streamResult = new MemoryStream(byteArray);
            return streamResult;
        }
    }

    public DataTable DTLogin_Detail(string UserName, string Pass)
    {
        // The user name and password are passed in that order as two quoted arguments.
        string sql = "exec USP_User_Details '" + SqlQuote(UserName) + "','" + SqlQuote(Pass) + "'";
        System.Data.DataTable dt1 = GF.GetDataTableFromSP(sql);
        return dt1;
    }
    #endregion

        #region City_Get_LIst
    public List<lannedor_citymaster> Get_City_List()
    {
        string sql = "exec USP_CityMaster_List";
        System.Data.DataTable dt1 = GF.GetDataTableFromSP(sql);
        // Rows are mapped by DataRowToObject, and the list is returned unfiltered.
        List<lannedor_citymaster> cities = DataRowToObject.CreateListFromTable<lannedor_citymaster>(dt1);
        return cities;
    }

    public Stream City_List()
    {
        List<lannedor_citymaster> cities = Get_City_List();
        return GF.ReturnJSONStream<List<lannedor_citymaster>>(cities);
    }

    public List<Lannedor_State> Get_State_List()
    {
        string sql = "exec USP_StateMaster_List";
        System.Data.DataTable dt1 = GF.GetDataTableFromSP(sql);
        List<Lannedor_State> states = DataRowToObject.CreateListFromTable<Lannedor_State>(dt1);
        return states;
    }

    public Stream State_List()
    {
        List<Lannedor_State> states = Get_State_List();
        return GF.ReturnJSONStream<List<Lannedor_State>>(states);
    }

    #endregion

        #region Pincode_Get_LIst
    /// <summary>
    /// The procedure returns every pincode, and filtering happens in memory. Each row's cityname is
    /// compared with the CityCode argument by ordinal, case-sensitive equality, and only rows whose
    /// ActiveFlag is exactly "Y" are kept.
    /// </summary>
    public List<lannedor_pincode_master> Get_Pincode_List(string CityCode)
    {
        string sql = "exec USP_PincodeMaster_List";
        System.Data.DataTable dt1 = GF.GetDataTableFromSP(sql);
        List<lannedor_pincode_master> pincodes = DataRowToObject.CreateListFromTable<lannedor_pincode_master>(dt1);
        return pincodes.Where(c => c.cityname == CityCode && c.ActiveFlag == "Y").ToList();
    }

    public Stream Pincode_List(string CityCode)
    {
        List<lannedor_pincode_master> pincodes = Get_Pincode_List(CityCode);
        return GF.ReturnJSONStream<List<lannedor_pincode_master>>(pincodes);
    }
    #endregion

        #region PRQ_SUBMIT

    /// <summary>
    /// Serializes the pickup request to XML, submits it and, when the procedure reports STATUS 1
    /// with message DONE, tries to notify the submitter's registered devices. Notification errors
    /// never change the JSON response.
    /// </summary>
    public Stream PRQ_Submit_API(PickupRequest PRQ)
    {
        XmlDocument xmlObj = new XmlDocument();
        // The serializer is built from the runtime type of Obj_CPR, so a derived type serializes
        // with its own members.
        XmlSerializer xmlBuilder = new XmlSerializer(PRQ.Obj_CPR.GetType());
        using (MemoryStream XmlStream = new MemoryStream())
        {
            xmlBuilder.Serialize(XmlStream, PRQ.Obj_CPR);
            // The stream must be rewound after writing; otherwise Load would start reading at the
            // end and find no XML.
            XmlStream.Position = 0;
            xmlObj.Load(XmlStream);
        }

        // InnerXml is the serialized request without the XML declaration. It is followed by branch
        // code, entry user and a fixed fourth argument.
        string sql = "EXEC Usp_Submit_Pickup_Request '" + SqlQuote(xmlObj.InnerXml) + "','" + SqlQuote(PRQ.Obj_CPR.BRCD) + "','" + SqlQuote(PRQ.Obj_CPR.EntryBy) + "','2016'";

        int SvaeStatus = GF.SaveRequestServices(sql.Replace("'", "''"), "PRQ_Submit_API", "", "");
        DataSet ds_result = GF.GetDataSetFromSP(sql);

        OBLELINPickupRequest_Response obj = new OBLELINPickupRequest_Response();
        // Table 0 must hold at least one status row, and table 1 the resulting pickup-request
        // rows. A missing table or an empty table 0 throws, and neither case is caught.
        obj = DataRowToObject.CreateListFromTable<OBLELINPickupRequest_Response>(ds_result.Tables[0]).First();

        List<OBLELINPickupRequest> LstOBLELINPickupRequest = DataRowToObject.CreateListFromTable<OBLELINPickupRequest>(ds_result.Tables[1]);

        // The message comparison is upper-cased, so "done" and "Done" also count as success. A
        // null MESSAGE would throw here.
        if (obj.STATUS == 1 && obj.MESSAGE.ToUpper() == "DONE")
        {
            string entryby = PRQ.Obj_CPR.EntryBy;
            try
            {
                OBLELIN_Notification_Token res_token = new OBLELIN_Notification_Token();
                res_token = Get_Notification_Token(entryby);

                // The whole comma-separated TokenNo is passed as one array element, and the sender
                // splits it again. For example, TokenNo "a,b" becomes registration ids "a" and
                // "b".
                string[] reg_tokens = res_token.TokenNo.Split(',');
                string[] reg_tokens1 = new string[] { res_token.TokenNo };
                sendsinglenotfication_For_PRQ("New PRQ Generated From Customer :-" + PRQ.Obj_CPR.EntryBy, reg_tokens1, 0, obj.PRQNO, "New PRQ Generated");
            }
            catch (Exception)
            {

            }
        }

        var PRQ_Values = new
        {
            STATUS = obj.STATUS,
            MESSAGE = obj.MESSAGE,
            Response = obj,
            OBLELIN_PRQ = LstOBLELINPickupRequest
        };

        JavaScriptSerializer serializer2 = new JavaScriptSerializer();
        string jsonArrayOutput = serializer2.Serialize(PRQ_Values);

        WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
        var byteArray = Encoding.UTF8.GetBytes(jsonArrayOutput);
        var streamResult = new MemoryStream(byteArray);
        return streamResult;
    }

    public OBLELIN_Notification_Token Get_Notification_Token(string UserID)
    {
        // The token row is looked up by the user id that submitted the request.
        string sql = "EXEC USP_Get_Notification_Token_List '" + SqlQuote(UserID) + "'";
        System.Data.DataTable dt1 = GF.GetDataTableFromSP(sql);
        // First() throws when the user has no token row; PRQ_Submit_API catches that.
        OBLELIN_Notification_Token token = DataRowToObject.CreateListFromTable<OBLELIN_Notification_Token>(dt1).First();
        return token;
    }

    /// <summary>
    /// Posts one push message to the URL in the FCMSendURL setting, with the FCMServerKey setting
    /// as the Authorization key. Only registerTokens[0] is read, split on commas into the target
    /// ids.
    /// </summary>
    public void sendsinglenotfication_For_PRQ(String notification, string[] registerTokens, int badge, string PRQNo, string Title)
    {
        try
        {
            string serverKey = System.Configuration.ConfigurationManager.AppSettings["FCMServerKey"];
            var webRequest = WebRequest.Create(System.Configuration.ConfigurationManager.AppSettings["FCMSendURL"]);

            webRequest.Method = "post";
            webRequest.ContentType = "application/json";

            //GCM key
            webRequest.Headers.Add(string.Format("Authorization: key={0}", serverKey));
            //SENDER ID IS Optional
            webRequest.Headers.Add(string.Format("project_id:", "<project-id>"));


            var data = "";

            // Each id is wrapped in quotes and joined with commas to form the JSON array body. For
            // example, "a,b" gives "a","b".
            var Regids = registerTokens[0].ToString().Split(',');
            for (int i = 0; i < Regids.Length; i++)
            {
                if (i == 0)
                {
                    data = "\"" + Regids[i] + "\"";
                }
                else
                {
                    data = data + ",\"" + Regids[i] + "\"";
                }
            }

            // The title combines the PRQ number and the Title argument separated by ":-". The
            // badge value in the payload is the constant "1", not the badge argument.
            var message = "{\"registration_ids\":[" + data + "],\"data\":{\"PRQ\":\"" + PRQNo + "\",\"badge\":\"1\",\"title\":\"" + PRQNo + ":-" + Title + "\",\"body\":\"" + notification + "\"},\"priority\":\"high\",\"content_available\":true}";

            Console.WriteLine(message);

            //Convert to bytes form
            byte[] byteData = Encoding.UTF8.GetBytes(message);

            // ContentLength must be set before GetRequestStream, because the request stream is
            // sized from it.
            webRequest.ContentLength = byteData.Length;

            //Write the data
            var dataStream = webRequest.GetRequestStream();
            dataStream.Write(byteData, 0, byteData.Length);
            dataStream.Close();

            //receive response
            var response = webRequest.GetResponse();
            dataStream = response.GetResponseStream();
            var reader = new StreamReader(dataStream);
            var sResponseFromServer = reader.ReadToEnd();
            reader.Close();
            dataStream.Close();
            response.Close();
        }
        catch (Exception ex)
        {
            String MessageInfo = ex.Message;
            // The bare throw rethrows with the original stack trace, so callers see where the
            // failure happened.
            throw;
        }
    }

    public List<OBLELINPickupRequest> Get_PRQ_List(string FromDate = null, string ToDate = null, string PRQNo = null, string CustomerCode = null, string Driver = null, string SuperVisor = null, string Status = null, string BRCD = null, string UserName = null, string CompanyCode = null, string IMEINo = null, string CustType = null)
    {
        // The SQL order differs from the parameter order: Status is sent eleventh, after IMEINo.
        // Omitted arguments are null, which SqlQuote turns into empty strings.
        string sql = "exec USP_Get_PRQ_List '" + SqlQuote(FromDate) + "','" + SqlQuote(ToDate) + "','" + SqlQuote(PRQNo) + "','" + SqlQuote(CustomerCode) + "','" + SqlQuote(Driver) + "','" + SqlQuote(SuperVisor) + "','" + SqlQuote(BRCD) + "','" + SqlQuote(UserName) + "','" + SqlQuote(CompanyCode) + "','" + SqlQuote(IMEINo) + "','" + SqlQuote(Status) + "','" + SqlQuote(CustType) + "'";
        System.Data.DataTable dt1 = GF.GetDataTableFromSP(sql);

        List<OBLELINPickupRequest> prqList = DataRowToObject.CreateListFromTable<OBLELINPickupRequest>(dt1);
        return prqList;
    }

    public Stream PRQ_List(string FromDate = null, string ToDate = null, string PRQNo = null, string CustomerCode = null, string Driver = null, string SuperVisor = null, string Status = null, string BRCD = null, string UserName = null, string CompanyCode = null, string IMEINo = null, string CustType = null)
    {
        List<OBLELINPickupRequest> prqList = Get_PRQ_List(FromDate, ToDate, PRQNo, CustomerCode, Driver, SuperVisor, Status, BRCD, UserName, CompanyCode, IMEINo, CustType);

        return GF.ReturnJSONStream<List<OBLELINPickupRequest>>(prqList);
    }

    #endregion

        #region NotificationToken
    /// <summary>
    /// Serializes the whole Notification object to XML, but takes the entry user from its nested
    /// Obj_NotiFication, and returns only STATUS and MESSAGE from the first result row.
    /// </summary>
    public Stream Token_Generation_API(NotiFication Notification)
    {
        XmlDocument xmlObj = new XmlDocument();
        XmlSerializer xmlBuilder = new XmlSerializer(Notification.GetType());
        using (MemoryStream XmlStream = new MemoryStream())
        {
            xmlBuilder.Serialize(XmlStream, Notification);
            // Rewinding is required for the same reason as in PRQ_Submit_API.
            XmlStream.Position = 0;
            xmlObj.Load(XmlStream);
        }

        string sql = "EXEC Usp_Submit_Notification_Token '" + SqlQuote(xmlObj.InnerXml) + "','" + SqlQuote(Notification.Obj_NotiFication.EntryBy) + "'";

        DataSet ds_result = GF.GetDataSetFromSP(sql);

        OBLELIN_Notification_Token_Response obj = new OBLELIN_Notification_Token_Response();
        // An empty first table makes First() throw, and the exception is not caught here.
        obj = DataRowToObject.CreateListFromTable<OBLELIN_Notification_Token_Response>(ds_result.Tables[0]).First();

        var NotiToken = new
        {
            STATUS = obj.STATUS,
            MESSAGE = obj.MESSAGE
        };

        JavaScriptSerializer serializer2 = new JavaScriptSerializer();
        string jsonArrayOutput = serializer2.Serialize(NotiToken);

        WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
        var byteArray = Encoding.UTF8.GetBytes(jsonArrayOutput);
        var streamResult = new MemoryStream(byteArray);
        return streamResult;
    }
    #endregion

        #region Driver_Login_Page
    /// <summary>
    /// Follows the same pattern as customer login against the driver master. An empty result is
    /// reported through the catch with the exception text in status.
    /// </summary>
    public Stream DALDAZA_Driver_Login(string UserId, string Password)
    {
        System.Data.DataTable dt = new DataTable();
        List<LANNEDOR_FLEET_DRIVERMST_Android> Login = new List<LANNEDOR_FLEET_DRIVERMST_Android>();
        LANNEDOR_FLEET_DRIVERMST_Android OBJlogin = new LANNEDOR_FLEET_DRIVERMST_Android();
        try
        {
            dt = DT_Driver_Login_Detail(UserId, Password);
            Login = DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_DRIVERMST_Android>(dt);
            OBJlogin = Login.First();
            // Both branches return the same stream, so FirstTimeLogin does not alter the response.
            if (OBJlogin.FirstTimeLogin == 1)
            {
                return GF.ReturnJSONStream_DT<List<LANNEDOR_FLEET_DRIVERMST_Android>>(Login, dt);
            }
            else
            {
                return GF.ReturnJSONStream_DT<List<LANNEDOR_FLEET_DRIVERMST_Android>>(Login, dt);

            }
        }
        catch (Exception ex)
        {
            string Message = ex.Message;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string jsonArrayOutput = serializer.Serialize(Login);

            var jsonData1 = new { odnn = 0, status = ex.Message, accessToken = "" };
            JavaScriptSerializer serializer2 = new JavaScriptSerializer();
            jsonArrayOutput = serializer2.Serialize(jsonData1);

            WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
            var byteArray = Encoding.UTF8.GetBytes(jsonArrayOutput);
            var streamResult = new MemoryStream(byteArray);
            return streamResult;
        }
    }

    public DataTable DT_Driver_Login_Detail(string UserName, string Pass)
    {
        // The driver procedure name is bracketed, and the user id and password are passed in that
        // order.
        string sql = "exec [USP_Driver_Login_Details] '" + SqlQuote(UserName) + "','" + SqlQuote(Pass) + "'";
        System.Data.DataTable dt1 = GF.GetDataTableFromSP(sql);
        return dt1;
    }
    #endregion

        #region Get_Vehicle_Type
    public List<lannedor_Vehicle_Type_Android> Get_Vehicle_Type_List()
    {
        string sql = "exec Usp_GetVehicleTypeList";
        System.Data.DataTable dt1 = GF.GetDataTableFromSP(sql);
        List<lannedor_Vehicle_Type_Android> vehicleTypes = DataRowToObject.CreateListFromTable<lannedor_Vehicle_Type_Android>(dt1);
        return vehicleTypes;
    }

    public Stream Vehicle_Type_List()
    {
        List<lannedor_Vehicle_Type_Android> vehicleTypes = Get_Vehicle_Type_List();
        return GF.ReturnJSONStream<List<lannedor_Vehicle_Type_Android>>(vehicleTypes);
    }

    public List<lannedor_VEHICLE_HDR_Andoid> Get_Vehicle_Driver_List(string UserName, string PrqNo, string Vehicle, string XML)
    {
        // The XML argument is passed as a plain quoted string; only its single quotes are doubled.
        string sql = "exec USP_Get_Vehicle_Driver_List '" + SqlQuote(UserName) + "','" + SqlQuote(PrqNo) + "','" + SqlQuote(Vehicle) + "','" + SqlQuote(XML) + "'";
        System.Data.DataTable dt1 = GF.GetDataTableFromSP(sql);
        List<lannedor_VEHICLE_HDR_Andoid> vehicles = DataRowToObject.CreateListFromTable<lannedor_VEHICLE_HDR_Andoid>(dt1);
        return vehicles;
    }
    #endregion

    // Doubles single quotes so a value stays inside its T-SQL string literal; null becomes empty.
    private static string SqlQuote(object value)
    {
        return Convert.ToString(value).Replace("'", "''");
    }

    // Encodes a value as XML element text; null becomes empty.
    private static string XmlText(object value)
    {
        // SecurityElement.Escape replaces the characters <, >, &, " and ' with entity references,
        // so values cannot open or close elements.
        return System.Security.SecurityElement.Escape(Convert.ToString(value));
    }
}
}
