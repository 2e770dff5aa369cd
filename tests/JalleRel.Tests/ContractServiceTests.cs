/*
 * Exercises the contract service end to end through the client held in ccm. Each test creates its
 * own contract or key, saves data through one of the service's XML-taking calls, then reads it
 * back through the matching list call and checks the shaped result. Rows travel as XML strings
 * built by Row and Xml, and most saves return a table whose first row's TranXaction must read
 * "Done". Contract and Lane give a contract with modes 1 and 2 and a rate row with fixed base
 * columns, so later lookups can filter by the contract's own modes and ODA flags.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace JalleRel.Tests
{
    public class ContractServiceTests
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test gets its own client from
        /// Service.Soap.
        /// </summary>
        private readonly IContractService ccm = Service.Soap<IContractService>("ContractService");

        // <root><row><k>v</k>...</row>...</root>: rows as the stand-in procedures read them
        private static string Row(params object[] kv)
        {
            string s = "";
            // Arguments are read as name, value pairs: Row("a", 1, "b", 2) gives
            // <row><a>1</a><b>2</b></row>. An odd count throws on the last kv[i + 1].
            for (int i = 0; i < kv.Length; i += 2) s += "<" + kv[i] + ">" + kv[i + 1] + "</" + kv[i] + ">";
            return "<row>" + s + "</row>";
        }

        /// <summary>
        /// With no rows this gives &lt;root&gt;&lt;/root&gt;; tests that need an empty set pass the
        /// literal &lt;root/&gt; instead.
        /// </summary>
        private static string Xml(params string[] rows) => "<root>" + string.Concat(rows) + "</root>";

        /// <summary>
        /// Only the first row is read, so an empty table fails with an index error rather than an
        /// assertion message.
        /// </summary>
        private static void Done(DataTable t) => Assert.Equal("Done", t.Rows[0]["TranXaction"]);

        // a contract (id of its own, outside the CN numbering) with transport modes 1 and 2
        private string Contract(string cust = "C00001", string oda1 = "0", string oda2 = "0")
        {
            string cid = Service.Key("P0");
            ccm.AddNewContract(cust, "P01", "2024-04-01", "2025-03-31", cid);
            // One service row carries both modes as the comma list "1,2". GetSinlgeslab and
            // ListSundryFTL later drop rates saved for any other mode, such as mode 3, and the ODA
            // flags decide which ODA rates GetSinlgeslab returns.
            Done(ccm.AddContractService(cid, Xml(Row("trans_type", "1,2", "matrix_type", "L,R", "rate_type", "W,F", "service_type", "1", "ODA1Applied", oda1, "ODA2Applied", oda2)), "admin"));
            return cid;
        }

        /// <summary>
        /// Fixed columns come first, with every base set to NONE and charge type BKG, then the
        /// caller's pairs are appended, so a lane needs only its locations, mode and rate.
        /// </summary>
        private static string Lane(string cid, string chargecode, string locReg, params object[] kv) =>
            Row(new object[] { "contractid", cid, "basedon1", "NONE", "basecode1", "NONE", "basedon2", "NONE", "basecode2", "NONE", "chargetype", "BKG", "chargecode", chargecode, "loc_reg", locReg }.Concat(kv).ToArray());

        [Fact]
        public void NewContractTakesTheNextNumberAndIsListed()
        {
            string id = ccm.getCodeContractID();
            ccm.AddNewContract("C00001", "P01", "2024-04-01", "2025-03-31", id);
            // Single both finds the new contract and proves it is listed once; Name, Status and
            // contracttype come from the service, not from the call.
            var c = ccm.GetCustContList("C00001").Single(k => k.ContractId == id);
            Assert.Equal("ACME TRADERS", c.Name);
            Assert.Equal("Active", c.Status);
            Assert.Equal("PAID", c.contracttype);
            Assert.Equal("01 Apr 2024", c.Nstartdate);
            // The next number must move on by exactly one: for CN0000000041, Substring(2) parses
            // to 41, plus one gives 42, padded to CN0000000042.
            Assert.Equal("CN" + (long.Parse(id.Substring(2)) + 1).ToString().PadLeft(10, '0'), ccm.getCodeContractID());
        }

        [Fact]
        public void ContractNumberSkipsProvisionalAndShortIds()
        {
            // Two contracts are saved under fresh customers with ids outside the CN form, one P0
            // key and one cut to eight characters (so Key must return at least eight), and the
            // next number must not change.
            string next = ccm.getCodeContractID();
            ccm.AddNewContract(Service.Key("C"), "P01", "2024-04-01", "2025-03-31", Service.Key("P0"));
            ccm.AddNewContract(Service.Key("C"), "P01", "2024-04-01", "2025-03-31", Service.Key("Z").Substring(0, 8));
            Assert.Equal(next, ccm.getCodeContractID());
        }

        [Fact]
        public void ContractHeaderIsSearchedEditedAndSwitchedOff()
        {
            Assert.Equal(new[] { "PAID", "TBB" }, ccm.Getcontactpay("C00001").Select(p => p.CodeDesc));
            Assert.Equal(new[] { "P01", "P03" }, ccm.Get_ContractPaymentBasis("C00001").Select(p => p.CodeId));
            Assert.Equal("C00001", ccm.GetCustCont("ACME", "P03").Single().Custcode);
            Assert.Empty(ccm.GetCustCont("ACME", "P02"));
            Assert.Contains(ccm.Getwebx_CUSTHDR(), h => h.CUSTNM == "ACME TRADERS");
            Assert.Contains("DELHI", ccm.Getlocationlist("DEL").Select(l => l.CodeDesc));
            Assert.Empty(ccm.Getlocationlist("CLOSED"));
            Assert.Equal("Y", ccm.CustomerCharge());
            // The first AddUpdateContract creates a P02 contract; the second, with new dates for
            // the same customer and basis, returns the same single contractid, so a repeat call
            // updates rather than adds.
            string cid = (string)ccm.AddUpdateContract("P02", "2024-04-01", "2025-03-31", "C00001").Rows[0]["contractid"];
            Assert.Equal(cid, ccm.AddUpdateContract("P02", "2024-06-01", "2025-05-31", "C00001").Rows.Cast<DataRow>().Single()["contractid"]);
            // The end date read back is the second call's, which confirms the update.
            Assert.Equal(new DateTime(2025, 5, 31), ccm.GetCustomerCodeList(cid).Single().Contract_Eddate);
            // UpdateCustomerCode takes one DocumentElement whose child names are the fields to
            // set; here only Contract_Eddate changes.
            Done(ccm.UpdateCustomerCode(cid, "<DocumentElement><Contract_Eddate>2026-03-31</Contract_Eddate></DocumentElement>"));
            Done(ccm.AddUploadFile(cid, "/files/contract.pdf"));
            // Status "Deactive" reads back as "InActive", and this P02 contract shows type "TO
            // PAY" where the P01 one in the first test shows "PAID".
            Done(ccm.CustomerChnageStatus("C00001", cid, "Deactive", "admin"));
            var c = ccm.GetCustomerContract(cid).Single();
            Assert.Equal(new object[] { new DateTime(2026, 3, 31), "/files/contract.pdf", "InActive", "TO PAY" }, new object[] { c.Contract_Eddate, c.Image_Path, c.Status, c.contracttype });
            // An unknown contract id returns an empty table instead of a Done row, so Done cannot
            // be used here.
            Assert.Empty(ccm.UpdateCustomerCode("NO-SUCH", "<DocumentElement><activeflag>Y</activeflag></DocumentElement>").Rows);
        }

        [Fact]
        public void ServicesAndModeWiseChargesAreSaved()
        {
            // ODA1 is switched on in the service row and surfaces below as ODA1Applied.
            string cid = Contract(oda1: "1");
            // Mode rows for 1 and 2, plus one mode-1 ODA1 rate of 4; the three empty roots carry
            // no rows.
            Done(ccm.AddContractModeViceService(Xml(Row("contractid", cid, "trans_type", "1", "gstpaidby", "C", "cutoff_hrs", 18), Row("contractid", cid, "trans_type", "2", "gstpaidby", "T", "cutoff_hrs", 20)),
                Xml(Row("trans_type", "1", "ratetype", "W", "rate", 4)), "<root/>", "<root/>", "<root/>"));
            // Single: the mode rows add no charge rows, and trans_type keeps the "1,2" list from
            // Contract.
            var charge = ccm.GetContractchargeList(cid).Single();
            Assert.Equal("1,2", charge.trans_type);
            Assert.True(charge.ODA1Applied);
            Assert.Equal(new[] { "AIR", "ROAD" }, ccm.GetContractTransMode(cid).Select(m => m.CodeDesc));
            var modes = ccm.GetListModeService(cid, "A");
            Assert.Equal(new[] { "1", "2" }, modes.Select(m => m.trans_type));
            // Rows come back in mode order, so modes[1] is mode 2 with its cutoff of 20.
            Assert.Equal(20, modes[1].cutoff_hrs);
            Assert.Equal(4m, ccm.GetListODA1Rate(cid, "ODA1", "1").Single().rate);
        }

        [Fact]
        public void FovMatrixIsKeptPerTransitMode()
        {
            string cid = Service.Key("P0");
            // The two FOV slabs differ in transit mode; the mode-1 query returns only the 0 to
            // 50000 slab at 0.1.
            ccm.InsertCustContMatrix_TransitMode(cid, "O", 0m, 50000m, 0.1m, "P", "1");
            ccm.InsertCustContMatrix_TransitMode(cid, "O", 50000.01m, 999999m, 0.05m, "P", "2");
            var slab = ccm.GetMatrixList_TransitMode(cid, "O", "1").Single();
            Assert.Equal(50000m, slab.slabto);
            Assert.Equal(0.1m, slab.fovrate);
        }

        [Fact]
        public void HandlingChargeIsSaved()
        {
            string cid = Service.Key("P0");
            // The 250 passed is the value TotalCharge reads back, and the entry date is kept as
            // given.
            ccm.InsertHandlingChrge(cid, "Loading", "Sundry", "Labour", "W", 2.5m, 100m, 250m, 500m, "admin", new DateTime(2024, 4, 1));
            var h = ccm.GetHandlingChrge(cid, "Loading").Single();
            Assert.Equal(250m, h.TotalCharge);
            Assert.Equal("Labour", h.LoadingBy);
            Assert.Equal(new DateTime(2024, 4, 1), h.EntryDate);
        }

        [Fact]
        public void ChargeMatrixPutsFreightFirstAndTakesTheContractsCriteria()
        {
            string cid = Service.Key("P0");
            // Only two charges are saved: chargecode 1 with use_from Y and slab type M, and SCHG02
            // with a rate of 50.
            Done(ccm.AddFreightChargeChargeMatrix(Xml(Row("contractid", cid, "chargetype", "BKG", "chargecode", "1", "use_from", "Y", "slab_type", "M"),
                Row("contractid", cid, "chargetype", "BKG", "chargecode", "SCHG02", "use_trans_type", "Y", "chargerate", 50)), "admin", ""));
            var list = ccm.GetchargeMatrixList(cid, "BKG");
            // The list holds every BKG charge in a fixed order with freight first, saved or not;
            // unsaved ones carry defaults such as use_from N and rate 0, as list[2] and list[3]
            // show.
            Assert.Equal(new[] { "FREIGHT - FTL", "FREIGHT - SUNDRY", "DOCKET CHARGE", "FOV CHARGE" }, list.Select(c => c.chargename));
            // The chargecode 1 row lands on FREIGHT - SUNDRY, with operator "+" supplied by the
            // service.
            Assert.Equal(new[] { "+", "Y", "M" }, new[] { list[1].operator1, list[1].use_from, list[1].slab_type });
            Assert.Equal(new[] { "Y", "N" }, new[] { list[2].use_trans_type, list[2].use_from });
            Assert.Equal(new[] { 50m, 0m }, new[] { list[2].chargerate, list[3].chargerate });
            // Charge type DEL yields a list of its own, ending with DOOR DELIVERY CHARGE.
            Assert.Equal("DOOR DELIVERY CHARGE", ccm.GetchargeMatrixList(cid, "DEL").Last().chargename);
        }

        [Fact]
        public void SingleSlabMatrixListsTheContractsModesOnActiveLocations()
        {
            string cid = Contract();
            // Four lanes: DEL-BOM mode 1 at 10 billed at DEL, DEL-OLD mode 1 at 11, BOM-DEL mode 2
            // at 12, and DEL-BOM mode 3 at 13.
            Done(ccm.AddFreightCharge(Xml(Lane(cid, "SCHG01", "L", "fromloc", "DEL", "toloc", "BOM", "billloc", "DEL", "trans_type", "1", "ratetype", "W", "rate", 10),
                Lane(cid, "SCHG01", "L", "fromloc", "DEL", "toloc", "OLD", "trans_type", "1", "ratetype", "W", "rate", 11),
                Lane(cid, "SCHG01", "L", "fromloc", "BOM", "toloc", "DEL", "trans_type", "2", "ratetype", "W", "rate", 12),
                Lane(cid, "SCHG01", "L", "fromloc", "DEL", "toloc", "BOM", "trans_type", "3", "ratetype", "W", "rate", 13))));
            // Mode "A" asks for all modes, yet only 10 and 12 return: 13 is in mode 3, outside the
            // contract's 1,2, and the lane to OLD is left out as well.
            var rows = ccm.GetSinlgeslab(cid, "NONE", "NONE", "NONE", "NONE", "BKG", "SCHG01", "L", "A", "", "", "");
            Assert.Equal(new[] { 10m, 12m }, rows.Select(r => r.rate).OrderBy(r => r));
            // BillingState comes from the billloc given on the rate-10 lane.
            Assert.Equal("DEL", rows.Single(r => r.rate == 10m).BillingState);
            // Mode 2 with "B" returns only the rate-12 lane.
            Assert.Equal(12m, ccm.GetSinlgeslab(cid, "NONE", "NONE", "NONE", "NONE", "BKG", "SCHG01", "L", "2", "B", "", "").Single().rate);
            // Rows are deleted by srno, taken from the list read above; the other lane stays.
            Done(ccm.Delete_Single_Slab_Rates(rows.Single(r => r.rate == 10m).srno, "DEL", "C001", "admin"));
            Assert.Equal(new[] { 12m }, ccm.GetSinlgeslab(cid, "NONE", "NONE", "NONE", "NONE", "BKG", "SCHG01", "L", "A", "", "", "").Select(r => r.rate));
        }

        [Fact]
        public void OdaRatesShowOnlyForTheOdaTheContractApplies()
        {
            // The two lanes differ only in ODAType and rate, and the contract applies ODA1 only.
            string cid = Contract(oda1: "1", oda2: "0");
            Done(ccm.AddFreightCharge(Xml(Lane(cid, "SCHG07", "NA", "fromloc", "NA", "toloc", "NA", "trans_type", "1", "ratetype", "W", "rate", 5, "ODAType", "ODA1"),
                Lane(cid, "SCHG07", "NA", "fromloc", "NA", "toloc", "NA", "trans_type", "1", "ratetype", "W", "rate", 7, "ODAType", "ODA2"))));
            // Null mode and loc_reg leave those filters off; only the ODA1 rate of 5 comes back,
            // with ratetype W named PER KG.
            var oda = ccm.GetSinlgeslab(cid, "NONE", "NONE", "NONE", "NONE", "BKG", "SCHG07", null, null, "", "", "").Single();
            Assert.Equal(new object[] { "ODA1", 5m, "PER KG" }, new object[] { oda.ODAType, oda.rate, oda.ratetypeName });
        }

        [Fact]
        public void MultiSlabRatesArePivotedIntoSlabColumns()
        {
            string cid = Service.Key("P0");
            // Three weight slab headers for mode 2 define columns Slab1 to Slab3: 0-100,
            // 100.01-500 and 500.01-1000.
            ccm.InsertContractfrtmatrix_slabhdr(cid, 0m, 100m, "W", "SLAB1", "2");
            ccm.InsertContractfrtmatrix_slabhdr(cid, 100.01m, 500m, "W", "SLAB2", "2");
            ccm.InsertContractfrtmatrix_slabhdr(cid, 500.01m, 1000m, "W", "SLAB3", "2");
            Assert.Equal(new[] { 100m, 500m, 1000m }, ccm.GetMultiSlabList(cid, "2").Select(s => s.slab_to));
            // Each lane row gives one rate per slab column; loc_reg L marks the location lanes.
            string lane(string from, string to, int s1, int s2, int s3) => Row("contractid", cid, "basedon1", "NONE", "basecode1", "NONE", "basedon2", "NONE", "basecode2", "NONE",
                "loc_reg", "L", "trans_type", "2", "from_loccode", from, "to_loccode", to, "trdays", 3, "Slab1", s1, "Slab2", s2, "Slab3", s3);
            Done(ccm.USP_INSERT_CUSTCONTRACT_SUNDRY_MULTISLAB_DETAILS(Xml(lane("DEL", "BOM", 10, 9, 8), lane("BOM", "DEL", 12, 11, 10))));
            var rows = ccm.GetFreightlab(cid, "NONE", "NONE", "NONE", "NONE", "L", "2", "", "");
            // Slab4 has no header and reads 0.
            Assert.Equal(new[] { "DEL-BOM 10 9 8 0", "BOM-DEL 12 11 10 0" }, rows.Select(r => r.FromLoc + "-" + r.toloc + " " + r.Slab1 + " " + r.Slab2 + " " + r.Slab3 + " " + r.Slab4));
            // Replacing >L< changes only the loc_reg value to R, giving a zone lane NZ to WZ; no
            // other value in the row reads exactly L.
            Done(ccm.USP_INSERT_CUSTCONTRACT_SUNDRY_MULTISLAB_DETAILS(Xml(lane("NZ", "WZ", 20, 18, 16).Replace(">L<", ">R<"))));
            var zone = ccm.GetFreightlab(cid, "NONE", "NONE", "NONE", "NONE", "R", "2", "", "").Single();
            Assert.Equal(18m, zone.Slab2);
            // Deleting the zone lane by srno leaves both L lanes in place.
            Done(ccm.DeletefreightSlabZoneWise(zone.srno, "DEL", "C001", "admin"));
            Assert.Empty(ccm.GetFreightlab(cid, "NONE", "NONE", "NONE", "NONE", "R", "2", "", ""));
            Assert.Equal(2, ccm.GetFreightlab(cid, "NONE", "NONE", "NONE", "NONE", "L", "2", "", "").Count);
            // a lane left without a SLAB2 rate: the next lane's SLAB2 rate stays on that lane
            Done(ccm.USP_INSERT_CUSTCONTRACT_SUNDRY_MULTISLAB_DETAILS(Xml(lane("DEL", "BOM", 10, 9, 8).Replace("<Slab2>9</Slab2>", "<Slab2></Slab2>"), lane("BOM", "DEL", 12, 11, 10))));
            // Select over exactly two lanes shows that saving the same two lanes again replaced
            // them instead of adding copies.
            Assert.Equal(new[] { "DEL-BOM 10 0 8", "BOM-DEL 12 11 10" }, ccm.GetFreightlab(cid, "NONE", "NONE", "NONE", "NONE", "L", "2", "", "").Select(r => r.FromLoc + "-" + r.toloc + " " + r.Slab1 + " " + r.Slab2 + " " + r.Slab3));
        }

        [Fact]
        public void FtlRatesAreSavedAndListed()
        {
            string cid = Contract();
            // Each row is one trip rate for an ftltype, a mode and a lane.
            string ftl(string locReg, string from, string to, string mode, string type, int rate) => Row("contractid", cid, "loc_reg", locReg, "from_loccode", from, "to_loccode", to,
                "trans_type", mode, "ftltype", type, "ftl1_trip_rate", rate, "ftl1_trip_ratetype", "F", "ftl1_trdays", 2);
            Done(ccm.InsertSundryFTL(Xml(ftl("L", "DEL", "BOM", "2", "32FT", 40000), ftl("L", "DEL", "BOM", "2", "20FT", 25000), ftl("L", "DEL", "BOM", "3", "32FT", 30000),
                ftl("R", "NZ", "WZ", "2", "32FT", 60000)), "admin"));
            // Filtering by L, 20FT, mode 2 and DEL leaves one row of the four: the 25000 DEL-BOM
            // rate.
            var one = ccm.ListSundryFTL("L", "20FT", cid, "2", "DEL", "").Single();
            Assert.Equal(new object[] { "DEL", "BOM", 25000m, "2", "20FT" }, new object[] { one.FromLoc, one.toloc, one.rate, one.TransMode, one.FTL });
            // The row is removed by srno; the 32FT mode-2 row stays, and the mode-3 32FT row is
            // not counted under mode 2.
            Done(ccm.Delete_Sundry_Single_Slab_Rates(one.srno, "DEL", "C001", "admin"));
            Assert.Empty(ccm.ListSundryFTL("L", "20FT", cid, "2", "DEL", ""));
            Assert.Single(ccm.ListSundryFTL("L", "32FT", cid, "2", "DEL", ""));
        }

        [Fact]
        public void FtlListTakesEveryContractModeAndNamesZones()
        {
            string cid = Contract();
            Done(ccm.InsertSundryFTL(Xml(Row("contractid", cid, "loc_reg", "L", "from_loccode", "DEL", "to_loccode", "BOM", "trans_type", "2", "ftltype", "32FT", "ftl1_trip_rate", 40000),
                Row("contractid", cid, "loc_reg", "L", "from_loccode", "DEL", "to_loccode", "BOM", "trans_type", "3", "ftltype", "32FT", "ftl1_trip_rate", 30000),
                Row("contractid", cid, "loc_reg", "R", "from_loccode", "NZ", "to_loccode", "WZ", "trans_type", "2", "ftltype", "32FT", "ftl1_trip_rate", 60000)), "admin"));
            // "A" for both ftltype and mode still yields only 40000: the mode-3 row is outside the
            // contract's modes and the zone row is not an L lane.
            Assert.Equal(40000m, ccm.ListSundryFTL("L", "A", cid, "A", "", "").Single().rate);
            // Zone lanes come back with zone names in from_loccode and to_loccode, not the NZ and
            // WZ codes saved.
            var zone = ccm.ListSundryFTL("R", "A", cid, "2", "NORTH", "WEST").Single();
            Assert.Equal(new object[] { "NORTH ZONE", "WEST ZONE", 60000m }, new object[] { zone.from_loccode, zone.to_loccode, zone.rate });
        }

        [Fact]
        public void OdaMatrixIsSaved()
        {
            string cid = Service.Key("P0");
            // The header sets a minimum ODA charge of 150 and ESS_to 20 for slab code E1; the E1
            // slab row then gives trdays 2 and slab rates 100, 150 and 200, with blanks beyond.
            ccm.InsertODASlabHDR(cid, "W", 150m, "E1", "0", "20");
            ccm.InsertESSCodeSlabHDR(cid, "E1", "2", "100", "150", "200", "", "", "");
            Assert.Equal(new[] { 150m, 20m }, ccm.GetDistHdrList(cid).Select(d => new[] { d.MIN_ODACHRG, d.ESS_to }).Single());
            var c = ccm.GetMatrixChargeList(cid).Single();
            // Blank slab strings read back as 0, as Slab4 shows.
            Assert.Equal(new[] { 2m, 100m, 200m, 0m }, new[] { c.trdays, c.Slab1, c.Slab3, c.Slab4 });
        }

        [Fact]
        public void ZoneOfALocationIsKeptPerTransportMode()
        {
            string loc = Service.Key("L");
            // Two modes for one location, each with its own zone; an empty root returns false and
            // leaves the saved pair in place, as the list afterwards shows.
            Assert.True(ccm.InsertCustcon_zonelocationtransmodewisemaster(Xml(Row("TransMode", "1", "ZoneCode", "NZ"), Row("TransMode", "2", "ZoneCode", "WZ")), loc));
            Assert.False(ccm.InsertCustcon_zonelocationtransmodewisemaster("<root/>", loc));
            Assert.Equal(new[] { "1NZ", "2WZ" }, ccm.GetCustconzonelocationtransmodewisemaster(loc).Select(z => z.TransMode + z.ZoneCode));
        }

        [Fact]
        public void ContractTemplateRatesAreSaved()
        {
            string cust = Service.Key("C");
            // Rates, an empty second set and the customer list are separate XML arguments; the
            // customer row ties the template rates to cust.
            Done(ccm.InsertCustomerContractTemplate(Xml(Row("fromloc", "DEL", "toloc", "BOM", "ratetype", "W", "loc_reg", "L", "Air_rate", 55, "Air_trdays", 1, "Express_rate", 12, "Express_trdays", 3)),
                "<root/>", Xml(Row("CustCode", cust)), "admin", "DEL"));
            // Read back with mode A, loc_reg L and rate type W.
            var r = ccm.GetContractTemplateRates(cust, "A", "L", "W").Single();
            Assert.Equal(new[] { 55m, 12m, 3m }, new[] { r.Air_rate, r.Express_rate, r.Express_trdays });
        }

        [Fact]
        public void DieselHikeTakesTheCustomerOutOfTheCheck()
        {
            string cust = Service.Key("C"), cid = Contract(cust);
            // Before a hike, the check returns the customer's contract; once one is saved, it
            // returns null.
            Assert.Equal(cid, ccm.CheckCustomerForDieselHikeProcess(cust).contractid);
            Done(ccm.InsertCustomerContractDieselHikeProcess("<ArrayOfDocumentElement><DocumentElement><CustCode>" + cust + "</CustCode><ContractId>" + cid
                + "</ContractId><EffectiveDate>2024-05-01T00:00:00</EffectiveDate><IncreaseType>PERCENT</IncreaseType><IncreaseRate>2.5</IncreaseRate><RateApplied>false</RateApplied></DocumentElement></ArrayOfDocumentElement>"));
            Assert.Null(ccm.CheckCustomerForDieselHikeProcess(cust));
            var hike = ccm.GetDieselrateList(cid).Single();
            // EffectedDate comes back as text, with a space where the input had T.
            Assert.Equal(new object[] { 2.5m, "2024-05-01 00:00:00" }, new object[] { hike.DieselHikePercentage, hike.EffectedDate });
        }
    }
}
