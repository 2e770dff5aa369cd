/*
 * Tests drive a remote master-data service through its SOAP proxy: each test saves records in the
 * XML shapes the service reads, then reads them back through list, lookup or detail calls and
 * checks the stored or derived values. Three static helpers build those XML strings. Doc gives one
 * record whose fields sit directly under DocumentElement, Rows gives one Row element per string,
 * and Book gives a single document-book row. Tests that read a cached list before saving check
 * that a save refreshes that list. Most new records get a fresh value from Service.Key, so each
 * test can pick out its own row with Single among shared data.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace JalleRel.Tests
{
    // The jobs of MasterService.RoutesAndVehicles.cs, MasterService.VendorContractsAndDcr.cs and MasterService.AccountsAndRights.cs.
    public class MasterServiceRouteContractAndAccountTests
    {
        /// <summary>
        /// One proxy serves every test in the class. Lookups use Single on the key a test just
        /// saved, which throws if that key is listed twice, so the tests depend on each Service.Key
        /// value being new to the database.
        /// </summary>
        private readonly IMasterService master = Service.Soap<IMasterService>("MasterService");

        /// <summary>
        /// Wraps the given field elements straight in DocumentElement, with no Row element, for
        /// calls that take a single header record. The text is joined as is, so field values must
        /// not contain XML special characters.
        /// </summary>
        private static string Doc(string fields)
        {
            return "<DocumentElement>" + fields + "</DocumentElement>";
        }

        /// <summary>
        /// Puts each string in its own Row element in the given order, so a call with no strings
        /// gives an empty DocumentElement. As in Doc, nothing is escaped.
        /// </summary>
        private static string Rows(params string[] rows)
        {
            return "<DocumentElement>" + string.Concat(rows.Select(r => "<Row>" + r + "</Row>")) + "</DocumentElement>";
        }

        /// <summary>
        /// Builds a one-row book of leaves of a document type, starting at the serial in from. For
        /// example, Book("THC", b, "5000", 50) describes a book covering serials 5000 to 5049.
        /// </summary>
        private static string Book(string type, string book, string from, int leaves)
        {
            return Rows("<DOC_TYPE>" + type + "</DOC_TYPE><BookCode>" + book + "</BookCode><DOC_SR_FROM>" + from + "</DOC_SR_FROM><TOT_LEAF>" + leaves + "</TOT_LEAF>");
        }

        [Fact]
        public void CityIsMappedToALocation()
        {
            string city = Service.Key("City ");
            // A save reports success as "Done" in the TranXaction column of its first result row.
            // Every AddEdit call in these tests is checked this way.
            Assert.Equal("Done", master.AddEditCityLocationMapping(Rows("<City>" + city + "</City><LocCode>BOM</LocCode>"), "N", "2024-2025").Rows[0]["TranXaction"]);
            Assert.Equal("BOM", master.GetCityMappingLocationObject().Single(m => m.City == city).LocCode);
        }

        [Fact]
        public void RouteIsSavedWithItsStops()
        {
            string route = Service.Key("R");
            Assert.Equal("Done", master.AddEditRut(Doc("<RUTCD>" + route + "</RUTCD><RUTNM>DEL-BOM</RUTNM>"), Rows("<LocCode>DEL</LocCode>", "<LocCode>BOM</LocCode>"), "N", "2024-2025").Rows[0]["TranXaction"]);
            Assert.Equal("DEL-BOM", master.GetRutMstDetails().Single(r => r.RUTCD == route).RUTNM);
            // Stops are numbered in the order of their Row elements, so ordering by SrNo must give
            // back DEL before BOM.
            Assert.Equal(new[] { "DEL", "BOM" }, master.GetRutTranDetails().Where(t => t.RUTCD == route).OrderBy(t => t.SrNo).Select(t => t.LocCode));
            // its mode is listed, and kept by an edit that gives none
            master.AddEditRut(Doc("<RUTCD>" + route + "</RUTCD><RUTNM>DEL-BOM</RUTNM><RUTMOD>R</RUTMOD>"), Rows("<LocCode>DEL</LocCode>"), "E", "2024-2025");
            // This second edit leaves out RUTMOD. The next assertion expects the route to keep
            // mode R and to take the new name.
            master.AddEditRut(Doc("<RUTCD>" + route + "</RUTCD><RUTNM>DEL-BOM RAIL</RUTNM>"), Rows("<LocCode>DEL</LocCode>"), "E", "2024-2025");
            // Routes listed by mode carry their name as code, colon, name. For a route key K the
            // expected text is "K:DEL-BOM RAIL".
            Assert.Equal(route + ":DEL-BOM RAIL", master.GetRoutemodewiseDetails("R").Single(r => r.RUTCD == route).RUTNM);
        }

        [Fact]
        public void CityRouteSaveRefreshesTheCachedRoutes()
        {
            string route = Service.Key("R");
            // This read runs before the save so the list is already cached. The later read then
            // shows whether the save refreshed it.
            master.GetRutMstCityDetails();
            master.AddEditRutCity(Doc("<RUTCD>" + route + "</RUTCD><RUTNM>PUNE-GOA</RUTNM>"), Rows("<CityName>PUNE</CityName>", "<CityName>GOA</CityName>"), "N", "2024-2025");
            Assert.Equal("PUNE-GOA", master.GetRutMstCityDetails().Single(r => r.RUTCD == route).RUTNM);
            // SrNo counts from 1 in row order, so GOA, the second row, is stop 2.
            Assert.Equal("GOA", master.GetRutTranCityDetails().Single(t => t.RUTCD == route && t.SrNo == 2).CityName);
        }

        [Fact]
        public void VehicleIsSavedAndListed()
        {
            string vehicle = Service.Key("MH");
            // InsertVehicle reports success as a bool rather than a table, and the odometer value
            // is read back as a decimal.
            Assert.True(master.InsertVehicle(Doc("<VEHNO>" + vehicle + "</VEHNO><TyreSize>10R20</TyreSize><Current_KM_Read>12000</Current_KM_Read>"), "N", "admin"));
            Assert.Equal(12000m, master.GetVehicleObject().Single(v => v.VEHNO == vehicle).Current_KM_Read);
        }

        [Fact]
        public void TyreIsSavedWithItsMake()
        {
            string make = Service.Key("Make "), tyre = Service.Key("T"), size = Service.Key("S");
            Assert.True(master.InsertUpdateTYREMFG(Doc("<MFG_ID>0</MFG_ID><MFG_Name>" + make + "</MFG_Name>")));
            // The size key is passed both as the start of the size name and as the second
            // argument. The tyre row below refers to the size by that same key in Tyre_SizeID.
            Assert.True(master.InsertUpdateTyreSize(Doc("<Tyre_SizeName>" + size + " 10R20</Tyre_SizeName>"), size));
            // The make's id is read back from the list by name instead of being assumed, because
            // the make was saved with MFG_ID 0.
            int mfg = master.GetTYREMFGList().Single(m => m.MFG_Name == make).MFG_ID;
            Assert.True(master.InsertTyreMst(Rows("<TYRE_NO>" + tyre + "</TYRE_NO><MFG_ID>" + mfg + "</MFG_ID><Tyre_SizeID>" + size + "</Tyre_SizeID>"), "N", "admin"));
            var saved = master.GetTyreMSTList().Single(t => t.TYRE_NO == tyre);
            Assert.Equal(mfg, saved.MFG_ID);
            // a new tyre is in the stock of the branch of the user who entered it (admin: HQTR), by its size's name
            var stock = Service.Soap<IFleetService>("FleetService").GetTyreDetailBranchWIse("HQTR").Single(t => t.TYRE_NO == tyre);
            // The branch stock must name the same TYRE_ID as the tyre master and show the size by
            // its saved name, not by its key.
            Assert.Equal(saved.TYRE_ID, stock.TYRE_ID);
            Assert.Equal(size + " 10R20", stock.TYRE_SIZE);
        }

        [Fact]
        public void ReceiverSaveRewritesTheCachedList()
        {
            string code = Service.Key("RC");
            master.GetReceiverObject();
            Assert.Equal("Done", master.AddEditReceiver(Doc("<ReceiverCode>" + code + "</ReceiverCode><ReceiverName>Gate 2 stores</ReceiverName><LocCode>DEL</LocCode>"), "N", "2024-2025").Rows[0]["TranXaction"]);
            Assert.Equal("Gate 2 stores", master.GetReceiverObject().Single(r => r.ReceiverCode == code).ReceiverName);
        }

        [Fact]
        public void WarehouseSaveRewritesTheCachedList()
        {
            string code = Service.Key("GD");
            master.GetWarehouseObject();
            Assert.Equal("Done", master.AddEditWarehouse(Doc("<GodownCode>" + code + "</GodownCode><GodownName>Bhiwandi shed</GodownName><LocCode>BOM</LocCode>"), "N", "2024-2025").Rows[0]["TranXaction"]);
            Assert.Equal("BOM", master.GetWarehouseObject().Single(g => g.GodownCode == code).LocCode);
        }

        [Fact]
        public void GetDataCallsTheNamedProcedureWithTheGivenArguments()
        {
            // GetData takes a procedure name and four argument slots. This call gives one user
            // argument, and the next call passes nulls, which must also be accepted.
            Assert.Equal("ADMINISTRATOR", master.GetData("GetUserDetails", "admin", "", "", "").Tables[0].Rows.Cast<DataRow>().Single()["Name"]);
            Assert.Contains(master.GetData("GetLocationDetails", null, null, null, null).Tables[0].Rows.Cast<DataRow>(), r => (string)r["LocCode"] == "DEL");
        }

        [Fact]
        public void LookupListsAreServed()
        {
            string cust = Service.Key("C");
            // A customer with two state GST rows. The search below uses a lowercase "lookup"
            // against the stored "Lookup", so the search must not depend on case.
            master.AddEditCustomerMaster(Doc("<CUSTCD>" + cust + "</CUSTCD><CUSTNM>Lookup " + cust + "</CUSTNM>"),
                Rows("<StateCode>DL</StateCode><GSTNo>07AAAC1</GSTNo>", "<StateCode>MH</StateCode><GSTNo>27AAAC1</GSTNo>"), "", "admin");
            // Search results carry the customer code in UserId.
            Assert.Equal(cust, master.GetCustomerListFromSearch("lookup " + cust).Single().UserId);
            // The GST numbers are sorted here, so the service may return them in any order.
            Assert.Equal(new[] { "07AAAC1", "27AAAC1" }, master.GetCustomerGSTStateList(cust).Select(g => g.GSTNo).OrderBy(g => g));
            Assert.Contains(master.GetByCustomerList(), c => c.CUSTCD == cust);
            var services = master.GetByCustomerServiceList().Rows.Cast<DataRow>().Select(r => (string)r["ServiceCode"]).ToList();
            Assert.Contains("S01", services);
            Assert.DoesNotContain("S02", services); // inactive
            // From here on the assertions read reference rows that the test database must already
            // hold, such as pincode 400001 and vendor V0001.
            Assert.Equal("MUMBAI", master.GetPincodeLocationObject().Single(p => p.pincode == "400001").LocName);
            // The rate matrix is queried by origin, destination and a weight of 150, and a single
            // matching rate of 9.5 is expected.
            Assert.Equal(9.5m, master.GetRateMatrixObject("NEW DELHI", "MUMBAI", "150").Single().Rate);
            Assert.Equal(30, master.GetVoucherBackDateAccess("admin", "Manual Vouchers").BackDays);
            // A user with no back-date right for a voucher type still gets an object back, with a
            // null UserId, rather than null.
            Assert.Null(master.GetVoucherBackDateAccess("admin", "Bank Voucher").UserId);
            Assert.Equal("PER KG", master.GetEffectiveVendorTypeList().Single(v => v.VENDORCODE == "V0001").RateType);
            Assert.Equal("SPEED CARRIERS", master.Vendor_master_Details("V0001").Single().VENDORNAME);
        }

        [Fact]
        public void EmployeeAndLocationAreMappedToCompanies()
        {
            string emp = Service.Key("E"), loc = Service.Key("L");
            // Both rows map the same employee, so the employee ends up under two companies. They
            // are listed in the order C001, C002.
            master.AddEditEmployeeCompany(Rows("<EmpCode>" + emp + "</EmpCode><CompanyCode>C001</CompanyCode>", "<EmpCode>" + emp + "</EmpCode><CompanyCode>C002</CompanyCode>"));
            Assert.Equal(new[] { "DEMO LOGISTICS", "DEMO FREIGHT" }, master.GetEmpCompanyObject(emp).Select(c => c.CompanyName));
            master.AddEditLocationCompany(Rows("<LocCode>" + loc + "</LocCode><CompanyCode>C002</CompanyCode>"));
            Assert.Equal("C002", master.GetLocCompanyObject(loc).Single().CompanyCode);
            // The company-wise general master lists the company code as CodeType and the location
            // as CodeId.
            Assert.Contains(master.GetGeneralMasterObjectCompanyWise(), g => g.CodeType == "C001" && g.CodeId == "DEL");
        }

        [Fact]
        public void RuleAndFieldLookupsIgnoreTheCaseOfTheCode()
        {
            Assert.Equal("P01", master.GetRuleObject("flag_cod_dod").paybas); // the first row of the code
            Assert.Equal("Y", master.GetRuleObjectPaybas("Flag_Cod_Dod", "P02").defaultvalue);
            Assert.Null(master.GetRuleObjectPaybas("FLAG_COD_DOD", "p02").code); // the pay basis matches as written
            Assert.Null(master.GetRuleObject("FLAG_NONE").code);
            Assert.Equal("Invoice number", master.GetFieldObject("invoice_no").FieldName);
            Assert.Null(master.GetFieldObject("NO_FIELD").FieldCode);
            // Module rules are matched on both module name and rule description because
            // descriptions alone may repeat across modules.
            Assert.Equal("Y", master.GetModuleRule().Single(r => r.Module_Name == "Account Master" && r.RULE_DESC == "Set Branch Code For Account Head").RULE_Y_N);
        }

        [Fact]
        public void VendorContractIsListedForItsVendor()
        {
            string contract = Service.Key("VC");
            // Contracts are saved in mode "A", and the vendor name in the listing is joined from
            // vendor VBA01.
            Assert.Equal("Done", master.AddEditVendorContract(Doc("<CONTRACTCD>" + contract + "</CONTRACTCD><VendorCode>VBA01</VendorCode><ContractType>RB</ContractType>"), "A").Rows[0]["TranXaction"]);
            Assert.Equal("SHREE BA AGENCY", master.GetVendorContractObject("VBA01").Single(c => c.CONTRACTCD == contract).VendorName);
        }

        [Fact]
        public void VendorContractRatesAreSavedByContractType()
        {
            // Each rate row repeats the contract code. The contract type passed with each save
            // decides which listing the rate comes back from.
            string contract = Service.Key("VC"), dc = Doc("<CONTRACTCD>" + contract + "</CONTRACTCD>");
            string rate = "<CONTRACTCD>" + contract + "</CONTRACTCD><TransMode>ROAD</TransMode><Rate_Type>W</Rate_Type><Chg_Rate>";
            // RB rates carry a RouteCode, CB rates carry from and to cities, and DB rates carry
            // neither.
            master.AddEditVendorContractBased(Rows(rate + "11</Chg_Rate><RouteCode>R1</RouteCode>"), "A", "RB", dc, "VMK01");
            master.AddEditVendorContractBased(Rows(rate + "12</Chg_Rate><FROM_CITY>PUNE</FROM_CITY><TO_CITY>GOA</TO_CITY>"), "A", "CB", dc, "VMK01");
            master.AddEditVendorContractBased(Rows(rate + "13</Chg_Rate>"), "A", "DB", dc, "VMK01");
            // XX5 rows carry a ChargeType, and the docket-charge lookup is keyed by contract and
            // that charge type.
            master.AddEditVendorContractBased(Rows(rate + "14</Chg_Rate><ChargeType>DKT</ChargeType>"), "A", "XX5", dc, "VMK01");
            master.AddEditVendorContractBased(Rows(rate + "15</Chg_Rate><FROM_CITY>PUNE</FROM_CITY>"), "A", "XX10", dc, "VMK01");
            Assert.Equal(11m, master.GetVendorContractRouteObject("VMK01").Single(r => r.CONTRACTCD == contract).Chg_Rate);
            Assert.Equal("GOA", master.GetVendorContractCityObject("VMK01").Single(r => r.CONTRACTCD == contract).TO_CITY);
            Assert.Equal(13m, master.GetVendorContractDistanceObject("VMK01").Single(r => r.CONTRACTCD == contract).Chg_Rate);
            Assert.Equal(14m, master.GetVendorContractDocketChargesObject(contract, "DKT").Single().Chg_Rate);
            // The XX10 rate is checked in table 4 of the vendor's contract details, matched by
            // contract code.
            Assert.Equal(15m, master.GetVendorContractDetails("VMK01").Tables[4].Rows.Cast<DataRow>().Single(r => (string)r["CONTRACTCD"] == contract)["Chg_Rate"]);
        }

        [Fact]
        public void ConnectivitySaveKeepsTheLastGivenRateKindOnly()
        {
            string contract = Service.Key("VC"), dc = Doc("<CONTRACTCD>" + contract + "</CONTRACTCD>");
            string normal = Rows("<ConnectivityType>KM</ConnectivityType><LowerLimit>0</LowerLimit><UpperLimit>50</UpperLimit><Rate>5</Rate>");
            // All three calls give only some of the rate kinds. The assertions below check what is
            // left in the details tables for this contract afterwards.
            master.AddEditBAVendorContractConnectivity(Rows("<BAPinCode>411001</BAPinCode>"), "", "", "", "A", "08", dc, "VBA01");
            master.AddEditBAVendorContractConnectivity(Rows("<BAPinCode>411099</BAPinCode>"), normal, "", "", "A", "08", dc, "VBA01");
            master.AddEditODAVendorContractConnectivity("", normal, Rows("<ExeceptionBasis>PIN</ExeceptionBasis><Pincode>411045</Pincode><Rate>9</Rate>"),
                Rows("<SlabPinCode>411045</SlabPinCode><SlabUpperLimit>10</SlabUpperLimit><SlabRate>2</SlabRate>"), "A", "08", dc, "VBA01");
            var details = master.GetVendorContractDetails("VBA01");
            // Picks out the rows of details table t that belong to this contract. Table 1 holds BA
            // pin codes, table 2 rate kinds and table 3 slab rates.
            Func<int, DataRow[]> rows = t => details.Tables[t].Rows.Cast<DataRow>().Where(r => (string)r["ContractCD"] == contract).ToArray();
            // Only 411001, the pin of the call that gave no normal rate, is expected to remain.
            // 411099 is not expected.
            Assert.Equal("411001", rows(1).Single()["BAPinCode"]);
            // One NORMAL and one ODA row are expected, in that order, even though a normal rate
            // was given twice.
            Assert.Equal(new[] { "NORMAL", "ODA" }, rows(2).Select(r => (string)r["Kind"]));
            Assert.Equal(2m, rows(3).Single()["SlabRate"]);
            Assert.Equal(0, master.AddEditHandlingVendorContractConnectivity("", "", "", "", "A", "08", dc, "VBA01").Rows.Count); // nothing given, nothing saved
        }

        [Fact]
        public void DcrBookIsAddedAllottedAndItsHistoryKept()
        {
            string book = Service.Key("B");
            // The new book's key comes back as DOC_KEY in the first result row and is used by
            // every later DCR call.
            int key = Convert.ToInt32(master.AddUpdateDCR(Book("THC", book, "5000", 50), "admin").Rows[0]["DOC_KEY"]);
            // A book from 5000 with 50 leaves ends at 5000 + 50 - 1 = 5049, and serial 5020 lies
            // inside it.
            Assert.Equal("5049", master.GetDCRNameObject("THC", "5020").Single(b => b.BookCode == book).DOC_SR_TO);
            master.DCRAllote(key, "admin", "BOM", "admin");
            var history = master.GetDCRHistoryObject(key.ToString());
            Assert.Equal(new[] { "ADDED", "ALLOTTED" }, history.Select(h => h.Action_Desc));
            // The ADDED entry has no location. Allotment entries show location and user as code,
            // space, colon, space, name.
            Assert.Equal("", history[0].Alloted_Loc);
            Assert.Equal("BOM : MUMBAI", history[1].Alloted_Loc);
            Assert.Equal("admin : ADMINISTRATOR", history[1].Alloted_To);
            Assert.Contains(master.GetNewPersonAssignedObject("HQTR", "E"), p => p.Alloted_To == "admin");
            // Splits the book after 5039. The first part keeps 5000 to 5039, and a new part with
            // its own key takes the remaining 10 leaves, 5040 to 5049, allotted to BOM.
            int part = Convert.ToInt32(master.DCRSplitDetail(key, book, "5039", 10, "", "5040", 50, "admin", "BOM", "L", 1, "admin").Rows[0]["DOC_KEY"]);
            Assert.Equal("5039", master.GetDCRSplitObject(key.ToString()).Single().DOC_SR_TO);
            var split = master.GetDCRSplitObject(part.ToString()).Single();
            Assert.Equal(new object[] { "5040", "5049", 10, "BOM" }, new object[] { split.DOC_SR_FROM, split.DOC_SR_TO, split.TOT_LEAF, split.Alloted_To });
            // Hands the split part to user admin. The history below then expects admin's branch,
            // HQTR, as the location.
            Assert.Equal("Done", master.DCRReallocationDetail(part.ToString(), "admin", "E", "admin", "admin").Rows[0]["TranXaction"]);
            Assert.Equal("HQTR : HEAD OFFICE", master.GetDCRHistoryObject(part.ToString()).Last().Alloted_Loc);
            Assert.Equal(new[] { "DOCKET", "THC" }, master.GetDCRNameObject().Select(d => d.CodeDesc)); // active document types only
        }

        [Fact]
        public void DcrSerialIsFoundOnlyInABookOfItsWidth()
        {
            string book = Service.Key("B");
            // Serials of this book run from 100 to 100 + 100 - 1 = 199, all three digits wide.
            master.AddUpdateDCR(Book("DKT", book, "100", 100), "admin");
            Func<string, string, bool> inBook = (type, serial) => master.GetDCRNameObject(type, serial).Any(b => b.BookCode == book);
            Assert.True(inBook("DKT", "100"));
            Assert.True(inBook("DKT", "199"));
            Assert.False(inBook("DKT", "15"));   // sorts between '100' and '199' as text
            // 1500 is rejected for its four digits, and 200 is one past the last leaf.
            Assert.False(inBook("DKT", "1500"));
            Assert.False(inBook("DKT", "200"));
            // The same serial under another document type must not find the book.
            Assert.False(inBook("THC", "150"));
        }

        [Fact]
        public void CustomerIsMappedToAServiceAndUnmapped()
        {
            string service = Service.Key("S");
            // The second flag of MappingCustomerListByService and MappingServiceList selects the
            // list: "1" gives mapped customers and "0" unmapped ones, as the assertions show.
            master.AddCustMappingService("1", service, "C00001", "ACME TRADERS", "admin", "");
            Assert.Equal("ACME TRADERS", master.MappingCustomerListByService("1", "1", service).Single().CUSTNM);
            Assert.DoesNotContain(master.MappingCustomerListByService("1", "0", service), c => c.CUSTCD == "C00001");
            Assert.Contains(master.MappingServiceList("1", "1"), c => c.CUSTCD == "C00001");
            // After the mapping is deleted, the customer is expected back on the unmapped list and
            // gone from the service's mapped list.
            master.DeleteCustMappingService("1", service, "C00001");
            Assert.Empty(master.MappingCustomerListByService("1", "1", service));
            Assert.Contains(master.MappingServiceList("1", "0"), c => c.CUSTCD == "C00001");
            // A mapping under the first argument "2" is checked separately from the one under "1".
            master.AddCustMappingService("2", service, "C00001", "ACME TRADERS", "admin", "");
            Assert.Contains(master.MappingServiceList("2", "1"), c => c.CUSTCD == "C00001");
        }

        [Fact]
        public void ModuleAndReportRightsAreAssigned()
        {
            string user = Service.Key("U");
            // Grants access to M12 under M1. Only M12 may show HasAccess "Y" for the new user
            // afterwards.
            master.AssignModuleRight("M1", "M12", "", "", user, "Y");
            Assert.Equal(new[] { "M12" }, master.Get_ListOfModulRights(user).Where(m => m.HasAccess == "Y").Select(m => m.ModuleCode));
            // The view right for report 2 is expected to show MANIFEST TRACK as the only checked
            // entry, with chacked holding the string "true".
            master.Assign_View_TrackRights(user, "O", 2, "Y");
            Assert.Equal(new[] { "MANIFEST TRACK" }, master.Get_ListOfReportsView(user).Where(v => v.chacked == "true").Select(v => v.DOC_Called_AS));
            master.Add_Report_Rights(Rows("<UserId>" + user + "</UserId><ReportId>2</ReportId><HasAccess>Y</HasAccess>"), "DEL", "admin", "C001");
            // Two reports are expected for this user: one without access and then report 2,
            // granted by the row above.
            Assert.Equal(new[] { "N", "Y" }, master.GetReportList("OPS", "", user, 1).Select(r => r.HasAccess));
        }

        [Fact]
        public void DepositedChequeLeavesThePendingList()
        {
            // Lists pending cheque numbers for BOM in May 2024. It is called again after the
            // deposit to compare the lists.
            Func<string[]> pending = () => master.ChqDepositeCriteria("", "2024-05-01", "2024-05-31", "BOM", "C", "C001", "").Select(c => c.Chqno).ToArray();
            Assert.Contains("CHQ100001", pending());
            // The deposit is expected to remove only CHQ100001, so CHQ100002 must stay pending.
            master.InsertChequeTransaction(Service.Key("DV"), "2024-06-01", "9001", "2024-2025", "Deposited", "admin", "BANK01", "C001");
            Assert.DoesNotContain("CHQ100001", pending());
            Assert.Contains("CHQ100002", pending());
        }

        [Fact]
        public void BranchLoadingAndMathadiChargesAreSaved()
        {
            string vendor = Service.Key("V"), contract = Service.Key("CT");
            // Two rows share one contract type: a weight-based rate of 0.5 per kg capped at 900
            // for a named vendor, and a per-piece Mathadi rate of 3.
            Assert.Equal("Done", master.InsertLoadingChrge(Rows(
                "<ContractType>" + contract + "</ContractType><RateType>W</RateType><Rate>0.5</Rate><MaxAmount>900</MaxAmount><VendorCode>" + vendor + "</VendorCode>",
                "<ContractType>" + contract + "</ContractType><RateType>P</RateType><Rate>3</Rate><IsMathadi>1</IsMathadi>"), "LOADING", "BOM", "VENDOR", "admin").Rows[0]["TranXaction"]);
            var saved = master.GetHandlingChrgeLoad().Single(h => h.VendorCode == vendor);
            Assert.Equal(0.5m, saved.Rate);
            Assert.Equal("MUMBAI", saved.LocName);
            // The Mathadi row is read back by branch, party type, contract and LOADING.
            Assert.Equal(3m, master.GetBrachWiseMathadiCharge("BOM", "VENDOR", contract, "LOADING").Single().Rate);
            Assert.Equal("Done", master.InsertHandlingChrge(Rows("<ContractType>" + contract + "</ContractType><LoadingBy>LABOUR</LoadingBy><RateType>W</RateType><Rate>2</Rate><MaxAmount>200</MaxAmount><VendorCode>VMK01</VendorCode>"),
                "BOM", "UNLOADING", "admin").Rows[0]["TranXaction"]);
            Assert.Equal("RAJ ROADWAYS", master.GetLoadingCharge("BOM", "LABOUR", "W", contract, "VMK01", "UNLOADING").Single().VendName);
            Assert.Contains(master.getBranchWiseLoadingUnloadingVendorListJson(), v => v.VENDORCODE == "VMK01");
            string docket = Service.Key("D");
            // Books a docket through the operation service with a charged weight of 150 kg, which
            // the charge lookups below are computed from.
            Service.Soap<IOperationService>("OperationService").SubmitPRQ("<root><Docket><DOCKNO>" + docket + "</DOCKNO><PARTY_CODE>CUST01</PARTY_CODE><DESTCD>DEL</DESTCD><PKGSNO>5</PKGSNO>" +
                "<ACTUWT>120</ACTUWT><CHRGWT>150</CHRGWT></Docket></root>", "2024-2025", "admin", "C001", "BOM", "Q");
            // The 75 is below the 900 cap, so the cap does not apply here.
            Assert.Equal(75m, master.GetChargesFromCNoteNo(docket, "", "LOADING", "VENDOR", contract, "", "BOM").Single().Loadingcharge); // 0.5 x 150 kg
            Assert.Equal(200m, master.GetChargesFromCNoteNo(docket, "W", "UNLOADING", "LABOUR", contract, "", "BOM").Single().Loadingcharge); // 300, at most 200
            // After the delete the lookup must find nothing, even with empty rate type and vendor
            // filters.
            master.DeleteHandlingChrge();
            Assert.Empty(master.GetLoadingCharge("BOM", "LABOUR", "", contract, "", ""));
        }

        [Fact]
        public void VehicleAndIssueSlipKmAreCorrected()
        {
            string vehicle = Service.Key("MH");
            master.InsertVehicle(Doc("<VEHNO>" + vehicle + "</VEHNO><Current_KM_Read>1000</Current_KM_Read><PRS_DRS_THC_KM>990</PRS_DRS_THC_KM>"), "N", "admin");
            // The vehicle's internal number comes from the KM list and must be passed back to
            // ChangeKM in mode V.
            int no = Convert.ToInt32(master.GetKMListDetail(vehicle, "V").Rows[0]["VEH_INTERNAL_NO"]);
            // In mode V the vehicle's current and trip readings are set to 1500 and 1490.
            master.ChangeKM(vehicle, 1500, 1490, no, 0, "V", "", "");
            DataRow row = master.GetKMListDetail(vehicle, "V").Rows[0];
            Assert.Equal(1500m, row["Current_KM_Read"]);
            Assert.Equal(1490m, row["PRS_DRS_THC_KM"]);
            // In mode S the start km of slip VS000001 is set, and vehicle MH04KM0001's current
            // reading is expected to follow it to 2500.
            master.ChangeKM("", 0, 0, 0, 2500, "S", "MH04KM0001", "VS000001");
            Assert.Equal(2500m, master.GetKMListDetail("VS000001", "S").Rows[0]["f_issue_startkm"]);
            Assert.Equal(2500m, master.GetKMListDetail("MH04KM0001", "V").Rows[0]["Current_KM_Read"]);
        }

        [Fact]
        public void AccountGroupAndAccountAreListedUnderTheirMainCategory()
        {
            string name = Service.Key("Banks "), account = Service.Key("AC");
            // AddGroupEntry returns the new group's code in the Groupcode column of its first row.
            string group = (string)master.AddGroupEntry(name, "", "CG1", "A", "admin", "C001").Rows[0]["Groupcode"];
            var listed = master.Get_AccountGroupList("A").Single(g => g.Groupcode == group);
            // Group descriptions are listed as name, space, colon, space, category code, while
            // GroupdescMain keeps the plain name.
            Assert.Equal(name + " : CG1", listed.Groupdesc);
            Assert.Equal(name, listed.GroupdescMain);
            master.Insert_Account_Master(account, "HDFC current", group, "BANK", "BOM", "admin", "Y", "501001", "BOM", "CA1");
            // Accounts in the full list are shown as account name, colon and account code.
            Assert.Equal("HDFC current : " + account, master.Get_AccountGroupListAll("A").Single(a => a.Groupcode == account).Groupdesc);
            Assert.Equal(name, master.GetGroupEntrytoEdit("A", "", group, "C001").Rows[0]["Groupdesc"]);
            Assert.Equal(group, master.AddEditGetGroupListObject(name, "A", "BOM").Rows[0]["Groupcode"]);
            string tds = Service.Key("TD"), debtors = Service.Key("CU");
            master.Insert_Account_Master(tds, "TDS payable", group, "TDS", "ALL", "admin", "Y", "", "", tds);
            master.Insert_Account_Master(debtors, "Sundry debtors", group, "CUSTOMER", "ALL", "admin", "Y", "", "", debtors);
            Assert.Contains(master.GetTDSAccountDetails(), a => a.Acccode == tds);
            // Of the two new accounts, only the CUSTOMER one may appear in the customer type list,
            // not the TDS one.
            Assert.Equal(new[] { debtors }, master.CustomerTypeList().Where(a => a.Acccode == tds || a.Acccode == debtors).Select(a => a.Acccode));
            Assert.Contains(master.CashBankAccount("DEL", "TDS").Rows.Cast<DataRow>(), r => (string)r["Acccode"] == tds); // an account of every branch
        }

        [Fact]
        public void VendorOpeningBalanceIsSetAndCarriedToTheNextYear()
        {
            string account = Service.Key("AC");
            Func<string, DataRow> balance = year => master.GetSettingOpeningBalanceList("V", "BA", "VBA01", account, "BOM", year).Rows.Cast<DataRow>().Single();
            // Sets a vendor opening balance of 400 debit and 2500 credit for year 24_25.
            Assert.Equal("Done", master.SettingOpeningBalance("Vendor", "400", "2500", account, "VBA01", "BOM", "admin", "C001", "24_25").Rows[0]["TranXaction"]);
            Assert.Equal("SHREE BA AGENCY", balance("24_25")["PartyName"]);
            Assert.Equal(2500m, Convert.ToDecimal(balance("24_25")["OpenCredit"]));
            // Carries the ledger forward from 24_25. The expected next-year credit is the net 2500
            // - 400 = 2100, with no debit left.
            master.LedgerSumbitType("L", account, "V", "24_25", "admin", "C001");
            Assert.Equal(2100m, Convert.ToDecimal(balance("25_26")["OpenCredit"]));
            Assert.Equal(0m, Convert.ToDecimal(balance("25_26")["OpenDebit"]));
            // A party type other than Vendor is expected to give an empty result with no rows.
            Assert.Equal(0, master.SettingOpeningBalance("Other", "1", "0", account, "VBA01", "BOM", "admin", "C001", "24_25").Rows.Count);
        }
    }
}
