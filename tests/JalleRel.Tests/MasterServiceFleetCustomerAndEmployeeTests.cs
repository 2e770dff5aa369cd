/*
 * Runs the master-data SOAP service end to end through an IMasterService proxy. Each test writes
 * records as XML built by Doc and Rows, reads them back through the listing and lookup calls, and
 * asserts on what the service stored or derived. Write results are read from the TranXaction cell
 * through Done. All tests share one store, so each test makes its own keys with Service.Key and
 * filters its read-backs by them. Many assertions also assume records already in the store, such
 * as user admin, branches DEL and BOM, customer C0001 and vendor V0001. A few tests first create
 * documents through the payment and operation services.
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
    // The jobs of MasterService.svc.cs, MasterService.CustomersAndVendors.cs and MasterService.MappingsAndEmployees.cs.
    public class MasterServiceFleetCustomerAndEmployeeTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for every test, so each test gets its own proxy
        /// and nothing on the instance carries over between tests.
        /// </summary>
        private readonly IMasterService master = Service.Soap<IMasterService>("MasterService");

        /// <summary>
        /// Builds the single-record header form of the XML by wrapping raw element text in one
        /// DocumentElement. Nothing here escapes the values, so callers must pass text free of XML
        /// special characters such as &lt; or &amp;. Apostrophes are fine in XML text.
        /// </summary>
        private static string Doc(string fields)
        {
            return "<DocumentElement>" + fields + "</DocumentElement>";
        }

        /// <summary>
        /// Wraps each argument in a Row and the whole set in ArrayOfRow. For example,
        /// Rows("&lt;A&gt;1&lt;/A&gt;", "&lt;A&gt;2&lt;/A&gt;") gives
        /// "&lt;ArrayOfRow&gt;&lt;Row&gt;&lt;A&gt;1&lt;/A&gt;&lt;/Row&gt;&lt;Row&gt;&lt;A&gt;2&lt;/A&gt;&lt;/Row&gt;&lt;/ArrayOfRow&gt;",
        /// and no arguments give an empty ArrayOfRow.
        /// </summary>
        private static string Rows(params string[] rows)
        {
            return "<ArrayOfRow>" + string.Concat(rows.Select(r => "<Row>" + r + "</Row>")) + "</ArrayOfRow>";
        }

        /// <summary>
        /// Reads the status string from column TranXaction of the first row. An empty table throws
        /// on Rows[0] and a DBNull cell fails the string cast, so a test fails at once instead of
        /// comparing against null.
        /// </summary>
        private static string Done(DataTable t)
        {
            return (string)t.Rows[0]["TranXaction"];
        }

        [Fact]
        public void UserEducationIsSavedAndTheUserMovesToAnotherLocation()
        {
            string user = Service.Key("U");
            // The user is created at branch DEL with a single education row, so the read-back
            // below can use Single.
            master.InsertUser(Doc("<UserId>" + user + "</UserId><Name>Meera Iyer</Name><BranchCode>DEL</BranchCode>"), "N", Rows("<Qualification>B.Com</Qualification><PassingYear>2010</PassingYear>"));
            Assert.Equal("B.Com", master.GetUserEducationalDetails(user).Single().Qualification);
            // The move to BOM is checked through the user list, where the branch shows as MUMBAI.
            // The test therefore assumes that this is BOM's location name in the store.
            Assert.Equal("Done", Done(master.Employe_Loction_Chnage_Submit(user, "BOM", "admin")));
            Assert.Equal("MUMBAI", master.GetUserDetailsForUserMasterList(user).Single().BrachName);
            // An id with an apostrophe that matches no user must come back as the status "User not
            // found", not as an exception.
            Assert.Equal("User not found", Done(master.Employe_Loction_Chnage_Submit("O'BRIEN", "BOM", "admin")));
        }

        [Fact]
        public void DesignationsAreMappedToAHierarchyCategory()
        {
            string category = Service.Key("H");
            master.AddEditGeneralMaster(Doc("<CodeType>HIERARCHY</CodeType><CodeId>" + category + "</CodeId><CodeDesc>Branch staff</CodeDesc>"), "A", "2024-2025");
            // A freshly added HIERARCHY category is already listed before any mapping exists, with
            // an empty Designation string rather than being left out.
            Assert.Equal("", master.GetDesignationMappingList().Single(d => d.Category == category).Designation);
            // The designations are sent as one comma-separated string, and the insert returns "1"
            // as text. GetDesignationFromCategory later splits that string into separate entries,
            // keeping the order they were given in.
            Assert.Equal("1", master.InsertDesignationMappingDetails(Rows("<Category>" + category + "</Category><Designation>Manager, Clerk</Designation><Active>Y</Active>"), "admin"));
            Assert.Equal("Manager, Clerk", master.GetDesignationMappingList().Single(d => d.Category == category).Designation);
            Assert.Equal(new[] { "Manager", "Clerk" }, master.GetDesignationFromCategory(category).Select(d => d.CodeDesc));
        }

        [Fact]
        public void ZoneSaveDropsTheGeneralMasterCache()
        {
            string zone = Service.Key("Z");
            // This first read is made before the save, so the later read-backs show that the zone
            // written afterwards is returned rather than a list fetched before it.
            master.GetGeneralMasterObject();
            Assert.Equal("Done", Done(master.InsertZoneDetail(Rows("<CodeId>" + zone + "</CodeId><CodeDesc>EAST ZONE</CodeDesc>"), "admin")));
            Assert.Equal("EAST ZONE", master.GetGeneralMasterObject().Single(g => g.CodeId == zone).CodeDesc);
            // A second save under the same CodeId must replace the description, because Single
            // would throw if a second row were added. The apostrophe in the new description must
            // survive the round trip.
            Assert.Equal("Done", Done(master.InsertZoneDetail(Rows("<CodeId>" + zone + "</CodeId><CodeDesc>KING'S CIRCLE</CodeDesc>"), "admin")));
            Assert.Equal("KING'S CIRCLE", master.GetGeneralMasterObject().Single(g => g.CodeId == zone).CodeDesc);
        }

        [Fact]
        public void CustomerIsSavedWithItsGstNumbers()
        {
            string cust = Service.Key("C"), group = Service.Key("G");
            // The customer gets categories P01,P03 as one comma list, one GST row for MH, and two
            // cycle rows of type F covering days 1 to 15 and 16 to 31.
            Assert.Equal("Done", Done(master.AddEditCustomerMaster(Doc("<CUSTCD>" + cust + "</CUSTCD><CUSTNM>Nova Foods</CUSTNM><custcat>P01,P03</custcat><GRPCD>" + group + "</GRPCD><CUSTLOC>BOM</CUSTLOC>"),
                Rows("<StateCode>MH</StateCode><GSTNo>27AAACN1234F1Z5</GSTNo>"), Rows("<CycleType>F</CycleType><FromDay>1</FromDay><ToDay>15</ToDay>", "<CycleType>F</CycleType><FromDay>16</FromDay><ToDay>31</ToDay>"), "admin")));
            Assert.Equal("Nova Foods", master.GetCustomerMasterObject(cust).Single().CUSTNM);
            Assert.Equal("MH", master.GetGSTWiseStateDetails("27AAACN1234F1Z5", cust).Rows[0]["StateCode"]);
            Assert.Equal("27AAACN1234F1Z5", master.GetGstNovendorcode("C", cust).Single().GSTNo);
            // GetCustomerListingNew filters by a name fragment, the group and the GST state.
            // "Nova" with MH finds the customer, while KA finds nothing because its only GST row
            // is for MH.
            Assert.Equal(cust, master.GetCustomerListingNew("Nova", group, "MH").Single().CUSTCD);
            Assert.Empty(master.GetCustomerListingNew("Nova", group, "KA"));
            // The _NEW variant filters by the customer's location instead: CUSTLOC is BOM, so BOM
            // matches and DEL returns an empty list.
            Assert.Equal(cust, master.GetCustomerListingNew_NEW(cust, group, "BOM", "").Single().CUSTCD);
            Assert.Empty(master.GetCustomerListingNew_NEW(cust, group, "DEL", ""));
            // A single category is matched against the stored comma list: P03 is one of P01,P03,
            // while P02 is not.
            Assert.Equal(cust, master.GetCustomerMasterObject1(cust, "BOM", "P03").Single().CUSTCD);
            Assert.Empty(master.GetCustomerMasterObject1(cust, "BOM", "P02"));
            // The cycle rows come back in day order, with ToDay 15 and then 31.
            Assert.Equal(new[] { 15, 31 }, master.GetDetailsFromCycleType("F", cust).Select(c => c.ToDay));
        }

        [Fact]
        public void CustomerAddressIsSavedAndMapped()
        {
            string cust = Service.Key("C"), addr = Service.Key("A");
            Assert.Equal("Done", Done(master.AddEditAddress(Doc("<AddID>" + addr + "</AddID><CustCode>" + cust + "</CustCode><Address>12 Dock Road</Address><Pincode>400001</Pincode>"), "N", "2024")));
            Assert.Equal("12 Dock Road", master.GetAddressObject().Single(a => a.AddID == addr).Address);
            // Once the address exists, the duplicate check for its code returns "1" as text.
            Assert.Equal("1", master.CheckDuplicateAddressCode(addr));
            // The mapping row links the customer key to the address key, and the read-back finds
            // the mapping by the address.
            Assert.Equal("Done", Done(master.AddEditCustAddressMapping(Rows("<CustCode>" + cust + "</CustCode><AddID>" + addr + "</AddID>"), "N", "2024")));
            Assert.Equal(cust, master.GetCustAddrressMappingObject().Single(m => m.AddID == addr).CustCode);
        }

        [Fact]
        public void VendorIsListedAtItsBranchesUnlessBlacklisted()
        {
            string vendor = Service.Key("V"), barred = Service.Key("V");
            // This read is made before any vendor is added, so the read-back further down must
            // include vendors saved after it.
            master.GetVendorDetObject();
            // On success the first cell of InsertVendor's result is "1". The second XML gives the
            // vendor's branches as a comma list, and the read-back returns that list unchanged.
            Assert.Equal("1", master.InsertVendor(Doc("<VENDORCODE>" + vendor + "</VENDORCODE><VENDORNAME>Swift Movers</VENDORNAME>"), Doc("<VENDORBRCD>DEL,BOM</VENDORBRCD>"),
                Rows("<StateCode>MH</StateCode><GSTNo>27AAAPL1234C1Z9</GSTNo>"),
                Rows("<DocumentName>PAN</DocumentName><DocumentNo>AAAPL1234C</DocumentNo>"), "N", "admin").Rows[0][0]);
            // The blacklisted vendor passes empty strings instead of GST and document rows, so the
            // call must accept a vendor with neither.
            master.InsertVendor(Doc("<VENDORCODE>" + barred + "</VENDORCODE><VENDORNAME>Barred Lines</VENDORNAME><Blacklisted>Y</Blacklisted>"), Doc("<VENDORBRCD>BOM</VENDORBRCD>"), "", "", "N", "admin");
            Assert.Equal("DEL,BOM", master.GetVendorDetObject().Single(d => d.VENDORCODE == vendor).VENDORBRCD);
            // At BOM the plain vendor is listed and the blacklisted one is not. At HQTR the plain
            // vendor is missing, because HQTR is not in DEL,BOM. Both keys come from
            // Service.Key("V"), so the test relies on those two calls giving different keys.
            var atBom = master.GetVendorObjectWithoutBlacklisted("BOM");
            Assert.Contains(atBom, v => v.VENDORCODE == vendor);
            Assert.DoesNotContain(atBom, v => v.VENDORCODE == barred);
            Assert.DoesNotContain(master.GetVendorObjectWithoutBlacklisted("HQTR"), v => v.VENDORCODE == vendor);
            Assert.Equal("AAAPL1234C", master.GetVendorDoc(vendor).Single().DocumentNo);
            Assert.Equal("27AAAPL1234C1Z9", master.GetGstNovendorcode("V", vendor).Single().GSTNo);
            Assert.Equal("MH", master.GetStateWiseGSTDetails("V", vendor).Rows[0]["StateCode"]);
            Assert.Equal(vendor, master.GetVendorByState(vendor, "MH").Rows[0]["VENDORCODE"]);
            Assert.Empty(master.GetVendorByState(vendor, "KA").Rows);
            // With state "27" the service returns CGST and then SGST for this vendor, and with
            // "07" a single IGST. This ties the vendor's MH registration to the state code that
            // gives the split tax.
            Assert.Equal(new[] { "CGST", "SGST" }, master.GetGSTTypeFromStateandVendor("27", vendor).Select(g => g.CodeId));
            Assert.Equal("IGST", master.GetGSTTypeFromStateandVendor("07", vendor).Single().CodeId);
        }

        [Fact]
        public void OptimumRouteAndLocationConnectionAreSaved()
        {
            string route = Service.Key("R"), loc = Service.Key("L");
            // These inserts return a bool instead of a status table. The Distance text 1400 reads
            // back as the decimal 1400m.
            Assert.True(master.InsertOptimalRoute(Doc("<RouteCode>" + route + "</RouteCode><FromLoc>DEL</FromLoc><ToLoc>BOM</ToLoc><Distance>1400</Distance>"), "N", "admin"));
            Assert.Equal(1400m, master.GetOptimumRouteObject().Single(r => r.RouteCode == route).Distance);
            // A location connection is keyed by the new location key and points to DEL with a
            // distance of 35.
            Assert.True(master.InsertLocationConnection(Rows("<LocCode>" + loc + "</LocCode><ConnectedLoc>DEL</ConnectedLoc><Distance>35</Distance>"), "N", "admin"));
            Assert.Equal("DEL", master.GetLocationConnectionObject().Single(c => c.LocCode == loc).ConnectedLoc);
        }

        [Fact]
        public void VehicleTypeIsSavedAndOnlyActiveOnesArePicked()
        {
            string active = Service.Key("T"), inactive = Service.Key("T");
            Assert.Equal("Done", Done(master.AddEditVehicleTypeMaster(Doc("<Type_Code>" + active + "</Type_Code><Type_Name>32 FT MXL</Type_Name><ActiveFlag>Y</ActiveFlag>"), "N", "2024")));
            // The inactive type is still saved and still appears in GetVehicleTypeDetails.
            // GetVehicleTypeList is the call that leaves out types whose ActiveFlag is N.
            master.AddEditVehicleTypeMaster(Doc("<Type_Code>" + inactive + "</Type_Code><Type_Name>TATA 407</Type_Name><ActiveFlag>N</ActiveFlag>"), "N", "2024");
            Assert.Equal("TATA 407", master.GetVehicleTypeDetails().Single(t => t.TYPE_CODE == inactive).TYPE_NAME);
            Assert.Contains(master.GetVehicleTypeList(), t => t.TYPE_CODE == active);
            Assert.DoesNotContain(master.GetVehicleTypeList(), t => t.TYPE_CODE == inactive);
        }

        [Fact]
        public void DeliveryZoneIsSavedAndFoundAsDuplicateWhateverTheSpaces()
        {
            // The key is built from a prefix that ends in a space, so the zone name has a space
            // inside it.
            string zone = Service.Key("Zone ");
            // Zoneid 0 adds a new zone at DEL, and the read-back finds it by its exact name.
            Assert.Equal("Done", Done(master.AddEditDeliveryZone(Doc("<Zoneid>0</Zoneid><ZoneName>" + zone + "</ZoneName><Location>DEL</Location>"), "N", "2024")));
            Assert.Equal("DEL", master.GetDeliveryZoneObject().Single(z => z.ZoneName == zone).Location);
            // The duplicate check ignores spaces around both name and location, so a padded name
            // with "DEL " still finds the zone and returns "1". The same name at BOM returns "0".
            Assert.Equal("1", master.CheckDuplicateDeliveryZone(" " + zone + " ", "DEL "));
            Assert.Equal("0", master.CheckDuplicateDeliveryZone(zone, "BOM"));
        }

        [Fact]
        public void AirportAndFlightScheduleAreSaved()
        {
            string airport = Service.Key("A"), flight = Service.Key("F");
            Assert.Equal("Done", Done(master.AddEditAirportMaster(Doc("<Airportcode>" + airport + "</Airportcode><Airportname>Pune Airport</Airportname><City>PUNE</City>"), "N", "2024")));
            Assert.Equal("Pune Airport", master.GetAirportMasterObject().Single(a => a.Airportcode == airport).Airportname);
            // The flight header names the new airport as its departure, and the schedule lists two
            // stops with departure times. This save returns a bool.
            Assert.True(master.AddEditFlight_Schedule(Doc("<Flightcode>" + flight + "</Flightcode><Flightnumber>AI 850</Flightnumber><Airlinecode>AI</Airlinecode><fromAirportcode>" + airport + "</fromAirportcode>"),
                Rows("<Airportcode>" + airport + "</Airportcode><dep_time>06:10</dep_time>", "<Airportcode>DEL</Airportcode><dep_time>09:30</dep_time>"), "N", "2024"));
            Assert.Equal("AI 850", master.GetFlightDetails().Single(f => f.Flightcode == flight).Flightnumber);
            // The schedule rows come back in the order they were sent: the new airport first, then
            // DEL.
            Assert.Equal(new[] { airport, "DEL" }, master.GetFlight_ScheduleDetails().Where(d => d.Flightcode == flight).Select(d => d.Airportcode));
        }

        [Fact]
        public void TaskTypeIsListedWithItsExpenseLedgerAndWorkGroupIsFoundAsDuplicate()
        {
            string type = Service.Key("Brakes "), group = Service.Key("Group ");
            // An id of 0 adds a new task type under ledger 4001, and the true flag reads back as
            // ActiveFlag "Y".
            Assert.Equal("Done", Done(master.AddEditTaskType(0, type, "4001", true, "admin")));
            var saved = master.GetTaskTypeObject().Single(t => t.TaskType == type);
            // AccDesc joins the ledger code and its description as "code :DESC". This assumes
            // ledger 4001 exists with the description REPAIRS.
            Assert.Equal("4001 :REPAIRS", saved.AccDesc);
            Assert.Equal("Y", saved.ActiveFlag);
            Assert.Equal("Done", Done(master.AddEditWorkGroup(0, group, true, "admin", "01")));
            // After the add, the duplicate check finds the work group by name and returns "1".
            Assert.Equal("1", master.CheckDuplicateWorkGroup(group));
        }

        [Fact]
        public void GeneralTaskIsListedUnderItsWorkGroupWithItsTaskType()
        {
            string type = Service.Key("Tyres ");
            var taskType = master.AddEditTaskType(0, type, "4001", true, "admin");
            var group = master.AddEditWorkGroup(0, Service.Key("Group "), true, "admin", "01");
            // The new work group's code is read from column W_GRPCD. It goes to AddEditGeneralTask
            // as a decimal and to the list call as a string.
            string grp = Convert.ToString(group.Rows[0]["W_GRPCD"]);
            // The active flag is sent as the text "true" and reads back as "Y". The task type id
            // comes from column TaskTypeID of the earlier add.
            Assert.Equal("Done", Done(master.AddEditGeneralTask(Convert.ToDecimal(grp), 0, "Rotate tyres", 1.5m, "true", "admin", Convert.ToString(taskType.Rows[0]["TaskTypeID"]))));
            var task = master.GetGeneralTaskListObject(grp).Single();
            Assert.Equal("Rotate tyres", task.TASKDESC);
            Assert.Equal("Y", task.ACTIVE_FLAG);
            // The listed task carries the task type's description, so the list resolves the type
            // id back to its name.
            Assert.Equal(type, task.TASKTYPDesc);
            Assert.Equal("Rotate tyres", master.GetTaskListObject().Single(t => t.TASKTYPDesc == type).TASKDESC);
            Assert.Contains(master.GetTaskTypeList(), t => t.TaskType == type);
        }

        [Fact]
        public void SparePartIsSavedUnderANewCodeWithItsVendor()
        {
            // The part id is issued by the service before anything is saved, so the header and its
            // vendor detail share the same id.
            string id = (string)master.GetNewPartId().Rows[0]["Part_Id"];
            Assert.Equal("Done", Done(master.AddEditSparePart(new Lannedor_Fleet_spareParthdr { Part_Id = id, Description = "Brake pad", Selling_Price = 120.5m, Reorder_Qty = 10 }, "A")));
            Assert.Equal(120.5m, master.GetSparePartObject("", "", id).Single().Selling_Price);
            // The detail row ties the part to existing vendor V0001 with a price of 99 and a
            // manufacturer name, which is read back by part id.
            Assert.Equal("Done", Done(master.AddEditSparePartDet(id, "V0001", "BP-77", "Bosch", 99m, "5", "A")));
            Assert.Equal("Bosch", master.GetSparePartDETObject(id).Single().Manufacturer);
            // Here GetWorkGroupListObject yields SKU ids. SKU00001 must be among them and
            // SKU0OP002 must not.
            var skus = master.GetWorkGroupListObject().Select(k => k.SKU_ID).ToList();
            Assert.Contains("SKU00001", skus);
            Assert.DoesNotContain("SKU0OP002", skus);
        }

        [Fact]
        public void SmTaskIsListedWithItsVehicleModelNames()
        {
            string t1 = Service.Key("T"), t2 = Service.Key("T");
            // Both vehicle types are saved without an ActiveFlag.
            master.AddEditVehicleTypeMaster(Doc("<Type_Code>" + t1 + "</Type_Code><Type_Name>EICHER 14FT</Type_Name>"), "N", "2024");
            master.AddEditVehicleTypeMaster(Doc("<Type_Code>" + t2 + "</Type_Code><Type_Name>EICHER 17FT</Type_Name>"), "N", "2024");
            // Before any SM task uses it, the new type is offered under task id 0.
            Assert.Contains(master.GetVehiclaDetforSmTask(0), t => t.TYPE_CODE == t1);
            // The task names both types as one comma list, and its new id is read from column
            // SMTask_Id.
            int id = Convert.ToInt32(master.AddEditSMTask(new Lannedor_Fleet_SM_Task_Hdr { VEH_TYPE_CODEValue = t1 + "," + t2, Entry_By = "admin" }, "Add").Rows[0]["SMTask_Id"]);
            Assert.Equal("Done", Done(master.AddEditSMTaskDet("1", "Engine oil change", "1", "KM", 90, 10000, 7, 500, "Y", "admin", id, 1, 2)));
            // The task list turns the code list into type names, in the same order and joined by
            // commas.
            Assert.Equal("EICHER 14FT,EICHER 17FT", master.GetSmTaskList().Single(s => s.SMTask_Id == id).VEH_TYPE_NAME);
            Assert.Equal(10000m, master.GetSmTaskDet(id).Single().SERVICE_INTERVALS_KMS);
            // Once a task holds a type, id 0 no longer offers it, while the task's own id still
            // offers both of its types. Their expected order is ordinal by code.
            Assert.DoesNotContain(master.GetVehiclaDetforSmTask(0), t => t.TYPE_CODE == t1);
            Assert.Equal(new[] { t1, t2 }.OrderBy(c => c, StringComparer.Ordinal), master.GetVehiclaDetforSmTask(id).Select(t => t.TYPE_CODE).Where(c => c == t1 || c == t2));
        }

        [Fact]
        public void JobsheetApprovalAmountAndMailSettingsAreSaved()
        {
            string user = Service.Key("U");
            // Id 0 adds a row for level "2" with a location limit of 5000 and a bank limit of
            // 7500. The user key goes in as the updater, and the read-back finds the row by
            // UPDATE_BY.
            Assert.Equal("Done", Done(master.AddEditJobsheetApprovedAmountMaster(0, "2", 5000m, "INT", user, 7500m)));
            var amount = master.GetJobsheetApprovedAmountObject().Single(a => a.UPDATE_BY == user);
            // Level "2" reads back as REGION, so the list resolves the level code to its
            // description.
            Assert.Equal("REGION", amount.CODEDESC);
            Assert.Equal("INT", amount.JS_TYPE);
            Assert.Equal(5000m, amount.LOC_APPROVE_AMT);
            Assert.Equal(7500m, amount.LOC_APPROVE_AMT_BANK);
            // The matrix row is keyed by the ID of the amount row, so it can only be added after
            // that row has been read back.
            Assert.Equal("Done", master.AddEditJobsheetApprovedAmountMatrixMaster(amount.ID, "admin", "E1001", user).Rows[0]["TranXaction"]);
            var matrix = master.GetJobsheetApprovedAmountMatrixObject().Single(m => m.Approved_Id == amount.ID);
            Assert.Equal("admin", matrix.Approver_UserId);
            Assert.Equal("REGION", matrix.CODEDESC);
            Assert.Equal("Done", Done(master.AddEditMailSettingMaster("smtp.example.test", "fleet@example.test", "ops@example.test", user)));
            // Single requires exactly one mail setting row after the save, so the setting is kept
            // as one record overall and not one per user.
            Assert.Equal("smtp.example.test", master.GetMailSettingObject().Single().SMTP_Server);
        }

        [Fact]
        public void VehicleKmUpdateKeepsTheCurrentReading()
        {
            // The call takes the new reading first and the vehicle number second.
            Assert.Equal("Done", Done(master.AddEditVehicleKmMaster(5120.5m, 8101)));
            var vehicle = master.GetVehicleKmObject().Single(v => v.VEH_INTERNAL_NO == 8101);
            Assert.Equal(5120.5m, vehicle.Tmp_Current_KM_Read);
            // The new reading 5120.5 goes to Tmp_Current_KM_Read while Current_KM_Read stays at
            // 5000. This assumes vehicle 8101 already exists with that reading.
            Assert.Equal(5000m, vehicle.Current_KM_Read);
        }

        [Fact]
        public void OpeningBalanceIsReadForTheBranchBeforeTheDash()
        {
            string branch = Service.Key("B");
            Assert.Equal("Done", Done(master.InsertSetOpeningBalnace(Rows("<Acccode>4001</Acccode><Brcd>" + branch + "</Brcd><OpenDebit>250</OpenDebit>"))));
            // Only the part of the branch argument before the dash is used, so branch+"-Pune"
            // finds the 250 debit saved for the branch key. The account "All" takes every account.
            Assert.Equal(250m, master.OpeningBalanceCriteria("DEL", "EXPENSE", "All", branch + "-Pune").Single(a => a.Acccode == "4001").OpenDebit);
            // BOM has no balance saved for 4001, yet one row still comes back, with OpenDebit 0.
            Assert.Equal(0m, master.OpeningBalanceCriteria("DEL", "EXPENSE", "4001", "BOM-Mumbai").Single().OpenDebit);
            Assert.Contains(master.GetsetopnigBalancecategory("EXPENSE").Rows.Cast<DataRow>(), r => (string)r["Acccode"] == "4001");
            // LocName holds the code and the name joined by a dash. Calling Equals on the literal
            // avoids a cast that would fail on DBNull.
            Assert.Contains(master.GetsetopnigBalance().Rows.Cast<DataRow>(), r => "DEL-DELHI".Equals(r["LocName"]));
        }

        [Fact]
        public void ChequeOfAVendorPaymentIsListedForPrinting()
        {
            var pay = Service.Soap<IPaymentService>("PaymentService");
            // The payment service takes ArrayOfDocumentElement lists instead of the ArrayOfRow
            // form that Rows builds.
            string pdRows(string r) => "<ArrayOfDocumentElement><DocumentElement>" + r + "</DocumentElement></ArrayOfDocumentElement>";
            // A bill of 600 for vendor VSU01 is booked first, and its number is read from column
            // BillNo.
            string bill = (string)pay.Insert_BillEntry(Doc("<VendorCode>VSU01</VendorCode><VendorBillNo>" + Service.Key("S") + "</VendorBillNo>"),
                pdRows("<DocType>EXP</DocType><AccCode>EXP001</AccCode><Amount>600</Amount>"), "<ArrayOfDocumentElement />", "EXPENSE", "DEL", "2024", "2024", "admin").Rows[0]["BillNo"];
            string cheque = Service.Key("Q");
            // The payment pays the whole bill by cheque, and the cheque key is what the listing
            // later searches for.
            pay.Insert_BillEntry_Payment_Data(Doc("<VoucherDate>2024-05-21</VoucherDate><PaymentMode>Cheque</PaymentMode><ChqNo>" + cheque + "</ChqNo><ChqDate>2024-05-21</ChqDate>"),
                pdRows("<BillNo>" + bill + "</BillNo><PayAmt>600</PayAmt>"), "", "DEL", "admin", "2024", "<ArrayOfDocumentElement />");
            // The cheque listing filters by number and by a date range. A range that holds the
            // cheque date finds one row with amount 600, and a later month finds nothing.
            var chq = master.ChqPrintDetailLIST(cheque, "2024-05-01", "2024-05-31").Single();
            Assert.Equal(600m, chq.Chqamt);
            Assert.Equal(new DateTime(2024, 5, 21), chq.Chqdt);
            Assert.Empty(master.ChqPrintDetailLIST(cheque, "2024-06-01", "2024-06-30"));
        }

        [Fact]
        public void VendorServiceMappingIsAddedAndDeletedByVendor()
        {
            string vendor = Service.Key("V");
            master.AddVendoerServiceMapping("1", "S01", vendor);
            Assert.Equal("Done", Done(master.AddVendoerServiceMapping("2", "S03", vendor)));
            // Both services mapped under the vendor key come back in the order they were added.
            Assert.Equal(new[] { "S01", "S03" }, master.GetVendorServiceList(vendor, "").Select(m => m.vendor_service_code));
            // A delete with an empty service code clears every mapping of the vendor, not just the
            // row with id "1".
            master.DeleteVendoerServiceMapping("1", "", vendor);
            Assert.Empty(master.GetVendorServiceList(vendor, ""));
        }

        [Fact]
        public void ServicesUsersAndModulesAreListedForMapping()
        {
            // These listings only read existing records. The expected values assume the store
            // holds services EXPRESS and SURFACE, modules M1 and M2, and user admin named
            // ADMINISTRATOR.
            Assert.Equal(new[] { "EXPRESS", "SURFACE" }, master.GetServiceList().Select(s => s.ServiceName));
            // The service codes are sorted before comparing, so their order from the service does
            // not matter.
            Assert.Equal(new[] { "S01", "S03" }, master.GetServiceListForUserModule().Select(s => s.ServiceCode).OrderBy(c => c));
            Assert.Equal("ADMINISTRATOR", master.GetUserListForUserModule().Single(u => u.UserId == "admin").Name);
            Assert.Equal(new[] { "M1", "M2" }, master.GetModuleList().Select(m => m.ModuleCode));
            Assert.Equal("DEL", master.GetCustLocationList().Single(m => m.CUSTCD == "C0001").LocCode);
            Assert.Contains(master.GetServiceLocationList(), m => m.ServiceCode == "S03" && m.LocCode == "BOM");
            Assert.Contains(master.GetUserServiceList(), m => m.UserId == "admin" && m.ServiceCode == "S01");
            Assert.Contains(master.GetUserModuleList(), m => m.UserId == "admin" && m.ModuleCode == "M1");
            string type = Service.Key("M");
            // The new map type key lets the read-backs pick out this one mapping of service S03 to
            // customer C0001.
            master.AddMappingService(type, "S03", "C0001", "ACME TRADERS", "admin", "");
            Assert.Equal("S03", master.GetCustServiceList().Single(m => m.MapType == type).ServiceCode);
            // Flag "1" lists the services mapped for the type. Flag "0" lists the services not
            // mapped, which here is only S01.
            Assert.Equal(new[] { "S03" }, master.GetMappingServiceList(type, "1").Select(m => m.ServiceCode));
            Assert.Equal(new[] { "S01" }, master.GetMappingServiceList(type, "0").Select(m => m.ServiceCode));
        }

        [Fact]
        public void LoadingVendorTypesAreMappedPerBranchAndType()
        {
            string branch = Service.Key("B");
            // The insert returns a bool. The mapping is stored under the branch key for loading
            // type L and document type THC.
            Assert.True(master.InsertLoadingUnLoadingVendorTypeMapping(Rows("<Loadingtype>L</Loadingtype><DocumentType>THC</DocumentType><VendorType>HAMALI</VendorType>"), branch));
            Assert.Equal("HAMALI", master.GetLoadingUnLoadingVendorTypeMappingList("L", branch, "THC").Single().VendorType);
            // Loading type, branch and document type all filter the list, so U finds nothing.
            // D'THC also finds nothing, which shows the quote is read as plain text.
            Assert.Empty(master.GetLoadingUnLoadingVendorTypeMappingList("U", branch, "THC"));
            Assert.Empty(master.GetLoadingUnLoadingVendorTypeMappingList("L", branch, "D'THC"));
            // the loading charge of a PRS as its arrival gave it
            var op = Service.Soap<IOperationService>("OperationService");
            string docket = Service.Key("D");
            // A pickup request for the new docket is submitted at DEL with destination BOM.
            op.SubmitPRQ("<root><Docket><DOCKNO>" + docket + "</DOCKNO><DOCKDT>2024-08-10</DOCKDT><PARTY_CODE>C0001</PARTY_CODE><DESTCD>BOM</DESTCD><PKGSNO>1</PKGSNO></Docket></root>", "2024-2025", "admin", "C001", "DEL", "Q");
            // The docket goes onto a PRS challan, and the challan number is read from column
            // DocNo.
            string prs = (string)op.ChallanEntry("<root><HDR><VEHNO>MH01AB1234</VEHNO></HDR></root>", "<root><r><DOCKNO>" + docket + "</DOCKNO></r></root>", "", "DEL", "2024-2025", "PRS", "C001", false).Rows[0]["DocNo"];
            // The arrival sets a loading charge of 400 with a maximum of 500, and that charge is
            // the value the listing must return.
            op.UpdatePRSArrival("<root/>", new PRSArrivalsViewModel { PAVM = new PRSArrivalsDetailViewModel { PDCNO = prs, UnloadBy = "V", RateType = "W", Rate = 2, LoadingCharge = 400, MaxLimit = 500, ArrivalDT = DateTime.Today } }, "admin");
            var filter = new LoadingUnloadingDataChange { FromDate = DateTime.Today, ToDate = DateTime.Today, Branch = "DEL", Type = "PRS", DocumentNo = prs };
            Assert.Equal(400m, master.GetLoadingUnloadingDataList(filter).Single().LoadingCharge);
            // The same filter with Type DRS finds nothing, so Type selects the kind of document.
            filter.Type = "DRS";
            Assert.Empty(master.GetLoadingUnloadingDataList(filter));
            // A document number with a quote finds nothing and does not raise an error.
            filter.DocumentNo = "PRS'1";
            Assert.Empty(master.GetLoadingUnloadingDataList(filter));
        }

        [Fact]
        public void VendorIsMappedToAnEmployee()
        {
            string vendor = Service.Key("V");
            Assert.True(master.InsertVendorEmployeeMapping(Rows("<VendorCode>" + vendor + "</VendorCode><UserId>admin</UserId>"), "admin"));
            Assert.Equal("admin", master.GetVendorEmployeeMappingList().Single(m => m.VendorCode == vendor).UserId);
            // Employees for mapping are searched by text and branch: POD at DEL finds exactly one,
            // and the same text at BOM finds none.
            Assert.Equal("RAVI KUMAR", master.GetEmployeeForMapping("POD", "DEL").Single().CUSTNM);
            Assert.Empty(master.GetEmployeeForMapping("POD", "BOM"));
            Assert.Empty(master.GetEmployeeForMapping("D'Souza", "DEL"));
            // Each submit maps employee code PODUSER to a new customer key and reports the count
            // in column Mapped. The second row includes a name with an apostrophe and still counts
            // as one.
            Assert.Equal(1, Convert.ToInt32(master.CustomerEmployeeMappingSubmit(Service.Key("C"), Rows("<CUSTCD>PODUSER</CUSTCD>"), "admin", "S").Rows[0]["Mapped"]));
            Assert.Equal(1, Convert.ToInt32(master.CustomerEmployeeMappingSubmit(Service.Key("C"), Rows("<CUSTCD>PODUSER</CUSTCD><CUSTNM>D'Souza Stores</CUSTNM>"), "admin", "S").Rows[0]["Mapped"]));
        }

        [Fact]
        public void PrsLimitIsSavedPerBranchAndDocumentType()
        {
            string branch = Service.Key("B");
            // Limits are stored per branch and document type, so the PRS limit of 25 does not
            // appear under DRS.
            Assert.Equal("Done", Done(master.AddPRSDRSMaxLimit(Rows("<Type_Code>T407</Type_Code><MaxLimit>25</MaxLimit>"), "PRS", branch, "admin")));
            Assert.Equal(25m, master.GePRSDRSMaxList("PRS", branch).Rows[0]["MaxLimit"]);
            Assert.Empty(master.GePRSDRSMaxList("DRS", branch).Rows);
            // The DRS row for the same vehicle type is stored separately with a limit of 30, and
            // the type name with an apostrophe does not stop the save.
            Assert.Equal("Done", Done(master.AddPRSDRSMaxLimit(Rows("<Type_Code>T407</Type_Code><Type_Name>TATA 407 (DRIVER'S CAB)</Type_Name><MaxLimit>30</MaxLimit>"), "DRS", branch, "admin")));
            Assert.Equal(30m, master.GePRSDRSMaxList("DRS", branch).Rows[0]["MaxLimit"]);
        }

        [Fact]
        public void AttachedVendorIsListedAsPdcOrContractualWithItsRates()
        {
            string pdcLoc = Service.Key("L"), contractLoc = Service.Key("L");
            // V0001 is added as a contractual vendor at one location key, and as a PDC vendor at
            // another with two weight slabs.
            Assert.True(master.AddEditContractualvendor(Doc("<VendorCode>V0001</VendorCode>"), "admin", contractLoc));
            Assert.True(master.AddEditPDCattachedvendor(Doc("<VendorCode>V0001</VendorCode><RateType>01</RateType>"), "admin", pdcLoc,
                Rows("<FromKg>0</FromKg><ToKg>500</ToKg><Rate>12.5</Rate>", "<FromKg>500.01</FromKg><ToKg>1000</ToKg><Rate>6</Rate>")));
            var pdc = master.GetPDCAttachedvendorDetails().Single(v => v.BRCD == pdcLoc);
            Assert.Equal("SPEED CARRIERS", pdc.VendorName);
            // The slab rates are fetched by the PDC record's Id and come back in the order they
            // were sent.
            Assert.Equal(new[] { 12.5m, 6m }, master.GETPDCAttachedVendorDetails(pdc.Id).Select(r => r.Rate));
            // Each location appears only in the listing of its own kind, in both the object form
            // and the Datatables form.
            Assert.DoesNotContain(master.GetPDCAttachedvendorDetails(), v => v.BRCD == contractLoc);
            Assert.Contains(master.GetContractualdvendorDetails(), v => v.BRCD == contractLoc);
            Assert.Equal("SPEED CARRIERS", master.GetPDCAttachedvendorDetailsDatetable().Single(v => v.BRCD == pdcLoc).VendorName);
            Assert.DoesNotContain(master.GetContractualdvendorDetailsDatatables(), v => v.BRCD == pdcLoc);
            Assert.Contains(master.GetContractualdvendorDetailsDatatables(), v => v.BRCD == contractLoc);
            // Route mode "2" gives one route whose name joins the route code and its from-to pair.
            Assert.Equal("R0201:DEL-BOM", master.GetRoutemodewiseDetails("2").Single().RUTNM);
            Assert.Empty(master.GetRoutemodewiseDetails("2'"));
            Assert.Empty(master.GetVenratetype("V'0001"));
        }

        [Fact]
        public void DocketSeriesIsAllottedToACustomer()
        {
            string cust = Service.Key("C");
            // The customer is saved with empty strings instead of GST and cycle rows.
            master.AddEditCustomerMaster(Doc("<CUSTCD>" + cust + "</CUSTCD><CUSTNM>Orbit Retail</CUSTNM>"), "", "", "admin");
            // The series row carries a name that differs from the one in the customer master. The
            // later reads show the master name, so the listings take the name from the master and
            // not from the series row.
            Assert.Equal("Done", Done(master.InsertCustomerSeries(Rows("<BookCode>BK0001</BookCode><CustomerCode>" + cust + "</CustomerCode><CUSTNM>Orbit's Retail</CUSTNM>"), "admin", "DEL", "C001")));
            Assert.Equal(cust, master.GetSeriasList("BK0001", "N", "", "", "DEL", "admin", "C001").Single().CustomerCode);
            // Searching by a docket number and book BK0001 finds the customer, shown as code:name
            // from the master.
            Assert.Equal(cust + ":Orbit Retail", master.Getdktseriescriteriasubcustomer("5000001", "BK0001").Single().CustCode);
            Assert.Contains(master.GetMappedCustomerForSeries("DEL", "admin"), c => c.CUSTCD == cust);
            Assert.Equal("BK0001", master.Getdktseriessubcustomer(cust).Single().BookCode);
            // a sub-customer of the customer gets a book of the customer
            string sub = Service.Key("C");
            master.AddEditCustomerMaster(Doc("<CUSTCD>" + sub + "</CUSTCD><CUSTNM>Orbit Kiosk</CUSTNM>"), "", "", "admin");
            // The sub-customer is mapped under the parent at DEL, and the mapping list shows it as
            // code:name from the master.
            Assert.Equal("Done", Done(master.AddEditMappincust(Rows("<SubCustCode>" + sub + "</SubCustCode><CUSTNM>Orbit's Kiosk</CUSTNM>"), "DEL", cust, "admin")));
            Assert.Equal(sub + ":Orbit Kiosk", master.GeMappingCustList(cust).Rows[0]["SubCustCode"]);
            Assert.Equal("Done", Done(master.AddEditdktseriessubcustomer(Rows("<BookCode>BK0001</BookCode><CustomerCode>" + sub + "</CustomerCode><CUSTNM>Orbit's Kiosk</CUSTNM>"), "DEL", cust, "admin")));
            // With an empty docket number, every customer holding the book is listed, the parent
            // first and then the sub-customer.
            Assert.Equal(new[] { cust, sub }, master.Getdktseriescriteriasubcustomer("", "BK0001").Select(c => c.CustomerCode));
            // Quoted inputs to each series lookup return empty results and do not raise an error.
            Assert.Empty(master.Getdktseriescriteriasubcustomer("5000'01", "BK'01"));
            Assert.Empty(master.GeMappingCustList("C'01").Rows);
            Assert.Empty(master.Getdktseriessubcustomer("C'01"));
            Assert.Empty(master.GetSeriasList("BK'01", "N", "", "5000'01", "DEL", "admin", "C001"));
            // Book BK0002 has not been allotted to the parent, so allotting it to the sub-customer
            // returns a status other than Done.
            Assert.NotEqual("Done", Done(master.AddEditdktseriessubcustomer(Rows("<BookCode>BK0002</BookCode><CustomerCode>" + sub + "</CustomerCode>"), "DEL", cust, "admin")));
        }

        [Fact]
        public void CounterDeliveryTakesTheDocketOffTheList()
        {
            string docket = Service.Key("D");
            // The date window runs from the day before today to the day after, so records made
            // today fall inside it.
            var filter = new DocketCounterDelivery { FromDate = DateTime.Today.AddDays(-1), ToDate = DateTime.Today.AddDays(1), DOCKNO = docket };
            string xml = "<ArrayOfDocketCounterDelivery><DocketCounterDelivery><DOCKNO>" + docket + "</DOCKNO><DelPkgs>2</DelPkgs><ReceivedBy>Ravi D'Souza</ReceivedBy></DocketCounterDelivery></ArrayOfDocketCounterDelivery>";
            // The submit with flag 1 must put the docket on the BOM counter-delivery list that the
            // next line reads.
            master.GetAddRemoveCounterDeliverySubmit(xml, "admin", 1);
            Assert.Equal(docket, master.GetCounterDeliveryList(filter, "BOM").Single().DOCKNO);
            // Delivering the same XML, with two packages and a name holding an apostrophe, takes
            // the docket off the list.
            Assert.Equal("Done", Done(master.GetCounterDeliverySubmit(xml, "admin")));
            Assert.Empty(master.GetCounterDeliveryList(filter, "BOM"));
            filter.DOCKNO = "D'1";
            Assert.Empty(master.GetCounterDeliveryList(filter, "BOM"));
        }

        [Fact]
        public void PickupRequestMovesToAnotherBranch()
        {
            // This moves the existing request PRQ/DEL/0001 to BOM, and the read-back confirms the
            // new BRCD.
            Assert.Equal("Done", Done(master.PRQ_BRCD_Chnage_Submit("BOM", "PRQ/DEL/0001", "admin")));
            Assert.Equal("BOM", master.GETPRQBRCDList("PRQ/DEL/0001").Single().BRCD);
            // The docket check returns Done for DKTBA1. For DKTOC3, an unknown key and a quoted
            // number it returns a message beginning "Invalid Docket No.". The test therefore
            // assumes DKTBA1 and DKTOC3 exist in states that the check accepts and rejects.
            Assert.Equal("Done", master.Check_DocketNo_GCView("DKTBA1"));
            Assert.StartsWith("Invalid Docket No.", master.Check_DocketNo_GCView("DKTOC3"));
            Assert.StartsWith("Invalid Docket No.", master.Check_DocketNo_GCView(Service.Key("D")));
            Assert.StartsWith("Invalid Docket No.", master.Check_DocketNo_GCView("D'1"));
            // The rebooking list returns an empty string for a quoted docket number.
            Assert.Equal("", master.CNoteReBookProcessList("D'1", "DEL"));
        }

        [Fact]
        public void LeaveIsPendingUntilApproved()
        {
            string user = Service.Key("U");
            // The insert returns the user id of the leave, and the reason, which contains an
            // apostrophe, is stored unchanged.
            Assert.Equal(user, master.InsertLeaveDetails(Doc("<UserId>" + user + "</UserId><LeaveType>CL</LeaveType><FromDate>2024-07-01</FromDate><ToDate>2024-07-02</ToDate><Reason>Sister's wedding</Reason>")));
            var leave = master.GetLeaveObject(user, "P").Single();
            Assert.Equal("Sister's wedding", leave.Reason);
            // Approval returns "1". The leave then drops out of the pending list P and shows under
            // A with the approver's name.
            Assert.Equal("1", master.LeaveApprovReject(leave.Id.ToString(), user, "A", "manager"));
            Assert.Empty(master.GetLeaveObject(user, "P"));
            Assert.Equal("manager", master.GetLeaveObject(user, "A").Single().ApprovRejectBy);
            // A second decision on the same leave returns "0", whatever the status or the
            // approver, including an approver name with an apostrophe.
            Assert.Equal("0", master.LeaveApprovReject(leave.Id.ToString(), user, "R", "manager"));
            Assert.Equal("0", master.LeaveApprovReject(leave.Id.ToString(), user, "R", "Anil D'Souza"));
            Assert.Empty(master.GetLeaveObject("O'BRIEN", "P"));
        }

        [Fact]
        public void FeelingIsSharedOnceApprovedAndNewsIsPosted()
        {
            string user = Service.Key("U"), title = Service.Key("News ");
            // The insert returns a bool, and the new feeling is listed for its user.
            Assert.True(master.InsertFeeling(Doc("<UserId>" + user + "</UserId><Feeling>Great team day</Feeling>"), "N", user));
            var feeling = master.GetFeelingDetails(user).Single();
            // A new feeling is not shared until ShareFeeling is called for its id.
            Assert.DoesNotContain(master.GetSharedFeelingDetails(), f => f.FeelingId == feeling.FeelingId);
            Assert.True(master.ShareFeeling(feeling.FeelingId, "admin"));
            Assert.Contains(master.GetSharedFeelingDetails(), f => f.FeelingId == feeling.FeelingId);
            Assert.True(master.InsertFeeling(Doc("<UserId>" + user + "</UserId><Feeling>Driver's shift</Feeling>"), "N", user));
            long other = master.GetFeelingDetails(user).Single(f => f.Feeling == "Driver's shift").FeelingId;
            // ShareRejectFeeling with Status 3 leaves the feeling neither pending nor shared.
            Assert.True(master.ShareRejectFeeling(Doc("<FeelingId>" + other + "</FeelingId><Feeling>Driver's shift</Feeling><Status>3</Status>"), "N", "admin"));
            Assert.DoesNotContain(master.GetPendingFeelingDetails(), f => f.FeelingId == other);
            Assert.DoesNotContain(master.GetSharedFeelingDetails(), f => f.FeelingId == other);
            // The path climbs five folders from the test output directory to the App_Data file in
            // the source tree. If the file is absent the check runs on an empty string, and the
            // assertion that the text does not contain OBLELIN_User_Feelings passes.
            string locationCache = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "src", "JalleRel", "App_Data", "lannedor_location.xml");
            Assert.DoesNotContain("OBLELIN_User_Feelings", File.Exists(locationCache) ? File.ReadAllText(locationCache) : "");
            // NewsId 0 adds a news item, and the read-back finds it by its title key with its
            // description unchanged.
            Assert.True(master.AddEditNewsAndBulletinDetails(Doc("<NewsId>0</NewsId><Title>" + title + "</Title><Description>Driver's lounge opens</Description>"), "admin"));
            Assert.Equal("Driver's lounge opens", master.GetNewsAndBulletinDetails().Single(n => n.Title == title).Description);
        }
    }
}
