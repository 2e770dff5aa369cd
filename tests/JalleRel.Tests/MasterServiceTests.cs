/*
 * Integration tests for the master service, each run against a live SOAP endpoint through the
 * IMasterService proxy. Most tests save a record through an AddEdit or Insert call and read it
 * straight back through one or more list getters, so they pass only if each getter reflects the
 * save at once. The rest check lookups against reference rows already in the store, such as the
 * DEL, BOM and HQTR locations and company C001. Identifiers come from Service.Key, and the
 * assertions need them to be unused so far, because several expect exactly one matching row.
 */
using System;
using System.Data;
using System.Linq;
using TorbeTra.ViewModels;
using Xunit;

namespace JalleRel.Tests
{
    public class MasterServiceTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for every test, so each test gets its own
        /// proxy. Nothing is shared between tests except what the service itself stores.
        /// </summary>
        private readonly IMasterService master = Service.Soap<IMasterService>("MasterService");

        /// <summary>
        /// Wraps header fields in the DocumentElement root the save methods take, e.g.
        /// Doc("&lt;A&gt;1&lt;/A&gt;") gives
        /// "&lt;DocumentElement&gt;&lt;A&gt;1&lt;/A&gt;&lt;/DocumentElement&gt;". Values are joined
        /// as raw text, so a field value holding '&lt;' or '&amp;' would change the shape of the
        /// XML.
        /// </summary>
        private static string Doc(string fields)
        {
            return "<DocumentElement>" + fields + "</DocumentElement>";
        }

        [Fact]
        public void LoginChecksUserLocationAndCompany()
        {
            // The admin user is mapped to company C001, so its branch row comes back. For a
            // company it is not mapped to, the table is expected to be empty rather than the call
            // failing.
            Assert.Equal("DELHI", master.CheckValidUserforLogin("admin", "DEL", "2024-2025", "C001").Tables[0].Rows[0]["BrachName"]);
            Assert.Empty(master.CheckValidUserforLogin("admin", "DEL", "2024-2025", "NOCO").Tables[0].Rows);
            // Locations come back as "code : name" text. An unknown user gets an empty list, not
            // an error.
            Assert.Contains(master.GetWorkingLocationsNewPortal("DEL", "HQTR", "admin"), l => l.Location == "BOM : MUMBAI");
            Assert.Empty(master.GetWorkingLocationsNewPortal("DEL", "HQTR", "nobody"));
            // An empty first argument is enough to read the type of an existing user.
            Assert.Equal("E", master.GetLoginUserType("", "admin"));
            // "0-0" is the value expected for a user that does not exist. Compare the "0-90"
            // expected for a newly saved user in UserIsSavedAndListed.
            Assert.Equal("0-0", master.CheckUserPasswordExpired("nobody"));
            Assert.Equal("DEMO LOGISTICS", master.GetCompanyMappedToEmployee("admin").Single().CompanyName);
            Assert.Contains(master.GetComapanyDetails(), c => c.CompanyCode == "C002");
            // Computes the current financial year the way the assertion expects: go three months
            // back from today, then write that year and the next. In February of year Y this lands
            // in November of Y-1, giving "(Y-1)-Y". From April on it stays in Y, giving "Y-(Y+1)".
            // Exactly one year is expected to carry the "Y" flag.
            int year = DateTime.Today.AddMonths(-3).Year;
            Assert.Equal(year + "-" + (year + 1), master.GetFinacialYearDetails().Single(y => y.CurrentFinYear == "Y").FinYear);
        }

        [Fact]
        public void MenuRightsSaveRefreshesTheUsersNewPortalMenus()
        {
            // A user key not used before, so the menu list read below holds only what this test
            // saves.
            string user = Service.Key("U");
            // Menus 1 and 2 are both saved, yet only menu 1 is expected in the list read next. Not
            // every saved menu id reaches the new-portal list.
            master.InsertMenuRights("<ArrayOfMenu><Menu><MenuId>1</MenuId></Menu><Menu><MenuId>2</MenuId></Menu></ArrayOfMenu>", user, "1", "admin");
            Assert.Equal(new[] { 1 }, master.GetMenuListWithRights(user, false, "0").Select(m => m.MenuId));
            // A second save holding only menu 3 must replace the earlier rights, not add to them:
            // the list goes from {1} to {3}.
            master.InsertMenuRights("<ArrayOfMenu><Menu><MenuId>3</MenuId></Menu></ArrayOfMenu>", user, "1", "admin");
            Assert.Equal(new[] { 3 }, master.GetMenuListWithRights(user, false, "0").Select(m => m.MenuId));
        }

        [Fact]
        public void UserIsSavedAndListed()
        {
            // The type key also serves as the designation, so the manager lookup below can find
            // this user and no one else.
            string user = Service.Key("U"), type = Service.Key("T");
            // Mode "N" inserts. The first cell of the first row holds the outcome text, "Done" on
            // success.
            Assert.Equal("Done", master.InsertUser(Doc("<UserId>" + user + "</UserId><Name>Asha Rao</Name><User_Type>" + type + "</User_Type><BranchCode>BOM</BranchCode><CompanyCode>C001</CompanyCode>"), "N", "<ArrayOfEducation />").Rows[0][0]);
            var saved = master.GetUserDetailsForUserMasterList(user).Single();
            Assert.Equal("Asha Rao", saved.Name);
            // The saved BranchCode BOM is expected back resolved to its branch name, both here and
            // in the profile list.
            Assert.Equal("MUMBAI", saved.BrachName);
            Assert.Equal("MUMBAI", master.GetUserDetailsforUserProfile().Single(u => u.UserId == user).BrachName);
            // The manager lookup matches designation and location together: the same type at DEL
            // gives nothing.
            Assert.Equal(user, master.GetManagerFromDesignationandLocation(type, "BOM").Single().UserId);
            Assert.Empty(master.GetManagerFromDesignationandLocation(type, "DEL"));
            // The login type now returns the User_Type just saved, not the fixed "E" of admin.
            Assert.Equal(type, master.GetLoginUserType("", user));
            // A saved user is expected to give "0-90", where an unknown user gives "0-0".
            Assert.Equal("0-90", master.CheckUserPasswordExpired(user));
        }

        [Fact]
        public void GeneralMasterSaveRewritesTheCachedList()
        {
            string code = Service.Key("G");
            // Saves the same code twice in mode "A", first as "Crate" and then as "Wooden crate".
            // After each save the cached list must show that description, so the second save
            // replaces the entry and does not leave the old text behind.
            foreach (string desc in new[] { "Crate", "Wooden crate" })
            {
                Assert.Equal("Done", master.AddEditGeneralMaster(Doc("<CodeType>PKGS</CodeType><CodeId>" + code + "</CodeId><CodeDesc>" + desc + "</CodeDesc>"), "A", "2024-2025").Rows[0]["TranXaction"]);
                Assert.Equal(desc, master.GetGeneralMasterObject().Single(g => g.CodeId == code).CodeDesc);
            }
            // The upper-case query is expected to match the saved "Wooden crate", so the result is
            // something other than "0".
            Assert.NotEqual("0", master.CheckDuplicateGeneralMaster("PKGS", "WOODEN CRATE"));
            // Passing the code as the description gives "0", so the duplicate check looks at
            // descriptions and not at codes.
            Assert.Equal("0", master.CheckDuplicateGeneralMaster("PKGS", code));
            Assert.Contains(master.GetCodetypesMasterList(), t => t.HeaderCode == "PKGS");
            // The column-split list for PKGS carries the last description saved, not the first.
            Assert.Equal("Wooden crate", master.GetColumnSplitMasterObject("PKGS").Single(g => g.CodeId == code).CodeDesc);
            // REGION is reference data and is present without any save in this test.
            Assert.Contains(master.GetGeneralMasterHRCHY(), h => h.CodeDesc == "REGION");
        }

        [Fact]
        public void ExcelDataIsPickedByMethodName()
        {
            // The first argument chooses the query. "LocationMaster" returns location rows with a
            // LocName column.
            Assert.Contains(master.GetExcelData("LocationMaster", "admin", "C001", "DEL", "2024").Rows.Cast<DataRow>(), r => (string)r["LocName"] == "DELHI");
            // An unknown method name is expected to give an empty table rather than an error.
            Assert.Empty(master.GetExcelData("NoSuchMethod", "admin", "C001", "DEL", "2024").Rows);
        }

        [Fact]
        public void ItemIsSavedAndServedFromTheItemCache()
        {
            string name = Service.Key("Item ");
            // An empty ItemCode element asks the service to assign the code. The code comes back
            // in the ItemCode column and keys both lookups below.
            string code = (string)master.AddEditItemMaster(Doc("<ItemCode /><ItemName>" + name + "</ItemName>"), "N", "2024-2025", "DEL", "admin").Rows[0]["ItemCode"];
            // Both item getters must list the new item straight after the save.
            Assert.Equal(name, master.GetItemMasterObject().Single(i => i.ItemCode == code).ItemName);
            Assert.Equal(name, master.GetItemsObject().Single(i => i.ItemCode == code).ItemName);
        }

        [Fact]
        public void VolumetricBoxIsSavedAndServedFromTheBoxCache()
        {
            string name = Service.Key("Box ");
            // The box code is assigned the same way as the item code. The dimensions go in as 40 ×
            // 30 × 20.
            string code = (string)master.AddEditVolumetricBoxMaster(Doc("<BoxCode /><BoxName>" + name + "</BoxName><Length>40</Length><Breadth>30</Breadth><Height>20</Height>"), "N", "2024-2025", "DEL", "admin").Rows[0]["BoxCode"];
            // Breadth comes back as a decimal, hence 30m.
            Assert.Equal(30m, master.GetVolumetricBoxMasterObject().Single(b => b.BoxCode == code).Breadth);
            Assert.Equal(name, master.GetVolumetricBoxObject().Single(b => b.BoxCode == code).BoxName);
        }

        [Fact]
        public void StateIsSavedWithItsDocuments()
        {
            string state = Service.Key("S");
            // Two document rows are saved with the state. The state save reports its outcome in
            // the TranXaction column.
            Assert.Equal("Done", master.AddEditStateMaster(Doc("<StateCode>" + state + "</StateCode><StateName>Goa</StateName>"), "<ArrayOfDoc><Doc><DocumentName>Permit</DocumentName></Doc><Doc><DocumentName>Way bill</DocumentName></Doc></ArrayOfDoc>").Rows[0]["TranXaction"]);
            Assert.Equal("Goa", master.GetStateMasterObject().Single(s => s.StateCode == state).StateName);
            // The documents are expected back in the order they were saved.
            Assert.Equal(new[] { "Permit", "Way bill" }, master.GetStateMasterDocumentObject().Where(d => d.StateCode == state).Select(d => d.DocumentName));
            // a location's state is its cities' state
            string city = Service.Key("City "), loc = Service.Key("L");
            // CityCode 0 creates a new city in the new state.
            master.AddEditCityMaster(Doc("<CityCode>0</CityCode><CityName>" + city + "</CityName><StateCode>" + state + "</StateCode>"));
            master.InsertLocation(Doc("<LocCode>" + loc + "</LocCode><LocName>PANAJI</LocName>"), "N", "admin");
            // Mapping the city to the location is what ties the location to the state. The
            // location was saved without any state.
            master.AddEditCityLocationMapping("<ArrayOfRow><Row><City>" + city + "</City><LocCode>" + loc + "</LocCode></Row></ArrayOfRow>", "N", "2024");
            Assert.Contains(master.GetCityMasterObjectCoLoader(), m => m.City == city && m.LocCode == loc);
            // With GST type "3" and a location, exactly the state reached through the location's
            // city is expected.
            Assert.Equal(new[] { state }, master.GetStateListFromGSTType("3", loc).Select(s => s.StateCode));
            // Type "1" with no location is expected to list every state, the new one included.
            Assert.Contains(master.GetStateListFromGSTType("1", ""), s => s.StateCode == state);
            // "PAN" matches the start of the location name PANAJI.
            Assert.Equal(loc, master.GetLocationListFromState(state, "PAN").Single().LocCode);
            // The same link read as a DataTable. A different state code gives no rows.
            Assert.Equal(loc, master.GetLocationListByState(state, loc).Rows[0]["LocCode"]);
            Assert.Empty(master.GetLocationListByState("KA", loc).Rows);
            // the ITC states are those with an ITC set-up (MH)
            master.AddEditStateMaster(Doc("<StateCode>MH</StateCode><StateName>Maharashtra</StateName>"), "<ArrayOfDoc />");
            var itc = master.GetITCStateListFromGSTType("1", "").Select(s => s.StateCode).ToList();
            // MH has an ITC set-up and the new state has none, so only MH may appear.
            Assert.Contains("MH", itc);
            Assert.DoesNotContain(state, itc);
        }

        [Fact]
        public void CityIsSavedAndServedFromTheCityCache()
        {
            string city = Service.Key("City ");
            // Reading the cache before the save makes sure it is already filled. The read after
            // the save then checks that the save refreshes the cache, not just that a first load
            // finds the row.
            master.GetCityMasterObject();
            // CityCode 0 creates the city. The code is assigned by the service, so the read-back
            // finds the city by its name.
            Assert.Equal("Done", master.AddEditCityMaster(Doc("<CityCode>0</CityCode><CityName>" + city + "</CityName><StateCode>MH</StateCode>")).Rows[0]["TranXaction"]);
            Assert.Equal("MH", master.GetCityMasterObject().Single(c => c.CityName == city).StateCode);
        }

        [Fact]
        public void LocationIsSavedAndListed()
        {
            string ro = Service.Key("R"), loc = Service.Key("L");
            // A level-2 location that the next location reports to.
            Assert.True(master.InsertLocation(Doc("<LocCode>" + ro + "</LocCode><LocName>WEST REGION</LocName><Loc_Level>2</Loc_Level>"), "N", "admin"));
            // Report_Loc links PUNE to the region saved just before, so these two saves must run
            // in this order.
            Assert.True(master.InsertLocation(Doc("<LocCode>" + loc + "</LocCode><LocName>PUNE</LocName><Report_Loc>" + ro + "</Report_Loc><Loc_Level>3</Loc_Level>"), "N", "admin"));
            Assert.Equal("PUNE", master.GetLocationDetails().Single(l => l.LocCode == loc).LocName);
            // The region list for the region code at level 3 gives its child as "code : name".
            Assert.Equal(new[] { loc + " : PUNE" }, master.GetRegionList(ro, "3").Select(l => l.LocName));
            // Working locations under the region are expected child first, then the region itself.
            Assert.Equal(new[] { loc, ro }, master.GetWorkingLocations("DEL", ro).Select(l => l.LocCode));
            Assert.Contains(master.GetLocCodeLocationDetails(), l => l.LocName == loc + " : PUNE");
            // HQTR is expected first, ahead of the location itself.
            Assert.Equal(new[] { "HQTR", loc }, master.GetDestinationLocationsWithHQTR(loc).Select(l => l.LocCode));
            // Zone id 0 creates a zone for the location. Only after that does the location appear
            // in the zone-based list.
            master.AddEditDeliveryZone(Doc("<Zoneid>0</Zoneid><ZoneName>Kothrud</ZoneName><Location>" + loc + "</Location>"), "N", "2024");
            Assert.Equal("PUNE", master.GetLocationAsPerZoneDetails().Single(l => l.LocCode == loc).LocName);
        }

        [Fact]
        public void PincodeIsSavedAndServedFromThePincodeCache()
        {
            string pin = Service.Key("P");
            // As with cities, the cache is filled before the save so the read after it tests the
            // refresh.
            master.GetPincodeMasterObject();
            Assert.Equal("Done", master.AddEditPincodeMaster(Doc("<pincode>" + pin + "</pincode><statecode>KA</statecode><cityname>Mysuru</cityname><Area>Gokulam</Area>")).Rows[0]["TranXaction"]);
            // The pincode list and the view with areas must both show the new area.
            Assert.Equal("Gokulam", master.GetPincodeMasterObject().Single(p => p.pincode == pin).Area);
            Assert.Equal("Gokulam", master.VW_GetPincodeWithArea().Single(p => p.pincode == pin).Area);
        }

        [Fact]
        public void CustomerGroupIsSavedAndServedFromTheGroupCache()
        {
            string group = Service.Key("G");
            // The cache is filled before the save, as for cities and pincodes.
            master.GetCustomerGroupMasterObject();
            Assert.Equal("Done", master.AddEditCustomerGroupMaster(Doc("<GRPCD>" + group + "</GRPCD><GRPNM>Retail</GRPNM>")).Rows[0]["TranXaction"]);
            Assert.Equal("Retail", master.GetCustomerGroupMasterObject().Single(g => g.GRPCD == group).GRPNM);
            // The business-type mapping takes a list of rows, one per group and type, and reports
            // through TranXaction.
            Assert.Equal("Done", master.AddCustomerGroupBusinessTypeMapping("<ArrayOfRow><Row><GRPCD>" + group + "</GRPCD><BusinessType>B2B</BusinessType></Row></ArrayOfRow>").Rows[0]["TranXaction"]);
        }

        [Fact]
        public void LocationBaysAreSaved()
        {
            string bay = Service.Key("B");
            // The save returns true on success. The row element name matches the model name the
            // service reads.
            Assert.True(master.InsertLocationBayMapping("<ArrayOfOBLELIN_master_LocationBayMapping><OBLELIN_master_LocationBayMapping><LocCode>DEL</LocCode><BayCode>" + bay + "</BayCode><BayName>Dock 1</BayName></OBLELIN_master_LocationBayMapping></ArrayOfOBLELIN_master_LocationBayMapping>", "N", "admin"));
            Assert.Equal("Dock 1", master.GetLocationBayMappingObject().Single(b => b.BayCode == bay).BayName);
        }

        [Fact]
        public void CustomerItemMappingIsSavedAndFoundForTheCustomer()
        {
            string customer = Service.Key("C");
            // The mapping is keyed by customer and location. Weight 12.5 and rate 40 go in as text
            // and come back as decimals.
            Assert.True(master.InsertCustomerMappingItemMaster("<ArrayOfOBLELIN_Customer_Item_Mapping><OBLELIN_Customer_Item_Mapping><ItemCode>IT9</ItemCode><ActuWt>12.5</ActuWt><Rate>40</Rate></OBLELIN_Customer_Item_Mapping></ArrayOfOBLELIN_Customer_Item_Mapping>", customer, "DEL"));
            Assert.Equal(40m, master.GetCustomerMappingItemMasterObject().Single(m => m.CustomerCode == customer).Rate);
            // An empty second argument lists all items of the customer, here just the one.
            Assert.Equal(12.5m, master.GetItemFromCustomer(customer, "").Single().ActuWt);
        }

        [Fact]
        public void RouteScheduleIsSavedWithItsStops()
        {
            string route = Service.Key("R");
            // An empty DocumentElement saves the route without stops.
            master.AddEditRut(Doc("<RUTCD>" + route + "</RUTCD><RUTNM>DEL-BOM</RUTNM>"), "<DocumentElement/>", "N", "2024-2025");
            // A route with no schedule yet is offered for scheduling.
            Assert.Contains(master.GetRuteCodeName(), r => r.RUTCD == route);
            // ScheduleId 0 creates a schedule. Its id comes back in the ScheduleId column and is
            // turned into text for the stop lookup.
            object id = master.AddEditRuteSchedule(Doc("<ScheduleId>0</ScheduleId><RUTCD>" + route + "</RUTCD>"),
                "<ArrayOfStop><Lannedor_Route_Schedule_Det><LocCode>DEL</LocCode><DepartureTime>08:00</DepartureTime></Lannedor_Route_Schedule_Det><Lannedor_Route_Schedule_Det><LocCode>BOM</LocCode><ArrivalTime>20:00</ArrivalTime></Lannedor_Route_Schedule_Det></ArrayOfStop>",
                "N", "2024-2025", "admin").Rows[0]["ScheduleId"];
            var stops = master.GetRutScheduleDETDetails(Convert.ToString(id));
            Assert.Equal(new[] { "DEL", "BOM" }, stops.Select(s => s.LocCode));
            // The stop rows carry no RUTCD, so each stop is expected to take the route from the
            // header.
            Assert.Equal(route, stops[1].RUTCD);
            Assert.Equal("20:00", stops[1].ArrivalTime);
            // Once scheduled, the route leaves the list offered for scheduling and shows in the
            // edit lists instead, with its stops in order.
            Assert.DoesNotContain(master.GetRuteCodeName(), r => r.RUTCD == route);
            Assert.Equal("DEL-BOM", master.GetRuteCodeNameEdit().Single(r => r.RUTCD == route).RUTNM);
            Assert.Equal(new[] { "DEL", "BOM" }, master.GetRutScheduleMstDetailsEdit().Where(s => s.RUTCD == route).Select(s => s.LocCode));
        }

        [Fact]
        public void CounterDeliveryDocketIsAddedThenRemoved()
        {
            string docket = Service.Key("D");
            // The window runs from yesterday to tomorrow, so a row stamped today falls inside it
            // at any time of day.
            var filter = new DocketCounterDelivery { FromDate = DateTime.Today.AddDays(-1), ToDate = DateTime.Today.AddDays(1), DOCKNO = docket, AddRemove = 1 };
            string xml = "<ArrayOfDocketCounterDelivery><DocketCounterDelivery><DOCKNO>" + docket + "</DOCKNO><Reason>Party pickup</Reason></DocketCounterDelivery></ArrayOfDocketCounterDelivery>";
            // The third argument chooses the action: 1 adds the docket, and 2 below removes it.
            master.GetAddRemoveCounterDeliverySubmit(xml, "admin", 1);
            Assert.Equal("Party pickup", master.AddRemoveGetCounterDeliveryList(filter, "DEL").Single().Reason);
            master.GetAddRemoveCounterDeliverySubmit(xml, "admin", 2);
            Assert.Empty(master.AddRemoveGetCounterDeliveryList(filter, "DEL"));
        }

        [Fact]
        public void CustomerPincodeMappingIsFoundBySrno()
        {
            string customer = Service.Key("C");
            // Srno 0 creates a mapping. The number assigned comes back in the Srno column.
            int srno = Convert.ToInt32(master.AddEditCustomerPincodeMapping(Doc("<Srno>0</Srno><CustCode>" + customer + "</CustCode><Pincode>411001</Pincode><LocCode>BOM</LocCode>"), "admin").Rows[0]["Srno"]);
            Assert.Equal(customer, master.GetCustomerPincodeMappingObj(srno).Single().CustCode);
            // Srno 0 is expected to list every mapping, the new one included.
            Assert.Contains(master.GetCustomerPincodeMappingObj(0), m => m.Srno == srno);
        }

        [Fact]
        public void DeductionNoteIsGeneratedAndListed()
        {
            string customer = Service.Key("C");
            // Today bounds the listing at both ends, because the note is stamped with the day it
            // is made.
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            // The process returns the new number in a column named CreditNoteNo. The listing shows
            // the same number as DeductionNoteNo.
            string note = (string)master.DeductionNote_Process("2024-2025", "DEL", "<ArrayOfDeductionNoteModelList><DeductionNoteModelList><BillNo>BL1</BillNo><CustCode>" + customer + "</CustCode><BillAmt>1180</BillAmt><NetAmount>100</NetAmount><MRSNO>MR1</MRSNO></DeductionNoteModelList></ArrayOfDeductionNoteModelList>").Rows[0]["CreditNoteNo"];
            var listed = master.DeductionNote(today, today, customer, "", "").Single();
            Assert.Equal(note, listed.DeductionNoteNo);
            Assert.Equal(100m, listed.NetAmount);
            // The number carries the location passed in, DEL.
            Assert.StartsWith("DN/DEL/", note);
            // The credit-note docket list is read for reference bill BLOPO001.
            var docket = master.CreditNoteDocketList("BLOPO001").Single();
            Assert.Equal("DKTOPO01", docket.DocketNo);
            Assert.Equal("OP OCTROI TRADERS", docket.CustName);
        }

        [Fact]
        public void DieselRateUpdateReportsSuccess()
        {
            // The call is expected to report "1" once the rate is stored.
            Assert.Equal("1", master.UpdateCurrentDieselRate(95, DateTime.Today));
        }

        [Fact]
        public void SimTrackingMobileIsRegisteredAndConsentEdited()
        {
            string mobile = Service.Key("9"), vehicle = Service.Key("MH");
            // A newly registered mobile starts with consent "PENDING" until it is edited.
            Assert.Equal("Done", master.Submit_SIM_BaseTrack("<ArrayOfSIM_BaseTrack_RegisterMobile><SIM_BaseTrack_RegisterMobile><MobileNumber>" + mobile + "</MobileNumber><VehicleNo>" + vehicle + "</VehicleNo><DriverName>Ravi</DriverName></SIM_BaseTrack_RegisterMobile></ArrayOfSIM_BaseTrack_RegisterMobile>", "admin").Rows[0]["TranXaction"]);
            Assert.Equal("PENDING", master.GetSIMBaseObject().Single(s => s.MobileNumber == mobile).Concent);
            master.EditConcent(mobile, "Y", "admin");
            Assert.Equal("Y", master.GetSIMBaseObject().Single(s => s.MobileNumber == mobile).Concent);
            // Booking a THC for the registered vehicle through the operation service is what opens
            // the tracking trip. The trip then links the THC number to the mobile.
            string thc = (string)Service.Soap<IOperationService>("OperationService").ChallanEntry("<root><HDR><VEHNO>" + vehicle + "</VEHNO><TOBH_CODE>BOM</TOBH_CODE></HDR></root>",
                "<root/>", "", "DEL", "2024-2025", "THC", "C001", false).Rows[0]["DocNo"];
            var trip = master.Get_SIMBase_VehicleTrip_Det().Single(t => t.VehicleNo == vehicle);
            Assert.Equal(thc, trip.THCNO);
            Assert.Equal(mobile, trip.MobileNumber);
        }

        [Fact]
        public void DemurrageDiscountRequestIsPendingUntilApproved()
        {
            string docket = Service.Key("D");
            // The filter names the docket, so the pending lists below hold only this request.
            var filter = new DocketDiscFilterViewModel { userId = "admin", DocketNo = docket };
            // A request for 10 sets the discount ratio read back from the pending list.
            Assert.Equal("Done", master.InsertUpdateDemurrageRequest(docket, "DEL", "clerk", 10).Rows[0]["TranXaction"]);
            Assert.Equal(10, master.GET_PENDING_DOCK_LIST(filter).Single().DiscountRatio);
            // The mail call stores the recipient. It is read back through the CRM service under
            // the docket and the subject "DEMURRAGE DISCOUNT".
            Assert.Equal("Done", master.USP_SQL_DEM_DISC_Mail(docket, "clerk", 10, "ops@example.com").Rows[0]["TranXaction"]);
            Assert.Equal("ops@example.com", Service.Soap<ICRMService>("CRMService").GetMailDetailFromQuotation(docket, "DEMURRAGE DISCOUNT").Rows[0]["ToMailId"]);
            // Approval with status 1 and discount 50 takes the docket off the pending list. After
            // that, the mail call on the same docket no longer reports Done.
            master.SubmitDemurrageChargesChange(docket, 450, 50, 0, 500, "approved", 1, "manager");
            Assert.Empty(master.GET_PENDING_DOCK_LIST(filter));
            Assert.NotEqual("Done", master.USP_SQL_DEM_DISC_Mail(docket, "clerk", 10, "ops@example.com").Rows[0]["TranXaction"]);
            var history = master.GET_DOCK_HISTORY(docket).Single();
            Assert.Equal(1, history.DMStatus);
            Assert.Equal(50, history.Discount);
        }

        [Fact]
        public void EmployeeIsFoundByFirstName()
        {
            string name = Service.Key("E");
            // 0 means no employee with that first name exists yet.
            Assert.Equal(0, master.GetEmployeeMasterObject(name));
            // EmpId 0 creates the employee. The lookup by first name then returns that same id.
            int id = Convert.ToInt32(master.AddEditEmployeeMaster(Doc("<EmpId>0</EmpId><FirstName>" + name + "</FirstName><LastName>Shah</LastName>")).Rows[0]["EmpId"]);
            Assert.Equal(id, master.GetEmployeeMasterObject(name));
        }

        [Fact]
        public void ItcBillsAndSetupAreFiltered()
        {
            // Reference bills are filtered either by tax type or by rate, with the other filter
            // left empty.
            Assert.Equal("BL/DEL/0001", master.ITCNote("2024-05-01", "2024-05-31", "C0001", "IGST", "", "").Single().BILLNO);
            Assert.Equal(1000m, master.ITCNote("2024-05-01", "2024-05-31", "C0001", "", "12", "").Single().WithoutGSTAmt);
            Assert.Equal("ITC/0002", master.ITCSetupDetail("2024-06-01", "2024-06-30", "", "C", "CLOSED").Single().ITCNo);
            Assert.Equal("VBITC001", master.ITCNoteVendorDetail("2024-06-01", "2024-06-30", "VSU01", "IGST", "", "").Single().BILLNO);
            Assert.Equal(1000m, master.ITCNoteVendorDetail("2024-06-01", "2024-06-30", "", "", "12", "").Single().SubTotal);
            // All three statuses are expected in this order. The list for current use leaves
            // CANCELLED out.
            Assert.Equal(new[] { "CANCELLED", "CLOSED", "OPEN" }, master.GetItcStatusMasterObject().Select(t => t.Status));
            Assert.Equal(new[] { "CLOSED", "OPEN" }, master.GetItcStatusMasterForCurrent().Select(t => t.StatusName));
        }

        [Fact]
        public void VendorListIsServed()
        {
            Assert.Equal("SPEED CARRIERS", master.GetVendorObject().Single(v => v.VENDORCODE == "V0001").VENDORNAME);
        }
    }
}
