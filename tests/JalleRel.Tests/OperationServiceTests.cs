/*
 * Integration tests for the operation service. Most calls go through the IOperationService proxy;
 * two tests call OperationService directly inside a portal transaction. Private helpers build the
 * XML the service takes and chain into one flow: Docket books a consignment, Sheet puts dockets on
 * a loading sheet or manifest, Challan makes a THC, DRS or PRS from those, and Thc joins the last
 * two. Tests follow a record through its lists, checking that each step takes it off one list and
 * onto the next. Rating, tax and accounting tests read reference rows, mostly codes containing OP,
 * already in the store.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using JalleRel.Models;
using TorbeTra.ViewModels;
using Xunit;

namespace JalleRel.Tests
{
    public class OperationServiceTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test has its own proxy.
        /// </summary>
        private readonly IOperationService op = Service.Soap<IOperationService>("OperationService");
        /// <summary>
        /// Matches the booking and sheet date written as text into the helper XML. A change to one
        /// must be made to the other.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2024, 8, 10);

        /// <summary>
        /// Builds one &lt;r&gt; row per value under a &lt;root&gt;, e.g. Rows("DOCKNO", "A", "B")
        /// gives
        /// "&lt;root&gt;&lt;r&gt;&lt;DOCKNO&gt;A&lt;/DOCKNO&gt;&lt;/r&gt;&lt;r&gt;&lt;DOCKNO&gt;B&lt;/DOCKNO&gt;&lt;/r&gt;&lt;/root&gt;".
        /// With no values it gives "&lt;root&gt;&lt;/root&gt;". Values are joined without escaping.
        /// </summary>
        private static string Rows(string field, params string[] values)
        {
            return "<root>" + string.Concat(values.Select(v => "<r><" + field + ">" + v + "</" + field + "></r>")) + "</root>";
        }

        // Books a docket (quick docket entry) at `at` for `dest`; returns its number.
        private string Docket(string at, string dest, string extra = "", string party = "CUST01", string no = null)
        {
            // A caller passes its own number only to book a leaf from a series set up beforehand.
            // Otherwise Service.Key supplies the number.
            no = no ?? Service.Key("D");
            // Every docket is 5 packages, 120 weight and 1500 freight, booked to CUST01 unless
            // another party is given. The extra text goes inside the Docket element, so it can add
            // fields such as EDD, PRQNo or EWayBillNo.
            DataTable dt = op.SubmitPRQ("<root><Docket><DOCKNO>" + no + "</DOCKNO><DOCKDT>2024-08-10</DOCKDT><PARTY_CODE>" + party + "</PARTY_CODE><PAYBAS>TBB</PAYBAS><DESTCD>" + dest +
                "</DESTCD><TRN_MOD>2</TRN_MOD><PKGSNO>5</PKGSNO><ACTUWT>120</ACTUWT><CHRGWT>120</CHRGWT><CSGNNM>ACME</CSGNNM><CSGENM>SHAH</CSGENM><FREIGHT>1500</FREIGHT>" + extra + "</Docket></root>",
                "2024-2025", "admin", "C001", at, "Q");
            // Checking the outcome here makes a failed booking fail the test at once, rather than
            // later at some lookup.
            Assert.Equal("Done", dt.Rows[0]["TranXaction"]);
            return no;
        }

        private string Challan(string type, string at, string details, string header = "")
        {
            // The document type picks the kind of challan. Every challan uses the same vehicle,
            // and its number comes back in the DocNo column.
            return (string)op.ChallanEntry("<root><HDR><VEHNO>MH01AB1234</VEHNO><VENDORCODE>V&V</VENDORCODE>" + header + "</HDR></root>", details, "", at, "2024-2025", type, "C001", false).Rows[0]["DocNo"];
        }

        private string Sheet(string type, string at, string to, params string[] dockets)
        {
            // Type "LS" makes a loading sheet and "MF" a manifest. Both return their number in the
            // TCNO column.
            return (string)op.MFGeneration(at, "2024-08-10", "<root><TCHDR><TOBH_CODE>" + to + "</TOBH_CODE></TCHDR></root>", Rows("DOCKNO", dockets), "<root/>", "<root/>", "2024-2025", type, "C001").Rows[0]["TCNO"];
        }

        private string Thc(string at, string to, string docket)
        {
            // Makes a manifest for one docket, then a THC that carries it. The destination goes
            // into the THC header as well.
            return Challan("THC", at, Rows("TCNO", Sheet("MF", at, to, docket)), "<TOBH_CODE>" + to + "</TOBH_CODE>");
        }

        [Fact]
        public void ManifestIsGeneratedFromALoadingSheet()
        {
            string d = Docket("DEL", "BOM");
            // A new docket at DEL for BOM is offered for manifest with its 5 packages.
            Assert.Equal(5, op.DocketListForMFGeneration("DEL", "BOM", "", "", "", "", d, "", "", "").Single().PKGSNO);
            // An apostrophe in the ninth filter argument must still find the docket rather than
            // break the query.
            Assert.Equal(d, op.DocketListForMFGeneration("DEL", "BOM", "", "", "", "", d, "", "D'Souza", "").Single().DOCKNO);
            string ls = Sheet("LS", "DEL", "BOM", d);
            // The number starts with the sheet type and then the location, LS and DEL.
            Assert.StartsWith("LSDEL", ls);
            // Once on a loading sheet, the docket leaves the direct list and is offered through
            // that sheet instead.
            Assert.Empty(op.DocketListForMFGeneration("DEL", "BOM", "", "", "", "", d, "", "", ""));
            Assert.Equal(d, op.DocketListFromLSForMFGeneration(ls).Single().DOCKNO);
            Assert.StartsWith("MFDEL", Sheet("MF", "DEL", "BOM", d));
            // A manifest made for the sheet's docket empties the sheet's offer list.
            Assert.Empty(op.DocketListFromLSForMFGeneration(ls));
        }

        [Fact]
        public void DrsUpdateDeliversDocketsInBulkAndSingly()
        {
            // DEL to DEL, because a DRS delivers at the location where it is made.
            string a = Docket("DEL", "DEL"), b = Docket("DEL", "DEL");
            string drs = Challan("DRS", "DEL", Rows("DOCKNO", a, b));
            // The DRS list is expected in ordinal order of docket number.
            Assert.Equal(new[] { a, b }.OrderBy(x => x, StringComparer.Ordinal), op.GetUpdateDRSList(drs, "", "", "DEL").Select(x => x.dockno));
            string update = "<root><r><DOCKNO>" + a + "</DOCKNO><DRSNO>" + drs + "</DRSNO><Delivered>Y</Delivered><DELYPERSON>RAM</DELYPERSON></r></root>";
            Assert.Equal(2, Convert.ToInt32(op.DRSUpdateList("DEL", "", "", drs).Rows[0]["Dockets"]));
            // The first update for docket a returns true. Repeating it returns false, so an update
            // is taken only once.
            Assert.True(op.InsertUpdateDRS("E01", update));
            Assert.False(op.InsertUpdateDRS("E01", update));
            Assert.Equal(a, op.GetDRSDevelieryList(drs).Single().DOCKNO);
            // Delivered and DRSUpdated joined together. Docket b is not yet updated, so it reads
            // "NN".
            Assert.Equal("NN", op.GetUpdateDRSSummaryList(drs).Where(x => x.DOCKNO == b).Select(x => x.Delivered + x.DRSUpdated).Single());
            // The single-consignment check refuses the delivered docket and accepts the other one.
            Assert.Equal(new[] { "Docket is already delivered", "Done" }, new[] { op.GetDKTStatusForSingleCNotUpdate(a), op.GetDKTStatusForSingleCNotUpdate(b) });
            Assert.Equal("RAM", op.get_ListOFSingleCNoteUpdat(a).Rows[0]["DELYPERSON"]);
            Assert.Equal(drs, op.get_ListOFCNoteUpdat(b, "DEL").Rows[0]["DRS"]);
            Assert.Equal(b, op.GetUpdateSingleDRSList(b, drs).Single().dockno);
            // Docket b is now updated on its own. After that the DRS has nothing left to update,
            // and every row reads "YY".
            Assert.True(op.Insert_DRS_Update_Single("E01", "<root><r><DOCKNO>" + b + "</DOCKNO><DRSNO>" + drs + "</DRSNO><Delivered>Y</Delivered></r></root>"));
            Assert.Empty(op.GetUpdateSingleDRSList(b, drs));
            Assert.Empty(op.GetUpdateDRSList(drs, "", "", "DEL"));
            Assert.Equal(0, op.DRSUpdateList("DEL", "", "", drs).Rows.Count);
            Assert.Equal(new[] { "YY" }, op.GetUpdateDRSSummaryList(drs).Select(x => x.Delivered + x.DRSUpdated).Distinct());
            // The delivery reasons are reference rows, expected in code order.
            Assert.Equal(new[] { "D01", "D02" }, op.GetDeliveryResion().Select(r => r.CodeId));
            Assert.Equal("DOOR LOCKED", op.GetSingleDRSResion()[1].CodeDesc);
        }

        [Fact]
        public void IncomingThcArrivesAndItsStockIsUpdated()
        {
            string d = Docket("DEL", "BOM");
            string thc = Thc("DEL", "BOM", d);
            // Departure reports "Done" in the first cell. Seal S1 is given here and read back
            // below.
            Assert.Equal("Done", op.Usp_do_THC_Departure(thc, Day, "10:30", "S1", "", "E01", "DEL", "<root/>").Rows[0][0]);
            // Mode "1" lists THCs due for arrival at BOM and mode "2" lists dockets due for stock
            // update. The arrival moves the THC from the first list to the second.
            Assert.Equal(thc, op.THCArrivalStockUpdateList("BOM", "", "", thc, "", "", "", "1", "").Rows.Cast<DataRow>().Single()["THCNO"]);
            Assert.Equal("S1", op.GetSealNoDetails(thc));
            Assert.Equal("DEL", op.GetTHCDetailsObject(thc).Single().THCBR);
            // Arrival at BOM with seal S1 intact. The remarks contain an apostrophe.
            Assert.Equal("Done", op.AddEditTHCArrivalDetails(thc, "BOM", Day, "18:00", "S1", "Intact", "Driver's seal intact", "E01", "", "100", "450", "", 0, 0, "", "", "", "", false, "", 0, Day).Rows[0][0]);
            Assert.Equal(0, op.THCArrivalStockUpdateList("BOM", "", "", thc, "", "", "", "1", "").Rows.Count);
            Assert.Equal(d, op.THCArrivalStockUpdateList("BOM", "", "", thc, "", "", "", "2", "").Rows.Cast<DataRow>().Single()["DOCKNO"]);
            Assert.Equal(d, op.GetStockUpdateObject(thc, "BOM").Single().DOCKNO);
            // The stock update of the docket empties both the THC's stock list and mode "2".
            Assert.Equal("Done", op.AddEditStockUpdateDetails(thc, "BOM", Rows("DOCKNO", d)).Rows[0][0]);
            Assert.Empty(op.GetStockUpdateObject(thc, "BOM"));
            Assert.Equal(0, op.THCArrivalStockUpdateList("BOM", "", "", thc, "", "", "", "2", "").Rows.Count);
            // After the stock update, the docket is offered for DRS at BOM.
            Assert.Equal(d, op.GetDocketListfromPRSDRS(new GCFilter { DOCTYP = "DRS", GCNO = d }, "BOM").Single().DOCKNO);
        }

        [Fact]
        public void ThcDepartureTakesItOffTheDepartureList()
        {
            string mf = Sheet("MF", "DEL", "BOM", Docket("DEL", "BOM"));
            // The manifest is offered on route ROP01 with its 5 packages until a THC takes it.
            Assert.Equal(5, op.GeMFListFromRoute("ROP01", "N").Single(m => m.TCNO == mf).PKGSNO);
            string thc = Challan("THC", "DEL", Rows("TCNO", mf), "<TOBH_CODE>BOM</TOBH_CODE>");
            Assert.DoesNotContain(op.GeMFListFromRoute("ROP01", "N"), m => m.TCNO == mf);
            // The departure summary counts one manifest on the THC.
            Assert.Equal(1, Convert.ToInt32(op.Get_THC_For_Departure_Summary(thc, "DEL").Rows[0]["Manifests"]));
            Assert.Equal(mf, op.Get_MF_For_OutgoingTHC(thc).Rows[0]["TCNO"]);
            Assert.Equal("BOM", op.ListOFTHCDepartures("DEL", thc, "", "", "", "").Rows.Cast<DataRow>().Single()["TOBH_CODE"]);
            // The remarks contain an apostrophe. After departure the THC leaves the departure
            // list.
            Assert.Equal("Done", op.Usp_do_THC_Departure(thc, Day, "10:30", "S1", "driver's on time", "E01", "DEL", "<root/>").Rows[0][0]);
            Assert.Equal(0, op.ListOFTHCDepartures("DEL", thc, "", "", "", "").Rows.Count);
        }

        [Fact]
        public void PrsChallanTakesTheDocketOffTheOfferedList()
        {
            string d = Docket("DEL", "BOM");
            var filter = new GCFilter { DOCTYP = "PRS", GCNO = d };
            // A new docket is offered for both FTL and PRS at DEL.
            Assert.Equal(d, op.GetDocketListfromPRSDRS(new GCFilter { DOCTYP = "FTL", GCNO = d }, "DEL").Single().DOCKNO);
            Assert.Equal(d, op.GetDocketListfromPRSDRS(filter, "DEL").Single().DOCKNO);
            // A PRS number starts with PRS and then the location.
            Assert.StartsWith("PRSDEL", Challan("PRS", "DEL", Rows("DOCKNO", d)));
            Assert.Empty(op.GetDocketListfromPRSDRS(filter, "DEL"));
        }

        [Fact]
        public void BookedDocketNumberIsNoLongerAvailable()
        {
            // A booked number is no longer available, while a key never booked is.
            Assert.False(op.IsAvailableDocket(Docket("DEL", "BOM"), "DEL"));
            Assert.True(op.IsAvailableDocket(Service.Key("D"), "DEL"));
        }

        [Fact]
        public void ContractFreightIsRatedByWeightOrFlat()
        {
            // Contract CON001 in mode "2" rates 120 charged weight by weight. Freight 1500 is
            // above the 500 minimum, with 3 transit days and no pro rata.
            var w = op.ExecuteContractLocationFreight(new ContractKeys { ContractID = "CON001", TransMode = "2", ItemChargedWeight = 120, FlagProceed = "NT" });
            Assert.Equal(new object[] { 1500.0, "W", 3, "N", 500.0, "F", true, "NT" },
                new object[] { w.FreightCharge, w.RateType, w.TRDays, w.FlagProrata, w.MinFreightCharges, w.MinFreightType, w.IsNextRoundToZero, w.FlagProceed });
            // Mode "1" with 9000 weight is expected to give 25000 with pro rata "Y".
            var f = op.ExecuteContractLocationFreight(new ContractKeys { ContractID = "CON001", TransMode = "1", ItemChargedWeight = 9000, FlagProceed = "NT" });
            Assert.Equal(new object[] { 25000.0, "Y" }, new object[] { f.FreightCharge, f.FlagProrata });
            // An unknown contract gives no freight and sets FlagProceed to "NIL_CNT_LOC_FRT".
            Assert.Equal("NIL_CNT_LOC_FRT", op.ExecuteContractLocationFreight(new ContractKeys { ContractID = "CON999", TransMode = "2", FlagProceed = "NT" }).FlagProceed);
        }

        [Fact]
        public void FovChargeFollowsTheDeclaredValueSlab()
        {
            // Only the declared value and the risk type change between calls.
            Func<double, string, FOVCharge> fov = (value, risk) => op.GetFOVCharge(new FOVCharge { ChargeRule = "NONE", BaseCode = "NONE", ContractID = "CON001", RiskType = risk, DeclareValue = value });
            // Value 20000 falls in a percentage slab: 20000 × 0.5 / 100 = 100.
            var percent = fov(20000, "C");
            Assert.Equal(new object[] { "Y", "%", 0.5, 100.0 }, new object[] { percent.FlagFOV, percent.FOVRateType, percent.FOVRate, percent.FOVCharged });
            // Value 80000 falls in a flat slab that charges 300.
            var flat = fov(80000, "C");
            Assert.Equal(new object[] { "F", 300.0 }, new object[] { flat.FOVRateType, flat.FOVCharged });
            // Risk type "O" charges nothing on the same value.
            var none = fov(20000, "O");
            Assert.Equal(new object[] { "F", 0.0 }, new object[] { none.FOVRateType, none.FOVCharged });
        }

        [Fact]
        public void ServiceTaxIsChargedAtTheRebatedRateAboveTheExemptAmount()
        {
            // Only the subtotal and the payer change; date, service type and mode stay fixed.
            Func<double, string, DocketServiceTax> tax = (subTotal, payer) => op.GetServiceTax(new DocketServiceTax { Date = new DateTime(2016, 7, 1), ServiceType = "GTA", TransMode = "2", StaxPayer = payer, SubTotal = subTotal });
            // Payer "T" on 10000: the standard rate 14 is abated to 3.5, so tax is 10000 × 3.5 /
            // 100 = 350. The education cesses 7 and 3.5 are 2 and 1 percent of that 350.
            var t = tax(10000, "T");
            Assert.Equal(new[] { 14, 3.5, 350, 12.5, 12.5, 7, 3.5 }, new[] { t.StdSTaxRate, t.STaxRate, t.ServiceTax, t.SBCess, t.KKCAmount, t.EduCess, t.HEduCess });
            // A subtotal of 700 carries no tax.
            Assert.Equal(0, tax(700, "T").ServiceTax);
            // Payer "P" on the same 10000 carries no tax.
            Assert.Equal(0, tax(10000, "P").ServiceTax);
            // An earlier date with service type ALL taxes 1000 at 12 percent, giving 120.
            Assert.Equal(120, op.GetServiceTax(new DocketServiceTax { Date = new DateTime(2015, 7, 1), ServiceType = "ALL", TransMode = "2", StaxPayer = "T", SubTotal = 1000 }).ServiceTax);
        }

        [Fact]
        public void ProRataChargeIsOnTheWeightAboveCapacity()
        {
            // Weight 12000 over capacity 10000 leaves 2000 above it: 1000 × 2000 / 10000 = 200.
            Assert.Equal(200, op.GetProRataCharge(1000, 12000, 10000));
            // Weight under capacity gives 0. A capacity of 0 also gives 0 rather than a division
            // by zero.
            Assert.Equal(0, op.GetProRataCharge(1000, 9000, 10000));
            Assert.Equal(0, op.GetProRataCharge(1000, 12000, 0));
        }

        [Fact]
        public void EddMovesPastHolidaysOfItsLocation()
        {
            // The same start day moves two days at DEL and one at BOM, so holidays are read per
            // location.
            Assert.Equal(new DateTime(2024, 8, 17), op.AddHolidaysToEDD(new DateTime(2024, 8, 15), "DEL", false));
            Assert.Equal(new DateTime(2024, 8, 16), op.AddHolidaysToEDD(new DateTime(2024, 8, 15), "BOM", false));
            // Another start day at BOM is moved forward by one day.
            Assert.Equal(new DateTime(2024, 8, 19), op.AddHolidaysToEDD(new DateTime(2024, 8, 18), "BOM", false));
        }

        [Fact]
        public void ChallanLookUpsFollowTheVendorItsVehicleAndTheRoute()
        {
            // Vendors are filtered by location: VOP02 is offered at DEL but not at BOM.
            Assert.Contains(op.GetVendorsFromVendorType("01", "DEL", "admin", "THC"), x => x.VendorName == "OP MARKET CARRIERS");
            Assert.DoesNotContain(op.GetVendorsFromVendorType("01", "BOM", "admin", "THC"), x => x.VendorCode == "VOP02");
            Assert.Equal("VOP02", op.GetVendorsForChallanFromRouteVendType("S", "ROP01", "01", "DEL", "M").Single().VendorCode);
            Assert.Equal("MH01OP0001", op.GetVehicleFromVendor("01", "VOP02").Single().VEHNO);
            var v = op.GetVehicleDetails("MH01OP0001").Single();
            // The vehicle's vendor, type and FTL type come from reference rows. Its starting
            // kilometre reading is 52000.
            Assert.Equal(new object[] { "OP MARKET CARRIERS", "32 FT MXL", "16MT", 52000m }, new object[] { v.VENDORNAME, v.TYPE_NAME, v.ftltype, op.GetVehicleStartKM("MH01OP0001").Single().Current_KM_Read });
            Assert.Equal("OP1", op.GetVehicleTypeFromVehicle("MH01OP0001").Single().TYPE_CODE);
            Assert.Equal("OP1", op.GetVehicleTypesForChallanFromRouteVendType("", "S", "ROP01", "01", "VOP02", "DEL", "M").Single().TYPE_CODE);
            // FTL type 16MT maps to a capacity of 16000.
            Assert.Equal(16000, op.GetFTLTypeFromVehicle("MH01OP0001").Single().maxcapacity);
            Assert.Contains(op.GetRouteFromRouteType("S", "DEL", "N"), r => r.RUTCD == "ROP01");
            Assert.DoesNotContain(op.GetRouteFromRouteType("S", "BOM", "N"), r => r.RUTCD == "ROP01");
            // The standard contract amount comes back as a decimal from one call and as text from
            // the other.
            Assert.Equal(new object[] { 25000m, "25000" }, new object[] { op.GetStandardContract("ROP01"), op.StandardContractAmount("ROP01") });
            Assert.Equal(22000m, op.GetContractDetails("M", "VOP02", "ROP01", "S", "16MT", "MH01OP0001", "", "").Tables[0].Rows[0]["Chg_Rate"]);
            // A schedule is found for departure 20:00 and none for 22:00.
            Assert.Equal(new[] { "DEL", "BOM" }, op.GetRouteScheduleDetails("ROP01", "MON", "20:00").Select(r => r.LocCode));
            Assert.Empty(op.GetRouteScheduleDetails("ROP01", "MON", "22:00"));
            // A trip sheet opened for the vehicle through the fleet service is then listed for
            // that vehicle, with its driver.
            string slip = (string)Service.Soap<IFleetService>("FleetService").Insert_TripOpen("admin", "<X><vehno>MH01OP0001</vehno><Driver1>501</Driver1></X>", "<A/>", "<A/>", "<A/>", "<A/>", "<A/>", "DEL").Rows[0]["VSlipNo"];
            Assert.Contains(op.GetTripsheetFromVehicle("MH01OP0001"), t => t.VSlipNo == slip);
            Assert.Equal("SURESH YADAV", op.GetDriverDetailsFromTripsheet(slip).Single().Driver_Name);
            // "D" lists drivers and "V" lists vendors.
            Assert.Contains(op.GetBookcedBy("D", "DEL", "admin"), b => b.CodeId == "501");
            Assert.Contains(op.GetBookcedBy("V", "DEL", "admin"), b => b.CodeId == "VOP02");
            // The operators of the "GE" charges, in order.
            Assert.Equal(new[] { "+", "+", "-" }, op.GetChargesDetails("GE").Select(c => c.operator1));
            Assert.Equal("INDIRA GANDHI INTERNATIONAL", op.GetAirport("DEL").Single().CodeDesc);
            Assert.Equal("06:45:00", op.GetFlightSchTime("FLOP01", "DEL"));
        }

        [Fact]
        public void DocketNumberIsCheckedAgainstItsSeriesAndTheVoidList()
        {
            var master = Service.Soap<IMasterService>("MasterService");
            // A start below 99990000 keeps all 50 leaves, from through from+49, at eight digits.
            int from = new Random().Next(10000000, 99990000);
            // A new book code makes the series unique. The key that comes back is then allotted to
            // DEL under BA E1001.
            int key = Convert.ToInt32(master.AddUpdateDCR("<root><r><DOC_TYPE>DKT</DOC_TYPE><BookCode>" + Service.Key("BK") + "</BookCode><DOC_SR_FROM>" + from + "</DOC_SR_FROM><TOT_LEAF>50</TOT_LEAF></r></root>", "admin").Rows[0]["DOC_KEY"]);
            master.DCRAllote(key, "admin", "DEL", "E1001");
            string no = (from + 5).ToString();
            // from+5 lies inside the series, so it is valid at DEL ("1") but not at BOM ("0").
            Assert.Equal(new[] { "1", "0" }, new[] { op.CheckDocketNo(no, "DEL", "admin", "DKT").CodeId, op.CheckDocketNo(no, "BOM", "admin", "DKT").CodeId });
            Assert.Equal("E1001", op.GetBACode(no));
            Assert.True(op.IsSerialDocket(no));
            // from+50 is one past the last leaf, so it is not a serial docket.
            Assert.False(op.IsSerialDocket((from + 50).ToString()));
            // Booking the leaf through the helper makes the number check report it as booked.
            Docket("DEL", "BOM", no: no);
            Assert.Equal("Docket is already booked", op.CheckDocketNo(no, "DEL", "admin", "DKT").CodeDesc);
            // 77000099 is a reference void docket. A booked series number is not void.
            Assert.True(op.IsVoidDocument("77000099", "DKT"));
            Assert.False(op.IsVoidDocument(no, "DKT"));
            Assert.Equal("Docket is void", op.CheckDocketNo("77000099", "DEL", "admin", "DKT").CodeDesc);
            Assert.Equal("Docket is already booked", op.CheckCustomerDocketNo(no, "CUST01").Rows[0][0]);
        }

        [Fact]
        public void BookingReadsThePartysContractCreditOdaAndCutoff()
        {
            Assert.Equal("CON001", op.GetStep2Details("<root><PARTY_CODE>CUSTOP8</PARTY_CODE><TRN_MOD>2</TRN_MOD></root>").ContractID);
            Assert.Equal("DELHI", op.GetStep1Details("DEL").loccity);
            Assert.Contains(op.GetDestinationLocations("B"), l => l.LocCode == "BOM");
            Assert.Empty(op.GetDestinationLocations("HQ"));
            // An outstanding of 1500 is allowed for CUSTOP8 and 2500 is not.
            Assert.Equal(new[] { "Y", "N" }, new[] { 1500m, 2500m }.Select(t => op.CheckCustomerOutstandingForDocketEntry("DEL", "CUSTOP8", t).Rows[0]["Allowed"]));
            string d = Docket("DEL", "BOM", party: "CUSTOP8");
            // The ODA charge of the new docket is 240.
            Assert.Equal(240m, Convert.ToDecimal(op.Get_ODA_Docket_Charges(d, 1).Rows[0]["ODACharge"]));
            Assert.Equal(1500m, op.GetDocketChargesDetails(d).Single(c => c.chargecode == "FREIGHT").ChargeAmount);
            // The charge comes back as text. It is parsed with the invariant culture so a decimal
            // point reads the same on any machine.
            Assert.Equal(180m, decimal.Parse(op.GetRedeliveryCharges(d, "CON001", "120").CodeDesc, CultureInfo.InvariantCulture));
            Assert.Equal(1.5m, op.GetStandardCharges("<root><ContractID>CON001</ContractID><ORGNCD>DEL</ORGNCD><DESTCD>BOM</DESTCD></root>").Rows[0]["rate"]);
            // NARELA adds one ODA day and DELHI adds none.
            Assert.Equal(new[] { 1, 0 }, new[] { op.GetODADays("CON001", "NARELA", 600, 5), op.GetODADays("CON001", "DELHI", 600, 5) });
            Assert.Equal(35m, op.Get_Pincode_Matrix_CHarges("110040").Rows[0]["KM_From_Location"]);
            // For 35 km, weight 800 gives 800 and weight 100 gives 300.
            Assert.Equal(new[] { 800m, 300m }, new[] { 800m, 100m }.Select(w => Convert.ToDecimal(op.Get_Pincode_Matrix_Rate(35, w).Rows[0]["ODACharge"])));
            // Booking at hour 18 at DEL adds a cutoff day and hour 16 does not. BOM adds none even
            // at 18.
            Assert.Equal(new[] { 1, 0, 0 }, new[] { op.GetLocationCutoffDays("DEL", 18, 0, "2"), op.GetLocationCutoffDays("DEL", 16, 0, "2"), op.GetLocationCutoffDays("BOM", 18, 0, "2") });
            Assert.Equal(16000, op.GetFTLMaxCapacity("16MT"));
            Assert.Equal(12m, op.getServicetaxrate());
            Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), op.GetServerDate());
            string cid = Service.Key("HC");
            // A handling charge under a new contract id, with rate 2.5 by weight ("W") and 100,
            // 250 and 500 as its amounts.
            Service.Soap<IContractService>("ContractService").InsertHandlingChrge(cid, "Loading", "Sundry", "Labour", "W", 2.5m, 100m, 250m, 500m, "admin", Day);
            // 120 × 2.5 = 300. For 400 the product is 1000, yet 500 is expected.
            Assert.Equal(new[] { 300m, 500m }, new[] { "120", "400" }.Select(w => Convert.ToDecimal(op.Get_SpecialHandlingCharge("5", w, cid).Rows[0]["Charge"])));
            // Weight 400 gives 3200 and weight 40 gives 500.
            Assert.Equal(new[] { 500m, 3200m }, new[] { 40m, 400m }.Select(w => Convert.ToDecimal(op.GetCoLoaderCharges("VOP02", "2", "DELHI", "MUMBAI", w).Rows[0]["Charge"])));
            // State code 27 is expected back for the destination.
            Assert.Equal("27", op.GetOriginStateCodeDocket("P03", "DEL", "CUSTOP8", "BOM", "admin", "DEL").Rows[0]["DestStateCode"]);
        }

        [Fact]
        public void FinancialEditShowsChargesWithTheDocketsEdd()
        {
            // The EDD and the COD amount go in through the extra fields.
            string d = Docket("DEL", "BOM", "<EDD>2024-08-14</EDD><CODAmt>500</CODAmt>");
            var c = op.GetFinEditStep4(d).Single();
            // The EDD comes back as dd/MM/yyyy text, and the billing location is DEL.
            Assert.Equal(new object[] { "14/08/2024", "DEL", "T", 500m, 1500m }, new object[] { c.edd, c.billedat, c.stax_paidby, c.codamt, c.FREIGHT });
            var m = op.Get_master_docket(d).Single();
            Assert.Equal(new object[] { "BOM", "10/08/2024", 120m }, new object[] { m.DESTCD, m.ddmmyydockdt, m.CHRGWT });
            // Reference e-docket ED000001 carries a declared value of 48000.
            Assert.Equal(48000m, op.GetDocketInvoice("ED000001").Single().DECLVAL);
        }

        [Fact]
        public void RebookOffersADocketOnlyAtItsBranch()
        {
            string d = Docket("DEL", "BOM");
            // The rebook list returns the docket at its own branch and empty text anywhere else.
            Assert.Equal(d, op.CNoteReBookProcessList(d, "DEL"));
            Assert.Equal("", op.CNoteReBookProcessList(d, "BOM"));
            // Table 0 holds the docket and table 1 its charges.
            DataSet ds = op.GetRebookDocketDetails(d, "BR");
            Assert.Equal("BOM", ds.Tables[0].Rows[0]["DESTCD"]);
            Assert.Equal(1500m, ds.Tables[1].Rows[0]["FREIGHT"]);
        }

        [Fact]
        public void EDocketIsApprovedAndBooked()
        {
            var filter = new LanneDor_Master_Docket_List { FromDate = "2024-08-01", ToDate = "2024-08-31", DOCKNO = "ED000001" };
            // The reference e-docket starts unapproved and is absent from the view list.
            Assert.False(op.GetEDocketApprovedList(filter, "DEL", "admin").Single().IsApproved);
            Func<object> state = () => op.GetEDocketCompletionListDT("2024-08-01", "2024-08-31", "ED000001", "", "DEL", "C001").Rows[0]["Status"];
            Assert.Equal("Pending", state());
            Assert.Empty(op.EDocketViewList(filter, "DEL"));
            // Mode "A" approves it. The remarks contain an apostrophe.
            Assert.Equal("Done", op.EDocketApprovedNO("ED000001", "admin", "A", "consignor's copy checked"));
            Assert.Equal("Approved", state());
            Assert.Equal("ACME TEXTILES", op.EDocketViewList(filter, "DEL").Single().Consinor);
            Assert.True(op.GetEDocketApprovedList(filter, "DEL", "admin").Single().IsApproved);
            // Once approved, the e-docket is offered for rebooking at DEL.
            Assert.Equal("ED000001", op.CNoteReBookProcessList("ED000001", "DEL"));
        }

        private static string Master(string fields)
        {
            // The fields text begins inside DOCKNO, so callers pass the number followed by
            // "</DOCKNO>" and any extra elements. Every master is DEL to BOM with 4 packages and
            // 80 weight.
            return "<root><Docket><DOCKNO>" + fields + "<PARTY_CODE>CUST01</PARTY_CODE><PAYBAS>TBB</PAYBAS><ORGNCD>DEL</ORGNCD><DESTCD>BOM</DESTCD>" +
                "<TRN_MOD>2</TRN_MOD><PKGSNO>4</PKGSNO><ACTUWT>80</ACTUWT><CHRGWT>80</CHRGWT><CSGNNM>ACME</CSGNNM><CSGENM>SHAH</CSGENM><Entryby>admin</Entryby></Docket></root>";
        }

        // The portal's docket entry, a repeat of it, re-booking it, re-booking an unknown docket and an e-docket, in one transaction.
        private static string[] DocketEntries(OperationService service, System.Data.SqlClient.SqlTransaction trn, string[] no)
        {
            // Matches the callback InTransaction takes, and every call uses trn, in this order.
            // no[0] is booked and then booked again, no[1] is re-booked from no[0], no[3] from a
            // source that does not exist, and no[2] is entered as an e-docket. The results come
            // back in the same order.
            return new[] {
                service.MasterDocketEntry(Master(no[0] + "</DOCKNO>"), "<root><FREIGHT>900</FREIGHT><DKTTOT>900</DKTTOT></root>", "<root/>", "<root/>", "<root/>", "2024", trn).InnerText,
                service.MasterDocketEntry(Master(no[0] + "</DOCKNO>"), "<root/>", "<root/>", "<root/>", "<root/>", "2024", trn).InnerText,
                service.ReeBookDocketEntry(Master(no[1] + "</DOCKNO><sourcedockno>" + no[0] + "</sourcedockno>"), "<root><FREIGHT>700</FREIGHT></root>", "<root/>", "<root/>", "<root/>", "2024", trn).InnerText,
                service.ReeBookDocketEntry(Master(no[3] + "</DOCKNO><sourcedockno>NOSUCH</sourcedockno>"), "<root/>", "<root/>", "<root/>", "<root/>", "2024", trn).InnerText,
                (string)service.MasterEDocketEntry(Master(no[2] + "</DOCKNO><DOCKDT>2024-08-12</DOCKDT>"), "<root/>", "<root/>", "<root/>", "2024", trn).Rows[0]["TranXaction"] };
        }

        [Fact]
        public void PortalBooksReBooksAndEntersEDocketsUnderItsOpenTransaction()
        {
            string d = Service.Key("D"), re = Service.Key("D"), ed = Service.Key("E");
            // The calls must all finish within 20 seconds while the transaction is open. A call
            // waiting on a lock held by that transaction would run past this bound.
            var watch = System.Diagnostics.Stopwatch.StartNew();
            // Arguments map to no[0] through no[3]: d, re, ed, and one more new key for the
            // unknown-source rebook.
            string[] results = Portal.Start().InTransaction(DocketEntries, d, re, ed, Service.Key("D"));
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20), "waited " + watch.Elapsed);
            // The first three results lead with the docket number. The repeat booking is refused,
            // and the rebook of d succeeds.
            Assert.Equal(new[] { d + "Done", d + "Docket is already booked", re + "Done" }, results.Take(3));
            Assert.EndsWith("source does not exist", results[3]);
            Assert.Equal("Done", results[4]);
            // Reading through the proxy afterwards expects the transaction's work to be kept. re
            // carries the 80 weight set in Master.
            Assert.Equal("BOM", op.Get_master_docket(d).Single().DESTCD);
            Assert.Equal(80m, op.Get_master_docket(re).Single().CHRGWT);
            Assert.Equal("Pending", op.GetEDocketCompletionListDT("", "", ed, "", "DEL", "C001").Rows[0]["Status"]);
        }

        // An e-docket and a manual voucher entered under the portal's transaction, which it then rolls back.
        private static string[] RolledBackEntries(OperationService service, System.Data.SqlClient.SqlTransaction trn, string[] no)
        {
            // Both entries are made under the open transaction. The voucher call returns its new
            // number.
            string[] results = { (string)service.MasterEDocketEntry(Master(no[0] + "</DOCKNO>"), "<root/>", "<root/>", "<root/>", "2024", trn).Rows[0]["TranXaction"],
                service.InsertVoucherDetails("<root>" + Acc("OPHQ01", "<Amount>100</Amount>") + "</root>", Voucher(no[1], "<VoucherType>Debit</VoucherType><PayAcccode>CASH</PayAcccode>"), "<root/>", trn) };
            // Rolled back before returning, so nothing written above should remain.
            trn.Rollback();
            return results;
        }

        [Fact]
        public void PortalRollbackUndoesItsEDocketAndVoucher()
        {
            string ed = Service.Key("E"), b = Service.Key("B");
            // The results still show what each call reported before the rollback.
            Assert.Equal(new[] { "Done", "VR/" + b + "/24_25/00001" }, Portal.Start().InTransaction(RolledBackEntries, ed, b));
            Assert.Equal(0, op.GetEDocketCompletionListDT("", "", ed, "", "DEL", "C001").Rows.Count);
            // The rolled-back voucher's number is offered again, so a rollback does not use up a
            // number.
            Assert.Equal("VR/" + b + "/24_25/00001", op.NextVoucherno(b, "24_25"));
        }

        [Fact]
        public void PickupRequestIsClosedByItsDockets()
        {
            // Reads the history row for one request number under company C001.
            Func<string, DataRow> history = no => op.GetPRQHistoryDT("", "", no, "", "", "", "", "", "C001", "P").Rows[0];
            // The request number comes back in the PRQNo column, and the request starts "Open".
            string prq = (string)op.SubmitPRQRequest("<root><PRQ><CustCode>CUST01</CustCode><PickupAddress>Okhla</PickupAddress><PKGS>5</PKGS></PRQ></root>", "DEL", "admin", "2024-2025", "P").Rows[0]["PRQNo"];
            Assert.Equal("Open", history(prq)["Status"]);
            // Booking a docket that names the request marks it "Docket Booked" and links the
            // docket.
            string d = Docket("DEL", "BOM", "<PRQNo>" + prq + "</PRQNo>");
            Assert.Equal(new object[] { "Docket Booked", d }, new[] { history(prq)["Status"], history(prq)["DOCKNO"] });
            string h = Service.Key("H");
            // Holding a series creates a request for CUST02, returned in table 0 and linked to the
            // held docket.
            DataSet held = op.SubmitHoldDocketSeries("<root><PRQ><CustCode>CUST02</CustCode></PRQ></root>", Rows("DOCKNO", h), "DEL", "admin", "2024-2025", "C001", "H");
            Assert.Equal(h, history((string)held.Tables[0].Rows[0]["PRQNo"])["DOCKNO"]);
        }

        [Fact]
        public void HoVerifiedDocketLeavesTheVerificationList()
        {
            // A new party, so the verification list holds only this docket.
            string party = Service.Key("P");
            string d = Docket("DEL", "BOM", party: party);
            var filter = new BillingFilterViewModel { FromDate = new DateTime(2024, 8, 1), ToDate = new DateTime(2024, 8, 31), BillingParty = party };
            Assert.Equal(d, op.GetDocketForHOVerification(filter).Single().DOCKNO);
            Assert.Equal("Done", op.DocketHOVerificationSubmit(d, "admin").Rows[0]["TranXaction"]);
            Assert.Empty(op.GetDocketForHOVerification(filter));
        }

        private decimal ArrivePrs(string unloadBy, out string prs)
        {
            // A PRS for one new docket at DEL.
            prs = Challan("PRS", "DEL", Rows("DOCKNO", Docket("DEL", "BOM")));
            // Rate type W with rate 2, loading charge 900 and a limit of 500. The vendor name
            // contains an apostrophe.
            var arrival = new PRSArrivalsDetailViewModel { PDCNO = prs, UnloadBy = unloadBy, RateType = "W", Rate = 2, LoadingCharge = 900, MaxLimit = 500, ArrivalDT = Day, VendorName_new = "O'Brien Loaders" };
            Assert.Equal("Done", op.UpdatePRSArrival("<root/>", new PRSArrivalsViewModel { PAVM = arrival }, "admin").Tables[0].Rows[0]["TranXaction"]);
            // Returns the loading charge the arrival stored.
            return op.GetPDCDetailsObject(prs, "", "", "DEL").Single().LoadingCharge;
        }

        [Fact]
        public void PrsArrivalCapsTheLoadingCharge()
        {
            // Unloaded by "V", the 900 charge is held at the 500 limit, and the PRS leaves the
            // arrival list.
            Assert.Equal(500m, ArrivePrs("V", out string prs));
            Assert.Equal(0, op.PRSArrivalList("", "", prs, "", "", "DEL").Rows.Count);
        }

        [Fact]
        public void LoadingChargeIsNotCappedWhenUnloadedByOwnStaff()
        {
            // Unloaded by "A", the full 900 is kept.
            Assert.Equal(900m, ArrivePrs("A", out _));
        }

        [Fact]
        public void InternalMovementIsListedOutAndIn()
        {
            // The movement number comes back in the IMNo column.
            string no = (string)op.Internal_Movement_Insert("<root><IM><ToLoc>BOM</ToLoc><Description>" + Service.Key("IM") + "</Description></IM></root>", "DEL", "admin", "2024-2025", "C001").Rows[0]["IMNo"];
            // The same movement reads OUT at its origin and IN at its destination.
            Assert.Equal("OUT", op.GetFMDIMList("DEL").Single(m => m.IMNo == no).Movement);
            Assert.Equal("IN", op.GetFMDIMList("BOM").Single(m => m.IMNo == no).Movement);
        }

        [Fact]
        public void EwayBillPartBResultClearsTheDocket()
        {
            string ewb = Service.Key("E");
            // The e-way bill number goes in through the extra fields.
            string d = Docket("DEL", "DEL", "<EWayBillNo>" + ewb + "</EWayBillNo>");
            string drs = Challan("DRS", "DEL", Rows("DOCKNO", d));
            var e = op.GetEwayBillList("", drs).Single();
            // The vehicle comes from the challan header.
            Assert.Equal(new object[] { ewb, "MH01AB1234", "DRS", d }, new object[] { e.EWayBillNo, e.VehicleNo, e.DocType, e.DOCKNO });
            // Status 1 for the bill's Part B clears the docket from the e-way bill list.
            op.InsertPartBOutput("<root><r><EwayBillNo>" + ewb + "</EwayBillNo><VehicleNo>MH01AB1234</VehicleNo><status>1</status><Response>updated</Response></r></root>", d, drs);
            Assert.Empty(op.GetEwayBillList("", drs));
        }

        // ---- purchasing, billing and accounts

        private static BillingFilterViewModel Bills(string party)
        {
            // A window covering the whole booking month.
            return new BillingFilterViewModel { FromDate = new DateTime(2024, 8, 1), ToDate = new DateTime(2024, 8, 31), BillingParty = party };
        }

        private List<lannedor_BILLMST> Collectable(string party)
        {
            // Bills ready for collection for the party at DEL.
            return op.GetBillForCollection(Bills(party), "DEL", "C001", "admin", "2024", "2024");
        }

        // A money receipt at DEL for one bill; returns its number.
        private string Mr(string bill, string party, string mode, decimal amount, decimal tds = 0, string cheque = "")
        {
            // An empty cheque gives "<root/>" for a cash receipt; otherwise one cheque row for the
            // full amount.
            string chq = cheque == "" ? "<root/>" : "<root><CHQ><ChqNo>" + cheque + "</ChqNo><ChqDate>2024-08-12</ChqDate><ChqAmt>" + amount + "</ChqAmt><BankName>SBI</BankName></CHQ></root>";
            // Returns the receipt number from the MRSNO column.
            return (string)op.CollectionDone("<root/>", chq, "<root><r><BillNo>" + bill + "</BillNo><NetRecd>" + amount + "</NetRecd><TDSAmt>" + tds + "</TDSAmt></r></root>",
                "<root><MR><PTCD>" + party + "</PTCD><PayMode>" + mode + "</PayMode><MRDate>2024-08-12</MRDate></MR></root>", "2024", "DEL", "C001", "admin").Rows[0]["MRSNO"];
        }

        // A PO (or WO) at DEL from VOP01: 4 ropes at 250; returns its code.
        private string Po(string type)
        {
            // Four units at 250, giving a line total of 4 × 250 = 1000. The narration holds a
            // typographic apostrophe and an ampersand.
            DataRow row = op.usp_Generate_PO_Asset_Details("<root><HDR><POType>" + type + "</POType><Vendorcode>VOP01</Vendorcode><Location>DEL</Location><PODate>2024-08-10</PODate></HDR></root>",
                "<root><r><assetcd>SKU0OP001</assetcd><qty>4</qty><rate>250</rate><narration>Tom’s nuts & bolts</narration></r></root>", "2024").Rows[0];
            // A failed PO stops the test here.
            Assert.Equal("Done", row["TranXaction"]);
            return (string)row["POCode"];
        }

        private static string Voucher(string branch, string header, params string[] lines)
        {
            // The branch, year and date fixed in the header; voucher lines follow the HDR element.
            return "<root><HDR><Brcd>" + branch + "</Brcd><FinYear>24_25</FinYear><VoucherDate>2024-08-10</VoucherDate>" + header + "</HDR>" + string.Concat(lines) + "</root>";
        }

        private static string Acc(string code, string amounts)
        {
            // One account line: the code plus its amount or debit/credit fields.
            return "<ACC><Acccode>" + code + "</Acccode>" + amounts + "</ACC>";
        }

        [Fact]
        public void FinancialEditOfThcAndPrsSetsTheStatusByTheAdvance()
        {
            // The THC carries contract amount 9000 and contract type 01.
            string thc = Challan("THC", "DEL", Rows("TCNO", Sheet("MF", "DEL", "BOM", Docket("DEL", "BOM"))), "<TOBH_CODE>BOM</TOBH_CODE><CONTAMT>9000</CONTAMT><CONTTYP>01</CONTTYP>");
            Assert.Equal(9000m, op.GetTHCEditList("", "", thc, "2024", "").Single().pcamt);
            // Raising the amount to 12000 with a 3000 advance reports "SUCESS".
            Assert.Equal("SUCESS", op.UpdateTHCSUMMARY(12000, 3000, "DEL", "BOM", "pcamt,ADVAMT", thc));
            var t = op.GetTHCEditDetail(thc).Single();
            // An advance gives status GE; the balance branch is BOM and the edited fields are
            // recorded.
            Assert.Equal(new object[] { 12000m, 3000m, "GE", "DEL", "BOM", "pcamt,ADVAMT", "01 : MARKET VEHICLE" }, new object[] { t.pcamt, t.ADVAMT, t.FinStatus, t.fincmplbr, t.balamtbrcd, t.Financial_Edit, t.CONTTYP_Name });
            // Balance 9000 = 12000 − 3000.
            Assert.Equal(9000m, op.GetTHCCharge(thc).Single().BALAMT);
            Assert.Equal(new[] { "LOADING CHARGES", "DETENTION CHARGES", "CLAIM DEDUCTION" }, op.GetchargeCodeList().Select(c => c.chargename));
            string prs = Challan("PRS", "DEL", Rows("DOCKNO", Docket("DEL", "BOM")), "<CONTAMT>800</CONTAMT>");
            // With no advance, the PRS gets status AD.
            Assert.Equal("SUCESS", op.UpdatePDCSUMMARY(900, 0, "DEL", "DEL", "PDC_AMT", prs));
            var p = op.GetPDCEditDetail(prs).Single();
            Assert.Equal(new object[] { 900m, "AD", "" }, new object[] { p.pcamt, p.FinStatus, p.CONTTYP_Name });
            Assert.Equal("AD", op.GetPDCEditList("", "", prs, "2024", "PRS", "DEL").Single().FinStatus);
        }

        [Fact]
        public void PoIsGeneratedWithItsTextEscapedForXml()
        {
            // A vendor search by its text finds VOP01.
            Assert.Equal("VOP01", op.GetVenderListSearch("TYRE SUPP").Single().Vendorcode);
            string po = Po("PO");
            Assert.StartsWith("PODEL", po);
            DataRow line = op.GetPODetDetails(po).Rows.Cast<DataRow>().Single();
            // The item comes back as name~code with total 1000. The narration returns with a plain
            // apostrophe.
            Assert.Equal(new object[] { "Rope 20m~SKU0OP001", 1000m, "Tom's nuts & bolts" }, new[] { line["assetcd"], line["total"], line["narration"] });
            Assert.StartsWith("WODEL", Po("WO"));
            // Two units at 250, so 500, saved with the terms text.
            string terms = (string)op.POGenerationWithSerilaNo("<root><HDR><Vendorcode>VOP01</Vendorcode><Location>DEL</Location></HDR></root>", "<root><r><assetcd>SKU0OP001</assetcd><qty>2</qty><rate>250</rate></r></root>", "2024", "30 days").Rows[0]["POCode"];
            Assert.Equal(new object[] { "30 days", 500m }, new[] { op.GetPODetails(terms).Rows[0]["terms_condition"], op.GetPODetails(terms).Rows[0]["POAmount"] });
        }

        [Fact]
        public void GeneralAssetPickerOffersTheFabricSheetsByTheFlag()
        {
            // Acccode holds name~code, so the split keeps the code part, sorted ordinally.
            Func<string, string[]> skus = flag => op.Get_GeneralAsset("GENOP", flag).Rows.Cast<DataRow>().Select(r => ((string)r["Acccode"]).Split('~')[1]).OrderBy(x => x, StringComparer.Ordinal).ToArray();
            // An empty flag, "Y" and "N" each give a different set of items.
            Assert.Equal(new[] { "SKU05375" }, skus(""));
            Assert.Equal(new[] { "SKU03502", "SKU03504", "SKU05375" }, skus("Y"));
            Assert.Equal(new[] { "SKU0OP001" }, skus("N"));
        }

        [Fact]
        public void PoIsEditedThenApprovedOffTheLists()
        {
            string po = Po("PO"), wo = Po("WO");
            Assert.Equal(po, op.GetDataForPOEdit("", "", "", "", po, "", "DEL").Single().POCode);
            string lines = "<root><r><assetcd>SKU0OP001</assetcd><qty>10</qty><rate>300</rate></r></root>";
            // Ten units at 300, so 3000. The remarks contain an apostrophe.
            Assert.Equal("Done", op.GetSKUPOUpdate("<root><POCode>" + po + "</POCode></root>", lines, "admin", "30 days", "rate revised at vendor's request", "", "").Rows[0]["TranXaction"]);
            Assert.Equal(new object[] { 3000m, "rate revised at vendor's request" }, new[] { op.GetPODetails(po).Rows[0]["POAmount"], op.GetPODetails(po).Rows[0]["Remarks"] });
            Assert.Equal(3000m, op.GetPOData("", "", "", "", po, "", "DEL").Single().POAmount);
            // Approval takes the PO off both the approval list and the edit list.
            Assert.Equal("Done", op.ApprovePO(po, "approver", "2024-08-11", "PO").Rows[0]["TranXaction"]);
            Assert.Empty(op.GetPOData("", "", "", "", po, "", "DEL"));
            Assert.Empty(op.GetDataForPOEdit("", "", "", "", po, "", "DEL"));
            // An edit after approval is refused.
            Assert.NotEqual("Done", op.GetSKUPOUpdate("<root><POCode>" + po + "</POCode></root>", lines, "admin", "", "", "", "").Rows[0]["TranXaction"]);
            Assert.Equal(wo, op.GetWOData("", "", "", "", wo, "", "DEL").Single().POCode);
            // A WO is approved with type "WO" and leaves its own list.
            op.ApprovePO(wo, "approver", "2024-08-11", "WO");
            Assert.Empty(op.GetWOData("", "", "", "", wo, "", "DEL"));
        }

        [Fact]
        public void GrnItemIsAssignedToAVehicleThenReassigned()
        {
            var received = new JalleRel.ViewModels.FuelBillEntyQuery { FromDate = new DateTime(2024, 8, 1), ToDate = new DateTime(2024, 8, 31), Location = "DEL", VendorCode = "VOP01" };
            // Two items received in the month are offered for assignment.
            Assert.Equal(new[] { "TYOP0001", "TYOP0002" }, op.GetGRNGenerationList(received).Select(i => i.ICode));
            // Assigning TYOP0001 to a vehicle takes it off the list.
            Assert.Equal("Done", op.InsertGRNGenerationAssign("<root><r><ICode>TYOP0001</ICode><VehicleNo>MH01AB1234</VehicleNo></r></root>", "DEL", "admin", "2024", "SKU00001").Rows[0]["TranXaction"]);
            Assert.Equal("TYOP0002", op.GetGRNGenerationList(received).Single().ICode);
            Assert.Contains(op.GetIteamCode(), i => i.IteamName == "TYOP0001:TYRE 10R20");
            var assigned = new JalleRel.ViewModels.FuelBillEntyQuery { ITEMCODE = "TYOP0001", LocCode = "DEL" };
            Assert.Equal("MH01AB1234", op.GRNGenerationReAssignList(assigned).Single().VehicleNo);
            // Reassigning returns a document number, printed below with mode "R".
            DataRow doc = op.InsertGRNGenerationReAssign("<root><r><ICode>TYOP0001</ICode><VehicleNo>MH02CD5678</VehicleNo></r></root>", "DEL", "admin", "2024", "SKU00001").Rows[0];
            Assert.Equal("MH02CD5678", op.GRNGenerationReAssignList(assigned).Single().VehicleNo);
            Assert.Equal("TYOP0001", op.Get_GRNASSIGNREASSIGNVIEWPRINPrintListView((string)doc["DocumentNo"], "", "", "R").Single().assetcd);
        }

        [Fact]
        public void PoAdvanceIsPaidUpToWhatIsPending()
        {
            string po = Po("PO");
            // The PO is approved before any advance is paid.
            op.ApprovePO(po, "approver", "2024-08-11", "PO");
            Func<DataRow[]> open = () => op.GetPOAdvancData(po, "", "").Rows.Cast<DataRow>().ToArray();
            // The PO amount arguments stay fixed at 1000; only the cheque and cash parts change.
            Func<decimal, decimal, object> pay = (cheque, cash) => op.sp_Insert_PurchseOrderDetail_For_Advance_Payment(po, 1000, 0, 1000, cheque, cash, "2024-08-12", "Both", "CH1", "BANKOP1", "CASH", "admin", "2024", "<root/>").Rows[0]["TranXaction"];
            Assert.Equal(1000m, Convert.ToDecimal(open().Single()["PendAmt"]));
            var received = new JalleRel.ViewModels.FuelBillEntyQuery { FromDate = new DateTime(2024, 8, 1), ToDate = new DateTime(2024, 8, 31), LocationCode = "DEL", VendorCode = "VOP01", MatCat = "GENOP" };
            Assert.Equal(4m, op.GetPOGRNGeneration(received, "C001").Single(p => p.POCode == po).PendingQty);
            Assert.Equal("Rope 20m", op.GetGRNGenerationDetails(po).Single().IteamName);
            // No advance number exists before the first payment.
            Assert.Null(op.WorkOrder_Done("24_25", po));
            // 300 by cheque plus 100 in cash, an advance of 400.
            Assert.Equal("Done", pay(300, 100));
            Assert.StartsWith("POADV", op.WorkOrder_Done("24_25", po));
            // 400 paid, 1000 − 400 = 600 pending.
            Assert.Equal(new[] { 400m, 600m }, new[] { Convert.ToDecimal(open().Single()["PO_advamt"]), Convert.ToDecimal(open().Single()["PendAmt"]) });
            // 700 is more than the 600 pending, so it is refused.
            Assert.NotEqual("Done", pay(700, 0));
            // Exactly 600 is accepted and clears the list.
            Assert.Equal("Done", pay(600, 0));
            Assert.Empty(open());
        }

        [Fact]
        public void SubmittedBillMovesToCollection()
        {
            Func<List<lannedor_BILLMST>> toSubmit = () => op.GetBillForSubmission(Bills("CUSTOP1"), "DEL", "C001", "admin", "2024");
            Assert.Equal("BLOPS001", toSubmit().Single().BillNO);
            Assert.Empty(Collectable("CUSTOP1"));
            // Submitting the bill takes it off the submission list and makes its 12000
            // collectable.
            Assert.Equal("Done", op.SubmissionDone(Rows("BillNo", "BLOPS001"), "E01", "Mr Rao", "9800000000", "2024-08-12", "DEL", "C001").Rows[0]["TranXaction"]);
            Assert.Empty(toSubmit());
            Assert.Equal(12000m, Collectable("CUSTOP1").Single().PENDAMT);
        }

        [Fact]
        public void MoneyReceiptsCollectABillInParts()
        {
            // The bill starts with 5000 pending.
            Assert.Equal(5000m, Collectable("CUSTOP2").Single().PENDAMT);
            Assert.StartsWith("MRDEL", Mr("BLOPC001", "CUSTOP2", "Cash", 3000));
            // 5000 − 3000 = 2000 pending.
            Assert.Equal(2000m, op.GetBillCollection_FromBillNo("BLOPC001").Single().PENDAMT);
            Assert.Equal("F", op.Duplicate_BillNO_Check("BLOPC001"));
            Mr("BLOPC001", "CUSTOP2", "Cash", 2000);
            Assert.Empty(Collectable("CUSTOP2"));
            // The duplicate check turns from "F" to "T" once the bill is fully paid.
            Assert.Equal("T", op.Duplicate_BillNO_Check("BLOPC001"));
            // Bill types are reference rows.
            Assert.Equal(new[] { "1", "2", "6", "10" }, op.Get_Bill_Type_List().Select(t => t.CodeId));
            Assert.Equal("DELHI", op.GetLocation("DEL"));
        }

        [Fact]
        public void ManualVouchersMoveTheBranchCashBook()
        {
            string b = Service.Key("B");
            // Reads the halt flag and cash balance, with threshold "700".
            Func<object[]> book = () => { DataRow r = op.DR_VR_Trn_Halt(b, "2024-08-31", "01 Apr 24", "24_25", "700").Rows[0]; return new[] { r["Halt"], Convert.ToDecimal(r["CashBalance"]) }; };
            // A 1000 credit gives balance 1000 with halt "N".
            op.InsertmanualDebitCreditVoucher(Voucher(b, "<VoucherType>Credit</VoucherType><PayAcccode>CASH</PayAcccode>", Acc("OPALL1", "<Amount>1000</Amount>")), "");
            Assert.Equal(new object[] { "N", 1000m }, book());
            op.InsertmanualDebitCreditVoucher(Voucher(b, "<VoucherType>Debit</VoucherType><PayAcccode>CASH</PayAcccode>", Acc("OPHQ01", "<Amount>300</Amount>"), Acc("OPALL1", "<Amount>100</Amount>")), "");
            op.InsertSpecialCostVoucher(Voucher(b, "<VoucherType>Debit</VoucherType><PayAcccode>CASH</PayAcccode>", Acc("OPHQ01", "<Amount>100</Amount>")), "");
            // 1000 − 300 − 100 − 100 = 500, now with halt "Y".
            Assert.Equal(new object[] { "Y", 500m }, book());
            // A 200 contra from cash to bank brings the balance to 300.
            op.GetContraVoucherSubmit("<root><FromAcccode>CASH</FromAcccode><ToAcccode>BANKOP1</ToAcccode><Amount>200</Amount></root>", Voucher(b, ""));
            Assert.Equal(300m, book()[1]);
            DataRow jv = op.InsertJournalVoucher(Voucher(b, "", Acc("OPHQ01", "<Debit>50</Debit>"), Acc("OPALL1", "<Credit>50</Credit>")), "").Rows[0];
            // This is the branch's fifth voucher: credit, debit, special cost, contra, journal.
            Assert.Equal("VR/" + b + "/24_25/00005", jv["VoucherNo"]);
            // The journal does not touch cash, so 300 remains.
            Assert.Equal(300m, book()[1]);
            Assert.Equal(50m, op.GetAccountTranDebitList("lannedor_acctrans", "OPHQ01", "2024-08-01", "2024-08-31", "", "", "C001").Single(t => t.voucherno == (string)jv["VoucherNo"]).debit);
        }

        [Fact]
        public void VoucherScreensLookUpHeadsByCategoryAndPartiesByType()
        {
            Func<string, string, object> valid = (code, type) => op.GetAccountCodeisValidorNot(code, type).Rows[0]["IsValid"];
            // OPOLD1 is expected to be invalid; the vendor and driver codes are valid for their
            // types.
            Assert.Equal(new object[] { "Y", "N", "Y", "Y" }, new[] { valid("OPHQ01", "Account"), valid("OPOLD1", "Account"), valid("VOP02", "Vendor"), valid("501", "Driver") });
            Assert.Equal("Vehicle", op.GetCostTypeFromAccountCode("OPVEH1").Rows[0]["CostType"]);
            Assert.Contains(op.GetLedgerAccountFromPaymode("Bank").Rows.Cast<DataRow>(), r => (string)r["Acccode"] == "BANKOP1");
            Assert.Equal(new[] { "TDS0001", "TDS0002" }, op.GetTDSSectionList_NewPortal("DEL", "admin", "P").Select(l => l.Acccode).OrderBy(c => c));
            Assert.Equal(new[] { "OPTDR1", "OPSD01" }, new[] { op.GetTDSLedger("DEL"), op.GetSecurityLedger("DEL") }.Select(l => l.Single().Acccode));
            Assert.Empty(op.GetSecurityLedger("BOM"));
            // The search finds OPBOM1 and leaves out OPOLD1.
            var heads = op.GetAccountCodeListFromSearch("SUSPENSE").Select(a => a.Acccode).ToList();
            Assert.Contains("OPBOM1", heads);
            Assert.DoesNotContain("OPOLD1", heads);
            Assert.Equal("VOP02", op.GetCustomerUserVehicleDriverListFromSearch("OP MARKET", "Vendor").Single().CUSTCD);
            Assert.Equal("OP MARKET CARRIERS", op.GetCustmer_Type("VOP02", "V").Single().CUSTNM);
            Assert.Equal("CUSTOP8", op.GetCustmer("CUSTOP8").Single().CUSTCD);
            // An apostrophe in the search finds nothing rather than failing.
            Assert.Empty(op.GetCustmer("D'SOUZA"));
            Assert.Equal("CUSTOP8", op.GetCustomerListFromSearch_BranchWise("CREDIT", "DEL").Single().CUSTCD);
        }

        [Fact]
        public void ManualVoucherRulesReadTheirFlagOrDefaultToNo()
        {
            // "roundoff" gives "N" while "RoundOff" gives "Y", so names match with case; a name
            // with no flag gives "N".
            Assert.Equal(new[] { "Y", "Y", "N", "N", "N" }, new[] { "RoundOff", "CompanyDropDown", "CostCenterRule", "EditableServiceTax", "roundoff" }.Select(op.ManualVouchersRule));
        }

        [Fact]
        public void SystemAccountIsLookedUpForTheHeadOfficeWhateverTheBranch()
        {
            Func<string, string, int> found = (code, branch) => op.FindOutSystemAccountCode(code, branch).Rows.Count;
            // OPHQ01 and OPALL1 are found from BOM, but OPBOM1 is not, and OPOLD1 is not found at
            // HQTR.
            Assert.Equal(new[] { 1, 1, 0, 0 }, new[] { found("OPHQ01", "BOM"), found("OPALL1", "BOM"), found("OPBOM1", "BOM"), found("OPOLD1", "HQTR") });
        }

        [Fact]
        public void NextVoucherNumberRunsPerBranchAndYear()
        {
            string b = Service.Key("B");
            // Spaces around the branch and year are trimmed.
            string next = op.NextVoucherno(" " + b + " ", "24_25 ");
            Assert.Equal("VR/" + b + "/24_25/00001", next);
            // The journal takes the number just offered.
            Assert.Equal(next, op.InsertJournalVoucher(Voucher(b, "", Acc("OPHQ01", "<Debit>10</Debit>"), Acc("OPALL1", "<Credit>10</Credit>")), "").Rows[0]["VoucherNo"]);
            Assert.Equal("VR/" + b + "/24_25/00002", op.NextVoucherno(b, "24_25"));
            // Numbering is separate for each year.
            Assert.Equal("VR/" + b + "/23_24/00001", op.NextVoucherno(b, "23_24"));
        }

        [Fact]
        public void AdviceIsAcknowledgedOrCancelled()
        {
            // The same advice, for 25000 from DEL to BOM, is made twice.
            Func<string> advise = () => (string)op.GetAdviceGenerationSubmit("2024-08-10", "Fund Transfer", "BOM", "DEL", 25000, "owner's rent", "Cheque", "", "2024", "admin", "BANKOP1", "CH77", "2024-08-10", "Y", "C001", "").Rows[0]["Adviceno"];
            string a = advise(), c = advise();
            DateTime from = new DateTime(2024, 8, 1), to = new DateTime(2024, 8, 31);
            Assert.Equal(25000m, op.GetAdivceAcknowledgementList(from, to, a, "BOM", "", "C001").Single().PaymentAmount);
            // An acknowledged advice leaves both the acknowledgement and the cancellation lists.
            Assert.Equal("Done", op.GetAdviceAcknowledgementSubmit(a, "bomuser", "2024-08-12", "BOM", "BOM", "bomuser", "CASH", "2024-08-12", "2024").Rows[0]["TranXaction"]);
            Assert.Empty(op.GetAdivceAcknowledgementList(from, to, a, "BOM", "", "C001"));
            Assert.Empty(op.GetAdviceCancellationList(from, to, a));
            Assert.Equal(c, op.GetAdviceCancellationList(from, to, c).Single().Adviceno);
            // A cancelled advice leaves the acknowledgement list.
            Assert.Equal("Done", op.GetAdviceCancellationSubmit("admin", new DateTime(2024, 8, 13), "wrong branch's advice", c, "2024").Rows[0]["TranXaction"]);
            Assert.Empty(op.GetAdivceAcknowledgementList(from, to, c, "BOM", "", "C001"));
        }

        [Fact]
        public void BouncedChequeReopensTheBillItPaid()
        {
            string chq = Service.Key("Q");
            // The cheque receipt clears the bill.
            string mr = Mr("BLOPC003", "CUSTOP4", "Cheque", 4000, cheque: chq);
            Assert.Empty(Collectable("CUSTOP4"));
            var doc = op.ListChqBounceDocument(chq, "2024-08-12").Single();
            Assert.Equal(new object[] { mr, "BLOPC003", "N" }, new object[] { doc.MRSNO, doc.BillNO, doc.Bounced });
            var c = op.ListChqDetail(chq, "2024-08-12").Single();
            Assert.Equal(new object[] { 4000m, "CUSTOP4", mr }, new object[] { c.ChqAmt, c.PTMSCD, c.MRSNO });
            // No bounce record exists yet.
            Assert.Equal(0, op.checkBounceDetail(chq, "12 Aug 2024").Rows.Count);
            // The bounce reports "Sucess" and reopens the 4000 on the bill.
            Assert.Equal("Sucess", op.Chq_Bounce_Updation(chq, "2024-08-12", "2024-08-20", "admin", "2024", "2024"));
            Assert.Equal("U", op.checkBounceDetail(chq, "12 Aug 2024").Rows[0][0]);
            Assert.Equal("Y", op.GetChequeDetail(chq, "2024-08-12").Rows[0]["Bounced"]);
            Assert.Equal("Y", op.GETCHEQLIST(chq, "2024-08-12").Single().Bounced);
            Assert.Equal(4000m, Collectable("CUSTOP4").Single().PENDAMT);
            Assert.Equal("U", op.ListChqBounceDocument(chq, "2024-08-12").Single().Availabe_FOR_USE_YN);
            // Re-offering changes availability from "U" to "Y" and clears the bounce record.
            Assert.Equal("Sucess", op.Chq_Reoffer_Updation1(chq, "2024-08-12", "2024-08-21", "admin", "2024", "2024"));
            Assert.Equal("Y", op.ListChqBounceDocument(chq, "2024-08-12").Single().Availabe_FOR_USE_YN);
            Assert.Equal(0, op.checkBounceDetail(chq, "12 Aug 2024").Rows.Count);
            // Bank reconciliation then marks the cheque cleared.
            op.UpdateBankReModule_det(chq, "12 Aug 2024");
            Assert.Equal("Y", op.GETCHEQLIST(chq, "2024-08-12").Single().chq_clear);
        }

        [Fact]
        public void CancelledCashReceiptReopensItsBill()
        {
            // A cash receipt through Collection_Process in mode "B".
            string mr = (string)op.Collection_Process("DEL", "<root/>", "<root/>", "<root><r><BillNo>BLOPC002</BillNo><NetRecd>3000</NetRecd></r></root>",
                "<root><MR><PTCD>CUSTOP3</PTCD><PayMode>Cash</PayMode></MR></root>", "2024", "admin", "B").Rows[0]["MRSNO"];
            Assert.Empty(Collectable("CUSTOP3"));
            var doc = op.ListCashMRDocument(mr).Single();
            Assert.Equal(new object[] { "BLOPC002", 3000m, "N" }, new object[] { doc.BillNO, doc.NetRecd, doc.Cancelled });
            // Cancelling the receipt reopens the 3000.
            Assert.Equal("Sucess", op.CashMRCancellation(mr, "admin", "2024"));
            Assert.Equal("Y", op.ListCashMRDocument(mr).Single().Cancelled);
            Assert.Equal(3000m, Collectable("CUSTOP3").Single().PENDAMT);
        }

        [Fact]
        public void BankEntryIsReconciledWithItsClearingDate()
        {
            string chq = Service.Key("C");
            // A 750 contra into the bank, carrying the cheque.
            op.GetContraVoucherSubmit("<root><FromAcccode>CASH</FromAcccode><ToAcccode>BANKOP1</ToAcccode><Amount>750</Amount></root>", Voucher(Service.Key("B"), "<ChqNo>" + chq + "</ChqNo><ChqDate>2024-08-10</ChqDate>"));
            // "U" lists unreconciled entries and "C" cleared ones.
            Func<string, TorbeTra.ViewModels.lannedor_acctrans_Model[]> entries = type => op.GetAccountTranDebitList("lannedor_acctrans", "BANKOP1", "2024-08-01", "2024-08-31", type, chq, "C001").ToArray();
            var entry = entries("U").Single();
            Assert.Equal(750m, entry.debit);
            // Reconciling moves the entry from "U" to "C" with its clearing date.
            op.UpdateBankReModule("lannedor_acctrans", "14 Aug 2024", "cleared", entry.srno, chq, "2024-08-10", "10 Aug 2024");
            Assert.Empty(entries("U"));
            Assert.StartsWith("2024-08-14", entries("C").Single().chqcleardate);
            // A second update rewrites the comment, which contains an apostrophe.
            op.UpdateBankReModule("lannedor_acctrans", "15 Aug 2024", "cleared by D'Souza", entry.srno, chq, "2024-08-10", "10 Aug 2024");
            Assert.Equal("cleared by D'Souza", entries("C").Single().Comment);
            // The bank side is a debit, so the credit list is empty.
            Assert.Empty(op.GetAccountTranCreaditList("lannedor_acctrans", "BANKOP1", "2024-08-01", "2024-08-31", "", chq, "C001"));
            Assert.Equal(750m, op.USPGETCHEQUEDETAILS(chq, "2024-08-10").Rows.Cast<DataRow>().Single()["debit"]);
            Assert.Equal("OP BANK CURRENT A/C", op.getAccountDesc("lannedor_acctinfo", "BANKOP1"));
            Func<DataTable, decimal> credit = t => Convert.ToDecimal(t.Rows[0]["Credit"]);
            // Credit on each of two days: nothing on the first, 18000 on the second.
            Assert.Equal(new[] { 0m, 18000m }, new[] { "20 Nov 2006", "21 Nov 2006" }.Select(d => credit(op.gettranjaction("lannedor_acctrans_06_07", "BANKOP1", d))));
            // The earlier range holds the 18000; the later one holds none.
            Assert.Equal(18000m, credit(op.getTotal_transactional("lannedor_acctrans_06_07", "BANKOP1", "01 Nov 2006", "20 Nov 2006")));
            Assert.Equal(0m, credit(op.getTotal_transactional("lannedor_acctrans_06_07", "BANKOP1", "21 Nov 2006", "30 Nov 2006")));
            Assert.Equal(50000m, Convert.ToDecimal(op.getopening("lannedor_acctopening_06_07", "BANKOP1").Rows[0]["opendebit_i"]));
            // the year tables the portal passes: this year's, and 2006-07's with its own clearing update
            string bank = Service.Key("BK");
            op.GetContraVoucherSubmit("<root><FromAcccode>CASH</FromAcccode><ToAcccode>" + bank + "</ToAcccode><Amount>300</Amount></root>", Voucher(Service.Key("B"), "<ChqNo>" + chq + "</ChqNo><ChqDate>2024-08-10</ChqDate>"));
            Func<string, string, TorbeTra.ViewModels.lannedor_acctrans_Model[]> inYear = (table, type) => op.GetAccountTranDebitList(table, bank, "2024-08-01", "2024-08-31", type, chq, "C001").ToArray();
            // The 23_24 table holds nothing of this entry.
            Assert.Empty(inYear("lannedor_acctrans_23_24", ""));
            op.UpdateBankReModule("lannedor_acctrans_24_25", "16 Aug 2024", "cleared", inYear("lannedor_acctrans_24_25", "U").Single().srno, chq, "2024-08-10", "10 Aug 2024");
            Assert.StartsWith("2024-08-16", inYear("lannedor_acctrans_24_25", "C").Single().chqcleardate);
            Func<string, decimal> opening = year => Convert.ToDecimal(op.getopening("lannedor_acctopening_" + year, bank).Rows[0]["opendebit_i"]);
            // The 300 moved this year appears only in the next year's opening.
            Assert.Equal(new[] { 0m, 300m }, new[] { opening("24_25"), opening("25_26") });
            Func<string, TorbeTra.ViewModels.lannedor_acctrans_Model[]> cheque0607 = type => op.GetAccountTranCreaditList("lannedor_acctrans_06_07", "BANKOP1", "2006-11-01", "2006-11-30", type, "604411", "C001").ToArray();
            Assert.Equal(18000m, cheque0607("U").Single().credit);
            // The 06_07 table has its own clearing update.
            op.UpdateBankReModule_06_07("25 Nov 2006", "cleared", "604411", "20 Nov 2006", "20 Nov 2006");
            Assert.StartsWith("2006-11-25", cheque0607("C").Single().chqcleardate);
            Assert.Contains(op.RoLocationList("HQTR"), l => l.LocName == "DEL : DELHI");
            Assert.Equal("BOM : MUMBAI", op.LocationROWiseBANKList("HQTR", "BOM").Single().LocName);
        }

        [Fact]
        public void Form16ReceiptReconcilesTheTdsOfAReceipt()
        {
            // 9000 received plus TDS 1000 closes the bill.
            string mr = Mr("BLOPT001", "CUSTOP5", "Cash", 9000, 1000);
            Assert.Empty(Collectable("CUSTOP5"));
            var tds = op.GetTDSReconlicationList("", mr, "", "", "").Single();
            Assert.Equal(new object[] { 1000m, "N", "CUSTOP5" }, new object[] { tds.TDSAmt, tds.FORM16_RCV_STATUS, tds.CustCode });
            // Srno is passed as text; the status becomes "Y".
            op.AddTDSReclocation("form16-op.pdf", "2024-09-01", tds.Srno.ToString());
            tds = op.GetTDSReconlicationList("", mr, "", "", "").Single();
            Assert.Equal(new object[] { "Y", "form16-op.pdf" }, new object[] { tds.FORM16_RCV_STATUS, tds.FORM16_RCV_COPYNM });
            // A second call replaces the file name, which contains an apostrophe.
            op.AddTDSReclocation("form16-d'souza.pdf", "2024-09-02", tds.Srno.ToString());
            Assert.Equal("form16-d'souza.pdf", op.GetTDSReconlicationList("", mr, "", "", "").Single().FORM16_RCV_COPYNM);
        }

        [Fact]
        public void OctroiBillIsFinalizedByDocketOrByDate()
        {
            Func<string, DateTime, OctroiFinalizationBill[]> open = (docket, from) => op.GetOctrioFizaBillList(from, new DateTime(2024, 8, 31), "CUSTOP6", docket, "2024", "0", "", "BOM", "1").ToArray();
            // Mode "0" lists by date; naming a docket lists its own bill.
            Assert.Equal("BLOPO002", open("", new DateTime(2024, 8, 1)).Single().BillNO);
            Assert.Equal("BLOPO001", open("DKTOPO01", new DateTime(2024, 8, 1)).Single().BillNO);
            // Mode "1" finalizes by docket and mode "2" by date.
            Assert.Equal("Done", op.AddOctroiBill("1", "BLOPO001", "2024").Rows[0]["TranXaction"]);
            Assert.Empty(open("DKTOPO01", new DateTime(2024, 7, 1)));
            Assert.Equal("Done", op.AddOctroiBill("2", "BLOPO002", "2024").Rows[0]["TranXaction"]);
            Assert.Empty(open("", new DateTime(2024, 7, 1)));
        }

        [Fact]
        public void DebitCreditAndItcNotesAreRaisedOnBills()
        {
            Assert.Equal(9000m, op.GetBillForDebitNote("VOP01").Single().PENDAMT);
            Assert.StartsWith("DN", op.InsertDebitNoteDetails("<root><VendorCode>VOP01</VendorCode></root>", "<root><r><BillNo>VBOP0001</BillNo><Amount>1500</Amount></r></root>", "<root><GSTAmt>270</GSTAmt></root>"));
            // 9000 − 1500 = 7500 pending.
            Assert.Equal(7500m, op.GetBillForDebitNote("VOP01").Single().PENDAMT);
            string cn = op.InsertCreditNoteDetails("<root><CustCode>CUSTOP2</CustCode><BIllNo>BLOPC001</BIllNo><ExclGstAmt>500</ExclGstAmt></root>", "<root><GSTAmt>90</GSTAmt></root>");
            // 500 + 90 GST = 590.
            Assert.Equal(590m, op.GetCreateNoteForCollection("BLOPC001", true, "CUSTOP2").Single(n => n.CreditNoteNo == cn).CreditNoteAmt);
            Assert.DoesNotContain(op.GetCreateNoteForCollection("", false, "CUSTOP2"), n => n.CreditNoteNo == cn);
            Assert.StartsWith("ITC/", op.InsertITCSetupDetails("<root><StateCode>KA</StateCode><Type>C</Type><Acccode>ITCKA01</Acccode></root>"));
            Assert.Equal("ITCKA01", op.GetITCAcccode("BL/OP/0001"));
            Assert.StartsWith("ITCN", op.InsertITCNoteDetails("<root><BillNo>BL/OP/0001</BillNo></root>", "<root/>"));
            Assert.Equal("", op.GetITCAcccode("BL/OP/9999"));
            // An unknown bill gets an empty ITC code and a refusal message.
            Assert.Equal("Bill BL/OP/9999 is not an ITC bill", op.InsertITCNoteDetails("<root><BillNo>BL/OP/9999</BillNo></root>", "<root/>"));
        }

        [Fact]
        public void LookUpsGiveReportNamePrsDataTokenDateAndTablets()
        {
            Assert.Equal("THC_Summary_TAB", op.Tracking_Report_Name("THC"));
            string prs = Challan("PRS", "DEL", Rows("DOCKNO", Docket("DEL", "BOM")), "<MANUALNO>M-77</MANUALNO>");
            var p = op.GetPRSData(prs, "PRS").Single();
            // The PRS date is today's, as dd MMM yy text.
            Assert.Equal(new[] { "PRS", "M-77", DateTime.Today.ToString("dd MMM yy", CultureInfo.InvariantCulture) }, new[] { p.PDCTY, p.Manualpdcno, p.PRSDate });
            Assert.Equal("Sucess", op.TokenDateExtende());
            Assert.Equal("TABOP00001", op.GetBranchWiseTablet("2024-08-10", "BOM", "", "FAOPTAB", "").Single().allotcd);
        }
    }
}
