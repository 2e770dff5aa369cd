/*
 * Wraps stored-procedure calls for a CRM and quotation workflow: relationship managers, companies
 * and contacts, enquiries, quotations with their rates, charges and discounts, approvals and
 * quotation mail. Every method builds an EXEC command and hands it to the GeneralFuncations helper
 * held in GF. It returns the raw DataSet or DataTable, a list built with
 * DataRowToObject.CreateListFromTable, or a bool that depends on whether the first result table
 * has rows. Write methods first pass a concatenated copy of the command, with its single quotes
 * doubled, to SaveRequestServices, and only then run the procedure. Most of them run it with @p
 * placeholders and positional values instead of that concatenated text. No state is kept between
 * calls apart from the helper, the App_Data path and the connection string set at construction.
 */
using TorbeTra.Classes;
using JalleRel.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Xml.Serialization;
using System.Configuration;
using TorbeTra.ViewModels;
using Microsoft.ApplicationBlocks.Data;

namespace JalleRel
{
    /// <summary>
    /// Implements ICRMService; an instance resolves its path and connection string when
    /// constructed, so no setup call is needed before any method is used.
    /// </summary>
    public class CRMService : ICRMService
    {
        /// <summary>
        /// Created once per service instance and shared by every method for the
        /// SaveRequestServices, GetDataSetFromSP, GetDataTableFromSP, FormateDate and
        /// SerializeParams calls.
        /// </summary>
        GeneralFuncations GF = new GeneralFuncations();
        /// <summary>
        /// Resolved from HttpContext.Current while the field initializer runs, so an instance can
        /// only be built during an ASP.NET request; AddEditQuotationDiscountLayerMaster appends a
        /// file name to it directly, relying on the trailing slash.
        /// </summary>
        public string folderPath = HttpContext.Current.Server.MapPath("~/App_Data/");
        /// <summary>
        /// Read from the DefaultConnection entry when the instance is built; if that entry is
        /// absent, ConnectionStrings yields null and construction fails.
        /// </summary>
        private string Connstr = ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;

        /// <summary>
        /// Saves a relationship manager from an XML payload and returns true only when the
        /// procedure's first result table has at least one row; a null DataSet, no tables or an
        /// empty first table all give false.
        /// </summary>
        public bool AddEditRelManager(string xmlString, string BaseUserCode)
        {
            string Query = "";
            bool ISInserted = false;
            // This concatenated text is what actually runs, so quotes inside the XML are doubled
            // to keep it one literal: an attribute value O'Brien becomes O''Brien.
            Query = "exec Usp_AddEdit_RelationshipManager '" + xmlString.Trim().Replace("'", "''") + "','" + BaseUserCode + "'";
            // Called before the procedure runs, with every quote doubled again, so O'Brien appears
            // as O''''Brien in the text passed here; this call has already happened even if the
            // procedure later throws.
            int logId = GF.SaveRequestServices(Query.Replace("'", "''"), "AddEditRelManager", "", "");
            // Query.Replace above returned a new string, so Query still holds the singly doubled
            // text, and that is what executes here.
            DataSet dsquot = GF.GetDataSetFromSP(Query);
            // Tables.Count is tested before Tables[0] is indexed, so an empty DataSet gives false
            // instead of an exception.
            if (dsquot != null && dsquot.Tables.Count > 0 && dsquot.Tables[0] != null && dsquot.Tables[0].Rows.Count > 0)
            {
                ISInserted = true;
                if (dsquot.Tables.Count > 1 && dsquot.Tables[1].Rows.Count > 0)
                {

                }
                else
                {

                }

            }

            return ISInserted;

        }
        /// <summary>
        /// Lists all relationship managers; the procedure takes no arguments and each row becomes
        /// one Oblelin_Quotation_Master_RelationshipManager.
        /// </summary>
        public List<Oblelin_Quotation_Master_RelationshipManager> RelationshipManagerList()
        {
            string queryString = "exec USP_RelationshipManager_List";
            DataTable dt = GF.GetDataTableFromSP(queryString);
            List<Oblelin_Quotation_Master_RelationshipManager> objList = DataRowToObject.CreateListFromTable<Oblelin_Quotation_Master_RelationshipManager>(dt);
            return objList;
        }

        public List<Oblelin_Quotation_Master_RelationshipManager> GetRelationshipManager(string Prefix)
        {
            string queryString = "exec [USP_GetRelationshipManager] @p0";
            DataTable dt = GF.GetDataTableFromSP(queryString, Prefix);
            List<Oblelin_Quotation_Master_RelationshipManager> objList = DataRowToObject.CreateListFromTable<Oblelin_Quotation_Master_RelationshipManager>(dt);
            return objList;
        }

        /// <summary>
        /// Saves a company from XML and reports success the same way as AddEditRelManager: true
        /// when the first result table holds any row.
        /// </summary>
        public bool AddEditCompany(string xmlString, string BaseUserCode)
        {
            string Query = "";
            bool ISInserted = false;
            // Built only for SaveRequestServices; the XML is not doubled on its own here, so the
            // single Replace in the next call is the only doubling it gets.
            Query = "exec Usp_AddEdit_Quotation_Master_Company '" + xmlString.Trim() + "','" + BaseUserCode + "'";
            int logId = GF.SaveRequestServices(Query.Replace("'", "''"), "AddEditCompany", "", "");
            // The executed call passes the trimmed XML and user code as @p0 and @p1, so the
            // procedure receives them without any of the quote doubling applied to the text above.
            DataSet dsquot = GF.GetDataSetFromSP("exec Usp_AddEdit_Quotation_Master_Company @p0,@p1", xmlString.Trim(), BaseUserCode);
            if (dsquot != null && dsquot.Tables.Count > 0 && dsquot.Tables[0] != null && dsquot.Tables[0].Rows.Count > 0)
            {
                ISInserted = true;
                if (dsquot.Tables.Count > 1 && dsquot.Tables[1].Rows.Count > 0)
                {

                }
                else
                {

                }

            }

            return ISInserted;

        }

        /// <summary>
        /// Saves a company whose header, GST compliance, client, state GST and code-service
        /// sections arrive as separate XML documents, together with the caller's location,
        /// financial year, user name and company code.
        /// </summary>
        public bool InsertUpdateCompany(string xmlHdr, string xmlGSTCompliance, string xmlClient, string xmlStateGST, string xmlCodeService, string BaseLocationCode, string BaseFinYear, string BaseUserName, string BaseCompanyCode)
        {
            string Query = "";
            bool ISInserted = false;
            // Each XML part is trimmed here exactly as in the executed call, so the text passed to
            // SaveRequestServices shows the same payload that runs.
            Query = "exec Usp_InsertUpdateCompany '" + xmlHdr.Trim() + "','" + xmlGSTCompliance.Trim() + "','" + xmlClient.Trim() + "'" +
                ",'" + xmlStateGST.Trim() + "','" + xmlCodeService.Trim() + "','" + BaseLocationCode + "','" + BaseFinYear + "'" +
                ",'" + BaseUserName + "','" + BaseCompanyCode + "'";
            int logId = GF.SaveRequestServices(Query.Replace("'", "''"), "InsertUpdateCompany", "", "");
            // The nine values fill @p0 to @p8 in the order written, which is the same order as the
            // text above; reordering only one of the two lists would make the recorded text differ
            // from what ran.
            DataSet dsquot = GF.GetDataSetFromSP("exec Usp_InsertUpdateCompany @p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8", xmlHdr.Trim(), xmlGSTCompliance.Trim(), xmlClient.Trim(), xmlStateGST.Trim(), xmlCodeService.Trim(), BaseLocationCode, BaseFinYear, BaseUserName, BaseCompanyCode);
            // Same success rule as AddEditCompany: any row in the first table means true.
            if (dsquot != null && dsquot.Tables.Count > 0 && dsquot.Tables[0] != null && dsquot.Tables[0].Rows.Count > 0)
            {
                ISInserted = true;
                if (dsquot.Tables.Count > 1 && dsquot.Tables[1].Rows.Count > 0)
                {

                }
                else
                {

                }
            }
            return ISInserted;
        }

        /// <summary>
        /// Returns every quotation company as Oblelin_Quotation_Master_Company objects.
        /// </summary>
        public List<Oblelin_Quotation_Master_Company> QuotationCompanyList()
        {
            string queryString = "exec USP_Quotation_Master_Company_List";
            DataTable dt = GF.GetDataTableFromSP(queryString);
            List<Oblelin_Quotation_Master_Company> objList = DataRowToObject.CreateListFromTable<Oblelin_Quotation_Master_Company>(dt);
            return objList;
        }

        /// <summary>
        /// Overload keyed by numeric Id that returns the raw DataSet, so callers can read every
        /// result table the procedure emits.
        /// </summary>
        public DataSet GetQuotationCompanyList(long Id)
        {
            // The long is wrapped in quotes as text: Id 42 produces '42'.
            string queryString = "exec USP_Get_Quotation_Master_Company_List '" + Id + "'";
            return GF.GetDataSetFromSP(queryString);
        }

        public List<Oblelin_Quotation_Master_Company> GetQuotationCompanyList(string Prefix)
        {
            string queryString = "exec [USP_GetQuotationCompanyList] @p0";
            DataTable dt = GF.GetDataTableFromSP(queryString, Prefix);
            List<Oblelin_Quotation_Master_Company> objList = DataRowToObject.CreateListFromTable<Oblelin_Quotation_Master_Company>(dt);
            return objList;
        }

        /// <summary>
        /// Lists the GST history rows for one company Id, mapping them to
        /// Oblelin_GST_ContactCompliance_State_GST; Id 7 is sent as '7'.
        /// </summary>
        public List<Oblelin_GST_ContactCompliance_State_GST> ListGSTHistory(long Id)
        {
            string queryString = "exec USP_Get_Company_GSTHistory_List '" + Id + "'";
            DataTable dt = GF.GetDataTableFromSP(queryString);
            List<Oblelin_GST_ContactCompliance_State_GST> objList = DataRowToObject.CreateListFromTable<Oblelin_GST_ContactCompliance_State_GST>(dt);
            return objList;
        }

        /// <summary>
        /// Saves a contact from XML; returns true when the first result table is non-empty, and
        /// false for a null, table-less or empty result.
        /// </summary>
        public bool AddEditContact(string xmlString, string BaseUserCode)
        {
            string Query = "";
            bool ISInserted = false;
            Query = "exec Usp_AddEdit_Quotation_Master_Contact '" + xmlString.Trim() + "','" + BaseUserCode + "'";
            int logId = GF.SaveRequestServices(Query.Replace("'", "''"), "AddEditRelManager", "", "");
            // Runs the parameterised form, so the XML reaches the procedure as @p0 unchanged apart
            // from the trim.
            DataSet dsquot = GF.GetDataSetFromSP("exec Usp_AddEdit_Quotation_Master_Contact @p0,@p1", xmlString.Trim(), BaseUserCode);
            if (dsquot != null && dsquot.Tables.Count > 0 && dsquot.Tables[0] != null && dsquot.Tables[0].Rows.Count > 0)
            {
                ISInserted = true;
                if (dsquot.Tables.Count > 1 && dsquot.Tables[1].Rows.Count > 0)
                {

                }
                else
                {

                }

            }

            return ISInserted;

        }

        /// <summary>
        /// Contact counterpart of InsertUpdateCompany, taking the same nine inputs in the same
        /// order and sending them to Usp_InsertUpdateContact.
        /// </summary>
        public bool InsertUpdateContact(string xmlHdr, string xmlGSTCompliance, string xmlClient, string xmlStateGST, string xmlCodeService, string BaseLocationCode, string BaseFinYear, string BaseUserName, string BaseCompanyCode)
        {
            string Query = "";
            bool ISInserted = false;
            Query = "exec Usp_InsertUpdateContact '" + xmlHdr.Trim() + "','" + xmlGSTCompliance.Trim() + "','" + xmlClient.Trim() + "'" +
                ",'" + xmlStateGST.Trim() + "','" + xmlCodeService.Trim() + "','" + BaseLocationCode + "','" + BaseFinYear + "'" +
                ",'" + BaseUserName + "','" + BaseCompanyCode + "'";
            int logId = GF.SaveRequestServices(Query.Replace("'", "''"), "AddEditContact", "", "");
            // These positional values are the only link to the procedure's parameters, so their
            // order must stay aligned with @p0 to @p8 and with the text built above.
            DataSet dsquot = GF.GetDataSetFromSP("exec Usp_InsertUpdateContact @p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8", xmlHdr.Trim(), xmlGSTCompliance.Trim(), xmlClient.Trim(), xmlStateGST.Trim(), xmlCodeService.Trim(), BaseLocationCode, BaseFinYear, BaseUserName, BaseCompanyCode);
            if (dsquot != null && dsquot.Tables.Count > 0 && dsquot.Tables[0] != null && dsquot.Tables[0].Rows.Count > 0)
            {
                ISInserted = true;
                if (dsquot.Tables.Count > 1 && dsquot.Tables[1].Rows.Count > 0)
                {

                }
                else
                {

                }
            }
            return ISInserted;
        }

        /// <summary>
        /// Returns all contacts across companies, without any filter argument.
        /// </summary>
        public List<Oblelin_Quotation_Master_Contact> QuotationAllContactList()
        {
            string queryString = "EXEC USP_Quotation_Master_AllContact_List";
            DataTable dt = GF.GetDataTableFromSP(queryString);
            List<Oblelin_Quotation_Master_Contact> objList = DataRowToObject.CreateListFromTable<Oblelin_Quotation_Master_Contact>(dt);
            return objList;
        }

        /// <summary>
        /// Returns the raw DataSet of contacts for one Id, with the Id quoted as text, for example
        /// '7'.
        /// </summary>
        public DataSet QuotationContactList(long Id)
        {
            string queryString = "EXEC USP_Quotation_Master_Contact_List '" + Id + "'";
            return GF.GetDataSetFromSP(queryString);
        }

        public List<Oblelin_Quotation_Master_Contact> GetQuotationContactList(string Prefix, string CompanyCode)
        {
            string queryString = "EXEC [USP_GetQuotationContactList] @p0,@p1";
            DataTable dt = GF.GetDataTableFromSP(queryString, Prefix, CompanyCode);
            List<Oblelin_Quotation_Master_Contact> objList = DataRowToObject.CreateListFromTable<Oblelin_Quotation_Master_Contact>(dt);
            return objList;
        }
       
        /// <summary>
        /// Fetches the charges of a quotation from an unpivot procedure, one QuotationCharges
        /// object per returned row.
        /// </summary>
        public List<QuotationCharges> GetQuotationChargesDetails(string QuotationNo)
        {
            string queryString = "EXEC [USP_GetQuotation_Charge_Unpivot] '" + QuotationNo + "'";
            DataTable dt = GF.GetDataTableFromSP(queryString);
            List<QuotationCharges> objList = DataRowToObject.CreateListFromTable<QuotationCharges>(dt);
            return objList;
        }

        /// <summary>
        /// Charges for a docket number and employee id, mapped to QuickDocketBalancecharges; the
        /// procedure name differs from the one in GetQuotationChargesDetails only by the underscore
        /// after Get.
        /// </summary>
        public List<QuickDocketBalancecharges> GetQuotationCharges(string Dockno, string EmpId)
        {
            string queryString = "EXEC [USP_Get_Quotation_Charge_Unpivot] '" + Dockno + "','" + EmpId + "'";
            DataTable dt = GF.GetDataTableFromSP(queryString);
            List<QuickDocketBalancecharges> objList = DataRowToObject.CreateListFromTable<QuickDocketBalancecharges>(dt);
            return objList;
        }

        /// <summary>
        /// Charges for one quotation detail line; a null Id concatenates as an empty string, so the
        /// procedure receives '' as its second argument, while Id 5 gives '5'.
        /// </summary>
        public List<QuotationCharges> GetQuotationDetailChargesDetails(string QuotationNo, long? Id)
        {
            string queryString = "EXEC [USP_GetQuotationDetail_Charge_Unpivot] '" + QuotationNo + "','" + Id + "'";
            DataTable dt = GF.GetDataTableFromSP(queryString);
            List<QuotationCharges> objList = DataRowToObject.CreateListFromTable<QuotationCharges>(dt);
            return objList;
        }

        /// <summary>
        /// Saves an enquiry summary and returns the procedure's whole DataSet, leaving the caller
        /// to read whichever result tables report the outcome.
        /// </summary>
        public DataSet AddEditEnquiry(string xmlString, string BaseLocationCode, string BaseFinYear, string BaseUserCode, string BaseCompanyCode)
        {
            string Query = "";
            Query = "EXEC Usp_AddEdit_Quotation_EnquirySummary '" + xmlString.Trim() + "','" + BaseLocationCode + "','" + BaseFinYear + "','" + BaseUserCode + "','" + BaseCompanyCode + "'";
            int logId = GF.SaveRequestServices(Query.Replace("'", "''"), "EnquirySummary", "", "");
            return GF.GetDataSetFromSP("EXEC Usp_AddEdit_Quotation_EnquirySummary @p0,@p1,@p2,@p3,@p4", xmlString.Trim(), BaseLocationCode, BaseFinYear, BaseUserCode, BaseCompanyCode);
        }

        /// <summary>
        /// Saves enquiry detail tracker entries from XML for a location and user and returns the
        /// DataSet as produced.
        /// </summary>
        public DataSet AddEditEnquiryDetails(string xmlString, string BaseLocationCode, string BaseUserCode)
        {
            string Query = "";
            Query = "EXEC Usp_AddEdit_Quotation_Details_Tracker '" + xmlString.Trim() + "','" + BaseLocationCode + "','" + BaseUserCode + "'";
            int logId = GF.SaveRequestServices(Query.Replace("'", "''"), "EnquiryTaskSummary", "", "");
            return GF.GetDataSetFromSP("EXEC Usp_AddEdit_Quotation_Details_Tracker @p0,@p1,@p2", xmlString.Trim(), BaseLocationCode, BaseUserCode);
            
        }

        /// <summary>
        /// Loads every result table for one enquiry number.
        /// </summary>
        public DataSet GetEnquiryDetailsFromEnquiryNo(string EnquiryNo)
        {
            string queryString = "EXEC USP_Quotation_GetEnquiryDetailsFromEnquiryNo '" + EnquiryNo + "'";
            return GF.GetDataSetFromSP(queryString);
        }

        /// <summary>
        /// Loads an enquiry in the context of a specific quotation number; both are passed as
        /// quoted text.
        /// </summary>
        public DataSet GetEnquiryDetailsFromEnquiryNoForQuotation(string EnquiryNo, string Quotation)
        {
            string queryString = "EXEC USP_Quotation_GetEnquiryForQuotation '" + EnquiryNo + "','" + Quotation + "'";
            return GF.GetDataSetFromSP(queryString);
        }

        /// <summary>
        /// Returns the pivoted quotation rate data; this call applies no filter.
        /// </summary>
        public DataSet GET_Pivoted_Quotation_Rate()
        {
            string queryString = "EXEC USP_GET_Pivoted_Quotation_Rate";
            return GF.GetDataSetFromSP(queryString);
        }

        /// <summary>
        /// Saves a quotation from separate header and detail XML documents plus the caller context,
        /// passing the concatenated form to SaveRequestServices and then running the parameterised
        /// one.
        /// </summary>
        public DataSet AddEditQuotation(string xmlHeaderString, string xmlDetailsString, string BaseLocationCode, string BaseFinYear, string BaseUserCode, string BaseCompanyCode)
        {
            string Query = "";
            Query = "EXEC Usp_AddEdit_Quotation '" + xmlHeaderString.Trim() + "','" + xmlDetailsString.Trim() + "','" + BaseLocationCode + "','" + BaseFinYear + "','" + BaseUserCode + "','" + BaseCompanyCode + "'";
            int logId = GF.SaveRequestServices(Query.Replace("'", "''"), "AddEditQuotation", "", "");
            return GF.GetDataSetFromSP("EXEC Usp_AddEdit_Quotation @p0,@p1,@p2,@p3,@p4,@p5", xmlHeaderString.Trim(), xmlDetailsString.Trim(), BaseLocationCode, BaseFinYear, BaseUserCode, BaseCompanyCode);
        }

        /// <summary>
        /// Lists quotations for a location and user; both inputs are trimmed, so surrounding spaces
        /// do not change the match, and a null argument throws before any query runs.
        /// </summary>
        public List<OBLELIN.Models.Oblelin_Quotation_Header> QuotationList(string Location, string UserName)
        {
            string queryString = "EXEC USP_Quotation_List '" + Location.Trim() + "','" + UserName.Trim() + "'";

            DataTable dt = GF.GetDataTableFromSP(queryString);
            List<OBLELIN.Models.Oblelin_Quotation_Header> objList = DataRowToObject.CreateListFromTable<OBLELIN.Models.Oblelin_Quotation_Header>(dt);
            return objList;
        }

        public List<OBLELIN.Models.Oblelin_Quotation_Header> QuotationRecallingList(string Location, string UserName, string FromDate, string ToDate, string EnquiryNo, string QuotNo, string BaseCompanyCode)
        {

            string queryString = "EXEC USP_QuotationRecall_List @p0, @p1,@p2, @p3, @p4,@p5,@p6";
            DataTable dt = GF.GetDataTableFromSP(queryString, Location, UserName, FromDate, ToDate, EnquiryNo, QuotNo, BaseCompanyCode);
            List<OBLELIN.Models.Oblelin_Quotation_Header> objList = DataRowToObject.CreateListFromTable<OBLELIN.Models.Oblelin_Quotation_Header>(dt);
            return objList;
        }

        /// <summary>
        /// Sets a quotation's active state and reports true when the first result table has any
        /// row.
        /// </summary>
        public bool QuotationActiveUpdate(string QuotationNo, string QuotationStatus, string BaseUserCode)
        {
            bool ISInserted = false;
            // Both the quotation number and the status are trimmed, and this concatenated text is
            // both passed to SaveRequestServices and executed.
            string Query = "EXEC Usp_Quotation_ActiveUpdate '" + QuotationNo.Trim() + "','" + QuotationStatus.Trim() + "','" + BaseUserCode + "'";
            int logId = GF.SaveRequestServices(Query.Replace("'", "''"), "QuotationApprove", "", "");
            // Runs the concatenated command itself, not a parameterised form; Query is unchanged
            // by the Replace on the line above.
            DataSet dsquot = GF.GetDataSetFromSP(Query);
            if (dsquot != null && dsquot.Tables.Count > 0 && dsquot.Tables[0] != null && dsquot.Tables[0].Rows.Count > 0)
            {
                ISInserted = true;
            }

            return ISInserted;
        }

        /// <summary>
        /// Applies status changes described in XML; here BaseUserCode is trimmed too, in both the
        /// recorded and the executed forms.
        /// </summary>
        public bool QuotationStatusUpdate(string xmlString, string BaseUserCode)
        {
            bool ISInserted = false;
            string Query = "EXEC Usp_Quotation_StatusUpdate '" + xmlString.Trim() + "','" + BaseUserCode.Trim() + "'";

            int logId = GF.SaveRequestServices(Query.Replace("'", "''"), "QuotationStatusUpdate", "", "");
            DataSet dsquot = GF.GetDataSetFromSP("EXEC Usp_Quotation_StatusUpdate @p0,@p1", xmlString.Trim(), BaseUserCode.Trim());
            if (dsquot != null && dsquot.Tables.Count > 0 && dsquot.Tables[0] != null && dsquot.Tables[0].Rows.Count > 0)
            {
                ISInserted = true;
            }

            return ISInserted;
        }

        /// <summary>
        /// Returns the quotation item details used when approving or rejecting, as a DataSet.
        /// </summary>
        public DataSet QuotationItemDetailsForApproveReject(string Quotation)
        {
            string queryString = "exec USP_QuotationItemDetailsForApproveReject '" + Quotation + "'";
            return GF.GetDataSetFromSP(queryString);
        }

        /// <summary>
        /// Like QuotationItemDetailsForApproveReject but keyed by an Id string instead of a
        /// quotation number; the Id is quoted as text.
        /// </summary>
        public DataSet QuotationItemDetailForMailApproveReject(string Id)
        {
            string queryString = "exec USP_QuotationItemDetailForMailApproveReject '" + Id + "'";
            return GF.GetDataSetFromSP(queryString);
        }

        /// <summary>
        /// Approves a quotation; the result is true whenever the procedure returns at least one row
        /// in its first table, regardless of what that row contains.
        /// </summary>
        public bool QuotationApprove(string QuotationNo, string BaseUserCode)
        {
            bool ISInserted = false;
            string Query = "EXEC Usp_Quotation_Approve '" + QuotationNo.Trim() + "','" + BaseUserCode + "'";
            int logId = GF.SaveRequestServices(Query.Replace("'", "''"), "QuotationApprove", "", "");
            DataSet dsquot = GF.GetDataSetFromSP(Query);
            if (dsquot != null && dsquot.Tables.Count > 0 && dsquot.Tables[0] != null && dsquot.Tables[0].Rows.Count > 0)
            {
                ISInserted = true;
            }

            return ISInserted;
        }

        public bool QuotationClosureSubmit(string xmlString, string BaseUserCode)
        {
            bool ISInserted = false;
            string Query = "exec Usp_Quotation_Close '" + xmlString.Trim() + "','" + BaseUserCode + "'";

            int logId = GF.SaveRequestServices(Query.Replace("'", "''"), "QuotationClosureSubmit", "", "");
            DataSet dsquot = GF.GetDataSetFromSP("exec Usp_Quotation_Close @p0,@p1", xmlString.Trim(), BaseUserCode);
            if (dsquot != null && dsquot.Tables.Count > 0 && dsquot.Tables[0] != null && dsquot.Tables[0].Rows.Count > 0)
            {
                ISInserted = true;
            }

            return ISInserted;
        }

        /// <summary>
        /// Fetches mail details for a document number and type as one DataTable.
        /// </summary>
        public DataTable GetMailDetailFromQuotation(string DocumentNo, string DocumentType)
        {
            string queryString = "exec USP_GetMailDetailFromQuotation '" + DocumentNo + "','" + DocumentType + "'";
            return GF.GetDataTableFromSP(queryString);
        }

        /// <summary>
        /// Fetches the quotation table prepared for a mail body, by document number.
        /// </summary>
        public DataTable Get_QuotationTableDetailsForMail(string DocumentNo)
        {
            string queryString = "exec USP_Get_QuotationTableDetailsForMail '" + DocumentNo + "'";
            return GF.GetDataTableFromSP(queryString);
        }

        /// <summary>
        /// Fetches quotation detail rows for a document number.
        /// </summary>
        public DataTable Get_QuotationTableDetails(string DocumentNo)
        {
            string queryString = "exec USP_GetQuotation_Details '" + DocumentNo + "'";
            return GF.GetDataTableFromSP(queryString);
        }

        /// <summary>
        /// Records a mail or SMS notification from header and detail XML and returns the
        /// procedure's table; SubmitType is an Int32 inserted as quoted text, so 2 becomes '2'.
        /// </summary>
        public DataTable InsertQuotationAttachment(string xmlHdr, string xmlDET, string BaseLocationCode, string BaseFinYear, string BaseUserName, string BaseCompanyCode, Int32 SubmitType)
        {
            // This concatenation is the text that runs, so quotes in both XML strings are doubled
            // to keep each one a single literal; the context codes are inserted as given.
            string Query = "exec Usp_Add_MailSms_Notification '" + xmlHdr.Trim().Replace("'", "''") + "','" + xmlDET.Trim().Replace("'", "''") + "'" +
                 ",'" + BaseLocationCode + "','" + BaseFinYear + "','" + BaseUserName + "','" + BaseCompanyCode + "','" + SubmitType + "'";
            int logId = GF.SaveRequestServices(Query.Replace("'", "''"), "InsertQuotationAttachment", "", "");
            // Executes Query as built, because the Replace in the SaveRequestServices call
            // produced a separate string.
            return GF.GetDataTableFromSP(Query);

        }

        /// <summary>
        /// Records an approve or reject decision made through mail, with feedback, rejection
        /// reason, target price, vehicle placement date and quotation number; every input is
        /// trimmed.
        /// </summary>
        public DataTable MailQuotationApproveRejectSubmit(string QuotationId, string MailStatus, string Feedback, string RejectionReason, string TargetPrice, string VehPlaceDate,string QuotNo)
        {
            string Query = "";
            // In this text TargetPrice is the only value left unquoted, so a price of 1500 appears
            // as ,1500, between quoted neighbours.
            Query = "EXEC Usp_MailQuotationApproveReject '" + QuotationId.Trim() + "','" + MailStatus.Trim() + "','" + Feedback.Trim() + "','" + RejectionReason.Trim() + "'," +
                TargetPrice.Trim() + ",'" + VehPlaceDate.Trim() + "','"+QuotNo.Trim()+"'";
            int logId = GF.SaveRequestServices(Query.Replace("'", "''"), "MailQuotationApproveRejectSubmit", "", "");
            // Execution passes TargetPrice as a string in @p4, like the other six values, so the
            // quoting difference exists only in the recorded text.
            return GF.GetDataTableFromSP("EXEC Usp_MailQuotationApproveReject @p0,@p1,@p2,@p3,@p4,@p5,@p6", QuotationId.Trim(), MailStatus.Trim(), Feedback.Trim(), RejectionReason.Trim(), TargetPrice.Trim(), VehPlaceDate.Trim(), QuotNo.Trim());
        }

        /// <summary>
        /// Lists quotations available for docket creation within a date range, narrowed by
        /// quotation number and company code, all sent as quoted text.
        /// </summary>
        public List<OBLELIN.Models.Oblelin_Quotation_Header> QuotationListForDocket(string Location, string UserName, string FromDate, string ToDate, string QuotNo, string CompanyCode)
        {
            string queryString = "exec USP_QuotationForDocket_List_ByCriteria  '" + Location + "', '" + UserName + "','" + FromDate + "', '" + ToDate + "', '" + QuotNo + "', '" + CompanyCode + "'";
            DataTable dt = GF.GetDataTableFromSP(queryString);
            List<OBLELIN.Models.Oblelin_Quotation_Header> objList = DataRowToObject.CreateListFromTable<OBLELIN.Models.Oblelin_Quotation_Header>(dt);
            return objList;
        }

        /// <summary>
        /// Returns the location details of a quotation that docket creation needs.
        /// </summary>
        public DataSet GetQuotationLocationDetailForDocket(string Quotation)
        {
            string queryString = "exec USP_Quotation_GetQuotationLocationDetailForDocket '" + Quotation + "'";
            return GF.GetDataSetFromSP(queryString);
        }

        /// <summary>
        /// Returns quotation detail for docket creation by an Id string.
        /// </summary>
        public DataSet GetQuotationDetailForDocket(string Id)
        {
            string queryString = "exec USP_GetQuotationDetailForDocket '" + Id + "'";
            return GF.GetDataSetFromSP(queryString);
        }

        /// <summary>
        /// Asks the procedure whether the login location may create a docket from the quotation;
        /// the result table is returned unchanged for the caller to interpret.
        /// </summary>
        public DataTable ValidateLoginLocationForDocketFromQuotation(string QuotationId, string BaseLocationCode)
        {
            string Query = "EXEC Usp_ValidateLoginLocationForDocketFromQuotation '" + QuotationId.Trim() + "','" + BaseLocationCode + "'";
            DataTable dsquot = GF.GetDataTableFromSP(Query);
            return dsquot;
        }

        /// <summary>
        /// Hands a company code and a prepared link to Usp_SendCustomerKycLink and returns its
        /// table; the link is embedded in quotes as given.
        /// </summary>
        public DataTable SendCustomerKycLink(string CompanyCode, string strLink)
        {
            string Query = "EXEC Usp_SendCustomerKycLink '" + CompanyCode.Trim() + "','" + strLink + "'";
            DataTable dsquot = GF.GetDataTableFromSP(Query);
            return dsquot;
        }

        /// <summary>
        /// Looks up a relationship manager's mail details by name.
        /// </summary>
        public DataTable GetRMMailFromName(string name)
        {
            string queryString = "exec USP_GetRMMailFromName '" + name + "'";
            return GF.GetDataTableFromSP(queryString);
        }

        /// <summary>
        /// Looks up a contact's mail details by integer code; the int is quoted, so 12 becomes
        /// '12'.
        /// </summary>
        public DataTable GetContactMailFromCode(int code)
        {
            string queryString = "exec USP_GetContactMailFromCode '" + code + "'";
            return GF.GetDataTableFromSP(queryString);
        }

        /// <summary>
        /// Saves a quick quotation from header, detail, charges and rate-list XML plus a subtotal;
        /// in the recorded text only the header XML has its quotes doubled before the whole string
        /// is doubled again.
        /// </summary>
        public DataSet AddEditQuickQuotation(string xmlHeaderString, string xmlDetailsString, string BaseLocationCode, string BaseFinYear, string BaseUserCode, string BaseCompanyCode, decimal SubTotal, string strXMLChargesEntry, string xmlQuolst)
        {
            string Query = "";
            Query = "EXEC USP_AddEdit_QuickQuotation '" + xmlHeaderString.Trim().Replace("'", "''") + "','" + xmlDetailsString.Trim() + "'," +
                "'" + BaseLocationCode + "','" + BaseFinYear + "','" + BaseUserCode + "','" + BaseCompanyCode + "','" + SubTotal + "'," +
                "'" + strXMLChargesEntry.Trim() + "','"  + xmlQuolst.Trim() + "'";
            int logId = GF.SaveRequestServices(Query.Replace("'", "''"), "AddEditQuickQuotation", "", "");
            // SubTotal is passed as a decimal in @p6, so the procedure receives the number itself
            // rather than the text form used for SaveRequestServices.
            return GF.GetDataSetFromSP("EXEC USP_AddEdit_QuickQuotation @p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8", xmlHeaderString.Trim(), xmlDetailsString.Trim(), BaseLocationCode, BaseFinYear, BaseUserCode, BaseCompanyCode, SubTotal, strXMLChargesEntry.Trim(), xmlQuolst.Trim());
        }

        /// <summary>
        /// Mail details for a quick quotation document, in the same shape as
        /// GetMailDetailFromQuotation.
        /// </summary>
        public DataTable GetMailDetailFromQuickQuotation(string DocumentNo, string DocumentType)
        {
            string queryString = "EXEC USP_GetMailDetailFromQuickQuotation '" + DocumentNo + "','" + DocumentType + "'";
            return GF.GetDataTableFromSP(queryString);
        }

        /// <summary>
        /// Saves quotation rates from XML; the concatenated text, with the XML's quotes doubled, is
        /// both recorded and executed, and the DataSet is returned as produced.
        /// </summary>
        public DataSet AddEditQuotationRateSubmit(string xmlQuolst, string BaseUserCode)
        {
            string Query = "";
            Query = "EXEC USP_AddEdit_Quotation_Rate '" + xmlQuolst.Trim().Replace("'", "''") + "' ,'" + BaseUserCode + "' ";
            int logId = GF.SaveRequestServices(Query.Replace("'", "''"), "AddEditQuotationRateSubmit", "", "");
            return GF.GetDataSetFromSP(Query);
        }

        /// <summary>
        /// Charge-rate counterpart of AddEditQuotationRateSubmit, built and executed the same way.
        /// </summary>
        public DataSet AddEditQuotationChargeRateSubmit(string xmlQuolst, string BaseUserCode)
        {
            string Query = "";
            Query = "EXEC USP_AddEdit_Quotation_Charge_Rate '" + xmlQuolst.Trim().Replace("'", "''")  + "' ,'" + BaseUserCode + "' ";
            int logId = GF.SaveRequestServices(Query.Replace("'", "''"), "AddEditQuotationRateSubmit", "", "");                       
            return GF.GetDataSetFromSP(Query);
        }

        /// <summary>
        /// Loads every result table tied to a quotation number for the given user name.
        /// </summary>
        public DataSet GetAllDataFromQuotationNo(string QuotationNo, string BaseUserName)
        {
            string Query = "";
            Query = "EXEC USP_Get_All_Data_From_QuotationNo '" + QuotationNo + "' , '" + BaseUserName + "' ";
            return GF.GetDataSetFromSP(Query);
            
        }

        /// <summary>
        /// Saves a rate quotation from header and detail XML with the caller's context, recording
        /// the concatenated form and running the parameterised one.
        /// </summary>
        public DataSet AddEditRateQuot(string xmlHeaderString, string xmlDetailsString, string BaseLocationCode, string BaseFinYear, string BaseUserCode, string BaseCompanyCode)
        {
            string Query = "";
            Query = "exec Usp_AddEdit_RateQuot '" + xmlHeaderString.Trim() + "','" + xmlDetailsString.Trim() + "','" + BaseLocationCode + "','" + BaseFinYear + "','" + BaseUserCode + "','" + BaseCompanyCode + "'";
            int logId = GF.SaveRequestServices(Query.Replace("'", "''"), "AddEditQuotation", "", "");
            return GF.GetDataSetFromSP("exec Usp_AddEdit_RateQuot @p0,@p1,@p2,@p3,@p4,@p5", xmlHeaderString.Trim(), xmlDetailsString.Trim(), BaseLocationCode, BaseFinYear, BaseUserCode, BaseCompanyCode);
        }
        /// <summary>
        /// Loads the details needed for a rate quotation by integer Id, quoted as text.
        /// </summary>
        public DataSet GetQuotDetailsForRateQuot(int Id)
        {
            string queryString = "exec USP_Quotation_GetDetailsForRateQuot '" + Id + "'";
            return GF.GetDataSetFromSP(queryString);
        }

        /// <summary>
        /// Lists rate quotations by location, user, date range, enquiry number and quotation
        /// number, all passed as quoted text in that order.
        /// </summary>
        public List<OBLELIN.Models.Oblelin_Quotation_Header> RateQuotList(string Location, string UserName, string FromDate, string ToDate, string EnquiryNo, string QuotNo)
        {
            string queryString = "exec USP_RateQuot_List '" + Location + "', '" + UserName + "','" + FromDate + "', '" + ToDate + "', '" + EnquiryNo + "','" + QuotNo + "'";
            DataTable dt = GF.GetDataTableFromSP(queryString);
            List<OBLELIN.Models.Oblelin_Quotation_Header> objList = DataRowToObject.CreateListFromTable<OBLELIN.Models.Oblelin_Quotation_Header>(dt);
            return objList;
        }

        /// <summary>
        /// Returns state-wise GST details for customer KYC, with flag and Code sent as the two
        /// quoted arguments in that order.
        /// </summary>
        public DataTable GetStateWiseGSTDetailsCustKYC(string flag, string Code)
        {
            string queryString = "EXEC USP_GetStateWiseGSTDetails_CustKYC '" + flag + "','" + Code + "'";
            return GF.GetDataTableFromSP(queryString);
        }

        public DataTable EditCompanyKYCDetail(long CompanyCode, string xmlDocCompanyDet, string xmlDocGST_ContactCompliance_Header, string xmlDocCompanyKYCStateGST)
        {
            string Query = "EXEC USP_OBLELIN_Edit_CompanyKYC '" + CompanyCode + "','" + xmlDocCompanyDet + "','" + xmlDocGST_ContactCompliance_Header + "','" + xmlDocCompanyKYCStateGST + "'";
            int logId = GF.SaveRequestServices(Query.Replace("'", "''"), "AddEditCompanyKYCDetail", "", "");
            DataSet dsquot = GF.GetDataSetFromSP("EXEC USP_OBLELIN_Edit_CompanyKYC @p0,@p1,@p2,@p3", CompanyCode, xmlDocCompanyDet, xmlDocGST_ContactCompliance_Header, xmlDocCompanyKYCStateGST);
            return dsquot.Tables[0];
        }

        /// <summary>
        /// Prefix search over companies, returned as LANNEDOR_COMPANY_MASTER objects.
        /// </summary>
        public List<LANNEDOR_COMPANY_MASTER> GetCompanyList(string Prefix)
        {
            string queryString = "exec [USP_GetCompany_List] @p0";
            DataTable dt = GF.GetDataTableFromSP(queryString, Prefix);
            List<LANNEDOR_COMPANY_MASTER> objList = DataRowToObject.CreateListFromTable<LANNEDOR_COMPANY_MASTER>(dt);
            return objList;
        }  
        
        /// <summary>
        /// Lists the locations mapped to a city name.
        /// </summary>
        public List<lannedor_location> GetMappedLocationsFromCityName(string CityName)
        {
            string queryString = "exec [USP_GetMappedLocationsFromCityName] '" + CityName + "'";
            DataTable dt = GF.GetDataTableFromSP(queryString);
            List<lannedor_location> objList = DataRowToObject.CreateListFromTable<lannedor_location>(dt);
            return objList;
        }

        /// <summary>
        /// Reverse of GetMappedLocationsFromCityName: lists the cities mapped to one location code.
        /// </summary>
        public List<OBLELIN_master_LocationCityMapping> GetMappedCityByLocation(string LocCode)
        {
            string queryString = "exec USP_GetMappedCityListForLocation '" + LocCode + "'";
            DataTable dt = GF.GetDataTableFromSP(queryString);
            List<OBLELIN_master_LocationCityMapping> objList = DataRowToObject.CreateListFromTable<OBLELIN_master_LocationCityMapping>(dt);
            return objList;
        }
        /// <summary>
        /// Returns all discount layer definitions mapped to OBLELIN_Master_QuotationDiscountLayer.
        /// </summary>
        public List<OBLELIN_Master_QuotationDiscountLayer> GetQuotationDiscountLayerMasterObject()
        {
            string queryString = "EXEC USP_QuotationDiscountLayerMaster_List";
            DataTable dt = GF.GetDataTableFromSP(queryString);
            List<OBLELIN_Master_QuotationDiscountLayer> objList = DataRowToObject.CreateListFromTable<OBLELIN_Master_QuotationDiscountLayer>(dt);
            return objList;
        }

        /// <summary>
        /// Inserts or edits discount layers and, on success, rewrites a serialized copy of the
        /// result in App_Data; the first result table is returned in either case.
        /// </summary>
        public DataTable AddEditQuotationDiscountLayerMaster(string XML_Main, string strXMLChargesEntry, string EditFlag, string BaseUserName)
        {
            string queryString = "EXEC Usp_InsertCodeForQuotationDiscountLayerDetails @p0,@p1,@p2,@p3";
            DataSet ds = GF.GetDataSetFromSP(queryString, XML_Main, strXMLChargesEntry, EditFlag, BaseUserName);

            // The nested checks ensure Rows[0] is read only when the table has at least one row.
            if (ds.Tables[0] != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Only the exact text Done in the first row's TranXaction column counts as
                    // success, since string equality here is case-sensitive; any other value, such
                    // as done, leaves the XML file untouched.
                    if (ds.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
                    {
                        List<OBLELIN_Master_QuotationDiscountLayer> objList = DataRowToObject.CreateListFromTable<OBLELIN_Master_QuotationDiscountLayer>(ds.Tables[0]);
                        // Writes the rows returned by this call to
                        // OBLELIN_Master_QuotationDiscountLayer.xml under folderPath, so the file
                        // reflects the table this procedure returned rather than a separate read
                        // of the master list.
                        GF.SerializeParams<OBLELIN_Master_QuotationDiscountLayer>(objList, folderPath + "OBLELIN_Master_QuotationDiscountLayer.xml");

                    }
                }
            }
            return ds.Tables[0];
        }

        /// <summary>
        /// Lists users for an integer Id appended without quotes, so Id 3 gives EXEC
        /// USP_GetUserList 3.
        /// </summary>
        public List<LanneDor_Master_Users> GetUsersList(int Id)
        {
            string queryString = "EXEC USP_GetUserList " + Id + "";
            DataTable dt = GF.GetDataTableFromSP(queryString);
            List<LanneDor_Master_Users> objList = DataRowToObject.CreateListFromTable<LanneDor_Master_Users>(dt);
            return objList;


        }

        /// <summary>
        /// Returns the approval list for the filter's date range and quotation number; both dates
        /// go through FormateDate before being quoted.
        /// </summary>
        public DataTable GetQuotationApprovalDT(QuotationFilter QuotationFilter)
        {
            string queryString = "EXEC USP_QuotationApprovalList'" + GF.FormateDate(QuotationFilter.FromDate) + "','" + GF.FormateDate(QuotationFilter.ToDate) + "','" + QuotationFilter.QuotationNo + "'";
            DataTable dt = GF.GetDataTableFromSP(queryString);
            return dt;

        }

        /// <summary>
        /// Same filter shape as GetQuotationApprovalDT, sent to the discount list procedure.
        /// </summary>
        public DataTable GetQuotationDiscountList(QuotationFilter QuotationFilter)
        {
            string queryString = "EXEC USP_QuotationDiscountList'" + GF.FormateDate(QuotationFilter.FromDate) + "','" + GF.FormateDate(QuotationFilter.ToDate) + "','" + QuotationFilter.QuotationNo + "'";
            DataTable dt = GF.GetDataTableFromSP(queryString);
            return dt;

        }       

        /// <summary>
        /// Records an approval, rejection or submission of a quotation; each bool is written with
        /// ToString, so true arrives as 'True' and false as 'False'.
        /// </summary>
        public DataTable QuotationApprovalRejection(string QuotationNo, bool IsApproval,bool IsRejection, bool IsSubmited, string BaseUserName)
        {
            string Query = "EXEC USP_QuotationApprovalRejection '" + QuotationNo + "','" + IsApproval.ToString() + "','" + IsRejection.ToString() + "','" + IsSubmited.ToString() + "','" + BaseUserName + "'";

            int logId = GF.SaveRequestServices(Query.Replace("'", "''"), "QuotationApprovalRejection", "", "");
            // Runs Query as built, without the extra doubling applied to the copy passed to
            // SaveRequestServices.
            DataTable dsquot = GF.GetDataTableFromSP(Query);
            return dsquot;
        }

        /// <summary>
        /// Discount charges for one integer Id, one QuickDocketBalancecharges per returned row.
        /// </summary>
        public List<QuickDocketBalancecharges> GetQuotationDiscountChargesDetails(int Id)
        {
            string queryString = "EXEC [USP_GetQuotationDiscount_Charge_Unpivot] '" + Id + "'";
            DataTable dt = GF.GetDataTableFromSP(queryString);
            List<QuickDocketBalancecharges> objList = DataRowToObject.CreateListFromTable<QuickDocketBalancecharges>(dt);
            return objList;
        }

        /// <summary>
        /// Discount charges for one user name, mapped the same way as
        /// GetQuotationDiscountChargesDetails.
        /// </summary>
        public List<QuickDocketBalancecharges> GetQuotationDiscountChargesDetails_UserWise(string userName)
        {
            string queryString = "EXEC [USP_GetQuotationDiscount_Charge_Unpivot_UserWise] '" + userName + "'";
            DataTable dt = GF.GetDataTableFromSP(queryString);
            List<QuickDocketBalancecharges> objList = DataRowToObject.CreateListFromTable<QuickDocketBalancecharges>(dt);
            return objList;
        }

        /// <summary>
        /// Quotation list for a date range and quotation number, with the dates passed through
        /// FormateDate.
        /// </summary>
        public List<OBLELIN.Models.Oblelin_Quotation_Header> GetQuotationList(QuotationFilter QuotationFilter)
        {
            string queryString = "exec Get_Quotation_List'" + GF.FormateDate(QuotationFilter.FromDate) + "','" + GF.FormateDate(QuotationFilter.ToDate) + "','" + QuotationFilter.QuotationNo + "'";
            DataTable dt = GF.GetDataTableFromSP(queryString);
            List<OBLELIN.Models.Oblelin_Quotation_Header> objList = DataRowToObject.CreateListFromTable<OBLELIN.Models.Oblelin_Quotation_Header>(dt);
            return objList;
        }
        /// <summary>
        /// Quotations returned by Get_UnUpdatedQuotation_List, filtered with the same three values
        /// as GetQuotationList.
        /// </summary>
        public List<OBLELIN.Models.Oblelin_Quotation_Header> GetNonUpdatedQuotationList(QuotationFilter QuotationFilter)
        {
            string queryString = "EXEC Get_UnUpdatedQuotation_List'" + GF.FormateDate(QuotationFilter.FromDate) + "','" + GF.FormateDate(QuotationFilter.ToDate) + "'," +
                "'" + QuotationFilter.QuotationNo + "'" ;
            DataTable dt = GF.GetDataTableFromSP(queryString);
            List<OBLELIN.Models.Oblelin_Quotation_Header> objList = DataRowToObject.CreateListFromTable<OBLELIN.Models.Oblelin_Quotation_Header>(dt);
            return objList;
        }

        /// <summary>
        /// Loads a quotation for an employee id as a DataSet.
        /// </summary>
        public DataSet GetQuotation(string Quotation, string EmpId)
        {
            string queryString = "EXEC USP_GetQuotation '" + Quotation + "','" + EmpId + "'";
            return GF.GetDataSetFromSP(queryString);
        }



        /// <summary>
        /// Counterpart of GetNonUpdatedQuotationList that calls Get_UpdatedQuotation_List with the
        /// same three filters.
        /// </summary>
        public List<OBLELIN.Models.Oblelin_Quotation_Header> GetUpdatedQuotationList(QuotationFilter QuotationFilter)
        {
            string queryString = "exec Get_UpdatedQuotation_List'" + GF.FormateDate(QuotationFilter.FromDate) + "','" + GF.FormateDate(QuotationFilter.ToDate) + "'," +
                "'" + QuotationFilter.QuotationNo + "'";
            DataTable dt = GF.GetDataTableFromSP(queryString);
            List<OBLELIN.Models.Oblelin_Quotation_Header> objList = DataRowToObject.CreateListFromTable<OBLELIN.Models.Oblelin_Quotation_Header>(dt);
            return objList;
        }

        public DataTable QuotationItemDetailForMail(string MailBody, string Sub, string Myprofile, string ToMailId, string Attacments)
        {
            string queryString = "EXEC [USP_Quotation_Mail_Process] @p0,@p1,@p2,@p3,@p4";
            return GF.GetDataTableFromSP(queryString, MailBody.Trim(), Sub.Trim(), Myprofile, ToMailId, Attacments);

        }

        /// <summary>
        /// Sends uploaded quotation data as XML for checking and maps each returned row to
        /// Oblelin_Quotation_Lists; the XML is placed between quotes as given.
        /// </summary>
        public List<Oblelin_Quotation_Lists> GetListQuickQuotation(string Xml_Mst_Details)
        {
            string queryString = "exec USP_CheckQuotationUploadExcelData '"+ Xml_Mst_Details + "'";
            DataTable dt = GF.GetDataTableFromSP(queryString);
            List<Oblelin_Quotation_Lists> objList = DataRowToObject.CreateListFromTable<Oblelin_Quotation_Lists>(dt);
            return objList;
        }

        /// <summary>
        /// Inserts contract freight rates from XML and returns the first result table.
        /// </summary>
        public DataTable AddEditQuotationFreightRateMaster(string XML)
        {
            string queryString = "exec Usp_InsertQuotationContractFreightRates @p0";
            DataSet ds = GF.GetDataSetFromSP(queryString, XML);
            return ds.Tables[0];
        }

        /// <summary>
        /// Charges counterpart of AddEditQuotationFreightRateMaster, returning the first result
        /// table the same way.
        /// </summary>
        public DataTable AddEditQuotationChargesRateMaster(string XML)
        {
            string queryString = "exec Usp_InsertQuotationContractChargesRates @p0";
            DataSet ds = GF.GetDataSetFromSP(queryString, XML);
            return ds.Tables[0];
        }

        /// <summary>
        /// Fetches rate and charge rows for From, To, MatrixType and TransportType, sent as four
        /// quoted values in that order.
        /// </summary>
        public List<OBLELIN_QuickWuotationRateCharge> GET_DETAIL_Quotation_Rate(string From, string To, string MatrixType, string TransportType)
        {
            string queryString = "EXEC [USP_GET_DETAIL_Quotation_Rate] '" + From + "','" + To + "','"+ MatrixType + "','"+ TransportType + "'";
            DataTable dt = GF.GetDataTableFromSP(queryString);
            List<OBLELIN_QuickWuotationRateCharge> objList = DataRowToObject.CreateListFromTable<OBLELIN_QuickWuotationRateCharge>(dt);
            return objList;
        }

        /// <summary>
        /// Saves rates and charges together; unlike most bool methods here, success requires the
        /// first row's TranXaction to equal Done, so a returned row with any other value gives
        /// false.
        /// </summary>
        public bool AddEditRateCharges(string xmlRate, string xmlCharges, string BaseUserCode)
        {
            string Query = "";
            bool ISInserted = false;
            Query = "exec Usp_AddEdit_Quotation_Rate_Charges '" + xmlRate.Trim() + "','" + xmlCharges.Trim() + "','" + BaseUserCode + "'";
            int logId = GF.SaveRequestServices(Query.Replace("'", "''"), "AddEditRateCharges", "", "");
            DataSet dsinv = GF.GetDataSetFromSP("exec Usp_AddEdit_Quotation_Rate_Charges @p0,@p1,@p2", xmlRate.Trim(), xmlCharges.Trim(), BaseUserCode);
            // The checks run left to right, so the TranXaction column is read only after a first
            // row is known to exist.
            if (dsinv != null && dsinv.Tables[0] != null && dsinv.Tables[0].Rows.Count>0 && dsinv.Tables[0].Rows[0]["TranXaction"].ToString()== "Done")
            {
                ISInserted = true;
            }

            return ISInserted;

        }
    }
}
