using System;
using System.Data;
using System.Linq;
using TorbeTra.ViewModels;
using Xunit;

namespace JalleRel.Tests
{
    public class CRMServiceTests
    {
        private readonly ICRMService crm = Service.Soap<ICRMService>("CRMService");

        private DataRow NewQuotation(string topic)
        {
            string header = "<DocumentElement><QuotationNo /><EnquiryNo>ENQ000001</EnquiryNo><EffectiveFromDate>2024-04-01T00:00:00</EffectiveFromDate><EffectiveToDate>2025-03-31T00:00:00</EffectiveToDate><ManagerCode>1</ManagerCode><CompanyCode>1</CompanyCode><ContactCode>1</ContactCode><Topic>" + topic + "</Topic><DispatchLocation>DEL</DispatchLocation><DestinationLocation>BOM</DestinationLocation><DetailTotal>50000</DetailTotal><TotalAmount>59000</TotalAmount></DocumentElement>";
            string details = "<ArrayOfOblelin_Quotation_Details><Oblelin_Quotation_Details><DispatchLocation>DEL</DispatchLocation><DestinationLocation>BOM</DestinationLocation><LoadType>FTL</LoadType><WeightVolumeMetrics>1200</WeightVolumeMetrics><Quantity>2</Quantity><PricePerUnit>25000</PricePerUnit><TotalPrice>50000</TotalPrice></Oblelin_Quotation_Details></ArrayOfOblelin_Quotation_Details>";
            DataRow row = crm.AddEditQuotation(header, details, "DEL", "2024-2025", "admin", "C001").Tables[0].Rows[0];
            Assert.Equal("Done", row["TranXaction"]);
            return row;
        }

        [Fact]
        public void RelationshipManagerIsSavedAndListed()
        {
            string name = Service.Key("RM ");
            Assert.True(crm.AddEditRelManager("<DocumentElement><ManagerCode>0</ManagerCode><ManagerName>" + name + "</ManagerName><Designation>Sales Manager</Designation><OwnerCompany>C001</OwnerCompany><Location>DEL</Location><EmailId>ravi@example.com</EmailId><activeflag>true</activeflag></DocumentElement>", "admin"));
            var rm = crm.RelationshipManagerList().Single(r => r.ManagerName == name);
            Assert.Equal("DELHI", rm.LocationName);
            Assert.Equal("DEMO LOGISTICS", rm.OwnerCompanyName);
        }

        [Fact]
        public void CompanyIsSavedWithItsGstDetails()
        {
            string name = Service.Key("CO ");
            Assert.True(crm.InsertUpdateCompany("<DocumentElement><CompanyCode>0</CompanyCode><CompanyName>" + name + "</CompanyName><MangerCode>1</MangerCode><CityName>Delhi</CityName><Pincode>110001</Pincode><activeflag>true</activeflag></DocumentElement>",
                "<DocumentElement><CompanyCode>0</CompanyCode><PANNo>AAACA1234A</PANNo></DocumentElement>",
                "<ArrayOfDocumentElement><DocumentElement><PersonName>Asha</PersonName><MobileNo>9822222222</MobileNo></DocumentElement></ArrayOfDocumentElement>",
                "<ArrayOfDocumentElement><DocumentElement><GSTNo>07AAACA1234A1Z5</GSTNo><StateCD>DL</StateCD></DocumentElement></ArrayOfDocumentElement>",
                "<ArrayOfDocumentElement />", "HQTR", "2024-2025", "admin", "C001"));
            var company = crm.GetQuotationCompanyList(0).Tables[0].Rows.Cast<DataRow>().Single(r => (string)r["CompanyName"] == name);
            DataSet ds = crm.GetQuotationCompanyList(Convert.ToInt64(company["CompanyCode"]));
            Assert.Equal("AAACA1234A", ds.Tables[1].Rows[0]["PANNo"]);
            Assert.Equal("Asha", ds.Tables[2].Rows[0]["PersonName"]);
            Assert.Equal("07AAACA1234A1Z5", ds.Tables[3].Rows[0]["GSTNo"]);
        }

        [Fact]
        public void ContactIsSavedAndListed()
        {
            string name = Service.Key("CT ");
            Assert.True(crm.InsertUpdateContact("<DocumentElement><ContactCode>0</ContactCode><FirstName>" + name + "</FirstName><LastName>Shah</LastName><CompnyCode>1</CompnyCode><EmailId>neha@acme.example</EmailId><activeflag>true</activeflag></DocumentElement>",
                "<DocumentElement />", "<ArrayOfDocumentElement />", "<ArrayOfDocumentElement />", "<ArrayOfDocumentElement />", "HQTR", "2024-2025", "admin", "C001"));
            var contact = crm.QuotationContactList(0).Tables[0].Rows.Cast<DataRow>().Single(r => (string)r["FirstName"] == name);
            Assert.Equal("Shah", contact["LastName"]);
        }

        [Fact]
        public void EnquiryGetsANumberAndIsReadBack()
        {
            string topic = Service.Key("EQ ");
            DataRow saved = crm.AddEditEnquiry("<DocumentElement><EnquiryNo /><CompanyCode>1</CompanyCode><Topic>" + topic + "</Topic><DispatchLocation>DEL</DispatchLocation><DestinationLocation>BOM</DestinationLocation></DocumentElement>", "DEL", "2024-2025", "admin", "C001").Tables[0].Rows[0];
            Assert.StartsWith("ENQ", (string)saved["EnquiryNo"]);
            DataRow read = crm.GetEnquiryDetailsFromEnquiryNo((string)saved["EnquiryNo"]).Tables[0].Rows[0];
            Assert.Equal(topic, read["Topic"]);
            Assert.Equal("BOM", read["DestinationLocation"]);
        }

        [Fact]
        public void QuotationIsSavedWithItsLines()
        {
            string quotationNo = (string)NewQuotation("R5 FTL")["QuotationNo"];
            DataSet ds = crm.GetQuotation(quotationNo, "");
            Assert.Equal("R5 FTL", ds.Tables[0].Rows[0]["Topic"]);
            Assert.Equal("FTL", ds.Tables[1].Rows[0]["LoadType"]);
            Assert.Equal(50000m, Convert.ToDecimal(ds.Tables[1].Rows[0]["TotalPrice"]));
        }

        [Fact]
        public void QuotationApprovalIsListed()
        {
            string quotationNo = (string)NewQuotation("R6")["QuotationNo"];
            Assert.Equal("Done", crm.QuotationApprovalRejection(quotationNo, true, false, true, "approver").Rows[0]["TranXaction"]);
            DataTable list = crm.GetQuotationApprovalDT(new QuotationFilter { FromDate = DateTime.Today.AddDays(-1), ToDate = DateTime.Today.AddDays(1), QuotationNo = quotationNo });
            Assert.Equal("approver", list.Rows.Cast<DataRow>().Single()["ApproveCloseBy"]);
            Assert.Empty(crm.QuotationApprovalRejection("NO-SUCH", true, false, true, "approver").Rows);
        }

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
        }

        [Fact]
        public void QuickQuotationRatesAreFoundByLane()
        {
            string from = Service.Key("F"), to = Service.Key("T");
            string lane = "<From>" + from + "</From><To>" + to + "</To><MatrixType>L</MatrixType><TransportType>ROAD</TransportType>";
            DataRow saved = crm.AddEditQuickQuotation("<DocumentElement><QuotationNo /><CompanyCode>1</CompanyCode></DocumentElement>", "<ArrayOfOblelin_Quotation_Details />", "DEL", "2024-2025", "admin", "C001", 1500.50m,
                "<ArrayOfOBLELIN_QuickWuotationRateCharge><OBLELIN_QuickWuotationRateCharge>" + lane + "<chargecode>SCHG01</chargecode><chargename>Docket Charge</chargename><Rate>100</Rate></OBLELIN_QuickWuotationRateCharge></ArrayOfOBLELIN_QuickWuotationRateCharge>",
                "<ArrayOfOBLELIN_QuickWuotationRateCharge><OBLELIN_QuickWuotationRateCharge>" + lane + "<FreightRate>12.5</FreightRate><RateType>W</RateType></OBLELIN_QuickWuotationRateCharge></ArrayOfOBLELIN_QuickWuotationRateCharge>").Tables[0].Rows[0];
            Assert.StartsWith("QQ", (string)saved["QuotationNo"]);
            var rates = crm.GET_DETAIL_Quotation_Rate(from, to, "L", "ROAD");
            Assert.Equal(2, rates.Count);
            Assert.Contains(rates, r => r.chargecode == "SCHG01");
            Assert.Empty(crm.GET_DETAIL_Quotation_Rate(to, from, "L", "ROAD"));
        }

        [Fact]
        public void RateQuotationIsListedForItsBranch()
        {
            string enquiry = Service.Key("RQ");
            DataRow saved = crm.AddEditRateQuot("<Oblelin_RateQuot_Header><QuotationNo /><EnquiryNo>" + enquiry + "</EnquiryNo><CompanyCode>1</CompanyCode><DieselRate>90.5</DieselRate></Oblelin_RateQuot_Header>",
                "<ArrayOfOblelin_RateQuot_Details><Oblelin_RateQuot_Details><ChargeName>Freight</ChargeName><ChargeRate>12</ChargeRate></Oblelin_RateQuot_Details></ArrayOfOblelin_RateQuot_Details>", "DEL", "2024-2025", "admin", "C001").Tables[0].Rows[0];
            var list = crm.RateQuotList("DEL", "admin", "", "", enquiry, (string)saved["QuotationNo"]);
            Assert.Equal(enquiry, list.Single().EnquiryNo);
            Assert.Empty(crm.RateQuotList("BOM", "admin", "", "", enquiry, (string)saved["QuotationNo"]));
        }

        [Fact]
        public void QuotationToDocketChecksTheLoginLocation()
        {
            string id = Convert.ToString(NewQuotation("R10")["Id"]);
            Assert.Equal("Valid", crm.ValidateLoginLocationForDocketFromQuotation(id, "DEL").Rows[0]["Message"]);
            Assert.NotEqual("Valid", crm.ValidateLoginLocationForDocketFromQuotation(id, "BOM").Rows[0]["Message"]);
            Assert.Equal("BOM", crm.GetQuotationDetailForDocket(id).Tables[0].Rows[0]["DestinationLocation"]);
        }

        [Fact]
        public void DiscountLayerIsSavedAndListed()
        {
            string user = Service.Key("DL");
            DataTable saved = crm.AddEditQuotationDiscountLayerMaster("<ArrayOfOBLELIN_Master_QuotationDiscountLayer><OBLELIN_Master_QuotationDiscountLayer><Id>0</Id><Level>1</Level><UserId>" + user + "</UserId><DiscPer>5</DiscPer></OBLELIN_Master_QuotationDiscountLayer></ArrayOfOBLELIN_Master_QuotationDiscountLayer>", "<ArrayOfQuickDocketBalancecharges />", "N", "admin");
            Assert.Equal("Done", saved.Rows[0]["TranXaction"]);
            Assert.Equal(5m, crm.GetQuotationDiscountLayerMasterObject().Single(l => l.UserId == user).DiscPer);
        }
    }
}
