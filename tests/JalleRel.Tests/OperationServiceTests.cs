using System;
using System.Data;
using System.Linq;
using JalleRel.Models;
using TorbeTra.ViewModels;
using Xunit;

namespace JalleRel.Tests
{
    public class OperationServiceTests
    {
        private readonly IOperationService op = Service.Soap<IOperationService>("OperationService");
        private static readonly DateTime Day = new DateTime(2024, 8, 10);

        private static string Rows(string field, params string[] values)
        {
            return "<root>" + string.Concat(values.Select(v => "<r><" + field + ">" + v + "</" + field + "></r>")) + "</root>";
        }

        // Books a docket (quick docket entry) at `at` for `dest`; returns its number.
        private string Docket(string at, string dest, string extra = "", string party = "CUST01")
        {
            string no = Service.Key("D");
            DataTable dt = op.SubmitPRQ("<root><Docket><DOCKNO>" + no + "</DOCKNO><DOCKDT>2024-08-10</DOCKDT><PARTY_CODE>" + party + "</PARTY_CODE><PAYBAS>TBB</PAYBAS><DESTCD>" + dest +
                "</DESTCD><TRN_MOD>2</TRN_MOD><PKGSNO>5</PKGSNO><ACTUWT>120</ACTUWT><CHRGWT>120</CHRGWT><CSGNNM>ACME</CSGNNM><CSGENM>SHAH</CSGENM><FREIGHT>1500</FREIGHT>" + extra + "</Docket></root>",
                "2024-2025", "admin", "C001", at, "Q");
            Assert.Equal("Done", dt.Rows[0]["TranXaction"]);
            return no;
        }

        private string Challan(string type, string at, string details, string header = "")
        {
            return (string)op.ChallanEntry("<root><HDR><VEHNO>MH01AB1234</VEHNO><VENDORCODE>V&V</VENDORCODE>" + header + "</HDR></root>", details, "", at, "2024-2025", type, "C001", false).Rows[0]["DocNo"];
        }

        private string Sheet(string type, string at, string to, params string[] dockets)
        {
            return (string)op.MFGeneration(at, "2024-08-10", "<root><TCHDR><TOBH_CODE>" + to + "</TOBH_CODE></TCHDR></root>", Rows("DOCKNO", dockets), "<root/>", "<root/>", "2024-2025", type, "C001").Rows[0]["TCNO"];
        }

        private string Thc(string at, string to, string docket)
        {
            return Challan("THC", at, Rows("TCNO", Sheet("MF", at, to, docket)), "<TOBH_CODE>" + to + "</TOBH_CODE>");
        }

        [Fact]
        public void ManifestIsGeneratedFromALoadingSheet()
        {
            string d = Docket("DEL", "BOM");
            Assert.Equal(5, op.DocketListForMFGeneration("DEL", "BOM", "", "", "", "", d, "", "", "").Single().PKGSNO);
            string ls = Sheet("LS", "DEL", "BOM", d);
            Assert.StartsWith("LSDEL", ls);
            Assert.Empty(op.DocketListForMFGeneration("DEL", "BOM", "", "", "", "", d, "", "", ""));
            Assert.Equal(d, op.DocketListFromLSForMFGeneration(ls).Single().DOCKNO);
            Assert.StartsWith("MFDEL", Sheet("MF", "DEL", "BOM", d));
            Assert.Empty(op.DocketListFromLSForMFGeneration(ls));
        }

        [Fact]
        public void DrsUpdateDeliversDocketsInBulkAndSingly()
        {
            string a = Docket("DEL", "DEL"), b = Docket("DEL", "DEL");
            string drs = Challan("DRS", "DEL", Rows("DOCKNO", a, b));
            Assert.Equal(new[] { a, b }.OrderBy(x => x, StringComparer.Ordinal), op.GetUpdateDRSList(drs, "", "", "DEL").Select(x => x.dockno));
            string update = "<root><r><DOCKNO>" + a + "</DOCKNO><DRSNO>" + drs + "</DRSNO><Delivered>Y</Delivered><DELYPERSON>RAM</DELYPERSON></r></root>";
            Assert.True(op.InsertUpdateDRS("E01", update));
            Assert.False(op.InsertUpdateDRS("E01", update));
            Assert.Equal(b, op.GetUpdateSingleDRSList(b, drs).Single().dockno);
            Assert.True(op.Insert_DRS_Update_Single("E01", "<root><r><DOCKNO>" + b + "</DOCKNO><DRSNO>" + drs + "</DRSNO><Delivered>Y</Delivered></r></root>"));
            Assert.Empty(op.GetUpdateSingleDRSList(b, drs));
            Assert.Empty(op.GetUpdateDRSList(drs, "", "", "DEL"));
        }

        [Fact]
        public void IncomingThcArrivesAndItsStockIsUpdated()
        {
            string d = Docket("DEL", "BOM");
            string thc = Thc("DEL", "BOM", d);
            Assert.Equal("Done", op.Usp_do_THC_Departure(thc, Day, "10:30", "S1", "", "E01", "DEL", "<root/>").Rows[0][0]);
            Assert.Equal(thc, op.THCArrivalStockUpdateList("BOM", "", "", thc, "", "", "", "1", "").Rows.Cast<DataRow>().Single()["THCNO"]);
            Assert.Equal("Done", op.AddEditTHCArrivalDetails(thc, "BOM", Day, "18:00", "S1", "Intact", "", "E01", "", "100", "450", "", 0, 0, "", "", "", "", false, "", 0, Day).Rows[0][0]);
            Assert.Equal(0, op.THCArrivalStockUpdateList("BOM", "", "", thc, "", "", "", "1", "").Rows.Count);
            Assert.Equal(d, op.THCArrivalStockUpdateList("BOM", "", "", thc, "", "", "", "2", "").Rows.Cast<DataRow>().Single()["DOCKNO"]);
            Assert.Equal("Done", op.AddEditStockUpdateDetails(thc, "BOM", Rows("DOCKNO", d)).Rows[0][0]);
            Assert.Equal(0, op.THCArrivalStockUpdateList("BOM", "", "", thc, "", "", "", "2", "").Rows.Count);
            Assert.Equal(d, op.GetDocketListfromPRSDRS(new GCFilter { DOCTYP = "DRS", GCNO = d }, "BOM").Single().DOCKNO);
        }

        [Fact]
        public void ThcDepartureTakesItOffTheDepartureList()
        {
            string thc = Thc("DEL", "BOM", Docket("DEL", "BOM"));
            Assert.Equal("BOM", op.ListOFTHCDepartures("DEL", thc, "", "", "", "").Rows.Cast<DataRow>().Single()["TOBH_CODE"]);
            Assert.Equal("Done", op.Usp_do_THC_Departure(thc, Day, "10:30", "S1", "on time", "E01", "DEL", "<root/>").Rows[0][0]);
            Assert.Equal(0, op.ListOFTHCDepartures("DEL", thc, "", "", "", "").Rows.Count);
        }

        [Fact]
        public void PrsChallanTakesTheDocketOffTheOfferedList()
        {
            string d = Docket("DEL", "BOM");
            var filter = new GCFilter { DOCTYP = "PRS", GCNO = d };
            Assert.Equal(d, op.GetDocketListfromPRSDRS(new GCFilter { DOCTYP = "FTL", GCNO = d }, "DEL").Single().DOCKNO);
            Assert.Equal(d, op.GetDocketListfromPRSDRS(filter, "DEL").Single().DOCKNO);
            Assert.StartsWith("PRSDEL", Challan("PRS", "DEL", Rows("DOCKNO", d)));
            Assert.Empty(op.GetDocketListfromPRSDRS(filter, "DEL"));
        }

        [Fact]
        public void BookedDocketNumberIsNoLongerAvailable()
        {
            Assert.False(op.IsAvailableDocket(Docket("DEL", "BOM"), "DEL"));
            Assert.True(op.IsAvailableDocket(Service.Key("D"), "DEL"));
        }

        [Fact]
        public void ContractFreightIsRatedByWeightOrFlat()
        {
            var w = op.ExecuteContractLocationFreight(new ContractKeys { ContractID = "CON001", TransMode = "2", ItemChargedWeight = 120, FlagProceed = "NT" });
            Assert.Equal(new object[] { 1500.0, "W", 3, "N", 500.0, "F", true, "NT" },
                new object[] { w.FreightCharge, w.RateType, w.TRDays, w.FlagProrata, w.MinFreightCharges, w.MinFreightType, w.IsNextRoundToZero, w.FlagProceed });
            var f = op.ExecuteContractLocationFreight(new ContractKeys { ContractID = "CON001", TransMode = "1", ItemChargedWeight = 9000, FlagProceed = "NT" });
            Assert.Equal(new object[] { 25000.0, "Y" }, new object[] { f.FreightCharge, f.FlagProrata });
            Assert.Equal("NIL_CNT_LOC_FRT", op.ExecuteContractLocationFreight(new ContractKeys { ContractID = "CON999", TransMode = "2", FlagProceed = "NT" }).FlagProceed);
        }

        [Fact]
        public void FovChargeFollowsTheDeclaredValueSlab()
        {
            Func<double, string, FOVCharge> fov = (value, risk) => op.GetFOVCharge(new FOVCharge { ChargeRule = "NONE", BaseCode = "NONE", ContractID = "CON001", RiskType = risk, DeclareValue = value });
            var percent = fov(20000, "C");
            Assert.Equal(new object[] { "Y", "%", 0.5, 100.0 }, new object[] { percent.FlagFOV, percent.FOVRateType, percent.FOVRate, percent.FOVCharged });
            var flat = fov(80000, "C");
            Assert.Equal(new object[] { "F", 300.0 }, new object[] { flat.FOVRateType, flat.FOVCharged });
            var none = fov(20000, "O");
            Assert.Equal(new object[] { "F", 0.0 }, new object[] { none.FOVRateType, none.FOVCharged });
        }

        [Fact]
        public void ServiceTaxIsChargedAtTheRebatedRateAboveTheExemptAmount()
        {
            Func<double, string, DocketServiceTax> tax = (subTotal, payer) => op.GetServiceTax(new DocketServiceTax { Date = new DateTime(2016, 7, 1), ServiceType = "GTA", TransMode = "2", StaxPayer = payer, SubTotal = subTotal });
            var t = tax(10000, "T");
            Assert.Equal(new[] { 14, 3.5, 350, 12.5, 12.5, 7, 3.5 }, new[] { t.StdSTaxRate, t.STaxRate, t.ServiceTax, t.SBCess, t.KKCAmount, t.EduCess, t.HEduCess });
            Assert.Equal(0, tax(700, "T").ServiceTax);
            Assert.Equal(0, tax(10000, "P").ServiceTax);
            Assert.Equal(120, op.GetServiceTax(new DocketServiceTax { Date = new DateTime(2015, 7, 1), ServiceType = "ALL", TransMode = "2", StaxPayer = "T", SubTotal = 1000 }).ServiceTax);
        }

        [Fact]
        public void ProRataChargeIsOnTheWeightAboveCapacity()
        {
            Assert.Equal(200, op.GetProRataCharge(1000, 12000, 10000));
            Assert.Equal(0, op.GetProRataCharge(1000, 9000, 10000));
            Assert.Equal(0, op.GetProRataCharge(1000, 12000, 0));
        }

        [Fact]
        public void EddMovesPastHolidaysOfItsLocation()
        {
            Assert.Equal(new DateTime(2024, 8, 17), op.AddHolidaysToEDD(new DateTime(2024, 8, 15), "DEL", false));
            Assert.Equal(new DateTime(2024, 8, 16), op.AddHolidaysToEDD(new DateTime(2024, 8, 15), "BOM", false));
            Assert.Equal(new DateTime(2024, 8, 19), op.AddHolidaysToEDD(new DateTime(2024, 8, 18), "BOM", false));
        }

        [Fact]
        public void FinancialEditShowsChargesWithTheDocketsEdd()
        {
            string d = Docket("DEL", "BOM", "<EDD>2024-08-14</EDD><CODAmt>500</CODAmt>");
            var c = op.GetFinEditStep4(d).Single();
            Assert.Equal(new object[] { "14/08/2024", "DEL", "T", 500m, 1500m }, new object[] { c.edd, c.billedat, c.stax_paidby, c.codamt, c.FREIGHT });
        }

        [Fact]
        public void RebookOffersADocketOnlyAtItsBranch()
        {
            string d = Docket("DEL", "BOM");
            Assert.Equal(d, op.CNoteReBookProcessList(d, "DEL"));
            Assert.Equal("", op.CNoteReBookProcessList(d, "BOM"));
            DataSet ds = op.GetRebookDocketDetails(d, "BR");
            Assert.Equal("BOM", ds.Tables[0].Rows[0]["DESTCD"]);
            Assert.Equal(1500m, ds.Tables[1].Rows[0]["FREIGHT"]);
        }

        [Fact]
        public void EDocketIsApprovedAndBooked()
        {
            var filter = new LanneDor_Master_Docket_List { FromDate = "2024-08-01", ToDate = "2024-08-31", DOCKNO = "ED000001" };
            Assert.False(op.GetEDocketApprovedList(filter, "DEL", "admin").Single().IsApproved);
            Assert.Equal("Done", op.EDocketApprovedNO("ED000001", "admin", "A", ""));
            Assert.True(op.GetEDocketApprovedList(filter, "DEL", "admin").Single().IsApproved);
            Assert.Equal("ED000001", op.CNoteReBookProcessList("ED000001", "DEL"));
        }

        [Fact]
        public void PickupRequestIsClosedByItsDockets()
        {
            Func<string, DataRow> history = no => op.GetPRQHistoryDT("", "", no, "", "", "", "", "", "C001", "P").Rows[0];
            string prq = (string)op.SubmitPRQRequest("<root><PRQ><CustCode>CUST01</CustCode><PickupAddress>Okhla</PickupAddress><PKGS>5</PKGS></PRQ></root>", "DEL", "admin", "2024-2025", "P").Rows[0]["PRQNo"];
            Assert.Equal("Open", history(prq)["Status"]);
            string d = Docket("DEL", "BOM", "<PRQNo>" + prq + "</PRQNo>");
            Assert.Equal(new object[] { "Docket Booked", d }, new[] { history(prq)["Status"], history(prq)["DOCKNO"] });
            string h = Service.Key("H");
            DataSet held = op.SubmitHoldDocketSeries("<root><PRQ><CustCode>CUST02</CustCode></PRQ></root>", Rows("DOCKNO", h), "DEL", "admin", "2024-2025", "C001", "H");
            Assert.Equal(h, history((string)held.Tables[0].Rows[0]["PRQNo"])["DOCKNO"]);
        }

        [Fact]
        public void HoVerifiedDocketLeavesTheVerificationList()
        {
            string party = Service.Key("P");
            string d = Docket("DEL", "BOM", party: party);
            var filter = new BillingFilterViewModel { FromDate = new DateTime(2024, 8, 1), ToDate = new DateTime(2024, 8, 31), BillingParty = party };
            Assert.Equal(d, op.GetDocketForHOVerification(filter).Single().DOCKNO);
            Assert.Equal("Done", op.DocketHOVerificationSubmit(d, "admin").Rows[0]["TranXaction"]);
            Assert.Empty(op.GetDocketForHOVerification(filter));
        }

        private decimal ArrivePrs(string unloadBy, out string prs)
        {
            prs = Challan("PRS", "DEL", Rows("DOCKNO", Docket("DEL", "BOM")));
            var arrival = new PRSArrivalsDetailViewModel { PDCNO = prs, UnloadBy = unloadBy, RateType = "W", Rate = 2, LoadingCharge = 900, MaxLimit = 500, ArrivalDT = Day };
            Assert.Equal("Done", op.UpdatePRSArrival("<root/>", new PRSArrivalsViewModel { PAVM = arrival }, "admin").Tables[0].Rows[0]["TranXaction"]);
            return op.GetPDCDetailsObject(prs, "", "", "DEL").Single().LoadingCharge;
        }

        [Fact]
        public void PrsArrivalCapsTheLoadingCharge()
        {
            Assert.Equal(500m, ArrivePrs("V", out string prs));
            Assert.Equal(0, op.PRSArrivalList("", "", prs, "", "", "DEL").Rows.Count);
        }

        [Fact]
        public void LoadingChargeIsNotCappedWhenUnloadedByOwnStaff()
        {
            Assert.Equal(900m, ArrivePrs("A", out _));
        }

        [Fact]
        public void InternalMovementIsListedOutAndIn()
        {
            string no = (string)op.Internal_Movement_Insert("<root><IM><ToLoc>BOM</ToLoc><Description>" + Service.Key("IM") + "</Description></IM></root>", "DEL", "admin", "2024-2025", "C001").Rows[0]["IMNo"];
            Assert.Equal("OUT", op.GetFMDIMList("DEL").Single(m => m.IMNo == no).Movement);
            Assert.Equal("IN", op.GetFMDIMList("BOM").Single(m => m.IMNo == no).Movement);
        }

        [Fact]
        public void EwayBillPartBResultClearsTheDocket()
        {
            string ewb = Service.Key("E");
            string d = Docket("DEL", "DEL", "<EWayBillNo>" + ewb + "</EWayBillNo>");
            string drs = Challan("DRS", "DEL", Rows("DOCKNO", d));
            var e = op.GetEwayBillList("", drs).Single();
            Assert.Equal(new object[] { ewb, "MH01AB1234", "DRS", d }, new object[] { e.EWayBillNo, e.VehicleNo, e.DocType, e.DOCKNO });
            op.InsertPartBOutput("<root><r><EwayBillNo>" + ewb + "</EwayBillNo><VehicleNo>MH01AB1234</VehicleNo><status>1</status><Response>updated</Response></r></root>", d, drs);
            Assert.Empty(op.GetEwayBillList("", drs));
        }
    }
}
