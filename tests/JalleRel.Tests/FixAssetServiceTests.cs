/*
 * Exercises the fixed-asset service from asset master through purchase order, goods receipt, unit
 * allotment, assignment, relocation, dumping and waiver. The helpers chain these steps: NewAsset
 * creates a master and reads it back, NewPo raises a two-line order, Receive books a GRN against a
 * fresh order and returns the allotted units, and Move posts one assignment, relocation or dump
 * document. Each test builds its own asset, vendor, employee and prefix through Service.Key, so
 * its counts and serials start clean.
 */
using System;
using System.Data;
using System.Linq;
using JalleRel.Models;
using JalleRel.ViewModels;
using TorbeTra.ViewModels;
using Xunit;

namespace JalleRel.Tests
{
    public class FixAssetServiceTests
    {
        private readonly IFixAssetService fa = Service.Soap<IFixAssetService>("FixAssetService");
        /// <summary>
        /// Text form for the service's string date arguments; the DateTime-typed queries use
        /// DateTime.Today instead.
        /// </summary>
        private static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");

        private LannedorAssetmaster NewAsset(string account, string prefix)
        {
            // The rate "15" and the prefix become DEPRATE and prefix on the master;
            // GetAccountWiseRecord then needs exactly one asset for the account, so every call
            // needs a new account key.
            fa.InsertUpdateAccount(0, "WDV", "15", "Desk " + account, account, "NOS", "FURNITURE", "admin", prefix, "", "2030-12-31");
            return fa.GetAccountWiseRecord(account, "").Single();
        }

        private string NewPo(string vendor, string assetcd, int qty)
        {
            // Two lines of the same asset: qty units at 500 and one more at 250, so qty 2 totals 2
            // x 500 + 250 = 1250.
            DataRow saved = fa.InsertFAPoList("<DocumentElement><vendorcode>" + vendor + "</vendorcode><vendorname>ACME FURNITURE</vendorname></DocumentElement>",
                "<ArrayOfPO><PO><assetcd>" + assetcd + "</assetcd><qty>" + qty + "</qty><rate>500</rate></PO><PO><assetcd>" + assetcd + "</assetcd><qty>1</qty><rate>250</rate></PO></ArrayOfPO>",
                "admin", "DEL", "2024-2025").Rows[0];
            Assert.Equal("Done", saved["TranXaction"]);
            return (string)saved["POCode"];
        }

        // A GRN of qty units at 500 each, received at DEL; returns the units it allotted.
        private OBLELIN_FixAssetType[] Receive(LannedorAssetmaster asset, int qty)
        {
            // Every GRN gets its own PO and vendor; only the qty units at 500 are billed, 500 *
            // qty in all, and the PO's extra 250 line is not.
            string grn = Service.Key("GRN"), po = NewPo(Service.Key("V"), asset.assetcd, qty);
            fa.InsertUpdateBill(grn, po, asset.assetcd, "received", po, qty, 500, 0, 500 * qty, "admin", "DEL");
            // Units are read back by GRN, and their FIXEDASSETCD carries that GRN number, which
            // later tests pass as a filter.
            return fa.Get_GRNViewPrintListView(grn, "", "", "").ToArray();
        }

        private string Move(string allotcd, string emp, string toLocation, string isDump, string type)
        {
            // One unit per document; isDump Y also fills the remark with "broken", which
            // Get_FixAssetViewPrintListView reads back as Dump. The tests pass type A, R or D.
            DataRow row = fa.InsertFixAssetType("<ArrayOfUnit><Unit><allotcd>" + allotcd + "</allotcd><EmpCode>" + emp + "</EmpCode></Unit></ArrayOfUnit>",
                "DEL", "admin", "2024-2025", "", "", isDump == "Y" ? "broken" : "", isDump, toLocation, type).Rows[0];
            Assert.Equal("Done", row["TranXaction"]);
            return (string)row["DocumentNo"];
        }

        [Fact]
        public void AssetMasterIsSavedAndListed()
        {
            string account = Service.Key("AC");
            LannedorAssetmaster asset = NewAsset(account, "DSK");
            Assert.Equal("Desk " + account, asset.assetname);
            Assert.Equal(15m, asset.DEPRATE);
            Assert.Equal("DSK", asset.prefix);
            Assert.Contains(fa.ListAsserMaster(), a => a.assetcd == asset.assetcd);
            Assert.Equal("Desk " + account, fa.GetAssetCode().Single(a => a.assetcd == asset.assetcd).assetname);
        }

        [Fact]
        public void AssetCodeIsFAAndTheNextNumber()
        {
            // Two masters in a row get consecutive codes, e.g. FA00041 then FA00042, and
            // getnewassetcd then offers FA00043.
            string first = NewAsset(Service.Key("AC"), "A").assetcd, second = NewAsset(Service.Key("AC"), "B").assetcd;
            Assert.Matches("^FA[0-9]{5}$", first);
            Assert.Equal("FA" + (int.Parse(first.Substring(2)) + 1).ToString("00000"), second);
            Assert.Equal("FA" + (int.Parse(second.Substring(2)) + 1).ToString("00000"), fa.getnewassetcd());
        }

        [Fact]
        public void AssetPurchaseOrderIsListed()
        {
            string vendor = Service.Key("V");
            string po = NewPo(vendor, "FA00001", 2);
            vm_FixAssetList listed = fa.Get_PO_Listing_For_View_Print("0", vendor, Today, Today, "").Single();
            Assert.Equal(po, listed.pocode);
            // 1250 is the NewPo total for qty 2; a date range in the past returns nothing.
            Assert.Equal(1250m, listed.totalamt);
            Assert.Empty(fa.Get_PO_Listing_For_View_Print("0", vendor, "2020-01-01", "2020-12-31", ""));
            var lines = fa.GetPOPendingList(po);
            Assert.Equal(new[] { 2m, 1m }, lines.Select(l => l.Qty));
            // The first line's Amount is 2 x 500, and its name comes from the FA00001 master
            // already in the data.
            Assert.Equal(new[] { "FA00001", "LAPTOP", "1000" }, new[] { lines[0].ICode, lines[0].IName, lines[0].Amount.ToString("0") });
        }

        [Fact]
        public void CancelledPurchaseOrderLeavesTheCancellationList()
        {
            string vendor = Service.Key("V");
            string po = NewPo(vendor, "FA00001", 1);
            Assert.Equal(po, fa.Get_PO_Listing_For_Cancellation("", vendor, Today, Today, "DEL").Single().pocode);
            // After cancelling, the PO leaves the cancellation list but still shows in view/print
            // with status PO Cancelled.
            Assert.Equal("PO Cancelled", fa.POCancellationSubmit(Today, po, "2024-2025", "admin").Rows[0]["POSTATUS"]);
            Assert.Empty(fa.Get_PO_Listing_For_Cancellation("", vendor, Today, Today, "DEL"));
            Assert.Equal("PO Cancelled", fa.Get_PO_Listing_For_View_Print("0", vendor, Today, Today, "").Single().POSTATUS);
        }

        [Fact]
        public void GrnAllotsOneUnitAtUnitCostPerQuantity()
        {
            var units = Receive(NewAsset(Service.Key("AC"), Service.Key("P")), 3);
            Assert.Equal(3, units.Length);
            Assert.All(units, u => Assert.Equal(500m, u.billamt));
            // With "1" and the unit's FIXEDASSETCD as the filter, the listing returns the PO of
            // this GRN, now marked PO GRN GENERATED with nothing pending.
            vm_FixAssetList po = fa.Get_PO_Listing_For_View_Print("1", "", "", "", units[0].FIXEDASSETCD).Single();
            Assert.Equal(units[0].pocode, po.pocode);
            Assert.Equal("PO GRN GENERATED", po.POSTATUS);
            Assert.Empty(fa.GetPOPendingList(po.pocode));
            // FuelBillEntyQuery serves as the filter here, with VehicleNo holding the PO code.
            var billable = new FuelBillEntyQuery { VehicleNo = po.pocode, FromDate = DateTime.Today, ToDate = DateTime.Today, Location = "DEL" };
            Assert.Equal(units[0].FIXEDASSETCD, fa.GetPOForBillEntry(billable).Single().GRNNo);
        }

        [Fact]
        public void AllotmentCodesArePrefixAndFiveDigitSerial()
        {
            string prefix = Service.Key("P");
            LannedorAssetmaster asset = NewAsset(Service.Key("AC"), prefix);
            var first = Receive(asset, 11).Select(u => u.allotcd);
            // Eleven units get the prefix plus 00000 to 00010; a later GRN for the same prefix
            // continues at 00011, so the serial runs across receipts.
            Assert.Equal(Enumerable.Range(0, 11).Select(i => prefix + i.ToString("00000")), first);
            Assert.Equal(prefix + "00011", Receive(asset, 1).Single().allotcd);
        }

        [Fact]
        public void ReceivedUnitIsAssignedWithItsSerialNumber()
        {
            var units = Receive(NewAsset(Service.Key("AC"), Service.Key("P")), 2);
            string grn = units[0].FIXEDASSETCD, serial = Service.Key("SN");
            var query = new FuelBillEntyQuery { VehicleNo = grn, FromDate = DateTime.Today, ToDate = DateTime.Today, Location = "DEL" };
            // Both received units start out unassigned.
            Assert.Equal(units.Select(u => u.allotcd), fa.GetAssignAssect(query).Select(u => u.AllotCode));
            // InsertUpdateAssets answers with the GRN number in single quotes; the first unit goes
            // to BOM for employee E1 with the serial.
            Assert.Equal("'" + grn + "'", fa.InsertUpdateAssets("BOM", grn, "Accounts", "", Today, units[0].allotcd, "E1", "desk", serial, ""));
            Assert.Equal(units[1].allotcd, fa.GetAssignAssect(query).Single().AllotCode);
            // The view/print query filters by location, so it must switch to BOM to find the moved
            // unit.
            query.Location = "BOM";
            var assigned = fa.GetAssignAssectViewPrint(query).Single();
            Assert.Equal(new[] { units[0].allotcd, "E1", serial }, new[] { assigned.AllotCode, assigned.EmpCode, assigned.MFGSrNo });
            // Exactly one row holds that serial after it is saved.
            Assert.Equal(1, Convert.ToInt32(fa.CheckMFGSrNoDuplicate(serial).Rows[0]["DuplicateCount"]));
        }

        [Fact]
        public void AssetIsAssignedReassignedAndDumped()
        {
            var units = Receive(NewAsset(Service.Key("AC"), Service.Key("P")), 2);
            string emp = Service.Key("E");
            // Assign at DEL: empty toLocation, not dumped, type A.
            string assigned = Move(units[0].allotcd, emp, "", "N", "A");
            var doc = fa.GetFixAssetDetail(new AssetUTILITYViewModel { FromDate = DateTime.Today, ToDate = DateTime.Today, LocCode = "DEL", TYPE = "A" }).Single(d => d.DocumentNo == assigned);
            Assert.Equal(units[0].allotcd, doc.allotcd);
            Assert.Equal(emp, doc.EmpCode);
            // Reassign to BOM with no employee: the document records DEL as FromLocation and keeps
            // the employee from the assignment.
            string reassigned = Move(units[0].allotcd, "", "BOM", "N", "R");
            doc = fa.GetFixAssetDetail(new AssetUTILITYViewModel { FromDate = DateTime.Today, ToDate = DateTime.Today, LocCode = "BOM", TYPE = "R" }).Single(d => d.DocumentNo == reassigned);
            Assert.Equal("DEL", doc.FromLocation);
            Assert.Equal(emp, doc.EmpCode);
            // The second unit is dumped with type D and IsDump Y.
            string dumped = Move(units[1].allotcd, "", "", "Y", "D");
            Assert.Equal("Y", fa.GetFixAssetDetail(new AssetUTILITYViewModel { FromDate = DateTime.Today, ToDate = DateTime.Today, TYPE = "D" }).Single(d => d.DocumentNo == dumped).IsDump);
            Assert.Equal(units[1].allotcd, fa.GetDumpDetail(Today, Today, units[1].assetcd, "DEL").Single().allotcd);
            Assert.Equal("broken", fa.Get_FixAssetViewPrintListView(dumped, units[1].FIXEDASSETCD, Today, Today, "D").Single().Dump);
        }

        [Fact]
        public void WaivedOffUnitIsMarked()
        {
            LannedorAssetmaster asset = NewAsset(Service.Key("AC"), Service.Key("P"));
            string allotcd = Receive(asset, 1).Single().allotcd, emp = Service.Key("E");
            Move(allotcd, emp, "", "N", "A");
            // Before submission the unit reads WaveOff N; submitting one Unit row with remarks
            // sets Y and stores the remarks.
            Assert.Equal("N", fa.GetWaveList(asset.assetcd, "DEL", emp).Single().WaveOff);
            Assert.Equal("Done", fa.usp_XML_Wave_Submmit("<ArrayOfUnit><Unit><allotcd>" + allotcd + "</allotcd><Remarks>lost in transit</Remarks></Unit></ArrayOfUnit>").Rows[0]["TranXaction"]);
            var unit = fa.GetWaveList(asset.assetcd, "DEL", emp).Single();
            Assert.Equal("Y", unit.WaveOff);
            Assert.Equal("lost in transit", unit.WaveOffRemarks);
        }
    }
}
