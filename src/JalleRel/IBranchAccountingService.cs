/*
 * Declares the WCF service contract for branch accounting, covering account and expense masters,
 * expense entry, approval and rejection, advances, rent bills and lookup lists. Every member is an
 * operation that a client calls over the service channel. Write operations mostly take one or two
 * XML strings plus location, user and financial-year codes and return an untyped DataTable.
 * Lookups return typed lists of model classes. Many expense kinds share one set of signatures: an
 * insert taking XML1 and XML2, an approval that adds BillNo and an int expense type, and a reject
 * keyed by branch, user, bill number and type. The interface itself holds no state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

namespace JalleRel
{
    /// <summary>
    /// Marks the interface as a WCF contract. Method names become operation names, and parameter
    /// names become message element names on the wire, so renaming either breaks clients built
    /// against the existing contract.
    /// </summary>
    [ServiceContract]
    public interface IBranchAccountingService
    {
        /// <summary>
        /// Typed list results rely on the TorbeTra.Models classes being serializable by WCF. A
        /// member the serializer cannot handle makes this operation fail at call time rather than
        /// at build time.
        /// </summary>
        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Accounting_Master> GetBRCDAccList(string UserName, string BRCD);

        /// <summary>
        /// Takes two XML payloads, XML and XML_BRCD, and the contract fixes no schema for either.
        /// The client and the implementation must agree on the element layout. The result is a
        /// DataTable, so callers read it by column name.
        /// </summary>
        [OperationContract]
        DataTable InserBRCDAcc(string XML, string BaseLocationCode, string UserName, string XML_BRCD);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Accounting_Master> GetBRCD_Acc_Master_List(string UserName, string BRCD);

        /// <summary>
        /// FromDate and ToDate cross the contract as strings, so their text format is a convention
        /// shared by client and implementation. Most date-ranged operations here follow this form.
        /// </summary>
        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Expance> Get_BR_ViewPrint_List(string Type, string Bill, string FromDate, string ToDate);

        /// <summary>
        /// Returns a DataTable keyed only by the branch code. Check_OfficeGodown further down takes
        /// the same single BRCD argument.
        /// </summary>
        [OperationContract]
        DataTable GetOfficeGodown(string BRCD);

        /// <summary>
        /// ID is the only numeric key in this call. Location and BaseLocationCode are separate
        /// string parameters, and both must be supplied.
        /// </summary>
        [OperationContract]
        DataTable InserCEOGD(string XML, int ID, string BaseLocationCode, string UserName, string Location);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Electricity_Expenses_DET> Get_ElectriCity_Detail(string BRCD, string UserName, string Adress);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Elect_Office_Godown_Details> Get_ElectriCity_Address(string BRCD, string UserName, string BaseLocation, string Category);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Elect_Office_Godown_Details> Get_landLoardDeatails(string BRCD, string Category);

        /// <summary>
        /// Opens the electricity expense set. This insert is paired with
        /// Insert_Electricity_Expence_Approval, which repeats XML1, XML2, location, user and year
        /// and adds BillNo and EXpenceType. It is also paired with USP_Elec_Expance_Branch_Reject.
        /// </summary>
        [OperationContract]
        DataTable Insert_Electricity_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear);

        /// <summary>
        /// EXpenceType is an int here, while list operations such as GetBrancAcct_Aprroval_List
        /// take ExpenceType as a string. Callers convert between the two forms themselves.
        /// </summary>
        [OperationContract]
        DataTable Insert_Electricity_Expence_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType);

        /// <summary>
        /// The argument order differs from the insert and approval calls. Brcd and UserName come
        /// first, then BillNo and the int type, and a single XML comes last.
        /// </summary>
        [OperationContract]
        DataTable USP_Elec_Expance_Branch_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML);

        [OperationContract]
        DataTable Insert_Conveyance_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear);

        [OperationContract]
        DataTable Insert_Conveyance_Expence_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType);

        [OperationContract]
        DataTable USP_Conveyance_Expance_Branch_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML);

        /// <summary>
        /// Type and OppNonOpp_Type are both plain strings, so the contract does not restrict their
        /// values. The result comes back as a DataTable.
        /// </summary>
        [OperationContract]
        DataTable CheckDocumentNoStatusDetails(string DocumentNo, string Type, string OppNonOpp_Type, string BaseLocationCode, string BaseUserName);

        /// <summary>
        /// Returns a plain string rather than a table, so the whole validation outcome is carried
        /// in that text. Month is a string here but an int in GetConveyanceAprroval_List.
        /// </summary>
        [OperationContract]
        string MonthlyPassValidation(string EmpCode, string Month);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Expance> GetStaffListFor_Conveyance(string Branch, string SubmitType);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Expance> GetMonth_For_Conveyance(string Branch, string SubmitType);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR> GetConveyanceAprroval_List(string Location, string Staff, int Month, string SubmitType);

        /// <summary>
        /// Returns a DataSet, so one call can hand back several tables. The client must read them
        /// in the order the implementation fills them.
        /// </summary>
        [OperationContract]
        DataSet GetBrancAcct_Aprroval_Reject_Conveyance(string No, int Bill_Status_ID);

        [OperationContract]
        List<JalleRel.Models.OBLELIN_Conveyance_Expance_Master> Get_Conveyance_Expances(string BRCD, string UserName);

        [OperationContract]
        DataTable Insert_Conveyance_Master(string XML, string BaseLocationCode, string UserName);

        [OperationContract]
        DataTable Travelling_Expenses_Open(string XML1, string BaseLocationCode, string UserName, string FinYear);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Travelling_Tour_HDR> GetTravelling_Expense_Advance_BillList(string BillNo);

        /// <summary>
        /// Unlike most operations here, FromDate and ToDate are DateTime values. WCF therefore
        /// serializes them in its own date format instead of leaving the text format to the caller.
        /// </summary>
        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Travelling_Tour_HDR> Get_Travelling_Tour_Advance_Details(string BRCD, string BillNo, DateTime FromDate, DateTime ToDate, string Staff);

        /// <summary>
        /// The financial year arrives both as FIN_YEAR and as YearValFirst, next to CompanyCode,
        /// Type and DocumentNo. All eight string arguments are required by the signature.
        /// </summary>
        [OperationContract]
        DataTable BR_Advance(string BRCD, string FIN_YEAR, string XML, string CompanyCode, string YearValFirst, string Type, string DocumentNo, string UserName);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_BR_Advance_Entry> Get_BR_AdvanceList(string DocumentNo, string ExpanceType, string BRCD, string UserName);

        /// <summary>
        /// Takes XML1 and XML2 like the expense inserts. Travelling_Expenses_Open above takes only
        /// XML1.
        /// </summary>
        [OperationContract]
        DataTable Travelling_Expenses_Close(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR> Get_Travelling_Expenses_Close_List(string BillNo, string FromDate, string ToDate, string Branch, string Staff);

        [OperationContract]
        DataTable Travelling_Tour_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear);

        [OperationContract]
        DataTable Travelling_Tour_Expence_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType);

        [OperationContract]
        DataTable Travelling_Tour_Expence_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML);

        /// <summary>
        /// Returns a string instead of a DataTable and takes three XML payloads, including
        /// Advance_XML. It has no separate location, user or year arguments.
        /// </summary>
        [OperationContract]
        string TravellingTour_Exp_payments(string Xml_Acccode_Details, string Xml_Other_Details, string Advance_XML);

        [OperationContract]
        DataTable Insert_DriverIncentiveTSP_Unloading_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear);

        [OperationContract]
        DataTable Insert_DriverIncentiveTSP_Branch_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType);

        /// <summary>
        /// This reject takes the full approval argument list: XML1, XML2, location, user, year,
        /// BillNo and EXpenceType. USP_DriverIncentiveTSP_Branch_Reject below keeps the shorter
        /// reject shape used elsewhere.
        /// </summary>
        [OperationContract]
        DataTable Insert_DriverIncentiveTSP_Branch_Reject(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType);

        [OperationContract]
        DataTable Insert_DriverIncentiveTSP_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType);

        [OperationContract]
        DataTable USP_DriverIncentiveTSP_Branch_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML);

        [OperationContract]
        DataTable InsertPortelExpence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear);

        [OperationContract]
        DataTable Insert_PortelExpence_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType);

        [OperationContract]
        DataTable USP_PortelExpence_Branch_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Expance> GetStaffListFor_Porter(string Branch, string SubmitType);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Expance> GetMonth_For_Porter(string Branch, string SubmitType);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR> GetPorterAprroval_List(string Location, string Staff, int Month, string SubmitType);

        [OperationContract]
        DataSet GetBrancAcct_Aprroval_Reject_Porter(string No, int Bill_Status_ID);

        [OperationContract]
        DataTable Insert_Office_Fixed_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear);

        [OperationContract]
        DataTable Insert_Office_Fixed_Expenses_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType);

        [OperationContract]
        DataTable Office_Fixed_Expenses_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Tea_Expense_Master> GetBranchWiseUser(string BRCD);

        /// <summary>
        /// Amount is a decimal, so it crosses the wire without binary floating-point rounding. XML,
        /// XML_BRCD and XML_Mapped are three independent payloads.
        /// </summary>
        [OperationContract]
        DataTable InsertTeaExpenseBranchUserWise(string XML, string BaseLocationCode, string UserName, string XML_BRCD, string XML_Mapped,decimal Amount);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Tea_Expense_Master> GetBranchWiseUserEdit(string BRCD);

        [OperationContract]
        DataTable Insert_Office_Other_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear);

        [OperationContract]
        DataTable Insert_Office_Other_Expenses_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType);

        [OperationContract]
        DataTable Office_Other_Expenses_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML);

        [OperationContract]
        DataTable Insert_Food_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear);

        [OperationContract]
        DataTable Insert_Food_Expenses_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType);

        [OperationContract]
        DataTable Food_Expenses_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML);

        [OperationContract]
        DataTable Insert_Detension_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear);

        [OperationContract]
        DataTable Insert_Detension_Expenses_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType);

        [OperationContract]
        DataTable Detension_Expenses_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML);

        /// <summary>
        /// For_The_Month_Of is a free string, so the month's text format is fixed only by agreement
        /// with the implementation.
        /// </summary>
        [OperationContract]
        DataTable Check_Vehicle_StatusDetails(string DocumentNo, string For_The_Month_Of);

        [OperationContract]
        DataTable Insert_MarketVehicleCharges_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear);

        [OperationContract]
        DataTable Insert_MarketVehicleCharges_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType);

        [OperationContract]
        DataTable Insert_MarketVehicleCharges_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Tripsheet_Disputed_Amount_DET> GetPARTICULAR_TripsheetDisputedAmountDetail();

        [OperationContract]
        List<JalleRel.Models.LANNEDOR_FLEET_DRIVERMST> GetDriverList(string Prefix);

        [OperationContract]
        DataTable Insert_TripsheetDisputedAmount(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear);

        [OperationContract]
        DataTable Insert_TripsheetDisputedAmount_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType);

        [OperationContract]
        DataTable Tripsheet_Disputed_Amount_Expenses_Reject(string Brcd, string UserName, string BillNo, int ExpenceType, string XML);

        [OperationContract]
        DataTable Check_Tripsheet_No_StatusDetails(string DocumentNo, string BaseLocationCode, string BaseUserName);

        [OperationContract]
        DataTable Insert_HandlingLoading_Unloading_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear);

        [OperationContract]
        DataTable Insert_OfficerExpenses_Expence(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear);

        /// <summary>
        /// Shares the (int Type, string NO, string BRCD) shape with
        /// GetBRCD_MarketVehicleCharges_Detail, GetBRCD_ACCT_HDR_Detail and
        /// GetBRCD_DriverIncentiveTSP_Detail. Each returns a different detail model list.
        /// </summary>
        [OperationContract]
        List<TorbeTra.Models.OBLELIN_HandlingLoading_Unloading_Expence_DET> GetBRCD_HandlingLoading_Detail(int Type, string NO, string BRCD);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_MarketVehicleCharges_Expence_DET> GetBRCD_MarketVehicleCharges_Detail(int Type, string NO, string BRCD);

        [OperationContract]
        DataTable Insert_HandlingLoading_Unloading_Expenses_Approval(string XML1, string XML2, string BaseLocationCode, string UserName, string FinYear, string BillNo, int EXpenceType);

        [OperationContract]
        DataTable GetCHEAKPorterExpense(string BRCD);

        /// <summary>
        /// Returns a string. IDS is a single string argument, so more than one identifier has to be
        /// packed into it in a format the implementation expects. Type selects among behaviours by
        /// an int.
        /// </summary>
        [OperationContract]
        string Insert_Branch_Voucher_Details(string Xml_Acccode_Details, string Xml_Other_Details, string IDS,int Type);

        [OperationContract]
        DataTable Get_BranchAccounting_Title(string BRCD, string UserName, int ExpanceType, string Type, string FinYear);

        /// <summary>
        /// IS_Emp, IS_Vend and IS_Driver are ints rather than bools, so the contract accepts any
        /// integer for them. Other_Type is a free string.
        /// </summary>
        [OperationContract]
        DataTable Get_ISBank_Details_Available(string BRCD, string UserName, int ExpanceType, string Empcode, int IS_Emp, int IS_Vend, int IS_Driver, string Other_Type);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR> GetBRCDPortelExp(string NO, string BRCD);

        [OperationContract]
        DataTable Check_ValidNo(int Type, string NO, string Location);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryDET> GetBRCD_ACCT_HDR_Detail(int Type, string NO, string BRCD);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_DriverIncentiveTSP_Expense_DET> GetBRCD_DriverIncentiveTSP_Detail(int Type, string NO, string BRCD);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR> GetBrancAcct_Aprroval_List(string FromDate, string ToDate, string UserName, string ExpenceType, string Brcd, string BaseLocationCode);

        /// <summary>
        /// GetBrancAcct_Aprroval_Reject, GetBrancAcct and GetBrancAcct_Aprroval all take No, Brcd
        /// and UserName and return a DataSet. The first two also take an int expense type.
        /// </summary>
        [OperationContract]
        DataSet GetBrancAcct_Aprroval_Reject(string No, string Brcd, string UserName, int ExpenseType);

        /// <summary>
        /// Carries no XML payload, unlike the per-expense reject operations, so only the bill
        /// number, branch, user and type reach the service.
        /// </summary>
        [OperationContract]
        DataTable USP_Branch_Reject(string No, string Brcd, string UserName, int ExpenceType);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Accounting_Master> GetBRCDAcc_FormBill(string BillNo, int Type, string BRCD);

        [OperationContract]
        List<JalleRel.Models.lannedor_acctinfo> GetAccountCodeList_Expence_FromSearch();

        [OperationContract]
        DataSet GetBrancAcct(string No, string Brcd, string UserName, int ExpenceType);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Office_Expenses_Other_DET> GetBRCD_ACCT_OtherExp_Det_Detail(string BRCD, string UserName);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Office_Expenses_Fixed_DET> GetBRCD_ACCT_FixedExp_Det_Detail(string Location, string UserName);

        [OperationContract]
        DataTable Get_OfficeExpance_HDR_Details(string Location, string UserName, int ExpanceType);

        /// <summary>
        /// Takes Serach, Location, UserName and a string Type. Get_Driver_BranchWise has the same
        /// order but an int Type, so the two cannot share one client-side argument.
        /// </summary>
        [OperationContract]
        List<JalleRel.Models.lannedor_VENDOR_HDR> Get_Vendor_BranchWise(string Serach, string Location, string UserName, string Type);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR> Get_DriverIncetive_List(string FromDate, string ToDate, string UserName, string ExpenceType, string Brcd, string BaseLocationCode);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Expenses_EntryHDR> GetBrancAcct_AprrovalComplite_List(string ExpenceType, string Brcd, string FromDate, string ToDate, string BaseLocationCode);

        [OperationContract]
        DataSet GetBrancAcct_Aprroval(string No, string Brcd, string UserName);

        [OperationContract]
        DataTable Check_EqupmentGodown(string BRCD);

        [OperationContract]
        DataTable Check_OfficeGodown(string BRCD);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Master_Office_Other_Expenses> List_Other_Office_Expense(string Location, string UserName);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Master_Office_Fixed_Expenses> List_Fixed_Office_Expense(string Location, string UserName);

        [OperationContract]
        DataTable Insert_Office_Expense_Other(string XML, string BaseLocationCode, string UserName);

        [OperationContract]
        DataTable Insert_Office_Expense_Fixed(string XML, string BaseLocationCode, string UserName);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Porter_Expense> GetPorterExpenseMasterDetails(string BRCD);

        [OperationContract]
        DataTable GetPorterExpenseMasterList(string BRCD);

        /// <summary>
        /// BaseUserName comes before BaseLocationCode here, the reverse of most operations in this
        /// contract. InsertElectricEquipmentsGadgets uses the same reversed order.
        /// </summary>
        [OperationContract]
        DataTable Porter_Master_Expense(string XML1, string BaseUserName, string BaseLocationCode, string Location);

        [OperationContract]
        DataTable Get_PorterData_Details(string Porter_Type, string NameOfStation, string UserName, string BRCD);

        [OperationContract]
        List<JalleRel.Models.lannedor_CUSTHDR> GetCustomerUserList_BranchWise_FromSearch(string Serach, string Type, string BRCD);

        [OperationContract]
        List<JalleRel.Models.lannedor_CUSTHDR> Get_CustomerList_TypeWise(string Serach, string Type, string BRCD, string SubType);

        /// <summary>
        /// Month, Year and id are ints, while Name, ExpenseType and EMPCode are strings. A client
        /// must send all eight arguments even when it checks only one kind of expense.
        /// </summary>
        [OperationContract]
        DataTable GetIs_Office_Exepance_Available(int Type, int Month, int Year, string BRCD, string Name, string ExpenseType, int id, string EMPCode);

        [OperationContract]
        DataTable InsertElectricEquipmentsGadgets(string XML1, string BaseUserName, string BaseLocationCode);

        [OperationContract]
        DataTable GetElctricID(string BRCD);

        /// <summary>
        /// Uses the default request-reply pattern, so a client still waits for the service to reply
        /// even though the operation returns void and takes no arguments.
        /// </summary>
        [OperationContract]
        void DoWork();

        [OperationContract]
        DataTable GetCharge_Max_Limit(string BRCD, int ChargeID, string UserName);

        [OperationContract]
        string Get_BranchAccounting_Report_Name(string Name, string Location, string Type);

        [OperationContract]
        List<JalleRel.Models.LANNEDOR_FLEET_DRIVERMST> Get_Driver_BranchWise(string Serach, string Location, string UserName, int Type);

        [OperationContract]
        DataTable Get_Bank_Details(string No, string Location, string UserName, int Type);

        [OperationContract]
        DataTable Get_Vendor_Details(string No);

        /// <summary>
        /// Takes six int switches (IsPastYear, IsFutureYear, IsPastYear_Month, IsFutureYear_Month
        /// and IsEdit among them) next to a string year. The contract does not limit their values.
        /// </summary>
        [OperationContract]
        List<JalleRel.Models.Lannedor_Master_General> Get_Month(string Location, string UserName, string year, int IsPastYear, int IsFutureYear, int IsPastYear_Month, int IsFutureYear_Month, int IsEdit);

        [OperationContract]
        DataTable GetBill_Detailes(string No);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Expance> BRStatusSummary(int ExpenseType, string BRCD, string FromDate, string ToDate);

        /// <summary>
        /// NetAmt is a decimal and basefinyear a string. This overview call returns a DataTable,
        /// unlike BRStatusSummary above, which returns a typed list.
        /// </summary>
        [OperationContract]
        DataTable BRStatusSummaryCashOnToday(string BRCD, string FromDate, string ToDate,string basefinyear,decimal NetAmt);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Expance> GetStaffList(string ExpenseType, string Branch,int DllType);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Expance> GET_BR_Dashbord_Report_Approval(string BRCD);

        [OperationContract]
        List<JalleRel.Models.lannedor_location> GetAllLocations(string searchTerm);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Accounting_Master> GetAllExpense();

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Accounting_Master> GetAllBRStatus(string searchTerm);

        [OperationContract]
        List<JalleRel.Models.lannedor_rutmas> GetAllRoute(string searchTerm);

        [OperationContract]
        List<TorbeTra.Models.OBLELIN_Branch_Accounting_Master> GetSubHeadExpense(string searchTerm);

        [OperationContract]
        DataTable GetDriverIncentiveTSP_Expense();

        /// <summary>
        /// Takes the payload as InnerXml together with BRCD and BaseUserName, with no financial
        /// year.
        /// </summary>
        [OperationContract]
        DataTable AddEDITDriverIncentiveTSP_Expense(string InnerXml, string BRCD, string BaseUserName);

        [OperationContract]
        List<JalleRel.Models.OBLELIN_Rent_Expense_Master> GetRentExpenseDetails(string BRCD);

        /// <summary>
        /// Entry_EditFlag is a string, so the entry or edit mode travels as text alongside XML,
        /// Finyear, location and user.
        /// </summary>
        [OperationContract]
        DataTable InserRentExpenseDetailsMaster(string XML,string Entry_EditFlag, string Finyear, string BaseLocationCode, string BaseUserName);

        [OperationContract]
        List<JalleRel.Models.OBLELIN_Rent_Expense_Master> GetRentExpenseVendor(string BRCD);

        [OperationContract]
        DataTable Insert_Rent_Expence(string MstDetails, string BaseLocationCode, string UserName, string FinYear);

        /// <summary>
        /// Shares its method name with the overload below. A WCF contract cannot publish two
        /// operations with the same name, so that overload is exposed under a separate Name.
        /// </summary>
        [OperationContract]
        List<JalleRel.Models.OBLELIN_Rent_Expense_HDR> Get_Rent_List(string FromDate, string ToDate, string VendorCode, string Location);

        [OperationContract]
        DataTable Insert_Rent_BillEntry_Data(string Xml_PAY_Mst, string Xml_PAY_Det, string Location, string FinYear, string CurrentEmployeeID);

        /// <summary>
        /// The only operation returning a view-model type, JalleRel.ViewModels.BillList. That type
        /// must also be serializable for the call to succeed.
        /// </summary>
        [OperationContract]
        List<JalleRel.ViewModels.BillList> RentBillEntryList(string Fromdate, string Todate);

        [OperationContract]
        DataTable GetVendorOutStanding(string VendorCode, string FinYear);

        /// <summary>
        /// EntryType is passed as a string beside the two payment XML payloads and the base
        /// location, user and year.
        /// </summary>
        [OperationContract]
        DataTable Insert_RentBillEntry_Payment_Data(string Xml_PAY_MST, string Xml_PAY_Det, string EntryType, string BaseLocationCode, string BaseUserName, string BaseFinYear);

        /// <summary>
        /// Overload of Get_Rent_List without VendorCode and with BaseLocationCode in place of
        /// Location. Clients reach it as Get_Rent_ListByFromDate, not by the C# method name.
        /// </summary>
        [OperationContract(Name = "Get_Rent_ListByFromDate")]
        List<JalleRel.Models.OBLELIN_Rent_Expense_HDR> Get_Rent_List(string FromDate, string ToDate, string BaseLocationCode);

        [OperationContract]
        List<JalleRel.Models.lannedor_VENDOR_HDR> GetVendorBranchWise(string BRCD);
    }
}
