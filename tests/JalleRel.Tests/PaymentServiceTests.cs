/*
 * Exercises the payment service over SOAP against seeded database rows, checking each workflow by
 * its effect on the service's own lists and lookups. A typical test reads a list, saves an entry,
 * then reads the list again to see the row leave, change or appear. Small helpers build the XML
 * row payloads the service takes and fix the location, year and user for THC payments. Many inputs
 * contain apostrophes, so the tests also show that quoted text is stored and matched as plain
 * data.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using JalleRel.Models;
using JalleRel.ViewModels;
using Xunit;

namespace JalleRel.Tests
{
    // Each test works on seed rows of its own (stubs/SqlServer/schema.sql, section PaymentService).
    public class PaymentServiceTests
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test gets its own proxy from
        /// this initializer.
        /// </summary>
        private readonly IPaymentService pay = Service.Soap<IPaymentService>("PaymentService");

        /// <summary>
        /// Wraps each fragment in its own DocumentElement inside one ArrayOfDocumentElement, e.g.
        /// two fragments give two rows; with no fragments the array is empty.
        /// </summary>
        private static string Rows(params string[] rows)
        {
            return "<ArrayOfDocumentElement>" + string.Concat(rows.Select(r => "<DocumentElement>" + r + "</DocumentElement>")) + "</ArrayOfDocumentElement>";
        }

        /// <summary>
        /// Builds a one-row payload for a THC of vendor VMK01, appending the caller's amount or KM
        /// elements after the fixed fields.
        /// </summary>
        private static string Thc(string no, string more)
        {
            return Rows("<DocNo>" + no + "</DocNo><DocType>THC</DocType><VendorCode>VMK01</VendorCode>" + more);
        }

        /// <summary>
        /// Reads the balance-payment row for one THC in May 2024 at DEL; SingleOrDefault gives null
        /// once the THC is off the list and throws if two rows match.
        /// </summary>
        private VW_THC_BalancePayment Balance(string thcNo)
        {
            return pay.BalancePaymentList(new AdvancePaymentFilter { FromDate = new DateTime(2024, 5, 1), ToDate = new DateTime(2024, 5, 31), SDocNo = thcNo, BaseLocation = "DEL" }).SingleOrDefault();
        }

        /// <summary>
        /// Posts a THC payment or bill entry at DEL for year 2024 as admin; the GST payload is left
        /// null for advance and balance payments and passed only for bill entries.
        /// </summary>
        private string Pay(string thcXml, string entryType, string gst = null)
        {
            return pay.Insert_Advance_Balance_BillEntry_Data(thcXml, entryType, gst, "DEL", "2024", "admin");
        }

        [Fact]
        public void BaBillTakesItsDocketOffTheList()
        {
            // Booking-side agent bill query for vendor VBA01, narrowed to docket DKTBA1, whose
            // docket total is 5000.
            var query = new BABillEntyQuery { billType = "B", VendorCode = "VBA01", Location = "DEL", BookingDelivery = "B", FromDate = new DateTime(2024, 5, 1), ToDate = new DateTime(2024, 5, 31), DocumentNo = "DKTBA1" };
            Assert.Equal(5000m, pay.GetDocketList(query).Single().DKTTOT);
            // The bill books 1000 against the docket plus 180 IGST, so the net is 1000 + 180 =
            // 1180, and 180 on 1000 is the 18 percent rate the tax lookups below return.
            DataRow bill = pay.Insert_BA_BillEntry_Data("<DocumentElement><VendorCode>VBA01</VendorCode><VendorBillNo>" + Service.Key("BA") + "</VendorBillNo><Remarks>Agent's bill for May</Remarks></DocumentElement>",
                Rows("<DockNo>DKTBA1</DockNo><BookingDelivery>B</BookingDelivery><Amount>1000</Amount>"), Rows("<ChargeCode>IGST</ChargeCode><Amount>180</Amount>"), "BA_Bill", "DEL", "2024", "admin").Rows[0];
            Assert.Equal("Done", bill["TranXaction"]);
            Assert.Equal(1180m, Convert.ToDecimal(bill["NetAmt"]));
            // Once billed, the docket no longer appears as open for an agent bill.
            Assert.Empty(pay.GetDocketList(query));
            // The tax rate is found both by a numeric key and by a date string, and both give 18.
            Assert.Equal(18m, pay.GetBAStaxList((int?)1).Single().ServiceTax);
            Assert.Equal(18m, pay.GetBAStax("2024-05-01").Single().ServiceTax);
        }

        [Fact]
        public void AdvancePaymentIsListedAgainstItsThc()
        {
            // The answer is a voucher number, VR and six digits, followed by ~DONE.
            Assert.Matches(@"^VR\d{6}~DONE$", Pay(Thc("THC01", "<Amount>4000</Amount>"), "ADV"));
            var thc = Balance("THC01");
            Assert.Equal(4000m, thc.AdvancePaid);
            // Advance 4000 and balance 6000 together give the THC total of 10000.
            Assert.Equal(6000m, thc.BalanceAmt);
        }

        [Fact]
        public void BalancePaymentsGoToTheirOwnProcedure()
        {
            // A plain 1000 balance payment is made first; the KM entry then pays 100 km at 20 per
            // km, i.e. 2000.
            Pay(Thc("THC02", "<Amount>1000</Amount>"), "BAL");
            Assert.Matches(@"^VR\d{6}~DONE$", Pay(Thc("THC02", "<KM>100</KM><RatePerKM>20</RatePerKM>"), "BAL_KM"));
            var thc = Balance("THC02");
            // Neither BAL nor BAL_KM counts as advance, so the advance stays 0 while the balance
            // paid sums 1000 + 2000 = 3000.
            Assert.Equal(0m, thc.AdvancePaid);
            Assert.Equal(3000m, thc.BalancePaid);
        }

        [Fact]
        public void ThcBillEntryAnswersWithItsVoucher()
        {
            // THC03 is paid in full before its bill: the bill generates no voucher and the answer carries the bill number
            Pay(Thc("THC03", "<Amount>10000</Amount>"), "BAL");
            // With the whole 10000 paid, nothing is pending and the THC drops off the balance
            // list.
            Assert.Null(Balance("THC03"));
            // True means no bill entry exists yet for that number; a number that matches no THC
            // also answers true.
            Assert.True(pay.IsValidDocument("THC03"));
            Assert.True(pay.IsValidDocument("O'THC03"));
            // An empty GST payload makes the answer end in ~BE~NA after the VB bill number.
            Assert.Matches(@"^VB\d{6}~DONE~BE~NA$", Pay(Thc("THC03", "<Amount>10000</Amount>"), "BE", "<ArrayOfDocumentElement />"));
            Assert.False(pay.IsValidDocument("THC03"));

            // With 1800 of GST rows the bill entry posts a journal voucher, and the answer carries
            // that JV number both first and last, where THC03 had NA.
            Match voucher = Regex.Match(Pay(Thc("THC04", "<Amount>10000</Amount>"), "BE", Rows("<Amount>1800</Amount>")), @"^(JV\d{6})~DONE~BE~(JV\d{6})$");
            Assert.True(voucher.Success);
            Assert.Equal(voucher.Groups[1].Value, voucher.Groups[2].Value);

            // A KM bill entry answers with just the bill number and ~DONE; its amount is 100 × 20
            // = 2000.
            Assert.Matches(@"^VB\d{6}~DONE$", Pay(Thc("THC05", "<KM>100</KM><RatePerKM>20</RatePerKM>"), "BE_KM"));
            Assert.False(pay.IsValidDocument("THC05"));
            // Bill entries are dated on the day the test runs, so the finalize list is read for
            // today only.
            var billed = pay.FinalizeBillList(new FinalizeBillQuery { FromDate = DateTime.Today, ToDate = DateTime.Today, VendorCode = "VMK01", Location = "DEL" }, "2024");
            Assert.Equal(2000m, billed.Single(b => b.DocNo == "THC05").Amount);
            // THC01, paid but never billed, is still offered for connectivity billing, while the
            // billed THC05 is not.
            var connectivity = pay.GetVendorWiseTHCforConnectivityBillEntry(new FuelBillEntyQuery { FromDate = new DateTime(2024, 5, 1), ToDate = new DateTime(2024, 5, 31), VendorCode = "VMK01" }, "DEL");
            Assert.Contains(connectivity, t => t.THCNo == "THC01");
            Assert.DoesNotContain(connectivity, t => t.THCNo == "THC05");
        }

        [Fact]
        public void FuelSlipBillEntryTakesTheSlipOffTheList()
        {
            var query = new FuelBillEntyQuery { FromDate = new DateTime(2024, 5, 1), ToDate = new DateTime(2024, 5, 31), VendorCode = "VFU01" };
            // Fuel slip FS0001 of vendor VFU01 is open for billing with 5000.
            Assert.Equal(5000m, pay.GetFuelSlipTripSheet(query).Single(s => s.SlipNo == "FS0001").Amount);
            DataRow bill = pay.Insert_BillEntry("<DocumentElement><VendorCode>VFU01</VendorCode><VendorBillNo>" + Service.Key("F") + "</VendorBillNo></DocumentElement>",
                Rows("<DocNo>FS0001</DocNo><DocType>FUEL</DocType><AccCode>FUEL01</AccCode><Amount>5000</Amount>"), "<ArrayOfDocumentElement />", "FUEL", "DEL", "2024", "2024", "admin").Rows[0];
            Assert.Equal("Done", bill["TranXaction"]);
            // Billing the slip in full removes it from the open slips.
            Assert.DoesNotContain(pay.GetFuelSlipTripSheet(query), s => s.SlipNo == "FS0001");
        }

        [Fact]
        public void BillIsSettledByPaymentAndDebitNote()
        {
            // The expense bill's generated number is read from the first returned row and used as
            // the filter below.
            string billNo = (string)pay.Insert_BillEntry("<DocumentElement><VendorCode>VSU01</VendorCode><VendorBillNo>" + Service.Key("S") + "</VendorBillNo></DocumentElement>",
                Rows("<DocType>EXP</DocType><AccCode>EXP001</AccCode><Amount>1000</Amount><Narration>Stationery for Delhi's office</Narration>"), "<ArrayOfDocumentElement />", "EXPENSE", "DEL", "2024", "2024", "admin").Rows[0]["BillNo"];
            var bills = new BillEntryPaymentFilter { BillNo = billNo };
            var notes = new BillEntryPaymentFilter { VendorCode = "VSU01" };
            Assert.Equal(1000m, pay.BillEntryList(bills, "", "", "").Single().PendingAmt);
            // Debit note DN0001 of the same vendor has 200 left to adjust.
            Assert.Equal(200m, pay.DebitNoteEntryList(notes).Single(n => n.DNNo == "DN0001").PendingAmt);
            string cheque = Service.Key("C");
            // A cheque of 800 plus the 200 debit note adjusted against the bill clears the full
            // 1000.
            DataRow paid = pay.Insert_BillEntry_Payment_Data("<DocumentElement><VoucherDate>2024-05-20</VoucherDate><PaymentMode>Cheque</PaymentMode><ChqNo>" + cheque + "</ChqNo><ChqDate>2024-05-20</ChqDate><Narration>Paid for Delhi's office</Narration></DocumentElement>",
                Rows("<BillNo>" + billNo + "</BillNo><PayAmt>800</PayAmt>"), "", "DEL", "admin", "2024", Rows("<DNNo>DN0001</DNNo><BillNo>" + billNo + "</BillNo><Amount>200</Amount>")).Rows[0];
            Assert.Equal("Done", paid["TranXaction"]);
            // A fully settled bill leaves the pending list, and the note is used up.
            Assert.Empty(pay.BillEntryList(bills, "", "", ""));
            Assert.DoesNotContain(pay.DebitNoteEntryList(notes), n => n.DNNo == "DN0001");
            // The cheque number now counts as used once.
            Assert.Equal("1", pay.Duplicate_ChqNO(cheque, "2024-05-20"));
            var payment = pay.Get_VendorBillPaymentListView(billNo, "", "", "", "", "", "", "", "").Single();
            // The payment view keeps the cheque part and the debit note part apart, under the
            // voucher returned by the save.
            Assert.Equal(new[] { 800m, 200m }, new[] { payment.PayAmt, payment.DNAdjAmt });
            Assert.Equal((string)paid["VoucherNo"], payment.VoucherNo);
        }

        [Fact]
        public void ExceptionPaymentSettlesTheBill()
        {
            string billNo = (string)pay.Insert_BillEntry("<DocumentElement><VendorCode>VSU01</VendorCode><VendorBillNo>" + Service.Key("S") + "</VendorBillNo></DocumentElement>",
                Rows("<DocType>EXP</DocType><AccCode>EXP001</AccCode><Amount>700</Amount>"), "<ArrayOfDocumentElement />", "EXPENSE", "DEL", "2024", "2024", "admin").Rows[0]["BillNo"];
            var bills = new BillEntryPaymentFilter { BillNo = billNo };
            // The exception-payment list shows the new 700 bill as pending.
            Assert.Equal(700m, pay.BillEntryListEXE(bills, "", "", "").Single().PendingAmt);
            // A cash payment of the full 700 from BOM, with no debit notes, settles the bill.
            Assert.Equal("Done", pay.Insert_BillEntry_Payment_Data_Exe("<DocumentElement><PaymentMode>Cash</PaymentMode><Narration>Driver's cash</Narration></DocumentElement>", Rows("<BillNo>" + billNo + "</BillNo><PayAmt>700</PayAmt>"), "", "BOM", "admin", "2024", "").Rows[0]["TranXaction"]);
            Assert.Empty(pay.BillEntryListEXE(bills, "", "", ""));
        }

        [Fact]
        public void VendorContractLedgersAndTaxesAreLookedUp()
        {
            // Contracts are created through the master service before the payment service reads
            // them.
            var master = Service.Soap<IMasterService>("MasterService");
            string contract = Service.Key("VC");
            Assert.Equal("Done", master.AddEditVendorContract("<DocumentElement><CONTRACTCD>" + contract + "</CONTRACTCD><VendorCode>VMK01</VendorCode><ContractType>FTL</ContractType></DocumentElement>", "A").Rows[0]["TranXaction"]);
            // Adds a 32FT rate row on route R001 to the new contract; its result is not checked
            // here but the vehicle lookup below depends on it.
            master.AddEditVendorContractBased(Rows("<CONTRACTCD>" + contract + "</CONTRACTCD><RouteCode>R001</RouteCode><FTL_Type>32FT</FTL_Type><Chg_Rate>25000</Chg_Rate>"), "A", "RB", "", "VMK01");
            Assert.Equal("32FT", pay.GetFTLVehiclefromContract("VMK01", contract, "").Single().CodeId);
            Assert.Equal("RAJ ROADWAYS", pay.GetVendorContract("VMK01").VendorName);
            // Codes with an apostrophe give null or empty results, not errors.
            Assert.Null(pay.GetVendorContract("O'NEIL"));
            var vendor = pay.GetVendorTypeLedger("VSU01").Single();
            Assert.Empty(pay.GetVendorTypeLedger("O'NEIL"));
            Assert.Contains("DOCKET CHARGE", pay.ListCharge("DKT").Select(c => c.chargename));
            Assert.Empty(pay.ListCharge("O'DKT"));
            Assert.Equal(new[] { "CRS0001", "AAACO1234F" }, new[] { vendor.Acccode, vendor.Pan_no });
            Assert.Equal("07AAACO1234F1Z5", pay.GetVendorServiceNoAndPanNo("VSU01").Rows[0]["servtaxno"]);
            // The ledger codes are sorted before comparing so the check does not depend on the
            // order the service returns.
            Assert.Equal(new[] { "TDS0001", "TDS0002" }, pay.GetTDSLedger().Select(l => l.CodeId).OrderBy(c => c));
            Assert.Equal("TDS PAYABLE 194I", pay.LedgerListFromCategory("TDS PAYABLE", "DEL", "", "").Last().CodeDesc);
            Assert.Equal("TDS0001", pay.GetLedgerBySerach("194C").Single().Acccode);
            // One row names a known TDS ledger and one an unknown account; each row is marked Y or
            // N and valid rows get the ledger's description.
            var sheet = pay.InsertSundryFTLExcel(Rows("<Acccode>TDS0001</Acccode><Amount>150</Amount>", "<Acccode>NOSUCH</Acccode><Amount>20</Amount>"));
            Assert.Equal(new[] { "Y", "N" }, sheet.Select(r => r.IsValid));
            Assert.Equal("TDS PAYABLE 194C", sheet[0].Accdesc);
            // An 18 percent CGST lookup comes back as two 9 percent charges, CGST and SGST.
            Assert.Equal(new[] { "CGST9", "SGST9" }, pay.GetGSTDynamicCharges("BE", "CGST", 18).Select(c => c.ChargeCode + c.ChargeRate.ToString("0")));
            Assert.Equal(100000m, Convert.ToDecimal(pay.GetPOAprovalLimit("admin").Rows[0]["POLimit"]));
        }

        [Fact]
        public void DebitVoucherHaltReadsTheCashOfTheFinancialYear()
        {
            // BOM cash: 5000 in 24_25 (from 01 Apr 24), 1000 in 23_24 (from 01 Apr 23)
            Assert.Equal("N", pay.DR_VR_Trn_Halt(4000, "2024-06-30", "2024", "BOM"));
            // In 2023 BOM holds only 1000 of cash, so paying out 4000 halts (Y), while 4000
            // against the 5000 of 2024 does not.
            Assert.Equal("Y", pay.DR_VR_Trn_Halt(4000, "2023-06-30", "2023", "BOM"));
            // Paying exactly the 1000 on hand does not halt.
            Assert.Equal("N", pay.DR_VR_Trn_Halt(1000, "2023-06-30", "2023", "BOM"));
        }

        [Fact]
        public void OctroiAgentBillFillsTheDocketsOctroi()
        {
            // Answers are pipe-separated fields ending in a pipe; before the octroi bill the
            // docket reports false, its date and N.
            Assert.Equal("false|02/05/2024|N|", pay.checkDocketNo("DKTOC1", "2024-2025", "2024"));
            DataTable bill = pay.InsertOctroiBillPayment("DEL", "<DocumentElement><AgentCode>VOC01</AgentCode><BillDate>2024-05-12</BillDate><Remarks>Agent's octroi bill</Remarks></DocumentElement>",
                Rows("<DockNo>DKTOC1</DockNo><OctAmt>500</OctAmt><ReceiptNo>R1</ReceiptNo><ReceiptDate>2024-05-05</ReceiptDate><DeclaredValue>20000</DeclaredValue>"), "2024", "N");
            Assert.Equal("Done", bill.Rows[0]["TranXaction"]);
            // After the bill the docket reports true, the octroi amount 500.00, receipt R1 and its
            // date, and Y.
            Assert.Equal("true|500.00|R1|05/05/2024|02/05/2024|Y|", pay.checkDocketNo("DKTOC1", "2024-2025", "2024"));
        }

        [Fact]
        public void AgentBillEnteredDocketByDocketIsTotalled()
        {
            string bill = (string)pay.Insert_Agent_BillEntry("admin", "DEL", "<DocumentElement><AgentCode>VOC01</AgentCode><BillDate>2024-05-12</BillDate><Remarks>Agent's bill</Remarks></DocumentElement>").Rows[0]["BillNo"];
            string docket = Service.Key("D");
            // The first detail entry puts 350 on the bill for a new docket, and the docket then
            // points to the bill.
            pay.Insert_lannedor_oct_det_3(bill, docket, 350, "R7/D'LHI", "2024-05-06", 9000, "VOC01", "2024-05-12");
            Assert.Equal(bill, pay.Insert_lannedor_oct_det_2(docket).Rows[0]["ocbillno"]);
            Assert.Equal(350m, Convert.ToDecimal(pay.Insert_lannedor_oct_det_6(bill, "2024").Rows[0]["BillAmt"]));
            // The second entry of 400 for the same docket leaves the bill total at 400, not 350 +
            // 400 = 750, so it takes the place of the first.
            pay.Insert_lannedor_oct_det_4(bill, docket, 400, "R8/D'LHI", "2024-05-07", "VOC01", "2024-05-12");
            pay.Insert_lannedor_oct_det_5(docket);
            Assert.Equal(bill, pay.Insert_lannedor_oct_det_1(bill).Rows[0]["ocbillno"]);
            Assert.Equal(400m, Convert.ToDecimal(pay.Insert_lannedor_oct_det_6(bill, "2024").Rows[0]["BillAmt"]));
        }

        [Fact]
        public void CheckDocketNoRejectsBadDockets()
        {
            // Unknown and cancelled dockets each give a reason after InValidDocket.
            Assert.Equal("InValidDocket|Docket not found|", pay.checkDocketNo("NOSUCH", "2024-2025", "2024"));
            Assert.Equal("InValidDocket|Docket is cancelled|", pay.checkDocketNo("DKTOC3", "2024-2025", "2024"));
            // A docket outside the given financial year is refused with InValidFinYear alone.
            Assert.Equal("InValidFinYear|", pay.checkDocketNo("DKTOC2", "2024-2025", "2024"));
        }

        [Fact]
        public void ApprovedPoLeavesTheApprovalListAndIsSeenFromHeadOffice()
        {
            Assert.Single(pay.GetPOData("", "", "", "", "PO0001", "", "DEL"));
            // The approver's name holds an apostrophe and must come back unchanged from the view.
            Assert.Equal("Done", pay.ApprovePO("PO0001", "O'Brien", "2024-05-08", "PO").Rows[0]["TranXaction"]);
            Assert.Empty(pay.GetPOData("", "", "", "", "PO0001", "", "DEL"));
            // The approved PO is visible when viewed from HQTR but not from BOM.
            Assert.Equal("O'Brien", pay.Get_POViewList("1", "", "", "", "PO0001", "HQTR").Single().ApprovedBy);
            Assert.Empty(pay.Get_POViewList("1", "", "", "", "PO0001", "BOM"));
        }

        [Fact]
        public void GrnReceivesWhatThePoOrderedAndIsBilled()
        {
            var po = new FuelBillEntyQuery { FromDate = new DateTime(2024, 5, 1), ToDate = new DateTime(2024, 5, 31), VendorCode = "VSU01", PoNo = "PO0002" };
            Assert.Equal(500m, pay.GetPOForBillEntry(po).Single().Amount);
            Assert.Equal("MPO2", pay.GetPODetailFromPocode("PO0002").Single().ManualPOCode);
            // PO0002 has 5 units still to receive at DEL for C001.
            Assert.Equal(5m, pay.GETPOForGRNGENERATION("", "", "PO0002", "", "", "", "Y", "DEL", "C001").Single().PendingQty);
            // Receiving all 5 units, with serial number 4711, leaves no pending quantity, so the
            // PO drops from the GRN list.
            DataRow grn = pay.InsertGRN("<DocumentElement><POCode>PO0002</POCode><GRNDate>2024-05-15</GRNDate><VendorCode>VSU01</VendorCode><Remarks>Delhi's store</Remarks><ManualGRNNo>MG-7</ManualGRNNo></DocumentElement>",
                Rows("<assetcd>SKU00001</assetcd><Qty>5</Qty><narration>5 boxes, vendor's packing</narration>"), Rows("<assetcd>SKU00001</assetcd><SerialNo>4711</SerialNo>"), "DEL", "2024", "PO").Rows[0];
            Assert.Equal("Done", grn["TranXaction"]);
            Assert.Empty(pay.GETPOForGRNGENERATION("", "", "PO0002", "", "", "", "Y", "DEL", "C001"));
            Assert.Equal(1, Convert.ToInt32(pay.CheckExistanceBox("SKU00001", "C001", 4711).Rows[0]["Cnt"]));
            // The new GRN is found again by its manual number MG-7.
            Assert.Equal(grn["GRNNo"], pay.Get_GRNViewList("2", "", "", "", "", "MG-7").Single().GRNNo);
            Assert.Equal(500m, pay.GetPOGRNForBillEntry("PO0002").Single().Amount);
            Assert.Equal(500m, pay.GetGRNForBillEntry(po, "DEL", "C001").Single().Amount);
            pay.Insert_BillEntry("<DocumentElement><VendorCode>VSU01</VendorCode><VendorBillNo>" + Service.Key("G") + "</VendorBillNo></DocumentElement>",
                Rows("<DocNo>" + grn["GRNNo"] + "</DocNo><DocType>GRN</DocType><AccCode>EXP001</AccCode><Amount>500</Amount>"), "<ArrayOfDocumentElement />", "GRN", "DEL", "2024", "2024", "admin");
            // Billing the GRN's 500 leaves nothing on the PO open for bill entry.
            Assert.Empty(pay.GetPOGRNForBillEntryDetails("PO0002"));
            Assert.Equal("PO0002", pay.Get_GRNBillEntryList("2024-05-15", "2024-05-15", (string)grn["GRNNo"]).Single().POCode);
        }

        [Fact]
        public void SkuIsSavedAndRead()
        {
            string id = Service.Key("SKU");
            // The caller supplies the SKU id, and the description with an apostrophe is stored as
            // given.
            Assert.Equal("Done", pay.InsertSKUMASTERADD("<DocumentElement><MatCat_Id>STAT</MatCat_Id><SKU_Desc>Driver's seat cover</SKU_Desc><SKU_Type>CONSUMABLE</SKU_Type><UOM_ID>NOS</UOM_ID></DocumentElement>", "admin", id).Rows[0]["TranXaction"]);
            DataRow sku = pay.GetSKUItemDetails(id).Rows[0];
            Assert.Equal("Driver's seat cover", sku["SKU_Desc"]);
            Assert.Equal("NOS", sku["UOM_ID"]);
            // The update names the SKU inside the XML rather than as a separate argument.
            Assert.Equal("Done", pay.UpdateSKUMASTERADD("<DocumentElement><SKU_ID>" + id + "</SKU_ID><SKU_Desc>Cleaner's kit</SKU_Desc><UOM_ID>NOS</UOM_ID></DocumentElement>", "admin").Rows[0]["TranXaction"]);
            Assert.Equal("Cleaner's kit", pay.GetSKUItemDetails(id).Rows[0]["SKU_Desc"]);
        }

        [Fact]
        public void ApprovedMoneyReceiptLeavesTheApprovalList()
        {
            // Money receipt MR0001 waits for approval with 1500.
            Assert.Equal(1500m, Convert.ToDecimal(pay.GetMRApprovalDT("", "", "MR0001", "2024", "DEL", "").Rows.Cast<DataRow>().Single()["MRSAMT"]));
            Assert.Equal("Done", pay.MRApproval(Rows("<MRSNO>MR0001</MRSNO>"), "DEL", "approver", "2024").Rows[0]["TranXaction"]);
            // Once approved the receipt is no longer listed for approval.
            Assert.Empty(pay.GetMRApprovalDT("", "", "MR0001", "2024", "DEL", "").Rows);
        }

        [Fact]
        public void UnsubmittedBillLeavesTheSubmittedList()
        {
            // BL0001 starts out listed as submitted; unsubmitting it removes it from that list.
            Assert.Equal("Bill Submitted", pay.Get_BillUnSubmissionList("BL0001", "", "", "", "", "DEL", "").Single().BillStatus);
            pay.BillUnSubmissionSubmit("BL0001", "O'Brien", "2024-05-20");
            Assert.Empty(pay.Get_BillUnSubmissionList("BL0001", "", "", "", "", "DEL", ""));
        }
    }
}
