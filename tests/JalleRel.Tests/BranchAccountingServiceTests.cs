/*
 * Runs the branch accounting service end to end against a live backend. Each test makes its own
 * branch code with Service.Key, writes masters or expense bills through the ba proxy, and then
 * reads the results back through the list, detail and report calls. Writes are checked by Done,
 * which also returns the new bill number. Cycle maps each expense type to its entry, approval and
 * rejection calls so that one Theory can drive all twelve types. The tests only see the service's
 * answers, so each assertion also pins the order, count and totals the service returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;

namespace JalleRel.Tests
{
    public class BranchAccountingServiceTests
    {
        /// <summary>
        /// xUnit makes a new instance of the class for every test, so each test gets its own proxy.
        /// Every call in the file goes through it, except the in-process call in DayFirstAdvances.
        /// </summary>
        private readonly IBranchAccountingService ba = Service.Soap<IBranchAccountingService>("BranchAccountingService");

        /// <summary>
        /// Financial year in the form the write calls take. The voucher headers also spell it out
        /// literally, so changing it means changing those strings too.
        /// </summary>
        private const string FinYear = "2024_25";
        /// <summary>
        /// One header row shared by most entries. Its Month and Year fields drive the month filters
        /// and labels, and its employee code is the one the advance and staff lookups search for.
        /// </summary>
        private const string Header = "<DocumentElement><BillDate>2024-05-10</BillDate><Month>5</Month><Year>2024</Year><EmpCode>E1001</EmpCode><EmpName>RAVI SHARMA</EmpName></DocumentElement>";
        /// <summary>
        /// Two lines, 100 and 250.50, that add up to 350.50. That total, and "Courier" as the
        /// second particular, are asserted all over the file, so changing a row breaks those
        /// checks.
        /// </summary>
        private static readonly string Lines = List("<Particular>Auto to client</Particular><Amount>100</Amount>", "<Particular>Courier</Particular><Amount>250.50</Amount>");

        /// <summary>
        /// Wraps each row fragment in its own DocumentElement inside one ArrayOfDocumentElement, in
        /// argument order. With no rows it gives an open and close tag pair, not the self-closing
        /// form some calls are passed.
        /// </summary>
        private static string List(params string[] rows)
        {
            return "<ArrayOfDocumentElement>" + string.Concat(rows.Select(r => "<DocumentElement>" + r + "</DocumentElement>")) + "</ArrayOfDocumentElement>";
        }

        // Asserts a write's answer and gives the bill number it returns, if any.
        private static string Done(DataTable result)
        {
            // Indexing Rows[0] fails the test when the service returns an empty table, as well as
            // when the status is anything other than "Done".
            Assert.Equal("Done", result.Rows[0]["TranXaction"]);
            // Gives null when the answer has no BillNo column. Callers that feed the result into a
            // lookup or StartsWith must therefore use writes that return a bill number.
            return result.Columns.Contains("BillNo") ? (string)result.Rows[0]["BillNo"] : null;
        }

        // Entry, approval and rejection of the expense types whose whole cycle is shown.
        private Dictionary<int, Tuple<Func<string, string, DataTable>, Func<string, string, DataTable>, Func<string, string, DataTable>>> Cycle(string br)
        {
            // Keys are expense type numbers, and each approval and rejection also passes its own
            // key as the type argument. Item1 enters a bill from (header, lines), Item2 approves a
            // bill with its approved-amount rows, and Item3 rejects a bill with a remarks
            // document. Keys are looked up, not walked, so the order of insertion here does not
            // matter.
            var c = new Dictionary<int, Tuple<Func<string, string, DataTable>, Func<string, string, DataTable>, Func<string, string, DataTable>>>();
            // Approval passes an empty header and the "mgr" user, so only the bill number and the
            // line rows carry data.
            c[1] = Tuple.Create<Func<string, string, DataTable>, Func<string, string, DataTable>, Func<string, string, DataTable>>(
                (h, l) => ba.Insert_Electricity_Expence(h, l, br, "admin", FinYear), (b, l) => ba.Insert_Electricity_Expence_Approval("", l, br, "mgr", FinYear, b, 1), (b, x) => ba.USP_Elec_Expance_Branch_Reject(br, "mgr", b, 1, x));
            c[2] = Tuple.Create<Func<string, string, DataTable>, Func<string, string, DataTable>, Func<string, string, DataTable>>(
                (h, l) => ba.Insert_Conveyance_Expence(h, l, br, "admin", FinYear), (b, l) => ba.Insert_Conveyance_Expence_Approval("", l, br, "mgr", FinYear, b, 2), (b, x) => ba.USP_Conveyance_Expance_Branch_Reject(br, "mgr", b, 2, x));
            c[4] = Tuple.Create<Func<string, string, DataTable>, Func<string, string, DataTable>, Func<string, string, DataTable>>(
                (h, l) => ba.InsertPortelExpence(h, l, br, "admin", FinYear), (b, l) => ba.Insert_PortelExpence_Approval("", l, br, "mgr", FinYear, b, 4), (b, x) => ba.USP_PortelExpence_Branch_Reject(br, "mgr", b, 4, x));
            c[5] = Tuple.Create<Func<string, string, DataTable>, Func<string, string, DataTable>, Func<string, string, DataTable>>(
                (h, l) => ba.Insert_Office_Fixed_Expence(h, l, br, "admin", FinYear), (b, l) => ba.Insert_Office_Fixed_Expenses_Approval("", l, br, "mgr", FinYear, b, 5), (b, x) => ba.Office_Fixed_Expenses_Reject(br, "mgr", b, 5, x));
            c[6] = Tuple.Create<Func<string, string, DataTable>, Func<string, string, DataTable>, Func<string, string, DataTable>>(
                (h, l) => ba.Insert_Office_Other_Expence(h, l, br, "admin", FinYear), (b, l) => ba.Insert_Office_Other_Expenses_Approval("", l, br, "mgr", FinYear, b, 6), (b, x) => ba.Office_Other_Expenses_Reject(br, "mgr", b, 6, x));
            c[3] = Tuple.Create<Func<string, string, DataTable>, Func<string, string, DataTable>, Func<string, string, DataTable>>(
                (h, l) => ba.Travelling_Tour_Expence(h, l, br, "admin", FinYear), (b, l) => ba.Travelling_Tour_Expence_Approval("", l, br, "mgr", FinYear, b, 3), (b, x) => ba.Travelling_Tour_Expence_Reject(br, "mgr", b, 3, x));
            c[7] = Tuple.Create<Func<string, string, DataTable>, Func<string, string, DataTable>, Func<string, string, DataTable>>(
                (h, l) => ba.Insert_Food_Expence(h, l, br, "admin", FinYear), (b, l) => ba.Insert_Food_Expenses_Approval("", l, br, "mgr", FinYear, b, 7), (b, x) => ba.Food_Expenses_Reject(br, "mgr", b, 7, x));
            c[8] = Tuple.Create<Func<string, string, DataTable>, Func<string, string, DataTable>, Func<string, string, DataTable>>(
                (h, l) => ba.Insert_Detension_Expence(h, l, br, "admin", FinYear), (b, l) => ba.Insert_Detension_Expenses_Approval("", l, br, "mgr", FinYear, b, 8), (b, x) => ba.Detension_Expenses_Reject(br, "mgr", b, 8, x));
            c[9] = Tuple.Create<Func<string, string, DataTable>, Func<string, string, DataTable>, Func<string, string, DataTable>>(
                (h, l) => ba.Insert_MarketVehicleCharges_Expence(h, l, br, "admin", FinYear), (b, l) => ba.Insert_MarketVehicleCharges_Approval("", l, br, "mgr", FinYear, b, 9), (b, x) => ba.Insert_MarketVehicleCharges_Reject(br, "mgr", b, 9, x));
            c[10] = Tuple.Create<Func<string, string, DataTable>, Func<string, string, DataTable>, Func<string, string, DataTable>>(
                (h, l) => ba.Insert_TripsheetDisputedAmount(h, l, br, "admin", FinYear), (b, l) => ba.Insert_TripsheetDisputedAmount_Approval("", l, br, "mgr", FinYear, b, 10), (b, x) => ba.Tripsheet_Disputed_Amount_Expenses_Reject(br, "mgr", b, 10, x));
            // The type 11 rejection uses USP_Branch_Reject, which takes the bill first and no
            // remarks, so the lambda drops its remarks argument.
            c[11] = Tuple.Create<Func<string, string, DataTable>, Func<string, string, DataTable>, Func<string, string, DataTable>>(
                (h, l) => ba.Insert_HandlingLoading_Unloading_Expence(h, l, br, "admin", FinYear), (b, l) => ba.Insert_HandlingLoading_Unloading_Expenses_Approval("", l, br, "mgr", FinYear, b, 11), (b, x) => ba.USP_Branch_Reject(b, br, "mgr", 11));
            // driver incentive: the branch approves (the amounts), then the expense approval; the branch can no longer reject it
            c[12] = Tuple.Create<Func<string, string, DataTable>, Func<string, string, DataTable>, Func<string, string, DataTable>>(
                (h, l) => ba.Insert_DriverIncentiveTSP_Unloading_Expence(h, l, br, "admin", FinYear),
                (b, l) =>
                {
                    // The expense approval is tried first and must fail while the branch approval
                    // is still missing.
                    Assert.NotEqual("Done", ba.Insert_DriverIncentiveTSP_Approval("", "", br, "mgr", FinYear, b, 12).Rows[0]["TranXaction"]);
                    Done(ba.Insert_DriverIncentiveTSP_Branch_Approval("", l, br, "brmgr", FinYear, b, 12));
                    // Single only holds if the branch approval left exactly one incentive bill for
                    // this branch in the month.
                    Assert.Equal(b, ba.Get_DriverIncetive_List("2024-05-01", "2024-05-31", "mgr", "12", br, br).Single().BillNo);
                    // After the branch approval, a branch rejection must no longer be accepted.
                    Assert.NotEqual("Done", ba.Insert_DriverIncentiveTSP_Branch_Reject(Header, "", br, "brmgr", FinYear, b, 12).Rows[0]["TranXaction"]);
                    // The final approval passes an empty line list, so the amounts from the branch
                    // approval stand. Its answer goes back to the caller for the usual Done check.
                    return ba.Insert_DriverIncentiveTSP_Approval("", "<ArrayOfDocumentElement />", br, "mgr", FinYear, b, 12);
                },
                (b, x) => ba.USP_DriverIncentiveTSP_Branch_Reject(br, "mgr", b, 12, x));
            // A new dictionary per call, whose lambdas close over the given branch code.
            return c;
        }

        [Fact]
        public void BranchHeadsAreSavedForEveryBranchAndListed()
        {
            // Two fresh branches, so one save call can be shown to write the same heads to both.
            string a = Service.Key("BA"), b = Service.Key("BB");
            // One call carries the head rows and the branch list, so every head is saved for every
            // listed branch.
            Done(ba.InserBRCDAcc(List("<ExpenseType>1</ExpenseType><MaxLimit>5000</MaxLimit><Acccode>EXP001</Acccode>", "<ExpenseType>2</ExpenseType><MaxLimit>1500</MaxLimit><Acccode>EXP002</Acccode>"),
                "HQTR", "admin", List("<BRCD>" + a + "</BRCD>", "<BRCD>" + b + "</BRCD>")));
            var heads = ba.GetBRCD_Acc_Master_List("admin", b);
            // Names come from the service for types 1 and 2, in type order, so index 1 below is
            // the type 2 head.
            Assert.Equal(new[] { "Electricity", "Conveyance" }, heads.Select(h => h.ExpenseName));
            Assert.Equal(1500m, heads[1].MaxLimit);
            // Branch a, read through a different call, also holds the 1500 limit for type 2, which
            // shows the heads reached both branches.
            Assert.Equal(1500m, Convert.ToDecimal(ba.GetCharge_Max_Limit(a, 2, "admin").Rows[0]["MaxLimit"]));
            Assert.Equal(new[] { 1, 2 }, ba.GetBRCDAccList("admin", a).Select(h => h.ExpenseType));
        }

        [Fact]
        public void PremisesAndTheirEquipmentAreSavedAndListed()
        {
            string br = Service.Key("OG");
            // Two premises, and only the first has a landlord, so the landlord lookup by category
            // returns just the Office row.
            Done(ba.InserCEOGD(List("<Category>Office</Category><Address>12 MG Road</Address><MeterNo>M-100</MeterNo><LandLordName>R K Jain</LandLordName>",
                "<Category>Godown</Category><Address>Plot 7 Okhla</Address><MeterNo>M-200</MeterNo>"), 0, "HQTR", "admin", br));
            // Addresses come back in the order they were saved.
            Assert.Equal(new[] { "12 MG Road", "Plot 7 Okhla" }, ba.GetOfficeGodown(br).Rows.Cast<DataRow>().Select(r => r["Address"]));
            Assert.Equal("R K Jain", ba.Get_ElectriCity_Address(br, "admin", br, "Office").Single().LandLordName);
            Done(ba.InsertElectricEquipmentsGadgets(List("<Address>12 MG Road</Address><EquipmentName>Air Conditioner</EquipmentName><Quantity>2</Quantity><Wattage>1500</Wattage>"), "admin", br));
            // Single checks that one equipment row was stored for the branch.
            DataRow equipment = ba.GetElctricID(br).Rows.Cast<DataRow>().Single();
            Assert.Equal("Air Conditioner", equipment["EquipmentName"]);
            Assert.Equal(2, Convert.ToInt32(equipment["Quantity"]));
            // Two premises and one equipment row give counts of 2 and 1.
            Assert.Equal(new[] { 2, 1 }, new[] { ba.Check_OfficeGodown(br), ba.Check_EqupmentGodown(br) }.Select(t => Convert.ToInt32(t.Rows[0]["Cnt"])));
            Assert.Equal("M-100", ba.Get_landLoardDeatails(br, "Office").Single().MeterNo);
        }

        [Fact]
        public void EveryExpenseTypeEntryGivesABillWithItsLines()
        {
            string br = Service.Key("EX");
            // Types 13 to 15 have no approval cycle here, but they must still return a bill number
            // whose lines can be read back. Type 14 goes through BR_Advance with a different
            // parameter order.
            var entries = new Dictionary<int, Func<DataTable>>
            {
                [1] = () => ba.Insert_Electricity_Expence(Header, Lines, br, "admin", FinYear),
                [2] = () => ba.Insert_Conveyance_Expence(Header, Lines, br, "admin", FinYear),
                [3] = () => ba.Travelling_Tour_Expence(Header, Lines, br, "admin", FinYear),
                [4] = () => ba.InsertPortelExpence(Header, Lines, br, "admin", FinYear),
                [5] = () => ba.Insert_Office_Fixed_Expence(Header, Lines, br, "admin", FinYear),
                [6] = () => ba.Insert_Office_Other_Expence(Header, Lines, br, "admin", FinYear),
                [7] = () => ba.Insert_Food_Expence(Header, Lines, br, "admin", FinYear),
                [8] = () => ba.Insert_Detension_Expence(Header, Lines, br, "admin", FinYear),
                [9] = () => ba.Insert_MarketVehicleCharges_Expence(Header, Lines, br, "admin", FinYear),
                [10] = () => ba.Insert_TripsheetDisputedAmount(Header, Lines, br, "admin", FinYear),
                [11] = () => ba.Insert_HandlingLoading_Unloading_Expence(Header, Lines, br, "admin", FinYear),
                [12] = () => ba.Insert_DriverIncentiveTSP_Unloading_Expence(Header, Lines, br, "admin", FinYear),
                [13] = () => ba.Travelling_Expenses_Close(Header, Lines, br, "admin", FinYear),
                [14] = () => ba.BR_Advance(br, FinYear, Lines, "C001", "24", "BR", "", "admin"),
                [15] = () => ba.Insert_OfficerExpenses_Expence(Header, Lines, br, "admin", FinYear),
            };
            foreach (var entry in entries)
            {
                // The dictionary key is passed as the type, so each entry call must return a
                // BillNo column, or Done gives null and the lookup has nothing to find.
                var lines = ba.GetBRCD_ACCT_HDR_Detail(entry.Key, Done(entry.Value()), br);
                // Every type must store both lines with their amounts unchanged and in order.
                Assert.Equal(new[] { 100m, 250.50m }, lines.Select(l => l.Amount));
                Assert.Equal("Courier", lines[1].Particular);
            }
            // Opening a travel advance gives a bill number that starts with "BR/", then the branch
            // code and a slash.
            Assert.StartsWith("BR/" + br + "/", Done(ba.Travelling_Expenses_Open(Header, br, "admin", FinYear)));
        }

        /// <summary>
        /// Runs once for each expense type 1 to 12 that Cycle covers.
        /// </summary>
        [Theory, InlineData(1), InlineData(2), InlineData(3), InlineData(4), InlineData(5), InlineData(6), InlineData(7), InlineData(8), InlineData(9), InlineData(10), InlineData(11), InlineData(12)]
        public void ExpenseBillIsApprovedOrRejected(int type)
        {
            string br = Service.Key("CY");
            var ops = Cycle(br)[type];
            // Two identical bills are entered, so the approved and the rejected outcome can be
            // checked side by side in one branch.
            string approved = Done(ops.Item1(Header, Lines)), rejected = Done(ops.Item1(Header, Lines));
            Done(ops.Item2(approved, List("<SrNo>2</SrNo><ApprovedAmount>200</ApprovedAmount>")));
            Done(ops.Item3(rejected, "<DocumentElement><Remarks>No receipt</Remarks></DocumentElement>"));
            DataRow bill = ba.GetBill_Detailes(approved).Rows[0];
            Assert.Equal("Approved", bill["Bill_Status"]);
            Assert.Equal(300m, Convert.ToDecimal(bill["ApprovedAmount"]));
            Assert.Equal("Rejected", ba.GetBill_Detailes(rejected).Rows[0]["Bill_Status"]);
            // Single relies on the rejected bill being left out of the approval-complete list.
            Assert.Equal(approved, ba.GetBrancAcct_AprrovalComplite_List(type.ToString(), br, "2024-05-01", "2024-05-31", br).Single().BillNo);
        }

        [Fact]
        public void ApprovalQueueShowsPendingBillsWithTheirLines()
        {
            string br = Service.Key("AQ");
            string emp = Service.Key("E");
            // The conveyance bill gets a fresh employee code through Replace, so the staff lookup
            // and the monthly pass check below match only this bill.
            string conveyance = Done(ba.Insert_Conveyance_Expence(Header.Replace("E1001", emp), Lines, br, "admin", FinYear)), porter = Done(ba.InsertPortelExpence(Header, Lines, br, "admin", FinYear));
            DataSet queue = ba.GetBrancAcct_Aprroval("", br, "mgr");
            // Both pending bills are listed in the order they were entered.
            Assert.Equal(new object[] { conveyance, porter }, queue.Tables[0].Rows.Cast<DataRow>().Select(r => r["BillNo"]));
            // The second table holds the lines of every pending bill: 2 bills with 2 lines each
            // give 4.
            Assert.Equal(4, queue.Tables[1].Rows.Count);
            // The porter-only call returns just that bill's 2 lines.
            Assert.Equal(2, ba.GetBrancAcct_Aprroval_Reject(porter, br, "mgr", 4).Tables[1].Rows.Count);
            Assert.Equal("Courier", ba.GetBrancAcct_Aprroval_Reject_Conveyance(conveyance, 1).Tables[1].Rows[1]["Particular"]);
            Assert.Equal(emp, ba.GetStaffListFor_Conveyance(br, "").Single().Code);
            // The month label is built from the header's Month and Year fields.
            Assert.Equal("May 2024", ba.GetMonth_For_Porter(br, "").Single().Name);
            Assert.Equal("1", ba.MonthlyPassValidation(emp, "5"));
            // TotalCount counts the porter bill's 2 lines.
            Assert.Equal(2, ba.GetBRCDPortelExp(porter, br).Single().TotalCount);
            Assert.Equal("Pending For Approval", ba.Check_ValidNo(4, porter, br).Rows[0]["Bill_Status"]);
            Assert.Equal(1, Convert.ToInt32(ba.Get_ISBank_Details_Available(br, "admin", 2, "E1001", 1, 0, 0, "").Rows[0]["IsAvailable"]));
            Assert.Equal("HDFC0000001", ba.Get_Bank_Details(porter, br, "admin", 1).Rows[0]["IFSC_Code"]);
            Assert.Equal("BR_Porter_ViewPrint", ba.Get_BranchAccounting_Report_Name(porter, br, "4"));
            // Rejects the porter bill so the status-filtered lookups below can be checked.
            Done(ba.USP_Branch_Reject(porter, br, "mgr", 4));
            // With 1 the rejected bill no longer appears. With 3, the ID that the pickers test
            // expects for "Reject", it appears once.
            Assert.Empty(ba.GetBrancAcct_Aprroval_Reject_Porter(porter, 1).Tables[0].Rows);
            Assert.Single(ba.GetBrancAcct_Aprroval_Reject_Porter(porter, 3).Tables[0].Rows);
        }

        // The advances of 10-31 May 2024 that the service lists in-process under a day-first culture.
        private static string[] DayFirstAdvances(OperationService service, System.Data.SqlClient.SqlTransaction trn, string[] br)
        {
            // The thread culture is saved so the finally block can put it back, even when the call
            // throws.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // A day-first culture makes any culture-sensitive date handling inside the service
            // read day and month the other way round from the default culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            // Builds its own BranchAccountingService instead of using the ba proxy, so the service
            // code runs on this thread under the culture set above. The range starts on the
            // header's bill date, so it only returns the advance if the lower bound is inclusive.
            try { return new BranchAccountingService().Get_Travelling_Tour_Advance_Details(br[0], "", new DateTime(2024, 5, 10), new DateTime(2024, 5, 31), "E1001").Select(a => a.BillNo).ToArray(); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void TravellingTourIsPaidWithItsAdvance()
        {
            string br = Service.Key("TT");
            string advance = Done(ba.Travelling_Expenses_Open(Header, br, "admin", FinYear));
            // The advance is found by employee code within the month of the header's bill date.
            Assert.Equal(advance, ba.Get_Travelling_Tour_Advance_Details(br, "", new DateTime(2024, 5, 1), new DateTime(2024, 5, 31), "E1001").Single().BillNo);
            // The same advance must come back when the lookup runs in-process under the day-first
            // culture.
            Assert.Equal(new[] { advance }, Portal.Start().InTransaction(DayFirstAdvances, br));
            Assert.Equal("RAVI SHARMA", ba.GetTravelling_Expense_Advance_BillList(advance).Single().EmpName);
            // Closing the travel expense is a separate bill with its own number, listed by
            // employee in the month.
            string closed = Done(ba.Travelling_Expenses_Close(Header, Lines, br, "admin", FinYear));
            Assert.Equal(closed, ba.Get_Travelling_Expenses_Close_List("", "2024-05-01", "2024-05-31", br, "E1001").Single().BillNo);
            string tour = Done(ba.Travelling_Tour_Expence(Header, Lines, br, "admin", FinYear));
            // The voucher header names the tour bill that is being paid.
            string other = "<DocumentElement><BRCD>" + br + "</BRCD><FinYear>2024_25</FinYear><EntryBy>admin</EntryBy><BillNo>" + tour + "</BillNo></DocumentElement>";
            // Debit and credit both equal the 350.50 line total, and the advance list ties the
            // opened advance to this payment.
            string entries = List("<Acccode>EXP-TRV</Acccode><Debit>350.50</Debit>", "<Acccode>CASH</Acccode><Credit>350.50</Credit>"), advances = List("<BillNo>" + advance + "</BillNo>");
            // Paying before approval gives this message instead of a voucher number.
            Assert.Equal("Bill is not approved", ba.TravellingTour_Exp_payments(entries, other, advances));
            // Approval with an empty line list keeps the entered amounts, so the 350.50 in the
            // entries still matches.
            Done(ba.Travelling_Tour_Expence_Approval("", "", br, "mgr", FinYear, tour, 3));
            string voucher = ba.TravellingTour_Exp_payments(entries, other, advances);
            Assert.StartsWith("BV", voucher);
            // The payment marks both the tour bill and its advance as "Accounted" under the same
            // voucher number.
            Assert.All(new[] { tour, advance }, b => Assert.Equal(new object[] { "Accounted", voucher }, new[] { ba.GetBill_Detailes(b).Rows[0]["Bill_Status"], ba.GetBill_Detailes(b).Rows[0]["VoucherNo"] }));
            Done(ba.BR_Advance(br, FinYear, List("<EmpCode>E1002</EmpCode><EmpName>ANIL MEHTA</EmpName><Amount>2000</Amount>"), "C001", "24", "BR", "", "admin"));
            // The advance is listed under type "14", the same key that BR_Advance has in the entry
            // test.
            Assert.Equal(2000m, ba.Get_BR_AdvanceList("", "14", br, "admin").Single().Amount);
        }

        [Fact]
        public void TypeScreensListTheirBillsWithQuotesInTheText()
        {
            string br = Service.Key("TS");
            // An apostrophe in the employee code and in the name must pass through both the save
            // and the filtered lists below.
            string staff = "<DocumentElement><BillDate>2024-05-10</BillDate><Month>5</Month><EmpCode>E'07</EmpCode><EmpName>J D'Souza</EmpName></DocumentElement>";
            string conveyance = Done(ba.Insert_Conveyance_Expence(staff, Lines, br, "admin", FinYear));
            string porter = Done(ba.InsertPortelExpence(staff, Lines, br, "admin", FinYear));
            Assert.Equal("J D'Souza", ba.GetConveyanceAprroval_List(br, "E'07", 5, "").Single(b => b.BillNo == conveyance).EmpName);
            // The porter total is the sum of the shared lines, 100 + 250.50.
            Assert.Equal(350.50m, ba.GetPorterAprroval_List(br, "E'07", 5, "").Single(b => b.BillNo == porter).TotalAmount);
            // A single electricity line with a previous and a current meter reading.
            Done(ba.Insert_Electricity_Expence(Header, List("<Address>12 MG Road</Address><MeterNo>M-100</MeterNo><FromDate>2024-04-01</FromDate><ToDate>2024-04-30</ToDate><PreviousReading>1200</PreviousReading><CurrentReading>1450</CurrentReading><Rate>8</Rate><Amount>2000</Amount>"), br, "admin", FinYear));
            var reading = ba.Get_ElectriCity_Detail(br, "admin", "12 MG Road").Single();
            // Units are the reading difference: 1450 − 1200 = 250.
            Assert.Equal(250m, reading.Units);
            Assert.Equal("M-100", reading.MeterNo);
        }

        [Fact]
        public void ApprovedBillIsPostedInABranchVoucher()
        {
            string br = Service.Key("BV");
            // Gives type 5 the account code EXP-OFF for this branch, which the posting lookups
            // below must return.
            Done(ba.InserBRCDAcc(List("<ExpenseType>5</ExpenseType><MaxLimit>5000</MaxLimit><Acccode>EXP-OFF</Acccode>"), "HQTR", "admin", List("<BRCD>" + br + "</BRCD>")));
            var office = Cycle(br)[5];
            string bill = Done(office.Item1(Header, Lines));
            // Before approval the bill is listed as waiting for approval for type 5.
            Assert.Equal(bill, ba.GetBrancAcct_Aprroval_List("2024-05-01", "2024-05-31", "mgr", "5", br, br).Single().BillNo);
            // Approved with no changed lines, so the bill stays at 350.50 and matches the voucher
            // amounts.
            Done(office.Item2(bill, "<ArrayOfDocumentElement />"));
            // The first table holds the head's account code and the second holds the bill's 2
            // lines.
            DataSet process = ba.GetBrancAcct(bill, br, "admin", 5);
            Assert.Equal("EXP-OFF", process.Tables[0].Rows[0]["Acccode"]);
            Assert.Equal(2, process.Tables[1].Rows.Count);
            Assert.Equal("EXP-OFF", ba.GetBRCDAcc_FormBill(bill, 5, br).Single().Acccode);
            Assert.Equal("EXP-OFF", ba.Get_BranchAccounting_Title(br, "admin", 5, "", FinYear).Rows[0]["Acccode"]);
            Assert.Equal(bill, ba.Get_OfficeExpance_HDR_Details(br, "admin", 5).Rows[0]["BillNo"]);
            // One bill matches type 5 in month 5 of 2024 with particular "Courier".
            Assert.Equal(1, Convert.ToInt32(ba.GetIs_Office_Exepance_Available(5, 5, 2024, br, "Courier", "", 0, "").Rows[0]["BillCount"]));
            // Posts a balanced voucher of 350.50 debit and credit for the approved bill, with the
            // type number given again as the last argument.
            string voucher = ba.Insert_Branch_Voucher_Details(
                List("<Acccode>EXP-OFF</Acccode><Debit>350.50</Debit><Narration>Tea & Snacks</Narration>", "<Acccode>CASH</Acccode><Credit>350.50</Credit><Narration>Tea & Snacks</Narration>"),
                "<DocumentElement><BRCD>" + br + "</BRCD><FinYear>2024_25</FinYear><EntryBy>admin</EntryBy></DocumentElement>", bill, 5);
            var posted = ba.GetBill_Detailes(bill).Rows.Cast<DataRow>().ToList();
            // The bill becomes "Accounted", carries the voucher number, and keeps the narration as
            // written.
            Assert.Equal(new object[] { "Accounted", voucher, "Tea & Snacks" }, new[] { posted[0]["Bill_Status"], posted[0]["VoucherNo"], posted[0]["Narration"] });
            // One row per posted entry, with debit before credit as sent.
            Assert.Equal(new[] { "EXP-OFF", "CASH" }, posted.Select(r => r["Acccode"]));
        }

        [Fact]
        public void ExpenseTypeMastersAreSavedAndOfferedToTheBills()
        {
            string br = Service.Key("MS");
            // Each master save takes a list of rows. The ID of 0 is sent as written, and the list
            // calls must then return exactly one row for the branch.
            Done(ba.Insert_Conveyance_Master(List("<ID>0</ID><Mode>Bike</Mode><RatePerKM>3.5</RatePerKM><MonthlyLimit>2000</MonthlyLimit>"), br, "admin"));
            Assert.Equal(3.5m, ba.Get_Conveyance_Expances(br, "admin").Single().RatePerKM);
            Done(ba.Insert_Office_Expense_Fixed(List("<ID>0</ID><ExpenseName>Internet</ExpenseName><Acccode>EXP101</Acccode><Amount>999</Amount>"), br, "admin"));
            Assert.Equal("Internet", ba.List_Fixed_Office_Expense(br, "admin").Single().ExpenseName);
            Assert.Equal(999m, ba.GetBRCD_ACCT_FixedExp_Det_Detail(br, "admin").Single().Amount);
            // The sub-head lookup by name must offer the fixed expense just saved.
            Assert.Contains(ba.GetSubHeadExpense("Internet"), h => h.ExpenseName == "Internet");
            Done(ba.Insert_Office_Expense_Other(List("<ID>0</ID><ExpenseName>Stationery</ExpenseName><Acccode>EXP102</Acccode><MaxLimit>500</MaxLimit>"), br, "admin"));
            Assert.Equal(500m, ba.List_Other_Office_Expense(br, "admin").Single().MaxLimit);
            Assert.Equal("Stationery", ba.GetBRCD_ACCT_OtherExp_Det_Detail(br, "admin").Single().ChargeName);
            // The tea amount of 12.5 is given as its own argument, not inside the row lists.
            Done(ba.InsertTeaExpenseBranchUserWise("<ArrayOfDocumentElement />", br, "admin", List("<BRCD>" + br + "</BRCD>"), List("<UserId>E1001</UserId><Name>RAVI SHARMA</Name>"), 12.5m));
            Assert.Equal(12.5m, ba.GetBranchWiseUserEdit(br).Single().Amount);
            // Looks users up under the fixed code "DEL", not the test's branch, so it relies on
            // that user already existing there.
            Assert.Contains(ba.GetBranchWiseUser("DEL"), u => u.UserId == "E1001" && u.Name == "RAVI SHARMA");
            Done(ba.Porter_Master_Expense(List("<ID>0</ID><Porter_Type>Loading</Porter_Type><NameOfStation>Azadpur</NameOfStation><RateType>Per Package</RateType><Rate>4</Rate>"), "admin", "HQTR", br));
            Assert.Equal("Azadpur", ba.GetPorterExpenseMasterDetails(br).Single().NameOfStation);
            // The porter rate is looked up by type and station and comes back as 4.
            Assert.Equal(4m, Convert.ToDecimal(ba.Get_PorterData_Details("Loading", "Azadpur", "admin", br).Rows[0]["Rate"]));
            Assert.Equal(1, Convert.ToInt32(ba.GetCHEAKPorterExpense(br).Rows[0]["Cnt"]));
            Done(ba.AddEDITDriverIncentiveTSP_Expense(List("<ID>0</ID><Particular>Night halt</Particular><Amount>250</Amount>"), br, "admin"));
            // The incentive list is not filtered by branch, so the row is picked out by its BRCD.
            Assert.Equal(250m, Convert.ToDecimal(ba.GetDriverIncentiveTSP_Expense().Rows.Cast<DataRow>().Single(r => (string)r["BRCD"] == br)["Amount"]));
        }

        [Fact]
        public void RentGoesFromMasterToPayment()
        {
            string br = Service.Key("RN");
            // The vendor code must already exist, since the vendor's name and bank details below
            // are read back without being written here.
            Done(ba.InserRentExpenseDetailsMaster(List("<ID>0</ID><VendorCode>V0101</VendorCode><Address>Shop 4 Lajpat Nagar</Address><MonthlyRent>25000</MonthlyRent><AgreementFrom>2024-04-01</AgreementFrom><AgreementTo>2025-03-31</AgreementTo>"), "N", FinYear, br, "admin"));
            Assert.Equal("SHREE PROPERTIES", ba.GetRentExpenseDetails(br).Single().VendorName);
            Assert.Equal("V0101", ba.GetRentExpenseVendor(br).Single().VendorCode);
            Assert.Equal("SBIN0000691", ba.Get_Vendor_Details("V0101").Rows[0]["IFSC_Code"]);
            // Two monthly rents of 25000, each of which gets its own rent number.
            Done(ba.Insert_Rent_Expence(List("<VendorCode>V0101</VendorCode><RentDate>2024-05-01</RentDate><Amount>25000</Amount>", "<VendorCode>V0101</VendorCode><RentDate>2024-06-01</RentDate><Amount>25000</Amount>"), br, "admin", FinYear));
            var rents = ba.Get_Rent_List("2024-05-01", "2024-06-30", "V0101", br);
            // The lists with and without the vendor filter must give the same rent numbers for
            // this branch.
            Assert.Equal(rents.Select(r => r.RentNo), ba.Get_Rent_List("2024-05-01", "2024-06-30", br).Select(r => r.RentNo));
            Assert.Equal(2, rents.Count);
            // A delegate, so the outstanding balance can be read again before and after each step.
            Func<decimal> outstanding = () => Convert.ToDecimal(ba.GetVendorOutStanding("V0101", FinYear).Rows[0]["OutStanding"]);
            decimal before = outstanding();
            // Bills both rents against one vendor bill with 5000 TDS: 2 × 25000 − 5000 = 45000
            // pending.
            string bill = Done(ba.Insert_Rent_BillEntry_Data("<DocumentElement><VendorCode>V0101</VendorCode><VendorBillNo>SP/24/17</VendorBillNo><BillDate>2024-06-05</BillDate><TDSAmount>5000</TDSAmount></DocumentElement>",
                List(rents.Select(r => "<RentNo>" + r.RentNo + "</RentNo><Amount>25000</Amount>").ToArray()), br, FinYear, "admin"));
            Assert.Equal(45000m, ba.RentBillEntryList("2024-06-05", "2024-06-05").Single(b => b.BillNo == bill).PendingAmt);
            // Entering the bill raises the vendor's outstanding balance by the net 45000.
            Assert.Equal(before + 45000m, outstanding());
            // Both rents now carry the rent bill's number.
            Assert.All(ba.Get_Rent_List("2024-05-01", "2024-06-30", br), r => Assert.Equal(bill, r.BillNo));
            // Pays the whole 45000. The answer is checked directly because this call returns no
            // bill number.
            Assert.Equal("Done", ba.Insert_RentBillEntry_Payment_Data("<DocumentElement><VoucherDate>2024-06-10</VoucherDate><PayMode>Cheque</PayMode><ChequeNo>004512</ChequeNo></DocumentElement>",
                List("<BillNo>" + bill + "</BillNo><PayAmount>45000</PayAmount>"), "RENT", br, "admin", FinYear).Rows[0]["TranXaction"]);
            var paid = ba.RentBillEntryList("2024-06-05", "2024-06-05").Single(b => b.BillNo == bill);
            Assert.Equal(new[] { 45000m, 0m }, new[] { paid.PaidAmt, paid.PendingAmt });
            // Once paid in full, the outstanding balance is back to the value read before the
            // bill.
            Assert.Equal(before, outstanding());
        }

        [Fact]
        public void ReportsSummariseTheBranchBills()
        {
            string br = Service.Key("RP");
            var conveyance = Cycle(br)[2];
            string approved = Done(conveyance.Item1(Header, Lines));
            // A second conveyance bill is left pending so the summary holds one pending and one
            // approved bill.
            Done(conveyance.Item1(Header, Lines));
            Done(conveyance.Item2(approved, "<ArrayOfDocumentElement />"));
            var summary = ba.BRStatusSummary(2, br, "2024-05-01", "2024-05-31");
            // The summary has four status rows and one bill each in the first two. Index 1 holds
            // the approved bill's 350.50.
            Assert.Equal(new[] { 1, 1, 0, 0 }, summary.Select(s => s.BillCount));
            Assert.Equal(350.50m, summary[1].ApprovedAmount);
            // The view-print list spans all branches, so it is counted by this branch's code.
            Assert.Equal(2, ba.Get_BR_ViewPrint_List("2", "", "2024-05-01", "2024-05-31").Count(b => b.BRCD == br));
            var pending = ba.GET_BR_Dashbord_Report_Approval(br).Single();
            // Only the unapproved bill shows on the dashboard, as a single conveyance row with a
            // count of 1.
            Assert.Equal(new object[] { "Conveyance", 1 }, new object[] { pending.ExpenseName, pending.BillCount });
        }

        [Fact]
        public void PickersListTheBranchMasters()
        {
            // These pickers use fixed codes and names, not a per-test branch, so they rely on
            // masters that already exist.
            Assert.Equal("V0101", ba.Get_Vendor_BranchWise("SHREE", "DEL", "admin", "Rent").Single().VENDORCODE);
            Assert.Contains(ba.GetVendorBranchWise("DEL"), v => v.VENDORCODE == "V0102");
            Assert.Equal("SURESH YADAV", ba.Get_Driver_BranchWise("DRV501", "DEL", "admin", 1).Single().Driver_Name);
            Assert.Contains(ba.GetCustomerUserList_BranchWise_FromSearch("SURESH", "Driver", "DEL"), c => c.CUSTCD == "DRV501");
            Assert.Contains(ba.Get_CustomerList_TypeWise("ACME", "Customer", "DEL", ""), c => c.CUSTCD == "C0001");
            Assert.Contains(ba.GetStaffList("2", "DEL", 1), s => s.Code == "E1001" && s.Name == "RAVI SHARMA");
            var months = ba.Get_Month("DEL", "admin", "2024", 1, 0, 0, 0, 0);
            // Only the first and last month labels of the returned range are checked.
            Assert.Equal(new[] { "Jan 2023", "Dec 2024" }, new[] { months.First().CodeDesc, months.Last().CodeDesc });
            Assert.Contains(ba.GetAllLocations("DEL"), l => l.LocName == "DELHI");
            Assert.Contains(ba.GetAllRoute("BOM"), r => r.RUTCD == "R001");
            Assert.Contains(ba.GetAllExpense(), e => e.ExpenseType == 4 && e.ExpenseName == "Porter");
            // The status ID 3 expected here is the value the approval queue test passes to list
            // rejected porter bills.
            Assert.Contains(ba.GetAllBRStatus("Reject"), s => s.Bill_Status_ID == 3);
            Assert.Contains(ba.GetDriverList("SURESH"), d => d.Driver_Id == 501);
            Assert.Contains(ba.GetPARTICULAR_TripsheetDisputedAmountDetail(), p => p.Particular == "Toll Tax");
            Assert.Contains(ba.GetAccountCodeList_Expence_FromSearch(), a => a.Acccode == "4001");
        }
    }
}
