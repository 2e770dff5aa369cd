/*
 * Exercises the fleet service end to end. Each test creates its own records through the write
 * methods: drivers, trip sheets, job orders, tyre movements and masters. It then reads them back
 * through list and lookup methods and asserts on the returned rows or models. Write methods report
 * success through a TranXaction column equal to "Done" in the first returned row, and a repeat or
 * invalid call is expected to return something else. The helpers chain the multi-step flows: a
 * driver is saved before a trip sheet opens, and a tyre is sent for remold before it is billed.
 * Tests also rely on records they never create, such as branches DEL and BOM, company C001,
 * vehicles MH04FL0001 to MH04FL0006 and vendor V0501.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using JalleRel.Models;
using TorbeTra.ViewModels;
using Xunit;

namespace JalleRel.Tests
{
    /// <summary>
    /// The test fields hold only service clients, so the tests share nothing but the data stored
    /// behind the services. That data changes as tests run, which is why most tests build their
    /// records from fresh keys.
    /// </summary>
    public class FleetServiceTests
    {
        /// <summary>
        /// Both clients come from Service.Soap by service name; master is used only to create
        /// master records that the fleet lookups are then expected to list.
        /// </summary>
        private readonly IFleetService fleet = Service.Soap<IFleetService>("FleetService");
        private readonly IMasterService master = Service.Soap<IMasterService>("MasterService");
        /// <summary>
        /// A well-formed XML document with no child rows, passed wherever a call takes an XML
        /// detail section that the test has nothing to put in.
        /// </summary>
        private const string None = "<DocumentElement />";

        /// <summary>
        /// Inserts a driver when id is 0, otherwise edits the driver with that id, and returns the
        /// Driver_Id from the first result row. The edit test expects the same id back, and uses
        /// mobile to change one field it can see in the read-back.
        /// </summary>
        private int SaveDriver(string name, int id = 0, string mobile = "9800000001")
        {
            var driver = new DriverViewModel
            {
                WFDM = new LANNEDOR_FLEET_DRIVERMST { Driver_Id = id, Driver_Name = name, License_No = "MH12-2024-0001", Valdity_dt = new DateTime(2030, 1, 31), ActiveFlag = "Y", Driver_Location = "DEL", Mobileno = mobile, EntryBy = "admin", UpdatedBy = "admin" },
                WFDDD = new LANNEDOR_FLEET_DRIVER_DOCDET { License_Verified = "Y", Electricity_Bill_YN = "Y" }
            };
            // Twelve file names, doc0.pdf to doc11.pdf, go with the model; the add-edit test
            // expects the first one back as the driver's electricity bill file.
            DataRow row = fleet.AddEditDriver(driver, Enumerable.Range(0, 12).Select(i => "doc" + i + ".pdf").ToArray()).Rows[0];
            // Each helper asserts Done itself, so a failed save stops the test at the helper
            // rather than at a later, less telling read.
            Assert.Equal("Done", row["TranXaction"]);
            return Convert.ToInt32(row["Driver_Id"]);
        }

        /// <summary>
        /// Opens a trip sheet from a header XML (start km 1000, DEL to BOM) and an advance XML of
        /// 5000 on account CSH0001, with the other sections empty. It returns the VSlipNo. The
        /// driver is written into the XML as a number, so it has to be saved first.
        /// </summary>
        private string OpenTrip(string vehicle, int driver)
        {
            // The trailing DEL is the branch argument; the trip test expects the returned slip
            // number to start TS/DEL/.
            DataRow row = fleet.Insert_TripOpen("admin", "<LANNEDOR_FLEET_VEHICLE_ISSUE><vehno>" + vehicle + "</vehno><Driver1>" + driver + "</Driver1><f_issue_startkm>1000</f_issue_startkm><TripSheet_StartLoc>DEL</TripSheet_StartLoc><TripSheet_EndLoc>BOM</TripSheet_EndLoc></LANNEDOR_FLEET_VEHICLE_ISSUE>",
                "<LANNEDOR_TRIPSHEET_ADVEXP><adv_acccode>CSH0001</adv_acccode><AdvAmt>5000</AdvAmt></LANNEDOR_TRIPSHEET_ADVEXP>", None, None, None, None, "DEL").Rows[0];
            Assert.Equal("Done", row["TranXaction"]);
            return (string)row["VSlipNo"];
        }

        /// <summary>
        /// Creates a job order for MH04FL0005 with two labour tasks estimated at 1000 and 600, by
        /// default one spare line of 4 × 450 = 1800, and a 2000 advance. It returns the
        /// JOB_ORDER_NO. With the defaults the estimate totals 1000 + 600 + 1800 = 3400, so a
        /// caller passing other spares changes that total.
        /// </summary>
        private string NewJobOrder(string spares = "<S><P><PART_CODE>P01</PART_CODE><QTY>4</QTY><COST_UNIT>450</COST_UNIT><EST_COST>1800</EST_COST></P></S>")
        {
            // DEL and the trailing 24 appear in the returned number, which the job-order test
            // expects to start JO/DEL/24/.
            DataRow row = fleet.AddJobOrder("<LANNEDOR_FLEET_PM_JOBORDER_HDR><VEHNO>MH04FL0005</VEHNO><JOB_CARD_TYPE>Breakdown</JOB_CARD_TYPE><KM_READING>1500</KM_READING></LANNEDOR_FLEET_PM_JOBORDER_HDR>",
                "<T><D><W_GRPCD>1</W_GRPCD><TASKCD>T01</TASKCD><TASKDESC>Brake overhaul</TASKDESC><EST_COST>1000</EST_COST></D><D><W_GRPCD>1</W_GRPCD><TASKCD>T02</TASKCD><TASKDESC>Oil change</TASKDESC><EST_COST>600</EST_COST></D></T>",
                None, None, spares, "DEL", "2024", "<A><E><Adv_Amt>2000</Adv_Amt><Adv_Acccode>CSH0001</Adv_Acccode></E></A>", "C001", "24").Rows[0];
            Assert.Equal("Done", row["TranXaction"]);
            return (string)row["JOB_ORDER_NO"];
        }

        /// <summary>
        /// Sends one old tyre to vendor V0501 for remold under a document number from Service.Key
        /// and returns that number; Get_RemoldListDet later finds the remold line by it.
        /// </summary>
        private string SendForRemold(string tyre)
        {
            string document = Service.Key("RM");
            Assert.Equal("Done", fleet.TyreRemoldsubmit(tyre, document, "2024-07-01", "DEL", "V0501", "", "", "", 55000, "admin").Rows[0]["TranXaction"]);
            return document;
        }

        // sends the tyre for remold and bills it; returns the bill number
        private string RemoldBill(string tyre, double amount, decimal netAmount)
        {
            // Single throws unless the document holds exactly one remold line, which is the one
            // just sent; its SR_NO picks the line to bill.
            int srNo = fleet.Get_RemoldListDet(SendForRemold(tyre)).Single().SR_NO;
            // The bill and voucher numbers are drawn from the DEL 2024 series before billing, so
            // the same pair can be passed to both billing calls below.
            string bill = (string)fleet.GENERATE_BILLNO("DEL", "2024").Rows[0]["BILLNO"];
            string voucher = (string)fleet.GENERATE_VoucherNO("DEL", "2024").Rows[0]["voucherNo"];
            // Bills the line as IGST at 18 percent. amount is the taxable value and netAmount the
            // total, and callers keep net at amount plus 18 percent: 2500 gives 2950, and 1000
            // gives 1180.
            Assert.Equal("Done", fleet.UpdateRemoldTyreSubmit(srNo, tyre, bill, "", "Billed", "V0501", amount, "", "Y", "DEL", (decimal)amount, "IGST", 18, netAmount, "MH", 18, 0, 0, "", "", "ABCDE1234F", "admin", "C001", "2024", voucher, "VB-" + tyre).Rows[0]["TranXaction"]);
            // The GST step posts the same bill and voucher with the net amount; the payment tests
            // expect the bill's pending amount to start at that net value, e.g. 1180.
            Assert.Equal("Done", fleet.UpdateRemoldTyreGSTSubmit(bill, "DEL", "2024", "admin", "C001", voucher, netAmount).Rows[0]["TranXaction"]);
            return bill;
        }

        [Fact]
        public void TripSheetIsOpenedForAFreeDriver()
        {
            // The apostrophe checks that the quote survives the insert, the name search and the
            // DriverName read back from the trip sheet.
            string name = Service.Key("DRV O'Brien ");
            int driver = SaveDriver(name);
            Assert.Contains(fleet.GetValidDriverList(name, "DEL", "", ""), d => d.Driver_Id == driver);
            // MH04FL0001 is expected to stand at 1000 km before the trip, the same start km that
            // OpenTrip sends.
            Assert.Equal(1000m, Convert.ToDecimal(fleet.GetVechicalKM("MH04FL0001").Rows[0]["current_KM_Read"]));
            string slip = OpenTrip("MH04FL0001", driver);
            Assert.StartsWith("TS/DEL/", slip);
            // Once the driver is on an open trip sheet, the free-driver search for the same name
            // returns nothing.
            Assert.Empty(fleet.GetValidDriverList(name, "DEL", "", ""));
            LANNEDOR_FLEET_VEHICLE_ISSUE trip = fleet.DetailsFromId(slip);
            Assert.Equal("MH04FL0001", trip.vehno);
            Assert.Equal(name, trip.DriverName);
            Assert.Equal("Open", trip.Status);
            Assert.Equal(5000m, fleet.DetailsForTrpAdvExp(slip).Single().AdvAmt);
            Assert.Equal(name, fleet.Get_IssueslipData(slip).Single().DriverName);
            Assert.Equal("MH04FL0001", fleet.Get_DriverDetail(slip).Single().vehno);
            var advance = fleet.Get_VehicleAdvanceData(slip).Single();
            Assert.Equal(5000m, advance.AdvAmt);
            // ADate is expected to be AdvDate written as day/month/year text.
            Assert.Equal(advance.AdvDate.ToString("dd/MM/yyyy"), advance.ADate);
            // An unknown slip, including one containing a quote, yields null rather than an
            // exception.
            Assert.Null(fleet.DetailsFromId("NO-SUCH"));
            Assert.Null(fleet.DetailsFromId("TS/O'NEIL"));
        }

        [Fact]
        public void TripSheetClosesOperationallyThenFinancially()
        {
            string slip = OpenTrip("MH04FL0002", SaveDriver(Service.Key("DRV ")));
            // Status filter O lists sheets that are still open; F, used after the close, lists
            // operationally closed ones.
            Assert.Contains(fleet.GetTripSheetData(slip, "", "", "DEL", "", "", "C001", "O"), t => t.VSlipNo == slip);
            // The operational close records a closing km of 1450, with an apostrophe in the
            // remarks.
            Assert.Equal("Done", fleet.TripOperationally_Close("<LANNEDOR_FLEET_VEHICLE_ISSUE><f_closure_closekm>1450</f_closure_closekm><Remarks>Driver's report</Remarks></LANNEDOR_FLEET_VEHICLE_ISSUE>", None, None, None, None, slip, "DEL", "C001").Rows[0]["TranXaction"]);
            Assert.Empty(fleet.GetTripSheetData(slip, "", "", "DEL", "", "", "C001", "O"));
            Assert.Equal(1450m, fleet.GetTripSheetData(slip, "", "", "DEL", "", "", "C001", "F").Single().f_closure_closekm);
            // Closing moves the vehicle's current reading to the closing km of 1450.
            Assert.Equal(1450m, Convert.ToDecimal(fleet.GetVechicalKM("MH04FL0002").Rows[0]["current_KM_Read"]));
            // The financial close sets the status to Financially Closed; a second financial close
            // of the same sheet is expected not to return Done.
            Assert.Equal("Done", fleet.Operationally_Financial_Close(None, None, None, None, slip).Rows[0]["TranXaction"]);
            Assert.Equal("Financially Closed", fleet.DetailsFromId(slip).Status);
            Assert.NotEqual("Done", fleet.Operationally_Financial_Close(None, None, None, None, slip).Rows[0]["TranXaction"]);
        }

        [Fact]
        public void EnrouteExpensesAreEnteredAndApproved()
        {
            // No trip sheet is opened here; the expenses are stored and read back under this key
            // alone.
            string slip = Service.Key("TS");
            Assert.Equal("Done", fleet.AddInsert_EnroutExpance("<ArrayOfLANNEDOR_FLEET_ENROUTE_EXP><LANNEDOR_FLEET_ENROUTE_EXP><id>1</id><Amount_Spent>250</Amount_Spent><BillNo>T-1</BillNo><Remarks>Driver's toll</Remarks></LANNEDOR_FLEET_ENROUTE_EXP><LANNEDOR_FLEET_ENROUTE_EXP><id>2</id><Amount_Spent>500</Amount_Spent></LANNEDOR_FLEET_ENROUTE_EXP></ArrayOfLANNEDOR_FLEET_ENROUTE_EXP>",
                "DEL", slip, "2024", "24_25", "C001", "admin").Rows[0]["TranXaction"]);
            var lines = fleet.Get_TripExp_List(slip);
            // Lines come back in entry order with the expense head's description: id 1 as Toll Tax
            // (+) and id 2 as Police Challan (+).
            Assert.Equal(new[] { "Toll Tax (+)", "Police Challan (+)" }, lines.Select(l => l.CodeDesc));
            Assert.Equal(250m, lines[0].Amount_Spent);
            Assert.Equal("Done", fleet.USP_Trip_Other_Approve_Reject(slip, "Y", "N").Rows[0]["TranXaction"]);
            // After approval, every line's approved amount equals its amount spent, e.g. 250 for
            // the first line.
            Assert.All(fleet.Get_Other_EnrouteExp_Details(slip), l => Assert.Equal(l.Amount_Spent, l.Exe_Appr_Amt));
        }

        [Fact]
        public void FuelSlipIsEnteredAndCorrected()
        {
            string slip = Service.Key("TS");
            // 50 litres at 92.5 gives the amount 4625 that is passed in, and the stored AMOUNT is
            // expected to equal it.
            DataRow saved = fleet.USP_FLEET_INSERT_FUELSLIP_DETAILS(slip, "FS-1", "V0477", 50, 92.5m, 4625, "admin", "DEL", "MH04FL0003", 1, "C001", "2024", "24_25").Rows[0];
            Assert.Equal("Done", saved["TranXaction"]);
            DataRow row = fleet.Get_FuelSlip_Row_By_ID(slip, "DEL").Rows.Cast<DataRow>().Single();
            Assert.Equal(4625m, Convert.ToDecimal(row["AMOUNT"]));
            // The slip lookup is filtered by branch, so the same slip under BOM returns no rows.
            Assert.Empty(fleet.Get_FuelSlip_Row_By_ID(slip, "BOM").Rows);
            // The SRNO returned by the insert is the key for the later update and for the edit
            // read.
            int srNo = Convert.ToInt32(saved["SRNO"]);
            // The correction raises the quantity to 60 at the same rate: 60 × 92.5 = 5550.
            Assert.Equal("Done", fleet.USP_FLEET_UPDATE_FUELSLIP_DETAILS(slip, "FS-1", "V0477", 60, 92.5m, 5550, "admin", "DEL", "MH04FL0003", srNo).Rows[0]["TranXaction"]);
            Assert.Equal(60m, Convert.ToDecimal(fleet.Usp_Get_Fuel_Edit_Record(srNo).Rows[0]["QUANTITYINLITER"]));
            // An oil line, OS-1 with 5 at 300 = 1500, differs from the fuel line in the argument
            // after the vehicle (2 instead of 1). The fuel and oil lists are each expected to hold
            // only their own line.
            fleet.USP_FLEET_INSERT_FUELSLIP_DETAILS(slip, "OS-1", "V0477", 5, 300, 1500, "admin", "DEL", "MH04FL0003", 2, "C001", "2024", "24_25");
            Assert.Equal(60m, Convert.ToDecimal(fleet.Get_FuelSlipData(slip).Rows.Cast<DataRow>().Single()["QUANTITYINLITER"]));
            Assert.Equal("OS-1", fleet.Get_Oil_SlipData(slip).Rows.Cast<DataRow>().Single()["FUELSLIPNO"]);
            // The THC fuel query returns both lines, fuel and oil, for DEL and none for BOM.
            Assert.Equal(2, fleet.USP_FLEET_THC_FUEL_QUERY(slip, "", "", "DEL", "C001").Rows.Count);
            Assert.Empty(fleet.USP_FLEET_THC_FUEL_QUERY(slip, "", "", "BOM", "C001").Rows);
        }

        [Fact]
        public void TripSheetIsViewedBySheetAndBranch()
        {
            string slip = OpenTrip("MH04FL0004", SaveDriver(Service.Key("DRV ")));
            // With status All and branch All, the slip number alone finds the sheet.
            Assert.Equal("MH04FL0004", fleet.Get_TripSheetView_List_By_Id(slip, "", "", "", "All", "All", "", "").Single().vehno);
            // Without a number, status Open, branch DEL and the vehicle are expected to match
            // exactly one row for this slip.
            Assert.Single(fleet.Get_TripSheetView_List_By_Id("", "", "", "", "Open", "DEL", "", "MH04FL0004"), t => t.VSlipNo == slip);
            Assert.Empty(fleet.Get_TripSheetView_List_By_Id(slip, "", "", "", "All", "BOM", "", ""));
            var branches = fleet.GetBranchFrom("");
            // The branch list starts with an All entry, and each branch is described as code, then
            // " : ", then its name.
            Assert.Equal("All", branches[0].CodeId);
            Assert.Contains(branches, b => b.CodeId == "DEL" && b.CodeDesc == "DEL : DELHI");
        }

        [Fact]
        public void JobOrderIsOpenedAndClosedWithItsActuals()
        {
            string no = NewJobOrder();
            Assert.StartsWith("JO/DEL/24/", no);
            // The validity check answers with a string flag: 1 for an existing order and 0 for an
            // unknown one.
            Assert.Equal("1", fleet.Get_ValidJobOrderNo(no));
            Assert.Equal("0", fleet.Get_ValidJobOrderNo("JO/NO-SUCH"));
            // Moving the order to an external service centre with vendor V0502 is read back as the
            // order's VENDOR_CODE.
            Assert.Equal("Done", fleet.ServiceCentreType_Changes(no, "EXT", "V0502", "DEL").Rows[0]["TranXaction"]);
            Assert.Equal("V0502", fleet.GetValid_JobOrder_NO(no).Rows[0]["VENDOR_CODE"]);
            // 3400 is the two task estimates plus the default spares, 1000 + 600 + 1800; the list
            // is filtered by company, so C999 finds nothing.
            Assert.Equal(3400m, Convert.ToDecimal(fleet.Get_GenerateApproveList(no, "", "", "All", "DEL", "C001").Rows[0]["ESTIMATED_COST"]));
            Assert.Empty(fleet.Get_GenerateApproveList(no, "", "", "All", "DEL", "C999").Rows);
            Assert.Equal("Open", fleet.Get_JOBORDER_HDRList(no).Single().ORDER_STATUS);
            Assert.Equal(2, fleet.Get_JOBORDER_DETList(no).Count);
            Assert.Equal(2000m, fleet.Get_JOBORDER_Advance(no).Single().Adv_Amt);
            // The close records close km 1600, an actual cost of 1200 for task T01 only, and 2
            // units of spare P01 costing 900.
            Assert.Equal("Done", fleet.CloseJobOrder(no, "<H><CLOSE_KM>1600</CLOSE_KM></H>", "<T><D><TASKCD>T01</TASKCD><ACT_COST>1200</ACT_COST></D></T>",
                "<S><P><PART_CODE>P01</PART_CODE><ACT_QTY>2</ACT_QTY><ACT_COST>900</ACT_COST></P></S>", "admin", "DEL", "2024").Rows[0]["TranXaction"]);
            var header = fleet.Get_JOBORDER_HDRList(no).Single();
            Assert.Equal("Closed", header.ORDER_STATUS);
            Assert.Equal(1600m, header.CLOSE_KM);
            Assert.Equal(1200m, fleet.Get_JOBORDER_DETList(no).Single(t => t.TASKCD == "T01").ACT_COST);
            Assert.Equal(2m, fleet.Get_SPARE_EST_DETList(no).Single().ACT_QTY);
            DataRow summary = fleet.GetVW_JOBSHEET_SUMMARY(no).Rows[0];
            // The labour estimate sums both tasks to 1000 + 600 = 1600, while the labour actual is
            // 1200 because only T01 was given an actual cost.
            Assert.Equal(1600m, Convert.ToDecimal(summary["LABOUR_EST_COST"]));
            Assert.Equal(1200m, Convert.ToDecimal(summary["LABOUR_ACT_COST"]));
            Assert.Equal(900m, Convert.ToDecimal(summary["SPARE_ACT_COST"]));
            // A closed order drops out of the vendor lookup and the generate-approve list, and
            // both changing its centre and closing it again are expected to fail.
            Assert.Empty(fleet.GetValid_JobOrder_NO(no).Rows);
            Assert.Empty(fleet.Get_GenerateApproveList(no, "", "", "All", "DEL", "C001").Rows);
            Assert.NotEqual("Done", fleet.ServiceCentreType_Changes(no, "INT", "", "DEL").Rows[0]["TranXaction"]);
            Assert.NotEqual("Done", fleet.CloseJobOrder(no, None, None, None, "admin", "DEL", "2024").Rows[0]["TranXaction"]);
        }

        [Fact]
        public void JobOrderLookUpsListTheFleetMasters()
        {
            string type = Service.Key("TT "), group = Service.Key("WG "), part = Service.Key("SP");
            // The task type is booked to account 4001; its AccDesc is expected to be the account
            // code, then " :", then the account name.
            string typeId = Convert.ToString(master.AddEditTaskType(0, type, "4001", true, "admin").Rows[0]["TaskTypeID"]);
            // The work group is created under category 01, so the category 02 list must not
            // contain it.
            string grp = Convert.ToString(master.AddEditWorkGroup(0, group, true, "admin", "01").Rows[0]["W_GRPCD"]);
            master.AddEditGeneralTask(Convert.ToDecimal(grp), 0, "Clutch overhaul", 3m, "true", "admin", typeId);
            // The part is tied to the work group through int.Parse(grp), so the returned W_GRPCD
            // has to be numeric.
            master.AddEditSparePart(new Lannedor_Fleet_spareParthdr { Part_Id = part, Part_Type = "CLUTCH", Description = "Clutch plate", W_GRPDC = int.Parse(grp) }, "A");
            Assert.Contains(fleet.Get_AllWorkGroupList("01"), g => g.W_GRPDESC == group);
            Assert.DoesNotContain(fleet.Get_AllWorkGroupList("02"), g => g.W_GRPDESC == group);
            Assert.Equal("4001 :REPAIRS", fleet.Get_TaskTypeList().Single(t => t.TaskType == type).AccDesc);
            // The group is new and holds only the task added above, so Single finds exactly that
            // task together with its task type's description.
            var task = fleet.Get_TaskDescriptionList(grp).Single();
            Assert.Equal("Clutch overhaul", task.TASKDESC);
            Assert.Equal(type, task.TASKTYPDesc);
            Assert.Equal("Clutch plate", fleet.Get_SpareParthdrList(grp).Single().Description);
            Assert.Contains(fleet.GetSparePart_NO("CLUTCH").Rows.Cast<DataRow>(), r => (string)r["Part_Id"] == part);
            Assert.Contains(fleet.Get_SKU_MasterList(), s => s.SKU_ID == "SKU00001");
            // Vendor V0502 is listed for DEL but not for BOM.
            Assert.Contains(fleet.Get_Vendor_List("DEL"), v => v.VENDORCODE == "V0502");
            Assert.DoesNotContain(fleet.Get_Vendor_List("BOM"), v => v.VENDORCODE == "V0502");
            Assert.Equal("02", fleet.GetValid_Vehicle_NO("DL01FL0007").Rows[0]["Vendor_Type"]);
            Assert.Empty(fleet.GetValid_Vehicle_NO("NO-SUCH").Rows);
            // A partial vehicle number is expected to match only DL01FL0007.
            Assert.Equal(new[] { "DL01FL0007" }, fleet.Get_Vehicles_List("FL0007").Select(v => v.VEHNO));
        }

        [Fact]
        public void ClosedJobOrderAwaitsApprovalAndAnOpenOneIsCancelled()
        {
            string closed = NewJobOrder(), open = NewJobOrder(), centre = Service.Key("JS");
            // The centre key becomes the order's service centre type, so the approval limit added
            // below is tied to this order.
            fleet.ServiceCentreType_Changes(closed, centre, "", "DEL");
            // Only T01 gets an actual cost, so ACTUAL_COST reads 700.
            fleet.CloseJobOrder(closed, None, "<T><D><TASKCD>T01</TASKCD><ACT_COST>700</ACT_COST></D></T>", None, "admin", "DEL", "2024");
            Assert.Equal(700m, Convert.ToDecimal(fleet.Get_ApproveList(closed, "", "", "All", "DEL", "C001").Rows[0]["ACTUAL_COST"]));
            Assert.Empty(fleet.Get_ApproveList(closed, "", "", "All", "DEL", "C999").Rows);
            // admin works at the head office (level 1), which may approve up to 500 for this service centre type
            Assert.Equal(1, Convert.ToInt32(fleet.Get_dtLoginUsesDet("admin").Rows[0]["Loc_Level"]));
            // This sets a level 1 limit of 500 for the centre type. The order's cost (actual 700,
            // estimate 3400) is above it, so the check reports that limit with CanApprove N.
            master.AddEditJobsheetApprovedAmountMaster(0, "1", 500m, centre, "admin", 0m);
            DataRow check = fleet.Get_dtCheckAmt(closed, "admin").Rows[0];
            Assert.Equal(500m, Convert.ToDecimal(check["LOC_APPROVE_AMT"]));
            Assert.Equal("N", check["CanApprove"]);
            // Pulls the EmailId column out of a table so the level lists can be compared.
            Func<DataTable, string[]> mails = t => t.Rows.Cast<DataRow>().Select(r => (string)r["EmailId"]).ToArray();
            // A recipient expected at level 2 is missing from the level 1 list, while the _1
            // variant lists it at level 1.
            Assert.Contains("ravi.kumar@example.com", mails(fleet.Get_dtEmails(closed, 2)));
            Assert.DoesNotContain("ravi.kumar@example.com", mails(fleet.Get_dtEmails(closed, 1)));
            Assert.Contains("ravi.kumar@example.com", mails(fleet.Get_dtEmails_1(closed, 1)));
            // Both orders are cancelled in one XML. The open one turns Cancelled, while the closed
            // one stays Closed and keeps waiting for approval.
            Assert.Equal("Done", fleet.JobOrder_Cancel("<J><H><JOB_ORDER_NO>" + open + "</JOB_ORDER_NO></H><H><JOB_ORDER_NO>" + closed + "</JOB_ORDER_NO></H></J>", "admin", "C001", "DEL").Rows[0]["TranXaction"]);
            Assert.Equal("Cancelled", fleet.Get_JOBORDER_HDRList(open).Single().ORDER_STATUS);
            Assert.Equal("Closed", fleet.Get_JOBORDER_HDRList(closed).Single().ORDER_STATUS);
            // An empty job number lists every pending approval for DEL and C001.
            var pending = fleet.Get_ApproveList("", "", "", "All", "DEL", "C001").Rows.Cast<DataRow>().Select(r => (string)r["JOB_ORDER_NO"]).ToList();
            Assert.Contains(closed, pending);
            Assert.DoesNotContain(open, pending);
        }

        [Fact]
        public void JobOrderBalanceMovesToAnotherLocation()
        {
            string no = NewJobOrder();
            // The check answers 4 for a freshly opened order, and an empty string once the order
            // is cancelled.
            Assert.Equal("4", fleet.CheckJoborderbalnaceLocationchangeDetail(no));
            // Moving the balance rewrites the order's branch to BOM, and both view lookups then
            // report BOM.
            Assert.Equal("Done", fleet.JobOrderBalanceLocatonChange_Submit("<ArrayOfLANNEDOR_FLEET_PM_JOBORDER_HDR><LANNEDOR_FLEET_PM_JOBORDER_HDR><JOB_ORDER_NO>" + no + "</JOB_ORDER_NO><BRCD>BOM</BRCD></LANNEDOR_FLEET_PM_JOBORDER_HDR></ArrayOfLANNEDOR_FLEET_PM_JOBORDER_HDR>").Rows[0]["TranXaction"]);
            Assert.Equal("BOM", fleet.GetJobOrderViewList(new JobOrderCriteria { JobOrderNo = no, OrderStatus = "All" }, "C001").Rows[0]["BRCD"]);
            Assert.Equal("BOM", fleet.Get_JobOrderViewPrintList(no, "", "", "Open", "C001").Single().BRCD);
            // The cancel is sent under BOM, the order's branch after the move.
            fleet.JobOrder_Cancel("<J><H><JOB_ORDER_NO>" + no + "</JOB_ORDER_NO></H></J>", "admin", "C001", "BOM");
            Assert.Equal("", fleet.CheckJoborderbalnaceLocationchangeDetail(no));
        }

        [Fact]
        public void TripRouteIsSavedAndItsCachesRewritten()
        {
            fleet.GetTripRutMstDetails(); // the cache files exist from here on
            string name = Service.Key("Route O'Hare ");
            // Entry mode creates a 1400 km route from DEL to BOM with two stops; the returned
            // RUTCD identifies it for the edit.
            DataRow saved = fleet.AddEditTranRut("<lannedor_trip_rutmas><RUTNM>" + name + "</RUTNM><RUTKM>1400</RUTKM><RUTSTBR>DEL</RUTSTBR><RUTENDBR>BOM</RUTENDBR></lannedor_trip_rutmas>",
                "<R><S><LOCCD>DEL</LOCCD><DIST_KM>0</DIST_KM></S><S><LOCCD>BOM</LOCCD><DIST_KM>1400</DIST_KM></S></R>", "Entry", "2024").Rows[0];
            Assert.Equal("Done", saved["TranXaction"]);
            string code = (string)saved["RUTCD"];
            // The cached lists were read before the save, so finding the new name here requires
            // the save to have refreshed them.
            Assert.Equal(name, fleet.GetTripRutMstDetails().Single(r => r.RUTCD == code).RUTNM);
            // Stops are read back in RUTSR order, DEL first and then BOM.
            Assert.Equal(new[] { "DEL", "BOM" }, fleet.GetTripRutTranDetails().Where(s => s.RUTCD == code).OrderBy(s => s.RUTSR).Select(s => s.LOCCD));
            // Edit mode with the same RUTCD renames the route and sends three stops.
            Assert.Equal("Done", fleet.AddEditTranRut("<lannedor_trip_rutmas><RUTCD>" + code + "</RUTCD><RUTNM>" + name + " via HQ</RUTNM></lannedor_trip_rutmas>",
                "<R><S><LOCCD>DEL</LOCCD></S><S><LOCCD>HQTR</LOCCD></S><S><LOCCD>BOM</LOCCD></S></R>", "Edit", "2024").Rows[0]["TranXaction"]);
            Assert.Equal(name + " via HQ", fleet.GetTripRutMstDetails().Single(r => r.RUTCD == code).RUTNM);
            // Three stops afterwards, not five, shows that the edit replaced the old stops rather
            // than adding to them.
            Assert.Equal(3, fleet.GetTripRutTranDetails().Count(s => s.RUTCD == code));
        }

        [Fact]
        public void RouteExpenseFuelNormAndDieselRateAreSaved()
        {
            string route = Service.Key("R");
            Assert.Equal("Done", fleet.AddEditTripRutExpence(0, "1", route, "32FT", "F", 1500, "I", "admin").Rows[0]["TranXaction"]);
            var expense = fleet.GetTripRutExpenceDetails("", route).Single();
            // Head 1 is listed as Toll Tax.
            Assert.Equal("Toll Tax", expense.Trip_Exp_Header);
            Assert.Equal(1500m, expense.STDRate);
            // After the insert, the duplicate check for the same route, vehicle type and F answers
            // 1.
            Assert.Equal("1", fleet.CheckDuplicateFuelTypeCode(route, "32FT", "F"));
            Assert.Equal("Done", fleet.AddEditTripRutExpence(expense.ID, "1", route, "32FT", "F", 1600, "U", "admin").Rows[0]["TranXaction"]);
            Assert.Equal(1600m, fleet.GetTripRutExpenceDetails("", route).Single().STDRate);
            // An update carrying ID 0 is expected to fail rather than insert a second row.
            Assert.NotEqual("Done", fleet.AddEditTripRutExpence(0, "1", route, "32FT", "F", 1700, "U", "admin").Rows[0]["TranXaction"]);
            fleet.AddEditTripRouteFuelExp(0, "F", route, "32FT", 4.5m, "I", "admin");
            var norm = fleet.GetTripRutFuelExpenceDetails("", route).Single();
            Assert.Equal(4.5m, norm.KMPL);
            Assert.Equal("Done", fleet.AddEditTripRouteFuelExp(norm.ID, "F", route, "32FT", 5m, "U", "admin").Rows[0]["TranXaction"]);
            Assert.Equal(5m, fleet.GetTripRutFuelExpenceDetails("", route).Single().KMPL);
            Assert.NotEqual("Done", fleet.AddEditTripRouteFuelExp(0, "F", route, "32FT", 6m, "U", "admin").Rows[0]["TranXaction"]);
            Assert.Equal("1", fleet.CheckDuplicateVehicleTypeCode("0", route, "32FT"));
            // Id 0 inserts a diesel rate of 92.5; passing the stored AvgDieselRateId then changes
            // it to 95 while a single row remains.
            fleet.AddEditDieselRate(0, route, 92.5m, "admin");
            DataRow rate = fleet.GetTripRutFuelDetails(route).Rows.Cast<DataRow>().Single();
            Assert.Equal(92.5m, Convert.ToDecimal(rate["AvgDieselRate"]));
            fleet.AddEditDieselRate(Convert.ToInt32(rate["AvgDieselRateId"]), route, 95m, "admin");
            Assert.Equal(95m, Convert.ToDecimal(fleet.GetTripRutFuelDetails(route).Rows.Cast<DataRow>().Single()["AvgDieselRate"]));
        }

        [Fact]
        public void OdometerReadingBecomesTheVehicleReading()
        {
            // The service is expected to record 15250 as the current reading of MH04FL0006, and
            // both vehicle lookups return that value.
            Assert.Equal("Done", fleet.TyreOdometersubmit(0, 9106, 1000, 15250, "2024-06-01", "Driver's meter replaced").Rows[0]["TranXaction"]);
            Assert.Equal(15250m, fleet.GetVEHICLE("MH04FL0006").Single().Current_KM_Read);
            Assert.Equal(15250m, Convert.ToDecimal(fleet.GetVEHNOCUKM("MH04FL0006").Rows[0]["Current_KM_Read"]));
            Assert.Contains(fleet.GetOdometerResion(), r => r.Odometer_Reason == "Meter replaced");
        }

        [Fact]
        public void VehiclePartsAreListedAndDuplicateNamesFound()
        {
            Assert.Contains(fleet.GetVehiclePartList(), p => p.Id == "1" && p.HeaderCode == "Brake Shoe" && p.Activeflag_YN == "Y");
            // The duplicate-name check ignores the surrounding spaces, so a padded Brake Shoe
            // still answers 1, while an unused name answers 0.
            Assert.Equal("1", fleet.CheckDuplicatePartName("  Brake Shoe "));
            Assert.Equal("0", fleet.CheckDuplicatePartName("Gear Box"));
        }

        [Fact]
        public void FuelBrandAndFuelCardAreSavedOnce()
        {
            string brand = Service.Key("BRAND D'Silva ");
            // The insert returns true the first time and false for the same brand name again.
            Assert.True(fleet.Fleet_Fuel_Insert_LANNEDOR_FLEET_FUELBRAND(0, brand, "V0477", "DSL", "Y"));
            Assert.False(fleet.Fleet_Fuel_Insert_LANNEDOR_FLEET_FUELBRAND(0, brand, "V0477", "DSL", "Y"));
            var saved = fleet.GetFuelBrandList().Single(b => b.Fuel_Brand_Name == brand);
            // Type code DSL is listed as Diesel, and the brand-by-type lookup gives the brand id
            // as text with the brand name.
            Assert.Equal("Diesel", saved.Fuel_Type);
            Assert.Contains(fleet.GetFuelBrandFromType("DSL"), b => b.Id == saved.Fuel_Brand_ID.ToString() && b.CodeDesc == brand);

            // Climbs from the test output folder back to the web project's App_Data, so the path
            // depends on how deep the build output sits.
            string cache = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "src", "JalleRel", "App_Data", "lannedor_VEHICLE_HDR.xml");
            // Writing an empty vehicle cache first lets the test see that adding a fuel card
            // deletes that file.
            File.WriteAllText(cache, "<ArrayOflannedor_VEHICLE_HDR />");
            string card = Service.Key("FC");
            Assert.True(fleet.Fleet_Fuel_Insert_LANNEDOR_FLEET_FUELCARD(0, card, "V0477", "2024-04-01", "2026-03-31", "MH04FL0001", "DSL", saved.Fuel_Brand_ID, "Y", "FUL0001"));
            Assert.False(File.Exists(cache));
            // The same card number for another vehicle is rejected, so the card stays listed
            // against MH04FL0001.
            Assert.False(fleet.Fleet_Fuel_Insert_LANNEDOR_FLEET_FUELCARD(0, card, "V0477", "2024-04-01", "2026-03-31", "MH04FL0002", "DSL", saved.Fuel_Brand_ID, "Y", "FUL0001"));
            var listed = fleet.GetFuelCardList().Single(c => c.Manual_Fuel_Card_No == card);
            Assert.Equal(brand, listed.Fuel_Brand_Name);
            Assert.Equal("MH04FL0001", listed.Vehicle_No);
        }

        [Fact]
        public void ChecklistItemIsAddedAndDeactivated()
        {
            string item = Service.Key("Check driver's seat ");
            // Category 1 is expected to be listed as Vehicle, and the edit's category 2 as Driver.
            DataRow saved = fleet.AddCheckList("1", item, "Y", "Y", "admin", "DEL").Rows[0];
            Assert.Equal("Done", saved["TranXaction"]);
            Assert.Equal("Vehicle", fleet.GetListOfCheckList().Single(c => c.Chk_Desc == item).Category);
            Assert.Contains(fleet.GetFleetCheckList(), c => c.Chk_Desc == item);
            // The edit sets the active flag to N. The full list still shows the item, but
            // GetFleetCheckList, which holds only active items, drops it.
            Assert.Equal("Done", fleet.EditCheckList(Convert.ToDecimal(saved["Chk_Id"]), "2", item, "N", "N", "admin", "C001").Rows[0]["TranXaction"]);
            var edited = fleet.GetListOfCheckList().Single(c => c.Chk_Desc == item);
            Assert.Equal("Driver", edited.Category);
            Assert.Equal("N", edited.ActiveFlag);
            Assert.DoesNotContain(fleet.GetFleetCheckList(), c => c.Chk_Desc == item);
        }

        [Fact]
        public void DocumentTypeIsAddedAndUpdated()
        {
            string type = Service.Key("PERMIT ");
            // Renew authority 1 is listed as RTO, and the update's 2 as Insurance Company.
            Assert.Equal("Done", fleet.Insert_Docu_Type(type, "Owner's state permit", "MH", 1, "Y", "Y").Rows[0]["TranXaction"]);
            var saved = fleet.GetDocumentTypeList("", type).Single();
            Assert.Equal("RTO", saved.RENEW_AUTH);
            Assert.Contains(fleet.GetCheckList_Document(), d => d.CodeId == saved.DOCU_TYPE_ID.ToString() && d.CodeDesc == type);
            Assert.Equal("Owner's state permit", saved.DECS);
            fleet.Update_Docu_Type(saved.DOCU_TYPE_ID, type, "Driver's national permit", "ALL", 2, "N", "Y");
            // The list can be searched by id with an empty name, or by name with an empty id.
            var updated = fleet.GetDocumentTypeList(saved.DOCU_TYPE_ID.ToString(), "").Single();
            Assert.Equal("Driver's national permit", updated.DECS);
            Assert.Equal("Insurance Company", updated.RENEW_AUTH);
        }

        [Fact]
        public void VehicleDocumentIsEnteredAndViewed()
        {
            string document = Service.Key("DOC");
            // The document type id comes from the DOCU_TYPE_ID column of the insert's result row.
            int type = Convert.ToInt32(fleet.Insert_Docu_Type(Service.Key("INS "), "Insurance", "ALL", 2, "Y", "Y").Rows[0]["DOCU_TYPE_ID"]);
            Assert.Equal("Done", fleet.DocumentEntrysubmit("New India's Assurance", document, new DateTime(2024, 4, 1), new DateTime(2025, 3, 31), 30, "ALL", "15000", "renewed at owner's cost", "policy.pdf", "admin", "admin", 9101, "I", type, 0).Rows[0]["TranXaction"]);
            var saved = fleet.GetEditDocumentEntryList(9101, type).Single();
            Assert.Equal(document, saved.DOCUMENT_NO);
            Assert.Equal("MH04FL0001", saved.VEHNO);
            Assert.Equal(new DateTime(2025, 3, 31), saved.EXPRITY_DT);
            Assert.Contains(fleet.DocumentDetailLIST(9101, type), d => d.DOCUMENT_NO == document);
            Assert.Equal("Done", fleet.DocumentEntrysubmit("New India", document, new DateTime(2025, 4, 1), new DateTime(2026, 3, 31), 30, "ALL", "16000", "renewed", "policy.pdf", "admin", "admin", 9101, "U", type, saved.DOCU_ID).Rows[0]["TranXaction"]);
            // After the update, the single row for this number carries the new expiry, so the
            // update changed the row rather than adding one.
            Assert.Equal(new DateTime(2026, 3, 31), fleet.DocumentDetailLISTAll().Single(d => d.DOCUMENT_NO == document).EXPRITY_DT);
            // An update with DOCU_ID 0 is expected to fail.
            Assert.NotEqual("Done", fleet.DocumentEntrysubmit("New India", document, new DateTime(2025, 4, 1), new DateTime(2026, 3, 31), 30, "ALL", "16000", "", "", "admin", "admin", 9101, "U", type, 0).Rows[0]["TranXaction"]);
            string state = Service.Key("S");
            // The state is created through the master service and is then expected among the
            // document states.
            master.AddEditStateMaster("<DocumentElement><StateCode>" + state + "</StateCode><StateName>Goa</StateName></DocumentElement>", "<ArrayOfDoc />");
            Assert.Contains(fleet.GetDOCMGT_STATE(), s => s.APPLICABLE_STATE == state);
        }

        [Fact]
        public void DriverIsAddedThenEditedInPlace()
        {
            string name = Service.Key("DRV D'Souza ");
            int id = SaveDriver(name);
            Assert.Contains(fleet.Get_DriverList(name), d => d.CodeDesc == name);
            Assert.Equal("doc0.pdf", fleet.GetDriverDetDetails().Single(d => d.Driver_Id == id).Electricity_Bill_File);
            // Saving again with the returned id edits that driver. The id comes back unchanged,
            // only one row has this name, it carries the new mobile, and its validity is kept.
            Assert.Equal(id, SaveDriver(name, id, "9800000002"));
            var driver = fleet.GetDriverMstDetails().Single(d => d.Driver_Name == name);
            Assert.Equal(id, driver.Driver_Id);
            Assert.Equal("9800000002", driver.Mobileno);
            Assert.Equal(new DateTime(2030, 1, 31), driver.Valdity_dt);
        }

        [Fact]
        public void TyreIsFittedAndRemoved()
        {
            // Fits TY18 to MH04FL0003 at 1200 km.
            Assert.Equal("Done", fleet.UpdateTyre("MH04FL0003", "2024-06-01", 1200, "TY18", "admin", "DEL", 60000).Rows[0]["TranXaction"]);
            Assert.Equal(1200m, fleet.GetTyreDetailVehicleWIse("MH04FL0003").Single(t => t.TYRE_ID == "TY18").FITMENT_KM);
            // The vehicle is then reported with one tyre attached and with the fitment's date, and
            // a fitted tyre is left out of DEL's branch stock list.
            Assert.Equal("1", fleet.GetTyreRemovalDetail("MH04FL0003").Rows[0]["Tyre_Attached"]);
            DataRow fitment = fleet.GetValid_Fitment("MH04FL0003").Rows[0];
            Assert.Equal(1, Convert.ToInt32(fitment["Tyres_Fitted"]));
            Assert.Equal(new DateTime(2024, 6, 1), Convert.ToDateTime(fitment["Last_Fitment_Dt"]));
            Assert.DoesNotContain(fleet.GetTyreDetailBranchWIse("DEL"), t => t.TYRE_ID == "TY18");
            // The dismount at 9200 km passes a distance of 8000, which is 9200 − 1200. TY18 then
            // leaves the vehicle and appears among old tyres with that distance.
            Assert.Equal("Done", fleet.UpdateDismountTyre("MH04FL0003", 9200, "TY18", "admin", 8000, 0.5m, "DEL", "2024-09-01", 52000).Rows[0]["TranXaction"]);
            Assert.Empty(fleet.GetTyreDetailVehicleWIse("MH04FL0003"));
            Assert.Equal(8000m, fleet.GetOldTyreList().Single(t => t.TYRE_ID == "TY18").DIST_COVERED);
            // Dismounting a tyre that is no longer fitted is expected to fail.
            Assert.NotEqual("Done", fleet.UpdateDismountTyre("MH04FL0003", 9200, "TY18", "admin", 8000, 0.5m, "DEL", "2024-09-01", 52000).Rows[0]["TranXaction"]);
        }

        [Fact]
        public void TyreIsMovedToAnotherVehicleOfItsSize()
        {
            fleet.UpdateTyre("MH04FL0004", "2024-06-01", 1000, "TY31", "admin", "DEL", 80000);
            // Moves TY31 at 2500 km, which becomes its fitment km on the new vehicle while the old
            // vehicle is left with none.
            Assert.Equal("Done", fleet.EditTyreInterchange("TY31", "MH04FL0004", "MH04FL0006", 2500, "C001", "admin").Rows[0]["TranXaction"]);
            Assert.Equal(2500m, fleet.GetTyreDetailByTruck("MH04FL0006").Single(t => t.TYRE_ID == "TY31").FITMENT_KM);
            Assert.Empty(fleet.GetTyreDetailByTruck("MH04FL0004"));
            // Only MH04FL0006 shares MH04FL0004's tyre size, and a vehicle number containing a
            // quote matches nothing.
            Assert.Equal(new[] { "MH04FL0006" }, fleet.GetVehicleBasedonTyreSize("MH04FL0004").Select(v => v.VEHNO));
            Assert.Empty(fleet.GetVehicleBasedonTyreSize("MH04'FL"));
        }

        [Fact]
        public void OldTyresGoToInternalUseClaimRemoldOrSale()
        {
            string claim = Service.Key("CL");
            // Internal use returns TY20I to DEL's stock, while claim, remold and sale take the
            // other three tyres off the old-tyre list.
            Assert.Equal("Done", fleet.Internalsubmit("TY20I", "", "", "admin", "DEL", 18000).Rows[0]["TranXaction"]);
            Assert.Equal("Done", fleet.Claimsubmit("TY20C", claim, "2024-07-01", "DEL", "V0501", "Settled", "SALE", 3000, "driver's side wall cut", "Y", "", 12000, "admin").Rows[0]["TranXaction"]);
            SendForRemold("TY20R");
            Assert.Equal("Done", fleet.TyreSalesubmit("TY20S", Service.Key("SL"), "V0501", "", 1500, "9811111111", "DEL", "CASH", "CSH0001", "", DateTime.Today, 0, 1500, "CSH0001", "", 1500, "admin").Rows[0]["TranXaction"]);
            Assert.DoesNotContain(fleet.GetOldTyreList(), t => t.TYRE_ID.StartsWith("TY20"));
            Assert.Contains(fleet.GetTyreDetailBranchWIse("DEL"), t => t.TYRE_ID == "TY20I");
            Assert.Empty(fleet.GetTyresListSale("TY20S"));
            // the claim is always sent as a pending CLAIM, whatever status and action the caller gives
            var sent = fleet.Get_ClaimTyreList("", "", "V0501", claim).Single();
            Assert.Equal("Pending", sent.STATUS);
            // The claim amount of 3000 is read back in REMOLD_AMT.
            Assert.Equal(3000m, sent.REMOLD_AMT);
        }

        [Fact]
        public void RemoldBillIsEnteredForARemoldedTyre()
        {
            // TY21R is offered in the list of tyres that can go for remold.
            Assert.Contains(fleet.GetTyresListRemold(""), t => t.TYRE_ID == "TY21R");
            string bill = RemoldBill("TY21R", 2500, 2950);
            // Remold bill numbers for DEL and 2024 start RB/DEL/2024/.
            Assert.StartsWith("RB/DEL/2024/", bill);
            var billed = fleet.Get_RemoldList("", "", "", bill).Single();
            Assert.Equal("TY21R", billed.TYRE_ID);
            Assert.Equal(2500m, billed.REMOLD_AMT);
            // Once billed, the tyre leaves the vendor's open remold list and is back in DEL's
            // stock.
            Assert.DoesNotContain(fleet.Get_RemoldList("", "", "V0501", ""), t => t.TYRE_ID == "TY21R");
            Assert.Contains(fleet.GetTyreDetailBranchWIse("DEL"), t => t.TYRE_ID == "TY21R");
        }

        [Fact]
        public void TyreClaimIsSettled()
        {
            string claim = Service.Key("CL");
            // Status and action are empty here, yet the claim is still found as a single line for
            // the vendor.
            fleet.Claimsubmit("TY21C", claim, "2024-07-01", "DEL", "V0501", "", "", 3000, "tread separation", "", "", 9000, "admin");
            int srNo = fleet.Get_ClaimTyreList("", "", "V0501", claim).Single().SR_NO;
            // Settling by cheque for 2800 replaces the pending status and the 3000 amount.
            Assert.Equal("Done", fleet.UpdateClimeTyreSubmit(srNo, "TY21C", claim, "V0501", "Settled", 2800, "", "Y", "DEL", "CHEQUE", "CHQ-1", "2024-08-01", 2800, 0, "", "HDFC BANK", 2800, "admin").Rows[0]["TranXaction"]);
            var settled = fleet.Get_ClaimTyreList("", "", "V0501", claim).Single();
            Assert.Equal("Settled", settled.STATUS);
            Assert.Equal(2800m, settled.REMOLD_AMT);
        }

        [Fact]
        public void RemoldBillIsPaidInParts()
        {
            string bill = RemoldBill("TY22", 1000, 1180);
            // The pending amount starts at the net bill value of 1180.
            Assert.Equal(1180m, fleet.Get_RemoldTyreBillPaymentList("", "", "V0501", bill).Single().pendamt);
            string voucher = (string)fleet.NextVoucherno("DEL", "2024").Rows[0]["voucherNo"];
            // the narration's & is escaped by the service, so the XML stays readable
            Assert.Equal("Done", fleet.Remold_Tyre_Bill_payments("<Payments><Bill><BILLNO>" + bill + "</BILLNO><VOUCHERNO>" + voucher + "</VOUCHERNO><CURRAMT>1000</CURRAMT><NARRATION>Paid to M&M Remolders' agent</NARRATION></Bill></Payments>"));
            // After the part payment, 1180 − 1000 = 180 is pending.
            Assert.Equal(180m, fleet.Get_RemoldTyreBillPaymentList("", "", "V0501", bill).Single().pendamt);
            // Paying the remaining 180 with the same voucher clears the bill, so the vendor's full
            // pending list no longer shows it.
            fleet.Remold_Tyre_Bill_payments("<Payments><Bill><BILLNO>" + bill + "</BILLNO><VOUCHERNO>" + voucher + "</VOUCHERNO><CURRAMT>180</CURRAMT></Bill></Payments>");
            Assert.DoesNotContain(fleet.Get_RemoldTyreBillPaymentList("", "", "V0501", ""), b => b.BILLNO == bill);
        }

        [Fact]
        public void RemoldBillIsPaidByVoucherEntry()
        {
            // The voucher key contains slashes and a quote.
            string bill = RemoldBill("TY24", 1000, 1180), voucher = Service.Key("VR/O'NEIL/");
            // Records the voucher's payment detail for the bill as 1000 and 180.
            fleet.InsertInToLANNEDOR_VENDORBILL_PAYDET(voucher, 1000, 180, bill);
            // The detail update of 1000 leaves 1180 − 1000 = 180 pending, and the header update of
            // 180 brings it to 0.
            fleet.UpdateVendorbill_det(1000, "2024-08-05", voucher, bill);
            Assert.Equal(180m, fleet.Get_RemoldTyreBillPaymentList("", "", "V0501", bill).Single().pendamt);
            fleet.UpdateVendorbill_hdr(180, "2024-08-06", voucher, bill);
            Assert.Equal(0m, fleet.Get_RemoldTyreBillPaymentList("", "", "V0501", bill).Single().pendamt);
        }

        [Fact]
        public void TyreDocumentReportListsASale()
        {
            string sale = Service.Key("SL");
            fleet.TyreSalesubmit("TY23", sale, "V0501", "", 800, "9811111111", "DEL", "CASH", "CSH0001", "", DateTime.Today, 0, 800, "CSH0001", "", 800, "admin");
            // The report is filtered by document type, so the sale appears under SALE and not
            // under CLAIM.
            var line = fleet.Get_TyreDetailsViewprint(sale, "", "", "", "DEL", "SALE").Single();
            Assert.Equal("TY23", line.TYRE_ID);
            Assert.Equal(800m, line.AMOUNT);
            // The vendor name is the name of seed vendor V0501.
            Assert.Equal("CITY TYRE REMOLDERS", line.VENDORNAME);
            Assert.Empty(fleet.Get_TyreDetailsViewprint(sale, "", "", "", "DEL", "CLAIM"));
        }

        [Fact]
        public void SharedLookUpsAnswer()
        {
            // TopBranch describes a branch as name, then " : ", then code, the reverse of
            // GetBranchFrom.
            Assert.Contains(fleet.TopBranch(), b => b.LocCode == "DEL" && b.Location == "DELHI : DEL");
            // FL000 matches DEL's own vehicles, which include MH04FL0001 but not DL01FL0007.
            var owned = fleet.Get_VehicleList("FL000", "DEL").Select(v => v.VEHNO).ToList();
            Assert.Contains("MH04FL0001", owned);
            Assert.DoesNotContain("DL01FL0007", owned);
            // The overload with 05 is expected to return the same vehicles in the same order as
            // Get_VehicleList.
            Assert.Equal(owned, fleet.GetValidDriverList("FL000", "DEL", "05").Select(v => v.VEHNO));
            // Both dates give 2024, so a date early in the next calendar year still belongs to the
            // financial year that started in 2024.
            Assert.Equal("2024", fleet.FineYear("2024-05-01"));
            Assert.Equal("2024", fleet.FineYear("2025-02-01"));
            // Cash account CSH0001 is offered for DEL but not for BOM.
            Assert.Contains(fleet.Get_adv_acccodeList("CASH", "DEL"), a => a.Acccode == "CSH0001");
            Assert.DoesNotContain(fleet.Get_adv_acccodeList("CASH", "BOM"), a => a.Acccode == "CSH0001");
            string series = Service.Key("TSH");
            // Each call advances the series, giving /000001 and then /000002, so the series must
            // not have been used before this test.
            Assert.EndsWith("/000001", (string)fleet.LanneDor_SP_GetNextDocumentCode("DEL", "2024", series, "C001").Rows[0]["DocumentCode"]);
            Assert.EndsWith("/000002", (string)fleet.LanneDor_SP_GetNextDocumentCode("DEL", "2024", series, "C001").Rows[0]["DocumentCode"]);
        }
    }
}
