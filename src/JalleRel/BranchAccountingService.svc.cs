/*
 * Maps each branch accounting operation onto a single SQL command, either an exec of a stored
 * procedure or a plain SELECT. The command is built by string concatenation: text arguments pass
 * through SqlValue, and numbers are inserted as quoted text. Read operations run the text through
 * GF.GetDataTableFromSP or GF.GetDataSetFromSP and either return the table or set as it is, or map
 * its rows onto model lists with DataRowToObject.CreateListFromTable. Most write operations
 * (expense entry, approval, rejection, master updates, vouchers and payments) first pass a copy of
 * the text to GF.SaveRequestServices under a label, then execute the original text and return the
 * resulting table. The only state the methods share is the GF helper. Most expense kinds have an
 * entry method, an approval method and a rejection method, each with a fixed parameter layout.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace JalleRel
{
    /// <summary>
    /// Keeps no state between calls apart from GF. Nothing in this class checks that an entry
    /// exists before its approval or rejection is sent, or that a bill is in the right status. Any
    /// such rule is left to the procedures that each method names.
    /// </summary>
    public class BranchAccountingService : IBranchAccountingService
    {
        /// <summary>
        /// One helper instance is created with each service object, and every method uses it both
        /// to record requests and to run SQL text. Replacing or reconfiguring it therefore changes
        /// the behaviour of all operations in this class at once.
        /// </summary>
        TorbeTra.Classes.GeneralFuncations GF = new TorbeTra.Classes.GeneralFuncations();

        /// <summary>
        /// Doubles every single quote so that a value can sit inside the '...' literals the methods
        /// build. For example, Bay 'A' becomes Bay ''A'', which the server reads back as Bay 'A'. A
        /// null stays null, and because C# string concatenation treats null as empty, a null
        /// argument reaches SQL as the empty literal ''. Values are not trimmed, length-checked or
        /// otherwise changed.
        /// </summary>
        private static string SqlValue(string Value)
        {
            return Value == null ? null : Value.Replace("'", "''");
        }

        /// <summary>
        /// Sends the user first and the branch code second. Each row of the returned table is
        /// mapped onto the branch accounting master model. GetBRCD_Acc_Master_List takes the same
        /// two arguments and maps to the same model, but it calls a different procedure.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Accounting_Master> GetBRCDAccList(string UserName, string BRCD)
        {
            string SQLQuery = "";
            // For UserName u1 and BRCD B01, the text is exec USP_Get_BRCD_Acc_Master 'u1','B01'.
            // Each value is wrapped in single quotes after its own quotes have been doubled.
            SQLQuery = "exec USP_Get_BRCD_Acc_Master '" + SqlValue(UserName) + "','" + SqlValue(BRCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            // The mapped list has one element per row of the returned table, so a result with no
            // rows gives an empty list and not an error at this point.
            List<TorbeTra.Models.OBLELIN_Branch_Accounting_Master> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Accounting_Master>(dt);
            return lst;
        }

        /// <summary>
        /// Uses the write layout followed by most Insert, Approval and Reject methods below. The
        /// exec text is built once, a copy goes to SaveRequestServices, and then the original text
        /// is executed and its table is returned. Besides the main XML, it sends the base location,
        /// the user, and a second XML built around branch codes, in that order.
        /// </summary>
        public DataTable InserBRCDAcc(string XML, string BaseLocationCode, string UserName, string XML_BRCD)
        {
            string S = "exec Usp_Insert_BRCDAcc '" + SqlValue(XML) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(XML_BRCD) + "'";
            // The recorded copy has every quote doubled once more. The literal 'B01' in S appears
            // here as ''B01'', and an already escaped ''A'' appears as ''''A''''. The call is made
            // before execution, so when the procedure then fails, the request has already been
            // passed on for recording. Every write in this class passes the same two trailing
            // empty strings.
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "InserBRCDAcc", "", "");
            // Runs S itself and not the doubled copy, so the server sees each value escaped
            // exactly once.
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Takes the same user and branch arguments as GetBRCDAccList and returns the same model,
        /// but reads them from the list procedure.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Accounting_Master> GetBRCD_Acc_Master_List(string UserName, string BRCD)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_BRCD_Acc_Master_List '" + SqlValue(UserName) + "','" + SqlValue(BRCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Accounting_Master> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Accounting_Master>(dt);
            return lst;
        }

        /// <summary>
        /// The order in the query is Bill, FromDate, ToDate, Type, which differs from the parameter
        /// order because Type moves to the end. Dates are sent as text exactly as the caller
        /// formatted them, so the procedure must accept that format.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Expance> Get_BR_ViewPrint_List(string Type, string Bill, string FromDate, string ToDate)
        {
            string SQLQuery = "";
            SQLQuery = "exec usp_BR_ViewPrint '" + SqlValue(Bill) + "','" + SqlValue(FromDate) + "','" + SqlValue(ToDate) + "','" + SqlValue(Type) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Expance> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Expance>(dt);
            return lst;
        }


        /// <summary>
        /// Returns the table without mapping, so callers read columns by the names the procedure
        /// produces.
        /// </summary>
        public DataTable GetOfficeGodown(string BRCD)
        {
            string SQLQuery = "exec GetOffice_Godown_Details '" + SqlValue(BRCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        /// <summary>
        /// ID is an int that is still placed between quotes, so 42 is sent as '42'. It comes
        /// second, straight after the XML and before the base location, user and location codes.
        /// </summary>
        public DataTable InserCEOGD(string XML, int ID, string BaseLocationCode, string UserName, string Location)
        {
            string S = "exec Usp_InsertCodeForOfficeGodownDetails '" + SqlValue(XML) + "','" + ID + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(Location) + "'";
            // Recorded under the label InserCEOGD before the same text is executed.
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "InserCEOGD", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Sends branch, user and address in that order. Each row maps onto the electricity expense
        /// detail model.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Electricity_Expenses_DET> Get_ElectriCity_Detail(string BRCD, string UserName, string Adress)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_Electricity_Expences '" + SqlValue(BRCD) + "','" + SqlValue(UserName) + "','" + SqlValue(Adress) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Electricity_Expenses_DET> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Electricity_Expenses_DET>(dt);
            return lst;
        }

        /// <summary>
        /// Sends branch, user, base location and category. Get_landLoardDeatails maps rows onto
        /// this same office and godown details model.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Elect_Office_Godown_Details> Get_ElectriCity_Address(string BRCD, string UserName, string BaseLocation, string Category)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_Electricity_Branch '" + SqlValue(BRCD) + "','" + SqlValue(UserName) + "','" + SqlValue(BaseLocation) + "','" + SqlValue(Category) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Elect_Office_Godown_Details> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Elect_Office_Godown_Details>(dt);
            return lst;
        }

        /// <summary>
        /// Sends only branch and category. It returns the same model type as
        /// Get_ElectriCity_Address but uses a different procedure.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Elect_Office_Godown_Details> Get_landLoardDeatails(string BRCD, string Category)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_landLoardDetails_Branch_wise '" + SqlValue(BRCD) + "','" + SqlValue(Category) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Elect_Office_Godown_Details> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Elect_Office_Godown_Details>(dt);
            return lst;
        }

        /// <summary>
        /// Uses the entry layout shared by the expense entry methods: two XML documents, then base
        /// location, user and financial year. The request is recorded under
        /// Electricity_Expence_Entry, not under the procedure name.
        /// </summary>
        public DataTable Insert_Electricity_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear)
        {
            string S = "exec Usp_Insert_Electricity_Expence '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Electricity_Expence_Entry", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Uses the approval layout: the entry layout plus BillNo and the int expense type as the
        /// sixth and seventh arguments. For example, EXpenceType 3 is sent as '3'.
        /// </summary>
        public DataTable Insert_Electricity_Expence_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType)
        {
            string S = "exec Usp_Insert_Electricity_Expence_Approval '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "','" + SqlValue(BillNo) + "','" + EXpenceType + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Electricity_Expence_Approval", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Uses the rejection layout: branch, user, bill number and expense type, with a single XML
        /// document last. Despite the method name, the procedure called is USP_Elec_Rejection.
        /// </summary>
        public DataTable USP_Elec_Expance_Branch_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Elec_Rejection '" + SqlValue(Brcd) + "','" + SqlValue(UserName) + "','" + SqlValue(BillNo) + "','" + ExpenceType + "','" + SqlValue(XML) + "'";
            // Recorded under Electricity_Expence_Reject, which follows the same quote-doubled copy
            // rule as the other writes.
            int OK = GF.SaveRequestServices(SQLQuery.Replace("'", "''"), "Electricity_Expence_Reject", "", "");
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        /// <summary>
        /// Conveyance entry, in the same five-argument layout as the electricity entry. Recorded as
        /// Conveyance_Expence_Entry.
        /// </summary>
        public DataTable Insert_Conveyance_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear)
        {
            string S = "exec Usp_Conveyance_Expence '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Conveyance_Expence_Entry", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Conveyance approval in the seven-argument approval layout, with the bill number and int
        /// type at the end.
        /// </summary>
        public DataTable Insert_Conveyance_Expence_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType)
        {
            string S = "exec Usp_Insert_Conveyance_Expence_Approval '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "','" + SqlValue(BillNo) + "','" + EXpenceType + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Conveyance_Expence_Approval", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Conveyance rejection in the rejection layout. It calls the local rejection procedure and
        /// is recorded as Conveyance_Expence_Reject.
        /// </summary>
        public DataTable USP_Conveyance_Expance_Branch_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Conveyance_Local_Rejection '" + SqlValue(Brcd) + "','" + SqlValue(UserName) + "','" + SqlValue(BillNo) + "','" + ExpenceType + "','" + SqlValue(XML) + "'";
            int OK = GF.SaveRequestServices(SQLQuery.Replace("'", "''"), "Conveyance_Expence_Reject", "", "");
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        /// <summary>
        /// Five text arguments: document number, type, the OppNonOpp type, base location and user.
        /// The raw table is returned for the caller to read.
        /// </summary>
        public DataTable CheckDocumentNoStatusDetails(string DocumentNo, string Type, string OppNonOpp_Type, string BaseLocationCode, string BaseUserName)
        {
            string SQLQuery = "EXEC USP_CheckDocumentNoStatusDetails '" + SqlValue(DocumentNo) + "','" + SqlValue(Type) + "','" + SqlValue(OppNonOpp_Type) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(BaseUserName) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        /// <summary>
        /// Returns the first column of the first row as text. If the result has no rows, Rows[0]
        /// throws IndexOutOfRangeException to the caller. A database null in that cell becomes an
        /// empty string.
        /// </summary>
        public string MonthlyPassValidation(string EmpCode, string Month)
        {
            string SQLQuery = "EXEC USP_MonthlyPassValidation '" + SqlValue(EmpCode) + "','" + SqlValue(Month) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt.Rows[0][0].ToString();
        }

        /// <summary>
        /// Sends branch, then submit type. Rows map onto the branch expense model, as they do for
        /// GetMonth_For_Conveyance, which takes the same two arguments.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Expance> GetStaffListFor_Conveyance(string Branch, string SubmitType)
        {
            string SQLQuery = "exec USP_Get_Staff_Conveyance '" + SqlValue(Branch) + "','" + SqlValue(SubmitType) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Expance> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Expance>(dt);
            return lst;
        }

        /// <summary>
        /// Uses the same arguments and model as GetStaffListFor_Conveyance, but calls the month
        /// procedure.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Expance> GetMonth_For_Conveyance(string Branch, string SubmitType)
        {
            string SQLQuery = "exec USP_Get_Month_Conveyance '" + SqlValue(Branch) + "','" + SqlValue(SubmitType) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Expance> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Expance>(dt);
            return lst;
        }

        /// <summary>
        /// Month is an int sent quoted, so 4 becomes '4'. It sits third, between staff and submit
        /// type.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR> GetConveyanceAprroval_List(string Location, string Staff, int Month, string SubmitType)
        {
            string SQLQuery = "";
            SQLQuery = "exec Get_BrancAcct_Aprroval_Conveyance '" + SqlValue(Location) + "','" + SqlValue(Staff) + "','" + Month + "','" + SqlValue(SubmitType) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR>(dt);
            return lst;
        }

        /// <summary>
        /// Returns the whole DataSet, so every result table the procedure yields reaches the
        /// caller. The int status id is sent quoted after the number.
        /// </summary>
        public DataSet GetBrancAcct_Aprroval_Reject_Conveyance(string No, int Bill_Status_ID)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_Approv_Reject_List_Conveyance '" + SqlValue(No) + "', '" + Bill_Status_ID + "'";
            DataSet ds = GF.GetDataSetFromSP(SQLQuery);
            return ds;
        }

        /// <summary>
        /// Maps onto the JalleRel conveyance master model rather than a TorbeTra model. The first
        /// quoted argument follows the procedure name directly.
        /// </summary>
        public List<JalleRel.Models.OBLELIN_Conveyance_Expance_Master> Get_Conveyance_Expances(string BRCD, string UserName)
        {
            string SQLQuery = "exec USP_Get_Conveyance_Expance'" + SqlValue(BRCD) + "','" + SqlValue(UserName) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<JalleRel.Models.OBLELIN_Conveyance_Expance_Master> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<JalleRel.Models.OBLELIN_Conveyance_Expance_Master>(dt);
            return lst;
        }

        /// <summary>
        /// Conveyance master insert or update: XML, base location and user. It is recorded before
        /// it runs, like the expense writes.
        /// </summary>
        public DataTable Insert_Conveyance_Master(string XML, string BaseLocationCode, string UserName)
        {
            string SQLQuery = "exec Usp_Insert_Update_Conveyance_Master '" + SqlValue(XML) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "'";
            int OK = GF.SaveRequestServices(SQLQuery.Replace("'", "''"), "Insert_Conveyance_Master", "", "");
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }


        /// <summary>
        /// Travel open step: a single XML document plus base location, user and financial year.
        /// Compare Travelling_Expenses_Close, which takes two XML documents.
        /// </summary>
        public DataTable Travelling_Expenses_Open(string XML1, string BaseLocationCode, string UserName, string FinYear)
        {
            string S = "exec Usp_Travelling_Expence_Open '" + SqlValue(XML1) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Travelling_Expence_Open", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Looks up advance bills by bill number alone, and maps them onto the travelling tour
        /// header model.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Travelling_Tour_HDR> GetTravelling_Expense_Advance_BillList(string BillNo)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_Travelling_Expense_Advance_List '" + SqlValue(BillNo) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Travelling_Tour_HDR> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Travelling_Tour_HDR>(dt);
            return lst;
        }

        /// <summary>
        /// Branch, bill number and staff are quote-escaped inside the text as elsewhere. Only the
        /// two dates go through the helper overload that takes extra values after the SQL text.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Travelling_Tour_HDR> Get_Travelling_Tour_Advance_Details(string BRCD, string BillNo, DateTime FromDate, DateTime ToDate, string Staff)
        {
            // FromDate and ToDate go as DateTime parameters, whatever the current thread culture.
            string SQLQuery = "exec USP_Get_Travelling_Expense_Advance_BillList '" + SqlValue(BRCD) + "','" + SqlValue(BillNo) + "',@p0,@p1,'" + SqlValue(Staff) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery, FromDate, ToDate);
            List<TorbeTra.Models.OBLELIN_Branch_Travelling_Tour_HDR> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Travelling_Tour_HDR>(dt);
            return lst;
        }

        /// <summary>
        /// Takes eight text arguments in the order branch, financial year, XML, company code,
        /// YearValFirst, type, document number and user. This differs from the base location, user
        /// and financial year tail used by the expense entries, so callers must keep this order.
        /// </summary>
        public DataTable BR_Advance(string BRCD, string FIN_YEAR, string XML, string CompanyCode, string YearValFirst, string Type, string DocumentNo, string UserName)
        {
            string S = "";
            S = "exec Usp_BR_Advance '" + SqlValue(BRCD) + "','" + SqlValue(FIN_YEAR) + "','" + SqlValue(XML) + "','" + SqlValue(CompanyCode) + "','" + SqlValue(YearValFirst) + "','" + SqlValue(Type) + "','" + SqlValue(DocumentNo) + "','" + SqlValue(UserName) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "BR_Advance", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Sends document number, expense type, branch and user, and maps the rows onto the advance
        /// entry model.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_BR_Advance_Entry> Get_BR_AdvanceList(string DocumentNo, string ExpanceType, string BRCD, string UserName)
        {
            string SQLQuery = "exec USP_BR_Advance_List'" + SqlValue(DocumentNo) + "','" + SqlValue(ExpanceType) + "','" + SqlValue(BRCD) + "','" + SqlValue(UserName) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_BR_Advance_Entry> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_BR_Advance_Entry>(dt);
            return lst;
        }

        /// <summary>
        /// Travel close step, using two XML documents in the entry layout. It is recorded as
        /// Travelling_Expence_Close.
        /// </summary>
        public DataTable Travelling_Expenses_Close(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear)
        {
            string S = "exec Usp_Travelling_Expence_Close '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Travelling_Expence_Close", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Sends bill number, the two text dates, branch and staff in that order. It returns header
        /// models for closed travel bills.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR> Get_Travelling_Expenses_Close_List(string BillNo, string FromDate, string ToDate, string Branch, string Staff)
        {
            string SQLQuery = "";
            SQLQuery = "exec Get_Travelling_Expenses_Close_List '" + SqlValue(BillNo) + "','" + SqlValue(FromDate) + "','" + SqlValue(ToDate) + "','" + SqlValue(Branch) + "','" + SqlValue(Staff) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR>(dt);
            return lst;
        }



        /// <summary>
        /// Records the request as Travelling_Tour_Expence_Entry but executes the tour close
        /// procedure, using the entry layout.
        /// </summary>
        public DataTable Travelling_Tour_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear)
        {
            string S = "exec Usp_Travelling_Tour_Expence_Close '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Travelling_Tour_Expence_Entry", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Tour approval in the seven-argument approval layout. The int type is quoted last.
        /// </summary>
        public DataTable Travelling_Tour_Expence_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType)
        {
            string S = "exec Usp_Insert_Travelling_Tour_Approval '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "','" + SqlValue(BillNo) + "','" + EXpenceType + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Travelling_Tour_Expence_Approval", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Tour rejection in the rejection layout, recorded as Travelling_Tour_Expence_Reject.
        /// </summary>
        public DataTable Travelling_Tour_Expence_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML)
        {
            string SQLQuery = "";
            SQLQuery = "exec Usp_Insert_Travelling_Tour_Rejection '" + SqlValue(Brcd) + "','" + SqlValue(UserName) + "','" + SqlValue(BillNo) + "','" + ExpenceType + "','" + SqlValue(XML) + "'";
            int OK = GF.SaveRequestServices(SQLQuery.Replace("'", "''"), "Travelling_Tour_Expence_Reject", "", "");
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        public string TravellingTour_Exp_payments(string Xml_Acccode_Details, string Xml_Other_Details, string Advance_XML)
        {
            // Each XML argument has & replaced by &amp; and is trimmed before quote escaping, e.g.
            // "A & B" becomes "A &amp; B". Callers pass raw text, because text that already holds
            // &amp; would become &amp;amp;. A null argument throws NullReferenceException before
            // anything is recorded or executed.
            string QueryX = "exec usp_TravellingTour_Exp_payments '" + SqlValue(Xml_Acccode_Details.Replace("&", "&amp;").Trim()) + "','" + SqlValue(Xml_Other_Details.Replace("&", "&amp;").Trim()) + "','" + SqlValue(Advance_XML.Replace("&", "&amp;").Trim()) + "'";
            // Records QueryX after the ampersand replacement, trimming and quote escaping have all
            // been applied. The label is the procedure name itself.
            int i = GF.SaveRequestServices(QueryX.Replace("'", "''"), "usp_TravellingTour_Exp_payments", "", "");
            // Executes the same QueryX, so the recorded copy and the executed text differ only in
            // the extra quote doubling.
            DataTable dt = GF.GetDataTableFromSP(QueryX);
            string Backvalue = "";
            try
            {
                // Reads the first cell as the procedure's reply. An empty result throws
                // IndexOutOfRangeException, which the catch block throws again, so the caller gets
                // the exception and no empty string. A database null becomes an empty string.
                Backvalue = dt.Rows[0][0].ToString();
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return Backvalue;
        }

        /// <summary>
        /// Driver incentive entry in the five-argument entry layout, recorded as
        /// DriverIncentiveTSP_Expence_Entry.
        /// </summary>
        public DataTable Insert_DriverIncentiveTSP_Unloading_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear)
        {
            string S = "exec Usp_DriverIncentiveTSP_Unloading_Expence '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "DriverIncentiveTSP_Expence_Entry", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Branch-level approval in the seven-argument approval layout.
        /// Insert_DriverIncentiveTSP_Approval uses the same layout with a different procedure.
        /// </summary>
        public DataTable Insert_DriverIncentiveTSP_Branch_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType)
        {
            string S = "exec Usp_Insert_DriverIncentiveTSP_Branch_Approval '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "','" + SqlValue(BillNo) + "','" + EXpenceType + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "DriverIncentiveTSP_Branch_Approval", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Although it rejects, it takes the seven-argument approval layout with two XML documents.
        /// The five-argument rejection layout is used instead by
        /// USP_DriverIncentiveTSP_Branch_Reject.
        /// </summary>
        public DataTable Insert_DriverIncentiveTSP_Branch_Reject(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType)
        {
            string S = "exec Usp_Insert_DriverIncentiveTSP_Branch_Rejection '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "','" + SqlValue(BillNo) + "','" + EXpenceType + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "DriverIncentiveTSP_Branch_Reject", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// The second approval step for driver incentives, again in the approval layout. It is
        /// recorded as DriverIncentiveTSP_Approval.
        /// </summary>
        public DataTable Insert_DriverIncentiveTSP_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType)
        {
            string S = "exec Usp_Insert_DriverIncentiveTSP_Expence_Approval '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "','" + SqlValue(BillNo) + "','" + EXpenceType + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "DriverIncentiveTSP_Approval", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Driver incentive rejection in the five-argument rejection layout: branch, user, bill,
        /// type and XML.
        /// </summary>
        public DataTable USP_DriverIncentiveTSP_Branch_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML)
        {
            string SQLQuery = "";
            SQLQuery = "exec Usp_Insert_DriverIncentiveTSP_Expence_Rejection '" + SqlValue(Brcd) + "','" + SqlValue(UserName) + "','" + SqlValue(BillNo) + "','" + ExpenceType + "','" + SqlValue(XML) + "'";
            int OK = GF.SaveRequestServices(SQLQuery.Replace("'", "''"), "DriverIncentiveTSP_Expence_Reject", "", "");
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        /// <summary>
        /// Porter (Portel) expense entry in the entry layout, recorded as Portel_Expence_Entry.
        /// </summary>
        public DataTable InsertPortelExpence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear)
        {
            string S = "exec Usp_Insert_PortelExpence '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Portel_Expence_Entry", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Porter expense approval in the approval layout. Its record label begins with Insert_.
        /// </summary>
        public DataTable Insert_PortelExpence_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType)
        {
            string S = "exec Usp_Insert_PortelExpence_Expence_Approval '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "','" + SqlValue(BillNo) + "','" + EXpenceType + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Insert_PortelExpence_Approval", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Porter expense rejection in the rejection layout, recorded as
        /// Insert_PortelExpence_Reject.
        /// </summary>
        public DataTable USP_PortelExpence_Branch_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_PortelExpence_Rejection '" + SqlValue(Brcd) + "','" + SqlValue(UserName) + "','" + SqlValue(BillNo) + "','" + ExpenceType + "','" + SqlValue(XML) + "'";
            int OK = GF.SaveRequestServices(SQLQuery.Replace("'", "''"), "Insert_PortelExpence_Reject", "", "");
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        /// <summary>
        /// Mirrors GetStaffListFor_Conveyance: branch and submit type go to the porter staff
        /// procedure.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Expance> GetStaffListFor_Porter(string Branch, string SubmitType)
        {
            string SQLQuery = "exec USP_Get_Staff_PoretrExpense '" + SqlValue(Branch) + "','" + SqlValue(SubmitType) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Expance> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Expance>(dt);
            return lst;
        }

        /// <summary>
        /// Mirrors GetMonth_For_Conveyance, but for porter expenses.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Expance> GetMonth_For_Porter(string Branch, string SubmitType)
        {
            string SQLQuery = "exec USP_Get_Month_Porter '" + SqlValue(Branch) + "','" + SqlValue(SubmitType) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Expance> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Expance>(dt);
            return lst;
        }

        /// <summary>
        /// Mirrors GetConveyanceAprroval_List. Month is sent as a quoted int in the third position.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR> GetPorterAprroval_List(string Location, string Staff, int Month, string SubmitType)
        {
            string SQLQuery = "";
            SQLQuery = "exec Get_BrancAcct_Aprroval_Porter '" + SqlValue(Location) + "','" + SqlValue(Staff) + "','" + Month + "','" + SqlValue(SubmitType) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR>(dt);
            return lst;
        }

        /// <summary>
        /// Mirrors GetBrancAcct_Aprroval_Reject_Conveyance and returns every result table of the
        /// porter procedure.
        /// </summary>
        public DataSet GetBrancAcct_Aprroval_Reject_Porter(string No, int Bill_Status_ID)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_Approv_Reject_List_Porter '" + SqlValue(No) + "', '" + Bill_Status_ID + "'";
            DataSet ds = GF.GetDataSetFromSP(SQLQuery);
            return ds;
        }

        /// <summary>
        /// Office fixed expense entry in the entry layout, recorded as Insert_Office_Fixed_Entry.
        /// </summary>
        public DataTable Insert_Office_Fixed_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear)
        {
            string S = "exec Usp_OfficerExpenses_Fixed_Expence '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Insert_Office_Fixed_Entry", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Office fixed expense approval in the seven-argument approval layout.
        /// </summary>
        public DataTable Insert_Office_Fixed_Expenses_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType)
        {
            string S = "exec Usp_Insert_Officer_Fixed_Expenses_Approval '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "','" + SqlValue(BillNo) + "','" + EXpenceType + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Insert_Office_Fixed_Expenses_Approval", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Office fixed expense rejection in the rejection layout. The command text and the
        /// recorded copy come from the same S.
        /// </summary>
        public DataTable Office_Fixed_Expenses_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML)
        {
            string S = "exec Usp_Insert_Officer_Fixed_Expenses_Reject '" + SqlValue(Brcd) + "','" + SqlValue(UserName) + "','" + SqlValue(BillNo) + "','" + ExpenceType + "','" + SqlValue(XML) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Office_Fixed_Expenses_Reject", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Sends only the branch code and maps the rows onto the tea expense master model.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Tea_Expense_Master> GetBranchWiseUser(string BRCD)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_Branch_Wise_User '" + SqlValue(BRCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Tea_Expense_Master> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Tea_Expense_Master>(dt);
            return lst;
        }

        /// <summary>
        /// Sends the XML, base location, user, the branch XML, the mapped XML and Amount. The
        /// decimal Amount is turned into text by the current thread culture, so 150.50 is sent as
        /// '150.50' under a culture that uses a dot separator.
        /// </summary>
        public DataTable InsertTeaExpenseBranchUserWise(string XML, string BaseLocationCode, string UserName, string XML_BRCD, string XML_Mapped,decimal Amount)
        {
            string S = "exec Usp_Insert_Tea_Expense '" + SqlValue(XML) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(XML_BRCD) + "','" + SqlValue(XML_Mapped) + "','" + Amount + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Insert_Tea_Expense", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;

        }

        /// <summary>
        /// Edit counterpart of GetBranchWiseUser. It takes the same single branch argument and
        /// returns the same model.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Tea_Expense_Master> GetBranchWiseUserEdit(string BRCD)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_Branch_Wise_User_Edit '" + SqlValue(BRCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Tea_Expense_Master> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Tea_Expense_Master>(dt);
            return lst;
        }

        /// <summary>
        /// Office other expense entry in the entry layout, recorded as Insert_Office_Other_Entry.
        /// </summary>
        public DataTable Insert_Office_Other_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear)
        {
            string S = "exec Usp_OfficerExpensesOthers_Expence '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Insert_Office_Other_Entry", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Office other expense approval in the approval layout.
        /// </summary>
        public DataTable Insert_Office_Other_Expenses_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType)
        {
            string S = "exec Usp_Insert_Officer_Other_Expenses_Approval '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "','" + SqlValue(BillNo) + "','" + EXpenceType + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Insert_Office_Other_Expenses_Approval", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Office other expense rejection in the rejection layout.
        /// </summary>
        public DataTable Office_Other_Expenses_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML)
        {
            string S = "exec Usp_Insert_Officer_Other_Expenses_Reject '" + SqlValue(Brcd) + "','" + SqlValue(UserName) + "','" + SqlValue(BillNo) + "','" + ExpenceType + "','" + SqlValue(XML) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Office_Other_Expenses_Reject", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Food expense entry in the entry layout, recorded as Food_Expence_Entry.
        /// </summary>
        public DataTable Insert_Food_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear)
        {
            string S = "exec Usp_Food_Expence '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Food_Expence_Entry", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Food expense approval in the approval layout, recorded as Food_Expenses_Approval.
        /// </summary>
        public DataTable Insert_Food_Expenses_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType)
        {
            string S = "exec Usp_Insert_Food_Expence_Approval '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "','" + SqlValue(BillNo) + "','" + EXpenceType + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Food_Expenses_Approval", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Food expense rejection in the rejection layout.
        /// </summary>
        public DataTable Food_Expenses_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML)
        {
            string S = "exec Usp_Insert_Food_Expenses_Reject '" + SqlValue(Brcd) + "','" + SqlValue(UserName) + "','" + SqlValue(BillNo) + "','" + ExpenceType + "','" + SqlValue(XML) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Food_Expenses_Reject", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Detention expense entry in the entry layout, recorded as Detension_Expence_Entry.
        /// </summary>
        public DataTable Insert_Detension_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear)
        {
            string S = "exec Usp_Detension_Expence '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Detension_Expence_Entry", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Detention expense approval in the approval layout.
        /// </summary>
        public DataTable Insert_Detension_Expenses_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType)
        {
            string S = "exec Usp_Insert_Detension_Expence_Approval '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "','" + SqlValue(BillNo) + "','" + EXpenceType + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Detension_Expenses_Approval", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Detention expense rejection in the rejection layout.
        /// </summary>
        public DataTable Detension_Expenses_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML)
        {
            string S = "exec Usp_Insert_Detension_Expenses_Reject '" + SqlValue(Brcd) + "','" + SqlValue(UserName) + "','" + SqlValue(BillNo) + "','" + ExpenceType + "','" + SqlValue(XML) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Detension_Expenses_Reject", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Sends the document number and the month text as given, then returns the raw vehicle
        /// details table.
        /// </summary>
        public DataTable Check_Vehicle_StatusDetails(string DocumentNo, string For_The_Month_Of)
        {
            string SQLQuery = "EXEC USP_Vehicle_No_Details '" + SqlValue(DocumentNo) + "','" + SqlValue(For_The_Month_Of) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        /// <summary>
        /// Market vehicle charges entry in the entry layout. It is recorded under the procedure
        /// name.
        /// </summary>
        public DataTable Insert_MarketVehicleCharges_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear)
        {
            string S = "exec Usp_MarketVehicleCharges_Expence '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Usp_MarketVehicleCharges_Expence", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Market vehicle charges approval in the approval layout.
        /// </summary>
        public DataTable Insert_MarketVehicleCharges_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType)
        {
            string S = "exec Usp_Insert_MarketVehicleCharges_Approval '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "','" + SqlValue(BillNo) + "','" + EXpenceType + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Insert_MarketVehicleCharges_Approval", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Market vehicle charges rejection in the rejection layout, recorded as
        /// MarketVehicleCharges_Expence_Reject.
        /// </summary>
        public DataTable Insert_MarketVehicleCharges_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_MarketVehicleCharges_Rejection '" + SqlValue(Brcd) + "','" + SqlValue(UserName) + "','" + SqlValue(BillNo) + "','" + ExpenceType + "','" + SqlValue(XML) + "'";
            int OK = GF.SaveRequestServices(SQLQuery.Replace("'", "''"), "MarketVehicleCharges_Expence_Reject", "", "");
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        /// <summary>
        /// Calls the procedure with no arguments. The trailing space in the text has no effect.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Tripsheet_Disputed_Amount_DET> GetPARTICULAR_TripsheetDisputedAmountDetail()
        {
            string SQLQuery = "";
            SQLQuery = "exec GET_PARTICULAR_TripsheetDisputedAmount ";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Tripsheet_Disputed_Amount_DET> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Tripsheet_Disputed_Amount_DET>(dt);
            return lst;
        }

        /// <summary>
        /// Sends the search prefix as the only argument and maps the rows onto the fleet driver
        /// master model.
        /// </summary>
        public List<JalleRel.Models.LANNEDOR_FLEET_DRIVERMST> GetDriverList(string Prefix)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_GET_DRIVER_LIST '" + SqlValue(Prefix) + "'";

            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<JalleRel.Models.LANNEDOR_FLEET_DRIVERMST> obj = TorbeTra.Classes.DataRowToObject.CreateListFromTable<JalleRel.Models.LANNEDOR_FLEET_DRIVERMST>(dt);
            return obj;
        }

        /// <summary>
        /// Tripsheet disputed amount entry in the entry layout.
        /// </summary>
        public DataTable Insert_TripsheetDisputedAmount(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear)
        {
            string S = "exec Usp_TripsheetDisputedAmount '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Insert_TripsheetDisputedAmount", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Tripsheet disputed amount approval in the approval layout, recorded under the procedure
        /// name.
        /// </summary>
        public DataTable Insert_TripsheetDisputedAmount_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType)
        {
            string S = "exec Usp_TripsheetDisputedAmount_Approval '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "','" + SqlValue(BillNo) + "','" + EXpenceType + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Usp_TripsheetDisputedAmount_Approval", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Tripsheet disputed amount rejection in the rejection layout.
        /// </summary>
        public DataTable Tripsheet_Disputed_Amount_Expenses_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML)
        {
            string S = "exec Usp_Insert_Tripsheet_Disputed_Amount_Expenses_Reject '" + SqlValue(Brcd) + "','" + SqlValue(UserName) + "','" + SqlValue(BillNo) + "','" + ExpenceType + "','" + SqlValue(XML) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Tripsheet_Disputed_Amount_Expenses_Reject", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Sends the tripsheet number, base location and user, then returns the raw status table.
        /// </summary>
        public DataTable Check_Tripsheet_No_StatusDetails(string DocumentNo, string BaseLocationCode, string BaseUserName)
        {
            string SQLQuery = "EXEC USP_Check_Tripsheet_No_Details '" + SqlValue(DocumentNo) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(BaseUserName) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        /// <summary>
        /// Handling, loading and unloading entry in the entry layout. Its record label is spelled
        /// as it appears in the code, which differs slightly from the method name.
        /// </summary>
        public DataTable Insert_HandlingLoading_Unloading_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear)
        {
            string S = "exec Usp_HandlingLoading_Unloading_Expence '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Insert_HandlingrLoading_Unloading_Expence", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Entry for the combined fixed and other office expenses, in the entry layout, recorded
        /// under the procedure name.
        /// </summary>
        public DataTable Insert_OfficerExpenses_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear)
        {
            string S = "exec Usp_OfficerExpensesFixedOthers_Expence '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Usp_OfficerExpensesFixedOthers_Expence", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Calls the same procedure with the same three arguments as GetBRCD_ACCT_HDR_Detail and
        /// the other detail getters. Only the list element type differs, so the Type passed selects
        /// which kind of detail comes back and must match the model. Type is quoted first, so 5 is
        /// sent as '5'.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_HandlingLoading_Unloading_Expence_DET> GetBRCD_HandlingLoading_Detail(int Type, string NO, string BRCD)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_BRCD_ACCT_HDR_Detail '" + Type + "','" + SqlValue(NO) + "','" + SqlValue(BRCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_HandlingLoading_Unloading_Expence_DET> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_HandlingLoading_Unloading_Expence_DET>(dt);
            return lst;
        }

        /// <summary>
        /// Same query as the handling detail getter, but maps the rows onto the market vehicle
        /// charges detail model.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_MarketVehicleCharges_Expence_DET> GetBRCD_MarketVehicleCharges_Detail(int Type, string NO, string BRCD)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_BRCD_ACCT_HDR_Detail '" + Type + "','" + SqlValue(NO) + "','" + SqlValue(BRCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_MarketVehicleCharges_Expence_DET> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_MarketVehicleCharges_Expence_DET>(dt);
            return lst;
        }

        /// <summary>
        /// Handling, loading and unloading approval in the seven-argument approval layout.
        /// </summary>
        public DataTable Insert_HandlingLoading_Unloading_Expenses_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType)
        {
            string S = "exec Usp_Insert_HandlingLoading_Unloading_Expence_Approval '" + SqlValue(XML1) + "','" + SqlValue(XML2) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "','" + SqlValue(BillNo) + "','" + EXpenceType + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Insert_HandlingLoading_Unloading_Expenses_Approval", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Sends the branch code only and returns the raw rate check table.
        /// </summary>
        public DataTable GetCHEAKPorterExpense(string BRCD)
        {
            string SQLQuery = "exec USP_CHEAKPorterExpenseRateCharged '" + SqlValue(BRCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        public string Insert_Branch_Voucher_Details(string Xml_Acccode_Details, string Xml_Other_Details, string IDS,int Type)
        {
            // The two XML arguments get the same &amp; replacement and trimming as in
            // TravellingTour_Exp_payments, and a null one throws before any call. IDS is only
            // quote-escaped, not ampersand-escaped.
            string QueryX = "exec usp_Generate_ManualAccountDetail_Ver4_BRCD_Accouting '" + SqlValue(Xml_Acccode_Details.Replace("&", "&amp;").Trim()) + "','" + SqlValue(Xml_Other_Details.Replace("&", "&amp;").Trim()) + "','" + SqlValue(IDS) + "','" + Type + "'";
            // Records QueryX after the ampersand replacement and trimming have been applied, under
            // the method name. The int Type is quoted last.
            int i = GF.SaveRequestServices(QueryX.Replace("'", "''"), "Insert_Branch_Voucher_Details", "", "");
            DataTable dt = GF.GetDataTableFromSP(QueryX);
            string Backvalue = "";
            try
            {
                // Returns the first cell of the voucher procedure's result. An empty result raises
                // IndexOutOfRangeException, which is rethrown to the caller, and a database null
                // gives an empty string.
                Backvalue = dt.Rows[0][0].ToString();
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return Backvalue;
        }
        /// <summary>
        /// Sends branch, user, the int expense type, type text and financial year. The title table
        /// is returned unmapped.
        /// </summary>
        public DataTable Get_BranchAccounting_Title(string BRCD, string UserName, int ExpanceType, string Type, string FinYear)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_BranchAccounting_Title '" + SqlValue(BRCD) + "','" + SqlValue(UserName) + "','" + ExpanceType + "','" + SqlValue(Type) + "','" + SqlValue(FinYear) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        /// <summary>
        /// The query carries BRCD, UserName, ExpanceType and Empcode, in that order.
        /// </summary>
        public DataTable Get_ISBank_Details_Available(string BRCD, string UserName, int ExpanceType, string Empcode,
            int IS_Emp, int IS_Vend, int IS_Driver, string Other_Type)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_ISBank_Details_Available '" + SqlValue(BRCD) + "','" + SqlValue(UserName) + "','" + ExpanceType + "','" + SqlValue(Empcode) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        /// <summary>
        /// Sends only NO to the total count procedure and maps the rows onto the expense header
        /// model.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR> GetBRCDPortelExp(string NO, string BRCD)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_BRCD_ACCT_TotalCount '" + SqlValue(NO) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR>(dt);
            return lst;
        }

        /// <summary>
        /// Type is quoted first, then the number and the location. The raw validation table is
        /// returned.
        /// </summary>
        public DataTable Check_ValidNo(int Type, string NO, string Location)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Check_ValidNo '" + Type + "','" + SqlValue(NO) + "','" + SqlValue(Location) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        /// <summary>
        /// Uses the shared detail procedure with Type, NO and BRCD, mapped onto the generic expense
        /// entry detail model.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryDET> GetBRCD_ACCT_HDR_Detail(int Type, string NO, string BRCD)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_BRCD_ACCT_HDR_Detail '" + Type + "','" + SqlValue(NO) + "','" + SqlValue(BRCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryDET> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryDET>(dt);
            return lst;
        }

        /// <summary>
        /// Uses the shared detail procedure, mapped onto the driver incentive detail model.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_DriverIncentiveTSP_Expense_DET> GetBRCD_DriverIncentiveTSP_Detail(int Type, string NO, string BRCD)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_BRCD_ACCT_HDR_Detail '" + Type + "','" + SqlValue(NO) + "','" + SqlValue(BRCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_DriverIncentiveTSP_Expense_DET> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_DriverIncentiveTSP_Expense_DET>(dt);
            return lst;
        }

        /// <summary>
        /// Six text arguments: from date, to date, user, expense type, branch and base location.
        /// The dates are sent in whatever text format the caller uses.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR> GetBrancAcct_Aprroval_List(string FromDate, string ToDate, string UserName, string ExpenceType, string Brcd, string BaseLocationCode)
        {
            string SQLQuery = "";
            SQLQuery = "exec Get_BrancAcct_Aprroval_List '" + SqlValue(FromDate) + "','" + SqlValue(ToDate) + "','" + SqlValue(UserName) + "','" + SqlValue(ExpenceType) + "','" + SqlValue(Brcd) + "','" + SqlValue(BaseLocationCode) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR>(dt);
            return lst;
        }

        /// <summary>
        /// Returns every result table for a bill, in the order number, branch, user and quoted int
        /// expense type.
        /// </summary>
        public DataSet GetBrancAcct_Aprroval_Reject(string No, string Brcd, string UserName, int ExpenseType)
        {

            string SQLQuery = "";
            SQLQuery = "exec USP_Get_Approv_Reject_List '" + SqlValue(No) + "','" + SqlValue(Brcd) + "','" + SqlValue(UserName) + "','" + ExpenseType + "'";
            DataSet ds = GF.GetDataSetFromSP(SQLQuery);
            return ds;
        }

        /// <summary>
        /// Unlike the other rejection methods, it runs without calling SaveRequestServices first,
        /// so no request record is made here.
        /// </summary>
        public DataTable USP_Branch_Reject(string No, string Brcd, string UserName, int ExpenceType)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Branch_Reject '" + SqlValue(No) + "','" + SqlValue(Brcd) + "','" + SqlValue(UserName) + "','" + ExpenceType + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        /// <summary>
        /// Sends bill number, quoted int type and branch, and maps the rows onto the accounting
        /// master model.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Accounting_Master> GetBRCDAcc_FormBill(string BillNo, int Type, string BRCD)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_GetBRCDAcc_FormBill '" + SqlValue(BillNo) + "','" + Type + "','" + SqlValue(BRCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Accounting_Master> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Accounting_Master>(dt);
            return lst;
        }

        /// <summary>
        /// Both arguments are fixed, an empty literal and '1', so no caller input reaches this
        /// query.
        /// </summary>
        public List<JalleRel.Models.lannedor_acctinfo> GetAccountCodeList_Expence_FromSearch()
        {
            string SQLQuery = "exec USP_GetAccountCodeList_Expence '','1'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<JalleRel.Models.lannedor_acctinfo> obj = TorbeTra.Classes.DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_acctinfo>(dt);
            return obj;
        }

        /// <summary>
        /// Same argument order as GetBrancAcct_Aprroval_Reject, sent to the accounting process list
        /// procedure. It returns the full DataSet.
        /// </summary>
        public DataSet GetBrancAcct(string No, string Brcd, string UserName, int ExpenceType)
        {
            string SQLQuery = "exec USP_Get_Acconting_Process_List '" + SqlValue(No) + "','" + SqlValue(Brcd) + "','" + SqlValue(UserName) + "','" + ExpenceType + "'";
            DataSet ds = GF.GetDataSetFromSP(SQLQuery);
            return ds;
        }

        /// <summary>
        /// Sends branch and user, and maps the rows onto the other office expense detail model.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Office_Expenses_Other_DET> GetBRCD_ACCT_OtherExp_Det_Detail(string BRCD, string UserName)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_Other_Charges '" + SqlValue(BRCD) + "','" + SqlValue(UserName) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Office_Expenses_Other_DET> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Office_Expenses_Other_DET>(dt);
            return lst;
        }

        /// <summary>
        /// Sends location and user, and maps the rows onto the fixed office expense detail model.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Office_Expenses_Fixed_DET> GetBRCD_ACCT_FixedExp_Det_Detail(string Location, string UserName)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_Fixed_Charges '" + SqlValue(Location) + "','" + SqlValue(UserName) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Office_Expenses_Fixed_DET> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Office_Expenses_Fixed_DET>(dt);
            return lst;
        }

        /// <summary>
        /// Sends location, user and quoted int expense type, then returns the header table
        /// unmapped.
        /// </summary>
        public DataTable Get_OfficeExpance_HDR_Details(string Location, string UserName, int ExpanceType)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_OfficeExpance_HDR_Details '" + SqlValue(Location) + "','" + SqlValue(UserName) + "','" + ExpanceType + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        /// <summary>
        /// Sends search text, location, user and type, and maps the active vendors onto the vendor
        /// header model.
        /// </summary>
        public List<JalleRel.Models.lannedor_VENDOR_HDR> Get_Vendor_BranchWise(string Serach, string Location, string UserName, string Type)
        {
            string SQLQuery = "exec USP_Get_BranchWise_Active_Vendor_List '" + SqlValue(Serach) + "','" + SqlValue(Location) + "','" + SqlValue(UserName) + "','" + SqlValue(Type) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<JalleRel.Models.lannedor_VENDOR_HDR> obj = TorbeTra.Classes.DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_VENDOR_HDR>(dt);
            return obj;
        }

        /// <summary>
        /// Uses the same six-argument order as GetBrancAcct_Aprroval_List, with the driver
        /// incentive list procedure.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR> Get_DriverIncetive_List(string FromDate, string ToDate, string UserName, string ExpenceType, string Brcd, string BaseLocationCode)
        {
            string SQLQuery = "";
            SQLQuery = "exec Get_BrancAcct_DriverIncetive_List '" + SqlValue(FromDate) + "','" + SqlValue(ToDate) + "','" + SqlValue(UserName) + "','" + SqlValue(ExpenceType) + "','" + SqlValue(Brcd) + "','" + SqlValue(BaseLocationCode) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR>(dt);
            return lst;
        }

        /// <summary>
        /// The order is expense type, branch, from date, to date and base location. This puts the
        /// dates after the branch, unlike GetBrancAcct_Aprroval_List.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR> GetBrancAcct_AprrovalComplite_List(string ExpenceType, string Brcd, string FromDate, string ToDate, string BaseLocationCode)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_BrancAcct_Aprroval_List '" + SqlValue(ExpenceType) + "','" + SqlValue(Brcd) + "','" + SqlValue(FromDate) + "','" + SqlValue(ToDate) + "','" + SqlValue(BaseLocationCode) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR>(dt);
            return lst;
        }

        /// <summary>
        /// Sends number, branch and user. It returns all result tables of the approval list
        /// procedure.
        /// </summary>
        public DataSet GetBrancAcct_Aprroval(string No, string Brcd, string UserName)
        {

            string SQLQuery = "";
            SQLQuery = "exec USP_Get_Approv_List '" + SqlValue(No) + "','" + SqlValue(Brcd) + "','" + SqlValue(UserName) + "'";
            DataSet ds = GF.GetDataSetFromSP(SQLQuery);
            return ds;
        }

        /// <summary>
        /// The procedure name is bracketed in the text. The only argument is the branch code.
        /// </summary>
        public DataTable Check_EqupmentGodown(string BRCD)
        {

            string SQLQuery = "exec [CheckBaseLocationCodeForEquipment] '" + SqlValue(BRCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }
        /// <summary>
        /// Sends the branch code only and returns the raw office godown check table.
        /// </summary>
        public DataTable Check_OfficeGodown(string BRCD)
        {
            string SQLQuery = "exec CheckBaseLocationCodeForOfficeGodownDetails '" + SqlValue(BRCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;

        }

        /// <summary>
        /// Sends location and user, and maps the rows onto the other office expense master model.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Master_Office_Other_Expenses> List_Other_Office_Expense(string Location, string UserName)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_Office_Expence_Data '" + SqlValue(Location) + "','" + SqlValue(UserName) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Master_Office_Other_Expenses> obj = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Master_Office_Other_Expenses>(dt);
            return obj;
        }

        /// <summary>
        /// Sends location and user, and maps the rows onto the fixed office expense master model.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Master_Office_Fixed_Expenses> List_Fixed_Office_Expense(string Location, string UserName)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_Fixed_Office_Expence_Data '" + SqlValue(Location) + "','" + SqlValue(UserName) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Master_Office_Fixed_Expenses> obj = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Master_Office_Fixed_Expenses>(dt);
            return obj;

        }

        /// <summary>
        /// Insert or update of the other office expense master: XML, base location and user. The
        /// request is recorded before it runs.
        /// </summary>
        public DataTable Insert_Office_Expense_Other(string XML, string BaseLocationCode, string UserName)
        {
            string S = "exec Usp_InsertUpdate_Office_Other_Expense '" + SqlValue(XML) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Insert_Office_Expense_Other", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;

        }

        /// <summary>
        /// Fixed office expense counterpart of Insert_Office_Expense_Other, with the same three
        /// arguments.
        /// </summary>
        public DataTable Insert_Office_Expense_Fixed(string XML, string BaseLocationCode, string UserName)
        {
            string S = "exec Usp_InsertUpdate_Office_Fixed_Expense '" + SqlValue(XML) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Insert_Office_Expense_Fixed", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;

        }

        /// <summary>
        /// Runs a plain SELECT through the stored procedure helper and filters on the Location
        /// column. GetPorterExpenseMasterList reads the same table but filters on BRCD.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Porter_Expense> GetPorterExpenseMasterDetails(string BRCD)
        {

            string SQLQuery = "select * from OBLELIN_Porter_Expense WHERE Location='" + SqlValue(BRCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Porter_Expense> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Porter_Expense>(dt);
            return lst;

        }
        /// <summary>
        /// Same table as GetPorterExpenseMasterDetails, filtered on the BRCD column. It returns the
        /// raw table.
        /// </summary>
        public DataTable GetPorterExpenseMasterList(string BRCD)
        {
            string SQLQuery = "select * from OBLELIN_Porter_Expense WHERE BRCD='" + SqlValue(BRCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }
        /// <summary>
        /// The user comes before the base location, which is the reverse of the usual order. The
        /// location follows last. The trailing space in the text has no effect.
        /// </summary>
        public DataTable Porter_Master_Expense(string XML1, string BaseUserName, string BaseLocationCode, string Location)
        {
            string S = "exec Usp_OBLELIN_Porter_Expense_Submit '" + SqlValue(XML1) + "','" + SqlValue(BaseUserName) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(Location) + "' ";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Porter_Master_Expense", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Sends porter type, station name, user and branch, then returns the raw porter data
        /// table.
        /// </summary>
        public DataTable Get_PorterData_Details(string Porter_Type, string NameOfStation, string UserName, string BRCD)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_PorterData '" + SqlValue(Porter_Type) + "','" + SqlValue(NameOfStation) + "','" + SqlValue(UserName) + "','" + SqlValue(BRCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        /// <summary>
        /// The second argument is the fixed literal '1'. Search text, type and branch fill the
        /// other slots.
        /// </summary>
        public List<JalleRel.Models.lannedor_CUSTHDR> GetCustomerUserList_BranchWise_FromSearch(string Serach, string Type, string BRCD)
        {
            string SQLQuery = "exec USP_GetEmployeeUserDriverVehicleList_New_Portal_BranchWise '" + SqlValue(Serach) + "','1','" + SqlValue(Type) + "','" + SqlValue(BRCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<JalleRel.Models.lannedor_CUSTHDR> obj = TorbeTra.Classes.DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_CUSTHDR>(dt);
            return obj;
        }

        /// <summary>
        /// Also sends the fixed '1' second, then type, branch and subtype.
        /// </summary>
        public List<JalleRel.Models.lannedor_CUSTHDR> Get_CustomerList_TypeWise(string Serach, string Type, string BRCD, string SubType)
        {
            string SQLQuery = "exec USP_CustomerList_TypeWise '" + SqlValue(Serach) + "','1','" + SqlValue(Type) + "','" + SqlValue(BRCD) + "','" + SqlValue(SubType) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<JalleRel.Models.lannedor_CUSTHDR> obj = TorbeTra.Classes.DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_CUSTHDR>(dt);
            return obj;
        }

        /// <summary>
        /// The ints Type, Month, Year and id are quoted, so Month 4 is sent as '4'. When EMPCode is
        /// left at its default of null, SqlValue returns null and the concatenation sends the empty
        /// literal ''.
        /// </summary>
        public DataTable GetIs_Office_Exepance_Available(int Type, int Month, int Year, string BRCD, string Name, string ExpenseType, int id, string EMPCode = null)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Is_Office_Exepance_Available '" + Type + "','" + Month + "','" + Year + "','" + SqlValue(BRCD) + "','" + SqlValue(Name) + "','" + SqlValue(ExpenseType) + "','" + id + "','" + SqlValue(EMPCode) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;

        }

        /// <summary>
        /// Like Porter_Master_Expense, this sends the user before the base location. It is recorded
        /// under the procedure name.
        /// </summary>
        public DataTable InsertElectricEquipmentsGadgets(string XML1, string BaseUserName, string BaseLocationCode)
        {
            string S = "exec Usp_OBLELIN_Electric_Equipments_Gadgets '" + SqlValue(XML1) + "','" + SqlValue(BaseUserName) + "','" + SqlValue(BaseLocationCode) + "' ";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Usp_OBLELIN_Electric_Equipments_Gadgets", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }

        /// <summary>
        /// Plain SELECT filtered on BRCD, returning every column of the gadgets table.
        /// </summary>
        public DataTable GetElctricID(string BRCD)
        {
            string SQLQuery = "select * from OBLELIN_Electric_Equipments_Gadgets WHERE BRCD='" + SqlValue(BRCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        public void DoWork()
        {
        }

        /// <summary>
        /// Sends branch, quoted int charge id and user, then returns the limit table unmapped.
        /// </summary>
        public DataTable GetCharge_Max_Limit(string BRCD, int ChargeID, string UserName)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_Charge_MaxLimit '" + SqlValue(BRCD) + "','" + ChargeID + "','" + SqlValue(UserName) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        /// <summary>
        /// Returns the scalar result as text. Convert.ToString gives an empty string for a null or
        /// database null result. Any exception is caught and also turned into an empty string, so
        /// callers cannot tell a failed call from an empty name.
        /// </summary>
        public string Get_BranchAccounting_Report_Name(string Name, string Location, string Type)
        {
            string SQLQuery = "exec Usp_BranchAccounting_ViewPrint '" + SqlValue(Name) + "','" + SqlValue(Location) + "','" + SqlValue(Type) + "'";
            string Filename;
            try
            {
                Filename = Convert.ToString(GF.ExecuteScalerQuery(SQLQuery));
            }
            catch (Exception ex)
            {
                Filename = "";
            }

            return Filename;
        }

        /// <summary>
        /// Sends search text, location, user and quoted int type, and maps the rows onto the fleet
        /// driver master model.
        /// </summary>
        public List<JalleRel.Models.LANNEDOR_FLEET_DRIVERMST> Get_Driver_BranchWise(string Serach, string Location, string UserName, int Type)
        {
            string SQLQuery = "exec USP_Get_BranchWise_Active_Driver_List '" + SqlValue(Serach) + "','" + SqlValue(Location) + "','" + SqlValue(UserName) + "','" + Type + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<JalleRel.Models.LANNEDOR_FLEET_DRIVERMST> obj = TorbeTra.Classes.DataRowToObject.CreateListFromTable<JalleRel.Models.LANNEDOR_FLEET_DRIVERMST>(dt);
            return obj;
        }

        /// <summary>
        /// Sends number, location, user and quoted int type, then returns the raw bank details
        /// table.
        /// </summary>
        public DataTable Get_Bank_Details(string No, string Location, string UserName, int Type)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_BankDetails '" + SqlValue(No) + "','" + SqlValue(Location) + "','" + SqlValue(UserName) + "','" + Type + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        /// <summary>
        /// Sends only the vendor number and returns the raw bank details table.
        /// </summary>
        public DataTable Get_Vendor_Details(string No)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_Vendor_BankDetails '" + SqlValue(No) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        /// <summary>
        /// Sends location, user and year text, then five int flags, each quoted. For example,
        /// IsEdit 1 is sent as '1'.
        /// </summary>
        public List<JalleRel.Models.Lannedor_Master_General> Get_Month(string Location, string UserName, string year, int IsPastYear, int IsFutureYear, int IsPastYear_Month, int IsFutureYear_Month, int IsEdit)
        {
            string SQLQuery = "exec USP_GetMonth '" + SqlValue(Location) + "','" + SqlValue(UserName) + "','" + SqlValue(year) + "','" + IsPastYear + "','" + IsFutureYear + "','" + IsPastYear_Month + "','" + IsFutureYear_Month + "','" + IsEdit + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<JalleRel.Models.Lannedor_Master_General> lstMonth = TorbeTra.Classes.DataRowToObject.CreateListFromTable<JalleRel.Models.Lannedor_Master_General>(dt);
            return lstMonth;
        }

        /// <summary>
        /// Sends the bill number and returns the raw status table.
        /// </summary>
        public DataTable GetBill_Detailes(string No)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_Get_BillStatusDetails '" + SqlValue(No) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;

        }

        /// <summary>
        /// The int expense type is quoted first, followed by branch and the two text dates.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Expance> BRStatusSummary(int ExpenseType, string BRCD, string FromDate, string ToDate)
        {
            string SQLQuery = "exec USP_BR_Summary_Branch '" + ExpenseType + "','" + SqlValue(BRCD) + "','" + SqlValue(FromDate) + "','" + SqlValue(ToDate) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Expance> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Expance>(dt);
            return lst;
        }

        /// <summary>
        /// The fifth argument sent is always the literal '0'. Branch, the two dates and the
        /// financial year fill the first four slots.
        /// </summary>
        public DataTable BRStatusSummaryCashOnToday(string BRCD, string FromDate, string ToDate,string basefinyear,decimal NetAmt)
        {
            string SQLQuery = "exec LANNEDOR_DR_VR_Trn_Halt '" + SqlValue(BRCD) + "','" + SqlValue(FromDate) + "','" + SqlValue(ToDate)+ "','" + SqlValue(basefinyear) + "','"+0+"'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        /// <summary>
        /// Sends expense type text, branch and the quoted int DllType, and maps the rows onto the
        /// branch expense model.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Expance> GetStaffList(string ExpenseType, string Branch,int DllType)
        {
            string SQLQuery = "exec USP_Get_Staff_Vendor_List '" + SqlValue(ExpenseType) + "','" + SqlValue(Branch)+"','"+DllType+"'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Expance> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Expance>(dt);
            return lst;
        }


        /// <summary>
        /// Sends the branch code only and maps the dashboard rows onto the branch expense model.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Expance> GET_BR_Dashbord_Report_Approval(string BRCD)
        {
            string SQLQuery = "";
            SQLQuery = "exec USP_BR_Dashbord_Report_Approval '" + SqlValue(BRCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Expance> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Expance>(dt);
            return lst;
        }

        /// <summary>
        /// Sends the search term as the only argument and maps the rows onto the location model.
        /// </summary>
        public List<JalleRel.Models.lannedor_location> GetAllLocations(string searchTerm)
        {
            string SQLQuery = "exec USP_Get_Location'" + SqlValue(searchTerm) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<JalleRel.Models.lannedor_location> obj = TorbeTra.Classes.DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_location>(dt);
            return obj;
        }

        /// <summary>
        /// Takes no arguments and maps the expense types onto the accounting master model.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Accounting_Master> GetAllExpense()
        {
            string SQLQuery = "exec USP_GETEXPENSETYPE";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Accounting_Master> obj = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Accounting_Master>(dt);
            return obj;
        }

        /// <summary>
        /// Sends the search term only and reuses the accounting master model for status rows.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Accounting_Master> GetAllBRStatus(string searchTerm)
        {
            string SQLQuery = "exec USP_GETBR_Status'" + SqlValue(searchTerm) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Accounting_Master> obj = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Accounting_Master>(dt);
            return obj;
        }

        /// <summary>
        /// Sends the search term only and maps the rows onto the route model.
        /// </summary>
        public List<JalleRel.Models.lannedor_rutmas> GetAllRoute(string searchTerm)
        {
            string SQLQuery = "exec USP_Route'" + SqlValue(searchTerm) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<JalleRel.Models.lannedor_rutmas> obj = TorbeTra.Classes.DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_rutmas>(dt);
            return obj;
        }

        /// <summary>
        /// Sends the search term to the fixed expense procedure and maps the rows onto the
        /// accounting master model.
        /// </summary>
        public List<TorbeTra.Models.OBLELIN_Branch_Accounting_Master> GetSubHeadExpense(string searchTerm)
        {
            string SQLQuery = "exec USP_GetFixedExpense'" + SqlValue(searchTerm) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<TorbeTra.Models.OBLELIN_Branch_Accounting_Master> obj = TorbeTra.Classes.DataRowToObject.CreateListFromTable<TorbeTra.Models.OBLELIN_Branch_Accounting_Master>(dt);
            return obj;
        }

        /// <summary>
        /// Takes no arguments and returns the raw driver incentive table.
        /// </summary>
        public DataTable GetDriverIncentiveTSP_Expense()
        {
            string SQLQuery = "exec USP_GET_DriverIncentiveTSP";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        /// <summary>
        /// Sends XML, branch and user, and executes at once without calling SaveRequestServices
        /// first.
        /// </summary>
        public DataTable AddEDITDriverIncentiveTSP_Expense(string InnerXml, string BRCD, string BaseUserName)
        {
            string SQLQuery = "EXEC USP_AddEDITDriverIncentiveTSP_Expense'" + SqlValue(InnerXml) + "','" + SqlValue(BRCD) + "','" + SqlValue(BaseUserName) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }

        public List<JalleRel.Models.OBLELIN_Rent_Expense_Master> GetRentExpenseDetails(string BRCD)
        {
            string SQLQuery = "exec GetRent_Expense_Details '" + SqlValue(BRCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<JalleRel.Models.OBLELIN_Rent_Expense_Master> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<JalleRel.Models.OBLELIN_Rent_Expense_Master>(dt);
            return lst;
        }

        /// <summary>
        /// Sends XML, entry or edit flag, financial year, base location and user, recorded under
        /// the label InserCREM. It reads a DataSet and returns only its first table, so a procedure
        /// that returns no result set makes Tables[0] throw.
        /// </summary>
        public DataTable InserRentExpenseDetailsMaster(string XML,string Entry_EditFlag, string Finyear, string BaseLocationCode, string BaseUserName)
        {
            string S = "exec Usp_InsertCodeForRentExpenseDetails'" + SqlValue(XML) + "','"+ SqlValue(Entry_EditFlag) + "','" + SqlValue(Finyear) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(BaseUserName) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "InserCREM", "", "");
            DataSet ds = GF.GetDataSetFromSP(S);
            return ds.Tables[0];

        }
        /// <summary>
        /// The second argument is always the empty literal ''. Only the branch code comes from the
        /// caller.
        /// </summary>
        public List<JalleRel.Models.OBLELIN_Rent_Expense_Master> GetRentExpenseVendor(string BRCD)
        {
            string SQLQuery = "exec USP_GetRent_Expense_Vendor '" + SqlValue(BRCD) + "',''";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<JalleRel.Models.OBLELIN_Rent_Expense_Master> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<JalleRel.Models.OBLELIN_Rent_Expense_Master>(dt);
            return lst;
        }
        /// <summary>
        /// Rent entry with a single master details XML, then base location, user and financial
        /// year.
        /// </summary>
        public DataTable Insert_Rent_Expence(string MstDetails, string BaseLocationCode, string UserName, string FinYear)
        {
            string S = "exec Usp_Insert_Rent_Expence '" + SqlValue(MstDetails) + "','" + SqlValue(BaseLocationCode) + "','" + SqlValue(UserName) + "','" + SqlValue(FinYear) + "'";
            int OK = GF.SaveRequestServices(S.Replace("'", "''"), "Rent_Expence_Submit", "", "");
            DataTable dt = GF.GetDataTableFromSP(S);
            return dt;
        }
        /// <summary>
        /// Sends from date, to date, vendor code and location. The overload below with three
        /// parameters leaves the vendor slot empty.
        /// </summary>
        public List<JalleRel.Models.OBLELIN_Rent_Expense_HDR> Get_Rent_List(string FromDate, string ToDate, string VendorCode, string Location)
        {
            string SQLQuery = "exec USP_RentList '" + SqlValue(FromDate) + "','" + SqlValue(ToDate) + "','" + SqlValue(VendorCode) + "','" + SqlValue(Location) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<JalleRel.Models.OBLELIN_Rent_Expense_HDR> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<JalleRel.Models.OBLELIN_Rent_Expense_HDR>(dt);
            return lst;
        }
        /// <summary>
        /// The procedure name is bracketed. It sends the master XML, detail XML, location,
        /// financial year and employee id, recorded as Insert_BillEntry_RENT_Bill.
        /// </summary>
        public DataTable Insert_Rent_BillEntry_Data(string Xml_PAY_Mst, string Xml_PAY_Det, string Location, string FinYear, string CurrentEmployeeID)
        {
            string QueryX = "";
            QueryX = "EXEC [Usp_RENT_BillEntry] '" + SqlValue(Xml_PAY_Mst) + "','" + SqlValue(Xml_PAY_Det) + "','" + SqlValue(Location) + "','" + SqlValue(FinYear) + "','" + SqlValue(CurrentEmployeeID) + "'";
            int i = GF.SaveRequestServices(QueryX.Replace("'", "''"), "Insert_BillEntry_RENT_Bill", "", "");
            DataTable dt = GF.GetDataTableFromSP(QueryX);
            return dt;
        }
        /// <summary>
        /// Maps the bill listing for the two text dates straight onto the BillList view model,
        /// without keeping the table.
        /// </summary>
        public List<JalleRel.ViewModels.BillList> RentBillEntryList(string Fromdate, string Todate)
        {
            string QueryX = "EXEC usp_RENT_Bill_Listing '" + SqlValue(Fromdate) + "','" + SqlValue(Todate) + "'";
            return TorbeTra.Classes.DataRowToObject.CreateListFromTable<JalleRel.ViewModels.BillList>(GF.GetDataTableFromSP(QueryX));

        }
        /// <summary>
        /// Sends vendor code and financial year, then returns the raw outstanding table.
        /// </summary>
        public DataTable GetVendorOutStanding(string VendorCode, string FinYear)
        {
            string SQLQuery = "EXEC USP_GetVendorOutStanding '" + SqlValue(VendorCode) + "','" + SqlValue(FinYear) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            return dt;
        }
        public DataTable Insert_RentBillEntry_Payment_Data(string Xml_PAY_MST, string Xml_PAY_Det, string EntryType, string BaseLocationCode, string BaseUserName, string BaseFinYear)
        {
            // The order in the query differs from the parameters. Base location comes first, then
            // the detail XML before the master XML, then financial year and user.
            string QueryX = "EXEC Usp_RENTBillEntry_PaymentGST'"+SqlValue(BaseLocationCode)+"','"+ SqlValue(Xml_PAY_Det) + "','"+SqlValue(Xml_PAY_MST)+"','"+SqlValue(BaseFinYear)+"','"+SqlValue(BaseUserName)+"'";
            int i = GF.SaveRequestServices(QueryX.Replace("'", "''"), "Insert_RentBillEntry_Payment_Data", "", "");
            DataTable dt = GF.GetDataTableFromSP(QueryX);
            return dt;
        }
        public List<JalleRel.Models.OBLELIN_Rent_Expense_HDR> Get_Rent_List(string FromDate, string ToDate, string BaseLocationCode)
        {
            // No vendor filter: the vendor slot is empty and the location goes in the fourth slot.
            string SQLQuery = "exec USP_RentList '" + SqlValue(FromDate) + "','" + SqlValue(ToDate) + "','','" + SqlValue(BaseLocationCode) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<JalleRel.Models.OBLELIN_Rent_Expense_HDR> lst = TorbeTra.Classes.DataRowToObject.CreateListFromTable<JalleRel.Models.OBLELIN_Rent_Expense_HDR>(dt);
            return lst;
        }

        /// <summary>
        /// Sends the branch code only and maps the rows onto the vendor header model.
        /// </summary>
        public List<JalleRel.Models.lannedor_VENDOR_HDR> GetVendorBranchWise(string BRCD)
        {
            string SQLQuery = "exec USP_Get_Vendor_Branch_Wise '" + SqlValue(BRCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(SQLQuery);
            List<JalleRel.Models.lannedor_VENDOR_HDR> obj = TorbeTra.Classes.DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_VENDOR_HDR>(dt);
            return obj;
        }
    }
}
