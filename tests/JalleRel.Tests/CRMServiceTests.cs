/*
 * Runs the CRM service end to end through an ICRMService instance. Each test saves records by
 * passing hand-built XML strings, then reads them back through list, lookup and mail methods and
 * asserts on the DataSets, DataTables and typed rows that come back. The tests depend on reference
 * data already in the backing store: location codes DEL, BOM and HQTR, company and manager code 1,
 * charge codes, and the admin user. Many values contain apostrophes, which checks that quoted text
 * survives saving and filtering. NewQuotation is the shared setup step, and its returned row
 * supplies the QuotationNo and Id that later calls need.
 */
using System;
using System.Data;
using System.Linq;
using TorbeTra.ViewModels;
using Xunit;

namespace JalleRel.Tests
{
    /// <summary>
    /// xUnit creates a new instance of this class for every [Fact], so the field below is set up
    /// again for each test and the tests need no fixed order.
    /// </summary>
    public class CRMServiceTests
    {
        /// <summary>
        /// Every test calls through this one ICRMService obtained from Service.Soap under the name
        /// CRMService, and nothing here replaces or fakes it.
        /// </summary>
        private readonly ICRMService crm = Service.Soap<ICRMService>("CRMService");

        /// <summary>
        /// Saves one quotation with a single FTL line from DEL to BOM and returns the first row of
        /// the first result table. The calling test fails unless TranXaction reads Done. A
        /// different topic per caller keeps the records apart, and discount fills
        /// DiscountPercentage; only the discount-layer test sets it, to 4.
        /// </summary>
        private DataRow NewQuotation(string topic, int discount = 0)
        {
            // QuotationNo is left empty, so the number is read from the returned row after the
            // save. Topic and discount are joined in without escaping, so the topic must stay
            // valid XML text. An apostrophe works, but an ampersand or angle bracket would break
            // the document. TotalAmount is a fixed literal and does not change with discount.
            string header = "<DocumentElement><QuotationNo /><EnquiryNo>ENQ000001</EnquiryNo><EffectiveFromDate>2024-04-01T00:00:00</EffectiveFromDate><EffectiveToDate>2025-03-31T00:00:00</EffectiveToDate><ManagerCode>1</ManagerCode><CompanyCode>1</CompanyCode><ContactCode>1</ContactCode><Topic>" + topic + "</Topic><DispatchLocation>DEL</DispatchLocation><DestinationLocation>BOM</DestinationLocation><DetailTotal>50000</DetailTotal><DiscountPercentage>" + discount + "</DiscountPercentage><TotalAmount>59000</TotalAmount></DocumentElement>";
            // One line with quantity 2 at 25000 per unit gives a TotalPrice of 50000, which
            // matches DetailTotal. Only SCHG02 is non-zero (150), so the charge lookups later
            // expect exactly one charge row at rate 150.
            string details = "<ArrayOfOblelin_Quotation_Details><Oblelin_Quotation_Details><DispatchLocation>DEL</DispatchLocation><DestinationLocation>BOM</DestinationLocation><LoadType>FTL</LoadType><WeightVolumeMetrics>1200</WeightVolumeMetrics><Quantity>2</Quantity><PricePerUnit>25000</PricePerUnit><TotalPrice>50000</TotalPrice><SCHG01>0</SCHG01><SCHG02>150</SCHG02></Oblelin_Quotation_Details></ArrayOfOblelin_Quotation_Details>";
            // The quotation is saved under branch DEL, so DEL-filtered quotation lists include it
            // and BOM-filtered lists do not.
            DataRow row = crm.AddEditQuotation(header, details, "DEL", "2024-2025", "admin", "C001").Tables[0].Rows[0];
            // TranXaction equal to Done is the success marker. Any other value stops the test
            // before a partly saved quotation is used.
            Assert.Equal("Done", row["TranXaction"]);
            return row;
        }

        /// <summary>
        /// Saves a relationship manager and checks that the list, the name-prefix search and the
        /// mail lookup all return it. Codes come back resolved to names: location DEL as DELHI and
        /// owner company C001 as DEMO LOGISTICS.
        /// </summary>
        [Fact]
        public void RelationshipManagerIsSavedAndListed()
        {
            string name = Service.Key("RM ");
            // The save returns only a bool. The record is found afterwards by name, and Single()
            // requires the generated name to match exactly one manager.
            Assert.True(crm.AddEditRelManager("<DocumentElement><ManagerCode>0</ManagerCode><ManagerName>" + name + "</ManagerName><Designation>Sales Manager</Designation><OwnerCompany>C001</OwnerCompany><Location>DEL</Location><EmailId>ravi@example.com</EmailId><activeflag>true</activeflag></DocumentElement>", "admin"));
            var rm = crm.RelationshipManagerList().Single(r => r.ManagerName == name);
            Assert.Equal("DELHI", rm.LocationName);
            Assert.Equal("DEMO LOGISTICS", rm.OwnerCompanyName);
            // A six-character prefix of the name can match other managers too, so Single on the
            // full name picks this one.
            Assert.Equal("DELHI", crm.GetRelationshipManager(name.Substring(0, 6)).Single(r => r.ManagerName == name).LocationName);
            Assert.Equal("ravi@example.com", crm.GetRMMailFromName(name).Rows[0]["EmailId"]);
            string irish = Service.Key("O'Brien ");
            // A second manager, whose name contains an apostrophe, is saved with only a few
            // fields. The next line searches with a nine-character prefix that includes the quote.
            Assert.True(crm.AddEditRelManager("<DocumentElement><ManagerCode>0</ManagerCode><ManagerName>" + irish + "</ManagerName><activeflag>true</activeflag></DocumentElement>", "admin"));
            Assert.Equal(irish, crm.GetRelationshipManager(irish.Substring(0, 9)).Single(r => r.ManagerName == irish).ManagerName);
        }

        /// <summary>
        /// Saves a company with PAN, contact and GST sections and reads it back table by table. It
        /// then edits the KYC data and checks the KYC mail, the GST lookups and the name searches.
        /// For a given code, GetQuotationCompanyList returns the header in table 0, PAN in table 1,
        /// contacts in table 2 and GST rows in table 3.
        /// </summary>
        [Fact]
        public void CompanyIsSavedWithItsGstDetails()
        {
            string name = Service.Key("CO ");
            // The arguments are five XML strings (header, PAN, contact list, GST list and an empty
            // list), then branch HQTR, the year string, the user and company C001. The street
            // value carries an apostrophe.
            Assert.True(crm.InsertUpdateCompany("<DocumentElement><CompanyCode>0</CompanyCode><CompanyName>" + name + "</CompanyName><MangerCode>1</MangerCode><AddressStreet1>St. Mary's Road</AddressStreet1><CityName>Delhi</CityName><Pincode>110001</Pincode><EmailId>accounts@acme.example</EmailId><activeflag>true</activeflag></DocumentElement>",
                "<DocumentElement><CompanyCode>0</CompanyCode><PANNo>AAACA1234A</PANNo></DocumentElement>",
                "<ArrayOfDocumentElement><DocumentElement><PersonName>Asha</PersonName><MobileNo>9822222222</MobileNo></DocumentElement></ArrayOfDocumentElement>",
                "<ArrayOfDocumentElement><DocumentElement><GSTNo>07AAACA1234A1Z5</GSTNo><StateCD>DL</StateCD></DocumentElement></ArrayOfDocumentElement>",
                "<ArrayOfDocumentElement />", "HQTR", "2024-2025", "admin", "C001"));
            // Passing 0 lists every company in table 0. The new one is picked out by name to learn
            // the code the service assigned.
            var company = crm.GetQuotationCompanyList(0).Tables[0].Rows.Cast<DataRow>().Single(r => (string)r["CompanyName"] == name);
            DataSet ds = crm.GetQuotationCompanyList(Convert.ToInt64(company["CompanyCode"]));
            Assert.Equal("AAACA1234A", ds.Tables[1].Rows[0]["PANNo"]);
            Assert.Equal("Asha", ds.Tables[2].Rows[0]["PersonName"]);
            Assert.Equal("07AAACA1234A1Z5", ds.Tables[3].Rows[0]["GSTNo"]);
            long code = Convert.ToInt64(company["CompanyCode"]);
            // The history holds exactly one entry, the DL row saved above.
            Assert.Equal("DL", crm.ListGSTHistory(code).Single().StateCD);
            // One call replaces the pincode, the PAN with a quoted name, and the GST list. The
            // returned row's IsKYC flag is expected to be true.
            DataTable kyc = crm.EditCompanyKYCDetail(code, "<DocumentElement><Pincode>110002</Pincode></DocumentElement>", "<DocumentElement><PANNo>AAACB9999B</PANNo><NameinPAN>D'Souza Traders</NameinPAN></DocumentElement>",
                "<ArrayOfDocumentElement><DocumentElement><GSTNo>27AAACB9999B1Z1</GSTNo><StateCD>MH</StateCD></DocumentElement></ArrayOfDocumentElement>");
            Assert.Equal(true, kyc.Rows[0]["IsKYC"]);
            // Single() proves that only the new MH number is listed after the edit, so the earlier
            // DL row is no longer returned here.
            Assert.Equal("27AAACB9999B1Z1", crm.GetStateWiseGSTDetailsCustKYC("C", code.ToString()).Rows.Cast<DataRow>().Single()["GSTNo"]);
            ds = crm.GetQuotationCompanyList(code);
            // Table 0 shows the edited pincode and table 1 shows the edited PAN, so the edit
            // reached both sections.
            Assert.Equal(new object[] { "110002", "AAACB9999B" }, new[] { ds.Tables[0].Rows[0]["Pincode"], ds.Tables[1].Rows[0]["PANNo"] });
            // An unknown code (-1) returns an empty table rather than throwing.
            Assert.Empty(crm.EditCompanyKYCDetail(-1, "<DocumentElement />", "<DocumentElement />", "<ArrayOfDocumentElement />").Rows);
            // The KYC link is sent to the EmailId saved with the company. The link text is stored
            // as the mail body under document type KYC, which the next line reads back.
            Assert.Equal("accounts@acme.example", crm.SendCustomerKycLink(code.ToString(), "http://kyc.example/" + code).Rows[0]["ToMailId"]);
            Assert.Equal("http://kyc.example/" + code, crm.GetMailDetailFromQuotation(code.ToString(), "KYC").Rows[0]["MailBody"]);
            string other = Service.Key("CO O'Hara ");
            // AddEditCompany is the shorter save path that takes only a header. Its quoted name
            // then goes through the typed list and a seven-character prefix search that includes
            // the apostrophe.
            Assert.True(crm.AddEditCompany("<DocumentElement><CompanyCode>0</CompanyCode><CompanyName>" + other + "</CompanyName><activeflag>true</activeflag></DocumentElement>", "admin"));
            Assert.Contains(crm.QuotationCompanyList(), c => c.CompanyName == other);
            Assert.Equal(other, crm.GetQuotationCompanyList(other.Substring(0, 7)).Single().CompanyName);
            // DEMO L matches exactly one existing company. A search starting with D' returns no
            // rows instead of failing.
            Assert.StartsWith("DEMO L", crm.GetCompanyList("DEMO L").Single().CompanyName);
            Assert.Empty(crm.GetCompanyList("D'"));
        }

        /// <summary>
        /// Saves a contact with a quoted last name, then saves a second contact under company 2.
        /// The contact search is checked to filter by company code: it finds the second contact
        /// only when 2 is passed.
        /// </summary>
        [Fact]
        public void ContactIsSavedAndListed()
        {
            string name = Service.Key("CT ");
            // The arguments are a header, an empty element, three empty lists, then branch HQTR,
            // the year, the user and the company. CompnyCode is the header's element name as
            // written.
            Assert.True(crm.InsertUpdateContact("<DocumentElement><ContactCode>0</ContactCode><FirstName>" + name + "</FirstName><LastName>D'Silva</LastName><CompnyCode>1</CompnyCode><EmailId>neha@acme.example</EmailId><activeflag>true</activeflag></DocumentElement>",
                "<DocumentElement />", "<ArrayOfDocumentElement />", "<ArrayOfDocumentElement />", "<ArrayOfDocumentElement />", "HQTR", "2024-2025", "admin", "C001"));
            // Passing 0 lists every contact in table 0, and the new one is found by its generated
            // first name.
            var contact = crm.QuotationContactList(0).Tables[0].Rows.Cast<DataRow>().Single(r => (string)r["FirstName"] == name);
            Assert.Equal("D'Silva", contact["LastName"]);
            Assert.Equal("neha@acme.example", crm.GetContactMailFromCode(Convert.ToInt32(contact["ContactCode"])).Rows[0]["EmailId"]);
            string other = Service.Key("CT O'Neil ");
            Assert.True(crm.AddEditContact("<DocumentElement><ContactCode>0</ContactCode><FirstName>" + other + "</FirstName><CompnyCode>2</CompnyCode><activeflag>true</activeflag></DocumentElement>", "admin"));
            Assert.Contains(crm.QuotationAllContactList(), c => c.FirstName == other);
            Assert.Single(crm.GetQuotationContactList(other.Substring(0, 7), "2"));
            // The same prefix with company 1 returns nothing, which shows the second argument
            // narrows the search.
            Assert.Empty(crm.GetQuotationContactList(other.Substring(0, 7), "1"));
        }

        /// <summary>
        /// Saves an enquiry with an empty EnquiryNo and gets back a number starting with ENQ. It
        /// then adds two detail lines under that number and reads the header and the lines back,
        /// both directly and in the form used to build a quotation.
        /// </summary>
        [Fact]
        public void EnquiryGetsANumberAndIsReadBack()
        {
            string topic = Service.Key("EQ ");
            DataRow saved = crm.AddEditEnquiry("<DocumentElement><EnquiryNo /><CompanyCode>1</CompanyCode><Topic>" + topic + "</Topic><DispatchLocation>DEL</DispatchLocation><DestinationLocation>BOM</DestinationLocation><AdditionalRemarks>Customer's own loading</AdditionalRemarks></DocumentElement>", "DEL", "2024-2025", "admin", "C001").Tables[0].Rows[0];
            Assert.StartsWith("ENQ", (string)saved["EnquiryNo"]);
            DataRow read = crm.GetEnquiryDetailsFromEnquiryNo((string)saved["EnquiryNo"]).Tables[0].Rows[0];
            Assert.Equal(topic, read["Topic"]);
            Assert.Equal(new object[] { "BOM", "Customer's own loading" }, new[] { read["DestinationLocation"], read["AdditionalRemarks"] });
            // Local helper that builds one detail line for the saved enquiry with the given
            // destination. Every line has quantity 3 and a quoted remark.
            string line(string to) => "<Oblelin_Quotation_Details><EnquiryNo>" + saved["EnquiryNo"] + "</EnquiryNo><DispatchLocation>DEL</DispatchLocation><DestinationLocation>" + to + "</DestinationLocation><Quantity>3</Quantity><AdditionalRemarks>Driver's helper</AdditionalRemarks></Oblelin_Quotation_Details>";
            // Two lines are sent, to BOM and to HQTR, and the Lines column of the first result row
            // reports 2.
            Assert.Equal(2, Convert.ToInt32(crm.AddEditEnquiryDetails("<ArrayOfOblelin_Quotation_Details>" + line("BOM") + line("HQTR") + "</ArrayOfOblelin_Quotation_Details>", "DEL", "admin").Tables[0].Rows[0]["Lines"]));
            DataSet forQuotation = crm.GetEnquiryDetailsFromEnquiryNoForQuotation((string)saved["EnquiryNo"], "");
            Assert.Equal(topic, forQuotation.Tables[0].Rows[0]["Topic"]);
            // Table 1 holds the detail lines in the order they were sent, BOM then HQTR.
            Assert.Equal(new[] { "BOM", "HQTR" }, forQuotation.Tables[1].Rows.Cast<DataRow>().Select(r => (string)r["DestinationLocation"]));
        }

        /// <summary>
        /// Reads the quotation made by NewQuotation through each lookup: header and lines, charges
        /// at quotation and line level, the mail and docket detail tables, the full data set, and
        /// the branch list.
        /// </summary>
        [Fact]
        public void QuotationIsSavedWithItsLines()
        {
            string quotationNo = (string)NewQuotation("R5 Driver's FTL")["QuotationNo"];
            DataSet ds = crm.GetQuotation(quotationNo, "");
            Assert.Equal("R5 Driver's FTL", ds.Tables[0].Rows[0]["Topic"]);
            Assert.Equal("FTL", ds.Tables[1].Rows[0]["LoadType"]);
            Assert.Equal(50000m, Convert.ToDecimal(ds.Tables[1].Rows[0]["TotalPrice"]));
            var charge = crm.GetQuotationChargesDetails(quotationNo).Single();
            // The only non-zero surcharge, SCHG02, comes back with its master name DOCKET CHARGE
            // and rate 150.
            Assert.Equal(new object[] { "SCHG02", "DOCKET CHARGE", 150m }, new object[] { charge.chargecode, charge.chargename, charge.Rate });
            Assert.Single(crm.GetQuotationDetailChargesDetails(quotationNo, null));
            Assert.Equal(150m, crm.GetQuotationCharges(quotationNo, "admin").Single().Rate);
            // The mail table returns dispatch location DEL resolved to its name, DELHI.
            Assert.Equal("DELHI", crm.Get_QuotationTableDetailsForMail(quotationNo).Rows[0]["DispatchLocation"]);
            Assert.Equal("FTL", crm.Get_QuotationTableDetails(quotationNo).Rows[0]["LoadType"]);
            // Quantity comes back as the decimal 2 in table 1 of the full data set.
            Assert.Equal(2m, crm.GetAllDataFromQuotationNo(quotationNo, "admin").Tables[1].Rows[0]["Quantity"]);
            Assert.Contains(crm.QuotationList("DEL", "admin"), h => h.QuotationNo == quotationNo);
            Assert.Empty(crm.QuotationList("BOM", "admin").Where(h => h.QuotationNo == quotationNo));
        }

        /// <summary>
        /// Approves a fresh quotation and then finds it in the approval list by number. The date
        /// window runs from yesterday to tomorrow so that a record saved today always falls inside
        /// it.
        /// </summary>
        [Fact]
        public void QuotationApprovalIsListed()
        {
            string quotationNo = (string)NewQuotation("R6")["QuotationNo"];
            Assert.Equal("Done", crm.QuotationApprovalRejection(quotationNo, true, false, true, "approver").Rows[0]["TranXaction"]);
            DataTable list = crm.GetQuotationApprovalDT(new QuotationFilter { FromDate = DateTime.Today.AddDays(-1), ToDate = DateTime.Today.AddDays(1), QuotationNo = quotationNo });
            Assert.Equal("approver", list.Rows.Cast<DataRow>().Single()["ApproveCloseBy"]);
            // An unknown quotation number returns an empty table instead of a Done row.
            Assert.Empty(crm.QuotationApprovalRejection("NO-SUCH", true, false, true, "approver").Rows);
        }

        /// <summary>
        /// Walks one quotation through its lifecycle. It starts in the non-updated list, and a
        /// status update moves it to the updated list. After the QuotationApprovalRejection call it
        /// appears in the recalling list. QuotationApprove moves it into the docket list, and
        /// marking it inactive removes it again. The closure then records the outcome.
        /// </summary>
        [Fact]
        public void QuotationStatusApprovalAndClosure()
        {
            string q = (string)NewQuotation("R6 status")["QuotationNo"];
            var filter = new QuotationFilter { FromDate = DateTime.Today.AddDays(-1), ToDate = DateTime.Today.AddDays(1), QuotationNo = q };
            Assert.Single(crm.GetQuotationList(filter));
            Assert.Single(crm.GetNonUpdatedQuotationList(filter));
            Assert.True(crm.QuotationStatusUpdate("<DocumentElement><QuotationNo>" + q + "</QuotationNo><QuotationStatus>Negotiation</QuotationStatus><StatusReason>Customer's budget</StatusReason></DocumentElement>", "admin"));
            // An unknown quotation number makes the status update return false.
            Assert.False(crm.QuotationStatusUpdate("<DocumentElement><QuotationNo>NO-SUCH</QuotationNo><QuotationStatus>Negotiation</QuotationStatus></DocumentElement>", "admin"));
            Assert.Equal("Negotiation", crm.GetUpdatedQuotationList(filter).Single().QuotationStatus);
            Assert.Empty(crm.GetNonUpdatedQuotationList(filter));
            crm.QuotationApprovalRejection(q, false, false, true, "admin");
            Assert.Single(crm.QuotationRecallingList("DEL", "admin", "", "", "", q, "C001"));
            // The same query with a non-matching fifth filter returns nothing. This shows the
            // filter narrows the list and accepts a quoted value.
            Assert.Empty(crm.QuotationRecallingList("DEL", "admin", "", "", "O'Brien's enquiry", q, "C001"));
            // Before QuotationApprove, the quotation is not offered for dockets.
            Assert.Empty(crm.QuotationListForDocket("DEL", "admin", "", "", q, ""));
            Assert.True(crm.QuotationApprove(q, "manager"));
            Assert.Empty(crm.QuotationRecallingList("DEL", "admin", "", "", "", q, "C001"));
            // After approval, it leaves the recalling list and is listed for dockets when the last
            // argument is 1.
            Assert.Single(crm.QuotationListForDocket("DEL", "admin", "", "", q, "1"));
            // Setting the active flag to 0 removes it from the docket list, and a second approve
            // then returns false.
            Assert.True(crm.QuotationActiveUpdate(q, "0", "admin"));
            Assert.Empty(crm.QuotationListForDocket("DEL", "admin", "", "", q, ""));
            Assert.False(crm.QuotationApprove(q, "manager"));
            Assert.True(crm.QuotationClosureSubmit("<DocumentElement><QuotationNo>" + q + "</QuotationNo><QuotationStatus>Won</QuotationStatus><ClosureActualRevenue>48000</ClosureActualRevenue><ClosureDescription>Won on the driver's record</ClosureDescription></DocumentElement>", "admin"));
            DataRow closed = crm.QuotationItemDetailsForApproveReject(q).Tables[0].Rows[0];
            // ApproveCloseBy now holds the closing user admin rather than the earlier approver
            // manager, and the revenue comes back as the decimal 48000.
            Assert.Equal(new object[] { "Won", 48000m, "admin" }, new[] { closed["QuotationStatus"], closed["ClosureActualRevenue"], closed["ApproveCloseBy"] });
        }

        /// <summary>
        /// Queues a mail with one attachment and reads both back in a single joined row. It then
        /// records a customer's rejection reply to a quotation and reads that back together with
        /// the quotation's lines.
        /// </summary>
        [Fact]
        public void QuotationMailIsQueuedWithItsAttachment()
        {
            string documentNo = Service.Key("QM");
            DataTable saved = crm.InsertQuotationAttachment("<Oblelin_MailSms_Notification><DocumentNo>" + documentNo + "</DocumentNo><DocumentType>Quotation</DocumentType><ToMailId>neha@acme.example</ToMailId><Subject>Quotation</Subject><MailBody>Please find attached.</MailBody></Oblelin_MailSms_Notification>",
                "<ArrayOfOblelin_Mail_Notification_Attachments><Oblelin_Mail_Notification_Attachments><FileName>q.pdf</FileName><FilePath>/files/q.pdf</FilePath></Oblelin_Mail_Notification_Attachments></ArrayOfOblelin_Mail_Notification_Attachments>",
                "DEL", "2024-2025", "admin", "C001", 1);
            Assert.Equal("Done", saved.Rows[0]["TranXaction"]);
            DataRow mail = crm.GetMailDetailFromQuotation(documentNo, "Quotation").Rows.Cast<DataRow>().Single();
            Assert.Equal("neha@acme.example", mail["ToMailId"]);
            Assert.Equal("q.pdf", mail["FileName"]);
            // The last argument is a comma-separated list of two file paths. The returned row
            // carries the recipient that was passed in.
            Assert.Equal("neha@acme.example", crm.QuotationItemDetailForMail("Please find the customer's quotation attached.", "Quotation's copy", "admin", "neha@acme.example", "/files/a.pdf,/files/b.pdf").Rows[0]["ToMailId"]);
            DataRow q = NewQuotation("R7");
            // The reply is addressed by the quotation's Id, not its number, and carries a reason,
            // a target price of 45000 and a date.
            Assert.Equal("Done", crm.MailQuotationApproveRejectSubmit(Convert.ToString(q["Id"]), "Rejected", "", "Customer's rate is lower", "45000", "2024-05-10", "").Rows[0]["TranXaction"]);
            DataRow answered = crm.QuotationItemDetailForMailApproveReject(Convert.ToString(q["Id"])).Tables[0].Rows[0];
            // The rejection sets IsRejection to true and stores the target price as the decimal
            // 45000.
            Assert.Equal(new object[] { true, "Customer's rate is lower", 45000m }, new[] { answered["IsRejection"], answered["StatusReason"], answered["TargetPrice"] });
            Assert.Equal("FTL", crm.QuotationItemDetailForMailApproveReject(Convert.ToString(q["Id"])).Tables[1].Rows[0]["LoadType"]);
        }

        /// <summary>
        /// Saves a quick quotation with one charge row and one freight row on the same generated
        /// lane, then finds both by lane. Swapping from and to returns nothing, so the lookup
        /// depends on direction.
        /// </summary>
        [Fact]
        public void QuickQuotationRatesAreFoundByLane()
        {
            string from = Service.Key("F"), to = Service.Key("T");
            string lane = "<From>" + from + "</From><To>" + to + "</To><MatrixType>L</MatrixType><TransportType>ROAD</TransportType>";
            // 1500.50m is a separate amount argument, and the header and detail list are kept
            // minimal.
            DataRow saved = crm.AddEditQuickQuotation("<DocumentElement><QuotationNo /><CompanyCode>1</CompanyCode></DocumentElement>", "<ArrayOfOblelin_Quotation_Details />", "DEL", "2024-2025", "admin", "C001", 1500.50m,
                "<ArrayOfOBLELIN_QuickWuotationRateCharge><OBLELIN_QuickWuotationRateCharge>" + lane + "<chargecode>SCHG01</chargecode><chargename>Driver's Charge</chargename><Rate>100</Rate></OBLELIN_QuickWuotationRateCharge></ArrayOfOBLELIN_QuickWuotationRateCharge>",
                "<ArrayOfOBLELIN_QuickWuotationRateCharge><OBLELIN_QuickWuotationRateCharge>" + lane + "<FreightRate>12.5</FreightRate><RateType>W</RateType></OBLELIN_QuickWuotationRateCharge></ArrayOfOBLELIN_QuickWuotationRateCharge>").Tables[0].Rows[0];
            Assert.StartsWith("QQ", (string)saved["QuotationNo"]);
            var rates = crm.GET_DETAIL_Quotation_Rate(from, to, "L", "ROAD");
            Assert.Equal(2, rates.Count);
            Assert.Contains(rates, r => r.chargecode == "SCHG01" && r.chargename == "Driver's Charge");
            Assert.Empty(crm.GET_DETAIL_Quotation_Rate(to, from, "L", "ROAD"));
            Assert.Equal(2, crm.GetMailDetailFromQuickQuotation((string)saved["QuotationNo"], "QuickQuotation").Rows.Count);
        }

        /// <summary>
        /// Writes freight and charge rates for one lane through five save methods and checks that
        /// later writes replace earlier ones for the same lane, mode and charge. ROAD freight goes
        /// from 10 to 12 and SCHG02 from 100 to 120, so the ROAD lookup returns exactly 12 and 120.
        /// AIR freight 50 and TRAIN freight 8 show up in the pivoted view.
        /// </summary>
        [Fact]
        public void RateCardKeepsOneRatePerLaneModeAndCharge()
        {
            string from = Service.Key("F"), to = Service.Key("T");
            // row builds one rate element for this test's lane with the given transport mode plus
            // extra fields. list wraps the rows in the array element the service expects.
            string row(string mode, string more) => "<OBLELIN_QuickWuotationRateCharge><From>" + from + "</From><To>" + to + "</To><ToName>St. Mary's Depot</ToName><MatrixType>L</MatrixType><TransportType>" + mode + "</TransportType>" + more + "</OBLELIN_QuickWuotationRateCharge>";
            string list(params string[] rows) => "<ArrayOfOBLELIN_QuickWuotationRateCharge>" + string.Concat(rows) + "</ArrayOfOBLELIN_QuickWuotationRateCharge>";
            Assert.True(crm.AddEditRateCharges(list(row("ROAD", "<FreightRate>10</FreightRate>"), row("AIR", "<FreightRate>50</FreightRate>")), list(row("ROAD", "<chargecode>SCHG02</chargecode><Rate>100</Rate>")), "admin"));
            Assert.Equal("Done", crm.AddEditQuotationRateSubmit(list(row("ROAD", "<FreightRate>12</FreightRate>")), "admin").Tables[0].Rows[0]["TranXaction"]);
            Assert.Equal("Done", crm.AddEditQuotationChargesRateMaster(list(row("ROAD", "<chargecode>SCHG02</chargecode><Rate>120</Rate>"))).Rows[0]["TranXaction"]);
            Assert.Equal("Done", crm.AddEditQuotationFreightRateMaster(list(row("TRAIN", "<FreightRate>8</FreightRate>"))).Rows[0]["TranXaction"]);
            Assert.Equal("Done", crm.AddEditQuotationChargeRateSubmit(list(row("AIR", "<chargecode>SCHG03</chargecode><Rate>30</Rate>")), "admin").Tables[0].Rows[0]["TranXaction"]);
            // A charge row without a chargecode produces an empty result table instead of Done.
            Assert.Empty(crm.AddEditQuotationChargeRateSubmit(list(row("AIR", "<Rate>30</Rate>")), "admin").Tables[0].Rows);
            // Freight rows have no chargecode, so the selector reads FreightRate for them and Rate
            // for charge rows. The freight row comes first.
            Assert.Equal(new[] { 12m, 120m }, crm.GET_DETAIL_Quotation_Rate(from, to, "L", "ROAD").Select(r => r.chargecode == null ? r.FreightRate : r.Rate));
            // The pivoted view has one row per lane and one column per transport mode.
            DataRow lane = crm.GET_Pivoted_Quotation_Rate().Tables[0].Rows.Cast<DataRow>().Single(r => (string)r["From"] == from);
            Assert.Equal(new[] { 50m, 12m, 8m }, new[] { "AIR", "ROAD", "TRAIN" }.Select(m => Convert.ToDecimal(lane[m])));
            // Charges are matched by their name text. The unmatched second entry is dropped, which
            // leaves one row whose Rate comes back as the string 100.
            var sheet = crm.GetListQuickQuotation("<ArrayOfOblelin_Quotation_Lists><Oblelin_Quotation_Lists><ADDITIONAL_CHARGES>Docket Charge</ADDITIONAL_CHARGES><Rate>100</Rate></Oblelin_Quotation_Lists><Oblelin_Quotation_Lists><ADDITIONAL_CHARGES>No such charge</ADDITIONAL_CHARGES></Oblelin_Quotation_Lists></ArrayOfOblelin_Quotation_Lists>");
            Assert.Equal("100", sheet.Single().Rate);
        }

        /// <summary>
        /// Saves a rate quotation for a generated enquiry number. It is found in branch DEL's list
        /// but not in BOM's, and its detail set returns the quoted charge line in table 1.
        /// </summary>
        [Fact]
        public void RateQuotationIsListedForItsBranch()
        {
            string enquiry = Service.Key("RQ");
            DataRow saved = crm.AddEditRateQuot("<Oblelin_RateQuot_Header><QuotationNo /><EnquiryNo>" + enquiry + "</EnquiryNo><CompanyCode>1</CompanyCode><DieselRate>90.5</DieselRate></Oblelin_RateQuot_Header>",
                "<ArrayOfOblelin_RateQuot_Details><Oblelin_RateQuot_Details><ChargeName>Driver's Bata</ChargeName><ChargeRate>12</ChargeRate></Oblelin_RateQuot_Details></ArrayOfOblelin_RateQuot_Details>", "DEL", "2024-2025", "admin", "C001").Tables[0].Rows[0];
            var list = crm.RateQuotList("DEL", "admin", "", "", enquiry, (string)saved["QuotationNo"]);
            // The details are fetched by the numeric Id returned with the save.
            Assert.Equal("Driver's Bata", crm.GetQuotDetailsForRateQuot(Convert.ToInt32(saved["Id"])).Tables[1].Rows[0]["ChargeName"]);
            Assert.Equal(enquiry, list.Single().EnquiryNo);
            Assert.Empty(crm.RateQuotList("BOM", "admin", "", "", enquiry, (string)saved["QuotationNo"]));
        }

        /// <summary>
        /// Checks that a quotation saved at DEL can be turned into a docket only from DEL:
        /// validation returns Valid there and a different message at BOM. The location detail
        /// resolves destination BOM to MUMBAI, while the docket detail keeps the raw code.
        /// </summary>
        [Fact]
        public void QuotationToDocketChecksTheLoginLocation()
        {
            string id = Convert.ToString(NewQuotation("R10")["Id"]);
            Assert.Equal("Valid", crm.ValidateLoginLocationForDocketFromQuotation(id, "DEL").Rows[0]["Message"]);
            // The docket detail is fetched by Id to get the quotation number, which is what the
            // location detail call takes.
            Assert.Equal("MUMBAI", crm.GetQuotationLocationDetailForDocket(crm.GetQuotationDetailForDocket(id).Tables[0].Rows[0]["QuotationNo"].ToString()).Tables[1].Rows[0]["DestinationLocationName"]);
            Assert.NotEqual("Valid", crm.ValidateLoginLocationForDocketFromQuotation(id, "BOM").Rows[0]["Message"]);
            Assert.Equal("BOM", crm.GetQuotationDetailForDocket(id).Tables[0].Rows[0]["DestinationLocation"]);
        }

        /// <summary>
        /// Saves a discount layer giving a generated user 5 percent at level 1, then a quotation
        /// with a 4 percent discount, and checks that both are listed. After the
        /// QuotationApprovalRejection call, the user-wise charge list returns rows for that user
        /// and none for an unknown one.
        /// </summary>
        [Fact]
        public void DiscountLayerIsSavedAndListed()
        {
            string user = Service.Key("DL");
            DataTable saved = crm.AddEditQuotationDiscountLayerMaster("<ArrayOfOBLELIN_Master_QuotationDiscountLayer><OBLELIN_Master_QuotationDiscountLayer><Id>0</Id><Level>1</Level><UserId>" + user + "</UserId><DiscPer>5</DiscPer></OBLELIN_Master_QuotationDiscountLayer></ArrayOfOBLELIN_Master_QuotationDiscountLayer>", "<ArrayOfQuickDocketBalancecharges><QuickDocketBalancecharges><chargename>Driver's Charge</chargename></QuickDocketBalancecharges></ArrayOfQuickDocketBalancecharges>", "N", "admin");
            Assert.Equal("Done", saved.Rows[0]["TranXaction"]);
            Assert.Equal(5m, crm.GetQuotationDiscountLayerMasterObject().Single(l => l.UserId == user).DiscPer);
            DataRow q = NewQuotation("R6 discount", 4);
            // Both ends of this window are today's date, unlike the yesterday-to-tomorrow windows
            // above. The quotation saved moments earlier must still match it.
            var filter = new QuotationFilter { FromDate = DateTime.Today, ToDate = DateTime.Today, QuotationNo = (string)q["QuotationNo"] };
            Assert.Equal(4m, crm.GetQuotationDiscountList(filter).Rows.Cast<DataRow>().Single()["DiscountPercentage"]);
            Assert.Equal(4m, crm.GetQuotationDiscountChargesDetails(Convert.ToInt32(q["Id"])).Single().DiscPer);
            crm.QuotationApprovalRejection((string)q["QuotationNo"], false, false, true, "admin");
            Assert.NotEmpty(crm.GetQuotationDiscountChargesDetails_UserWise(user));
            Assert.Empty(crm.GetQuotationDiscountChargesDetails_UserWise("NOBODY"));
            // Passing 0 lists users including admin, whose BrachName is expected to be HEAD
            // OFFICE.
            Assert.Equal("HEAD OFFICE", crm.GetUsersList(0).Single(u => u.UserId == "admin").BrachName);
        }
    }
}
