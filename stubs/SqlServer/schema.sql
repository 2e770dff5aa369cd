-- SQL Server stand-in for this project: a plain replacement (SQLite in memory behind the TDS protocol), not SQL Server.
-- schema.sql: the tables and seed rows of the in-memory database, in SQLite syntax, run at every start.
-- Column types decide the types SqlClient sees: INT/INTEGER -> int, BIGINT -> long, BIT -> bool,
-- DECIMAL(p,s)/NUMERIC/MONEY -> decimal, FLOAT/REAL -> double, DATETIME/DATE -> DateTime (stored as text
-- 'yyyy-MM-dd HH:mm:ss'), anything else -> string. Append your tables after the ones here.

-- The request log every write uses (GeneralFuncations.SaveRequestServices).
CREATE TABLE OBLELIN_Called_GCServices (ID INTEGER PRIMARY KEY AUTOINCREMENT, String NVARCHAR, ModuleName NVARCHAR, Succes NVARCHAR, ErrorMessage NVARCHAR, EntryDate DATETIME);

-- CRM (CRMService)
CREATE TABLE lannedor_location (
    LocCode NVARCHAR(10) PRIMARY KEY,
    LocName NVARCHAR(100),
    ActiveFlag NVARCHAR(1)
);
INSERT INTO lannedor_location (LocCode, LocName, ActiveFlag) VALUES ('HQTR', 'HEAD OFFICE', 'Y');
INSERT INTO lannedor_location (LocCode, LocName, ActiveFlag) VALUES ('DEL', 'DELHI', 'Y');
INSERT INTO lannedor_location (LocCode, LocName, ActiveFlag) VALUES ('BOM', 'MUMBAI', 'Y');

CREATE TABLE LANNEDOR_COMPANY_MASTER (
    CompanyCode NVARCHAR(10) PRIMARY KEY,
    CompanyName NVARCHAR(100)
);
INSERT INTO LANNEDOR_COMPANY_MASTER (CompanyCode, CompanyName) VALUES ('C001', 'DEMO LOGISTICS');

CREATE TABLE Oblelin_Quotation_Master_RelationshipManager (
    ManagerCode BIGINT PRIMARY KEY,
    ManagerName NVARCHAR(100),
    Designation NVARCHAR(100),
    OwnerCompany NVARCHAR(10),
    Location NVARCHAR(10),
    MobileNumber NVARCHAR(20),
    MobileNumber2 NVARCHAR(20),
    OfficeNumber NVARCHAR(20),
    OfficeNumber2 NVARCHAR(20),
    Address NVARCHAR(500),
    EmailId NVARCHAR(100),
    MailSignature NVARCHAR(2000),
    activeflag BIT,
    EntryBy NVARCHAR(50),
    EntryDate DATETIME,
    UpdateBy NVARCHAR(50),
    UpdateDate DATETIME
);

CREATE TABLE Oblelin_Quotation_Master_Company (
    CompanyCode BIGINT PRIMARY KEY,
    CompanyName NVARCHAR(200),
    MangerCode BIGINT,
    ClientName NVARCHAR(200),
    ClientLegalEntity NVARCHAR(200),
    AddressStreet1 NVARCHAR(200),
    AddressStreet2 NVARCHAR(200),
    CityCode DECIMAL(18,2),
    CityName NVARCHAR(100),
    StateCode NVARCHAR(10),
    StateName NVARCHAR(100),
    CountryCode NVARCHAR(10),
    CountryName NVARCHAR(100),
    Pincode NVARCHAR(10),
    MobileNumber NVARCHAR(20),
    EmailId NVARCHAR(100),
    CompanyEmail NVARCHAR(100),
    CustomerCode NVARCHAR(20),
    IsKYC BIT,
    activeflag BIT,
    EntryBy NVARCHAR(50),
    EntryDate DATETIME,
    UpdateBy NVARCHAR(50),
    UpdateDate DATETIME
);

CREATE TABLE Oblelin_GST_ContactCompliance_Header (
    CompanyCode BIGINT PRIMARY KEY,
    CompanyIDNo NVARCHAR(50),
    PANNo NVARCHAR(20),
    TANNo NVARCHAR(20),
    NatureOfINV NVARCHAR(50),
    ServiceRegion NVARCHAR(50),
    IGSTChargeAmount DECIMAL(18,2),
    CGSTChargeAmount DECIMAL(18,2),
    SGSTChargeAmount DECIMAL(18,2),
    UTGSTChargeAmount DECIMAL(18,2),
    IsIGSTApplicable BIT,
    IsCGSTApplicable BIT,
    IsSGSTApplicable BIT,
    IsUTGSTApplicable BIT,
    NameinPAN NVARCHAR(200),
    IECCode NVARCHAR(50)
);

CREATE TABLE Oblelin_Client_Contact_Details (
    Id BIGINT PRIMARY KEY,
    CompanyCode BIGINT,
    PersonName NVARCHAR(100),
    Designation NVARCHAR(100),
    MobileNo DECIMAL(18,2),
    TelephoneNo DECIMAL(18,2),
    Email NVARCHAR(100),
    IsGSTRelated BIT
);

CREATE TABLE Oblelin_GST_ContactCompliance_State_GST (
    Id BIGINT PRIMARY KEY,
    CompanyCode BIGINT,
    ARNNo NVARCHAR(50),
    GSTNo NVARCHAR(20),
    StateAdd NVARCHAR(500),
    StateCD NVARCHAR(10),
    IsBillDone BIT,
    GSTEffectiveFromDate DATETIME,
    GSTEffectiveToDate DATETIME,
    HistoryBy NVARCHAR(50),
    HistoryDate DATETIME
);

CREATE TABLE Oblelin_GST_ContactCompliance_Code_Service (
    Id BIGINT PRIMARY KEY,
    CompanyCode BIGINT,
    ServiceName NVARCHAR(200),
    HSNSACCD NVARCHAR(20)
);

CREATE TABLE Oblelin_Quotation_Master_Contact (
    ContactCode BIGINT PRIMARY KEY,
    FirstName NVARCHAR(100),
    LastName NVARCHAR(100),
    CompnyCode BIGINT,
    MobileNumber NVARCHAR(20),
    EmailId NVARCHAR(100),
    CompanyEmail NVARCHAR(100),
    CustomerCode NVARCHAR(20),
    activeflag BIT,
    EntryBy NVARCHAR(50),
    EntryDate DATETIME,
    UpdateBy NVARCHAR(50),
    UpdateDate DATETIME
);

CREATE TABLE Oblelin_Quotation_EnquirySummary (
    Id BIGINT PRIMARY KEY,
    EnquiryNo NVARCHAR(30),
    BranchCode NVARCHAR(10),
    FinYear NVARCHAR(10),
    CompanyCode BIGINT,
    ContactCode BIGINT,
    ManagerCode BIGINT,
    Topic NVARCHAR(200),
    DispatchLocation NVARCHAR(100),
    DestinationLocation NVARCHAR(100),
    RouteMode NVARCHAR(20),
    WeightVolumeMetrics DECIMAL(18,2),
    AdditionalRemarks NVARCHAR(1000),
    EntryBy NVARCHAR(50),
    EntryDate DATETIME
);

CREATE TABLE Oblelin_Quotation_Header (
    Id BIGINT PRIMARY KEY,
    QuotationNo NVARCHAR(30),
    EnquiryNo NVARCHAR(30),
    BranchCode NVARCHAR(10),
    FinYear NVARCHAR(10),
    QuotationDate DATETIME,
    EffectiveFromDate DATETIME,
    EffectiveToDate DATETIME,
    ManagerCode BIGINT,
    CompanyCode BIGINT,
    ContactCode BIGINT,
    CustomerCode NVARCHAR(20),
    CustomerName NVARCHAR(200),
    Topic NVARCHAR(200),
    DispatchLocation NVARCHAR(100),
    DestinationLocation NVARCHAR(100),
    RouteMode NVARCHAR(20),
    TransportMode NVARCHAR(20),
    DieselCity NVARCHAR(100),
    DieselRate DECIMAL(18,2),
    DetentionCharge DECIMAL(18,2),
    PaymentDays INT,
    TransitTime INT,
    IsDeliveryAgainstPayment BIT,
    DetailTotal DECIMAL(18,2),
    DiscountPercentage DECIMAL(18,2),
    DiscountAmount DECIMAL(18,2),
    TotalTax DECIMAL(18,2),
    TotalAmount DECIMAL(18,2),
    SubTotal DECIMAL(18,2),
    TermsAndConditions NVARCHAR(4000),
    IsActive BIT,
    IsApproval BIT,
    IsRejection BIT,
    IsSubmited BIT,
    IsRateQuot BIT,
    IsQuickQuotation BIT,
    ApproveCloseBy NVARCHAR(50),
    EntryBy NVARCHAR(50),
    EntryDate DATETIME,
    UpdateBy NVARCHAR(50),
    UpdateDate DATETIME
);

CREATE TABLE Oblelin_Quotation_Details (
    Id BIGINT PRIMARY KEY,
    QuotationNo NVARCHAR(30),
    SrNo BIGINT,
    DispatchLocation NVARCHAR(100),
    DestinationLocation NVARCHAR(100),
    [From] NVARCHAR(100),
    [To] NVARCHAR(100),
    TransportMode NVARCHAR(20),
    LoadType NVARCHAR(50),
    WeightVolumeMetrics DECIMAL(18,2),
    WeightVolumeMetrics_Unit NVARCHAR(20),
    Quantity DECIMAL(18,2),
    TransitTime DECIMAL(18,2),
    RateType NVARCHAR(20),
    Rate DECIMAL(18,2),
    PricePerUnit DECIMAL(18,2),
    TotalPrice DECIMAL(18,2),
    AdditionalRemarks NVARCHAR(1000)
);

CREATE TABLE Oblelin_RateQuot_Details (
    Id BIGINT PRIMARY KEY,
    QuotationNo NVARCHAR(30),
    SrNo INT,
    DispatchLocation NVARCHAR(100),
    DestinationLocation NVARCHAR(100),
    ChargeName NVARCHAR(100),
    ChargeRate DECIMAL(18,2),
    ChargeUnit NVARCHAR(20),
    ChargeUpto DECIMAL(18,2),
    Remark NVARCHAR(500)
);

CREATE TABLE OBLELIN_QuickWuotationRateCharge (
    Id BIGINT PRIMARY KEY,
    QuotationNo NVARCHAR(30),
    SrNo INT,
    [From] NVARCHAR(100),
    [To] NVARCHAR(100),
    FromName NVARCHAR(100),
    ToName NVARCHAR(100),
    MatrixType NVARCHAR(10),
    TransportType NVARCHAR(20),
    ZoneType NVARCHAR(20),
    RateType NVARCHAR(20),
    FreightRate DECIMAL(18,2),
    OriginalFreightRate DECIMAL(18,2),
    MinPer DECIMAL(18,2),
    chargecode NVARCHAR(20),
    chargename NVARCHAR(100),
    Rate DECIMAL(18,2)
);

CREATE TABLE Oblelin_MailSms_Notification (
    Id BIGINT PRIMARY KEY,
    DocumentNo NVARCHAR(30),
    DocumentType NVARCHAR(30),
    ToMailId NVARCHAR(500),
    Subject NVARCHAR(500),
    MailBody NVARCHAR(4000),
    SubmitType INT,
    BranchCode NVARCHAR(10),
    FinYear NVARCHAR(10),
    EntryBy NVARCHAR(50),
    EntryDate DATETIME
);

CREATE TABLE Oblelin_Mail_Notification_Attachments (
    Id BIGINT PRIMARY KEY,
    NotificationId BIGINT,
    FileName NVARCHAR(200),
    FilePath NVARCHAR(500)
);

CREATE TABLE OBLELIN_Master_QuotationDiscountLayer (
    Id BIGINT PRIMARY KEY,
    Level NVARCHAR(20),
    UserId NVARCHAR(50),
    DiscPer DECIMAL(18,2),
    EntryBy NVARCHAR(50),
    EntryDate DATETIME
);

-- FixAssetService
CREATE TABLE lannedor_assetmaster (
    assetcd NVARCHAR(20),
    assetname NVARCHAR(200),
    DEPMETHOD NVARCHAR(10),
    DEPRATE DECIMAL(18,2),
    GRPASSTCD NVARCHAR(20),
    UNITS NVARCHAR(20),
    CATEGORY NVARCHAR(50),
    ENTRYBY NVARCHAR(50),
    ENTRYON DATETIME,
    updtBY NVARCHAR(50),
    updtON DATETIME,
    prefix NVARCHAR(10),
    ExpiryDate DATETIME
);
INSERT INTO lannedor_assetmaster (assetcd, assetname, DEPMETHOD, DEPRATE, GRPASSTCD, UNITS, CATEGORY, ENTRYBY, ENTRYON, prefix)
VALUES ('FA00001', 'LAPTOP', 'WDV', 40, 'FA0001', 'NOS', 'IT', 'admin', '2024-04-01 00:00:00', 'LAP');

CREATE TABLE lannedor_POASSET_HDR (
    pocode NVARCHAR(30),
    podate DATETIME,
    vendorcode NVARCHAR(20),
    vendorname NVARCHAR(200),
    loccode NVARCHAR(10),
    finyear NVARCHAR(10),
    totalamt DECIMAL(18,2),
    POSTATUS NVARCHAR(50),
    GRNNO NVARCHAR(30),
    cancelled NVARCHAR(1),
    cancelled_by NVARCHAR(50),
    cancelled_dt DATETIME,
    ENTRYBY NVARCHAR(50),
    ENTRYON DATETIME
);

CREATE TABLE lannedor_POASSET_det (
    pocode NVARCHAR(30),
    srno INT,
    assetcd NVARCHAR(20),
    qty DECIMAL(18,2),
    rate DECIMAL(18,2),
    total DECIMAL(18,2),
    narration NVARCHAR(500),
    activeflag NVARCHAR(1)
);

CREATE TABLE lannedor_fixedassets_det (
    FIXEDASSETCD NVARCHAR(30),
    fixedassetdt DATETIME,
    grpcd NVARCHAR(20),
    qty DECIMAL(18,2),
    rate DECIMAL(18,2),
    OtherCharge DECIMAL(18,2),
    billamt DECIMAL(18,2),
    ENTRYBY NVARCHAR(50),
    ENTRYdt DATETIME,
    balanceqty DECIMAL(18,2),
    location NVARCHAR(10),
    assign NVARCHAR(1)
);

CREATE TABLE lannedor_FAALLOT_DET (
    allotcd NVARCHAR(30),
    assetcd NVARCHAR(20),
    loccode NVARCHAR(10),
    ENTRYBY NVARCHAR(50),
    ENTRYON DATETIME,
    FIXEDASSETCD NVARCHAR(30),
    activeflag NVARCHAR(1),
    billamt DECIMAL(18,2),
    description_detail NVARCHAR(500),
    grpcd NVARCHAR(20),
    DEPRATE DECIMAL(18,2),
    DEPmethod NVARCHAR(10),
    EmpCode NVARCHAR(20),
    WaveOff NVARCHAR(1),
    WaveOffRemarks NVARCHAR(500),
    WaveOffDate DATETIME
);

-- assign / reassign / dump documents, one row a unit
CREATE TABLE OBLELIN_FixAssetType (
    DocumentNo NVARCHAR(20),
    DocumentDate DATETIME,
    Type NVARCHAR(10),
    allotcd NVARCHAR(30),
    assetcd NVARCHAR(20),
    FIXEDASSETCD NVARCHAR(30),
    FromLocation NVARCHAR(10),
    ToLocation NVARCHAR(10),
    EmpCode NVARCHAR(20),
    IsDump NVARCHAR(1),
    Dump NVARCHAR(500),
    FinYear NVARCHAR(10),
    EntryBy NVARCHAR(50)
);
-- PaymentService
CREATE TABLE lannedor_VENDOR_HDR (
    VENDORCODE NVARCHAR(20) PRIMARY KEY,
    VENDORNAME NVARCHAR(100),
    Vendor_Type NVARCHAR(20),
    ActiveFlag NVARCHAR(1),
    RateType NVARCHAR(20),
    RateID NVARCHAR(10)
);
INSERT INTO lannedor_VENDOR_HDR (VENDORCODE, VENDORNAME, Vendor_Type, ActiveFlag) VALUES
    ('VBA01', 'SHREE BA AGENCY', 'BA', 'Y'), ('VMK01', 'RAJ ROADWAYS', 'MARKET', 'Y'), ('VFU01', 'HIGHWAY FUEL POINT', 'FUEL', 'Y'),
    ('VSU01', 'OFFICE SUPPLIES CO', 'SUPPLIER', 'Y'), ('VOC01', 'CITY OCTROI AGENT', 'OCTROI', 'Y');

CREATE TABLE OBLELIN_BA_ServiceTax (SrNo INT PRIMARY KEY, startdate DATETIME, EndDate DATETIME, ServiceTax DECIMAL(18,2));
INSERT INTO OBLELIN_BA_ServiceTax VALUES (1, '2024-04-01 00:00:00', '2025-03-31 00:00:00', 18);

-- dockets (booked by the operations screens); FinYear is the first year of the docket's financial year
CREATE TABLE LanneDor_Master_Docket (
    DOCKNO NVARCHAR(20) PRIMARY KEY,
    DOCKDT DATETIME,
    ORGNCD NVARCHAR(10),
    DESTCD NVARCHAR(10),
    PKGSNO INT,
    CHRGWT DECIMAL(18,2),
    DKTTOT DECIMAL(18,2),
    FinYear NVARCHAR(10),
    Cancelled NVARCHAR(1)
);
INSERT INTO LanneDor_Master_Docket VALUES
    ('DKTBA1', '2024-05-02 00:00:00', 'DEL', 'BOM', 10, 250, 5000, '2024', 'N'),
    ('DKTOC1', '2024-05-02 00:00:00', 'DEL', 'BOM', 4, 80, 2000, '2024', 'N'),
    ('DKTOC2', '2024-03-20 00:00:00', 'DEL', 'BOM', 4, 80, 2000, '2023', 'N'),
    ('DKTOC3', '2024-05-03 00:00:00', 'DEL', 'BOM', 4, 80, 2000, '2024', 'Y');
CREATE TABLE lannedor_trans_docket_status (DOCKNO NVARCHAR(20) PRIMARY KEY, OCTROI NVARCHAR(1));

-- octroi agent bills
CREATE TABLE lannedor_oct_hdr (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, ocbillno NVARCHAR(20), ocbilldt DATETIME, ocagcd NVARCHAR(20), brcd NVARCHAR(10),
    finyear NVARCHAR(10), billamt DECIMAL(18,2), cancel_yn NVARCHAR(1), voucherno NVARCHAR(20), entryby NVARCHAR(50), entrydt DATETIME
);
CREATE TABLE lannedor_oct_det (
    ocbillno NVARCHAR(20), dockno NVARCHAR(20), octamt DECIMAL(18,2), recptno NVARCHAR(20), recptdt DATETIME, DOCKSF NVARCHAR(5),
    DECLVAL DECIMAL(18,2), oct_vendorcd NVARCHAR(20), oct_vendornm NVARCHAR(100), vendor_paiddt DATETIME, voucherno NVARCHAR(20)
);

-- THCs (trip hire challans of market vehicles) and their advance/balance/bill entry transactions
CREATE TABLE lannedor_THC_HDR (
    THCNO NVARCHAR(20) PRIMARY KEY, THCDT DATETIME, VendorCode NVARCHAR(20), VehicleNo NVARCHAR(20), BRCD NVARCHAR(10),
    ContractAmt DECIMAL(18,2), AdvanceAmt DECIMAL(18,2)
);
INSERT INTO lannedor_THC_HDR VALUES
    ('THC01', '2024-05-04 00:00:00', 'VMK01', 'MH01AB1001', 'DEL', 10000, 4000),
    ('THC02', '2024-05-04 00:00:00', 'VMK01', 'MH01AB1002', 'DEL', 10000, 4000),
    ('THC03', '2024-05-04 00:00:00', 'VMK01', 'MH01AB1003', 'DEL', 10000, 4000),
    ('THC04', '2024-05-04 00:00:00', 'VMK01', 'MH01AB1004', 'DEL', 10000, 4000),
    ('THC05', '2024-05-04 00:00:00', 'VMK01', 'MH01AB1005', 'DEL', 10000, 4000);
CREATE TABLE LANNEDOR_THC_PDC_FIN_DET (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, DOCNO NVARCHAR(20), DOCTYPE NVARCHAR(10), TransactionType NVARCHAR(30), VoucherNo NVARCHAR(20),
    Amount DECIMAL(18,2), BRCD NVARCHAR(10), FinYear NVARCHAR(10), EntryBy NVARCHAR(50), EntryDate DATETIME
);

-- vendor bills (BA, THC and other bill entry), their payments and the vendors' debit notes
CREATE TABLE lannedor_VENDORBILL_HDR (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, BILLNO NVARCHAR(20), BILLDT DATETIME, BILLTYPE NVARCHAR(20), VENDORCODE NVARCHAR(20),
    VENDORBILLNO NVARCHAR(50), BRCD NVARCHAR(10), FINYEAR NVARCHAR(10), NETAMT DECIMAL(18,2), GSTAMT DECIMAL(18,2),
    PAIDAMT DECIMAL(18,2), PENDAMT DECIMAL(18,2), GeneratedVoucher NVARCHAR(20), ENTRYBY NVARCHAR(50), ENTRYDT DATETIME
);
CREATE TABLE lannedor_VENDORBILL_DET (
    BILLNO NVARCHAR(20), SRNO INT, DOCNO NVARCHAR(20), DOCTYPE NVARCHAR(10), ACCCODE NVARCHAR(20), AMOUNT DECIMAL(18,2), NARRATION NVARCHAR(200)
);
CREATE TABLE lannedor_VENDORBILL_PAYMENT (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, VoucherNo NVARCHAR(20), VoucherDate DATETIME, BILLNO NVARCHAR(20), PayAmt DECIMAL(18,2),
    DNAdjAmt DECIMAL(18,2), PaymentMode NVARCHAR(20), ChqNo NVARCHAR(20), ChqDate DATETIME, BRCD NVARCHAR(10), FinYear NVARCHAR(10),
    EntryBy NVARCHAR(50), EntryDate DATETIME
);
CREATE TABLE OBLELIN_DebitNote (
    DNNo NVARCHAR(20) PRIMARY KEY, DNDate DATETIME, VendorCode NVARCHAR(20), Amount DECIMAL(18,2), AdjustedAmt DECIMAL(18,2), Cancelled NVARCHAR(1)
);
INSERT INTO OBLELIN_DebitNote VALUES ('DN0001', '2024-05-05 00:00:00', 'VSU01', 200, 0, 'N');

-- fuel slips (issued by the fleet screens)
CREATE TABLE LANNEDOR_FLEET_FUEL_SLIP (
    SlipNo NVARCHAR(20) PRIMARY KEY, SlipDate DATETIME, VehicleNo NVARCHAR(20), TripSheetNo NVARCHAR(20), VendorCode NVARCHAR(20),
    Qty DECIMAL(18,2), Rate DECIMAL(18,2), Amount DECIMAL(18,2)
);
INSERT INTO LANNEDOR_FLEET_FUEL_SLIP VALUES ('FS0001', '2024-05-03 00:00:00', 'MH01AB2001', 'TS0001', 'VFU01', 50, 100, 5000);

-- general purchase orders / work orders (raised by the operations screens), GRNs against them, SKU master
CREATE TABLE lannedor_GENERAL_POASSET_HDR (
    POCode NVARCHAR(20) PRIMARY KEY, PODate DATETIME, ManualPOCode NVARCHAR(30), POType NVARCHAR(2), Vendorcode NVARCHAR(20),
    Vendorname NVARCHAR(100), Location NVARCHAR(10), POAmount DECIMAL(18,2), Approved NVARCHAR(1), ApprovedBy NVARCHAR(50), ApprovedDate DATETIME
);
INSERT INTO lannedor_GENERAL_POASSET_HDR VALUES
    ('PO0001', '2024-05-06 00:00:00', 'MPO1', 'PO', 'VSU01', 'OFFICE SUPPLIES CO', 'DEL', 1500, 'N', NULL, NULL),
    ('PO0002', '2024-05-06 00:00:00', 'MPO2', 'PO', 'VSU01', 'OFFICE SUPPLIES CO', 'DEL', 500, 'Y', 'admin', '2024-05-07 00:00:00');
CREATE TABLE lannedor_GENERAL_POASSET_det (
    pocode NVARCHAR(20), srno INT, assetcd NVARCHAR(20), qty DECIMAL(18,2), rate DECIMAL(18,2), total DECIMAL(18,2), narration NVARCHAR(200),
    TyreMFG_Code NVARCHAR(20), UnitType NVARCHAR(20), WarrantyInYear INT, ReceivedQty DECIMAL(18,2)
);
INSERT INTO lannedor_GENERAL_POASSET_det VALUES
    ('PO0001', 1, 'SKU00001', 15, 100, 1500, 'Printer paper', NULL, 'BOX', 0, 0),
    ('PO0002', 1, 'SKU00001', 5, 100, 500, 'Printer paper', NULL, 'BOX', 0, 0);
CREATE TABLE lannedor_GRN_HDR (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, GRNNo NVARCHAR(20), GRNDate DATETIME, POCode NVARCHAR(20), VendorCode NVARCHAR(20), BRCD NVARCHAR(10),
    FinYear NVARCHAR(10), GRNType NVARCHAR(10), Remarks NVARCHAR(200), EntryDate DATETIME
);
CREATE TABLE lannedor_GRN_DET (GRNNo NVARCHAR(20), POCode NVARCHAR(20), assetcd NVARCHAR(20), Qty DECIMAL(18,2), narration NVARCHAR(200));
CREATE TABLE lannedor_GRN_STOCK (GRNNo NVARCHAR(20), assetcd NVARCHAR(20), SerialNo NVARCHAR(50));
CREATE TABLE Lannedor_PO_SKU_Master (
    SKU_ID NVARCHAR(20) PRIMARY KEY, MatCat_Id NVARCHAR(20), SKU_Desc NVARCHAR(200), Mfg_Desc NVARCHAR(200), SKU_Type NVARCHAR(20),
    SKU_Size NVARCHAR(20), UOM_ID NVARCHAR(20), SKU_UOM NVARCHAR(20), Sku_Prefix NVARCHAR(10), SKU_Remark NVARCHAR(200), ActiveFlag NVARCHAR(1),
    SKU_UDF1 NVARCHAR(100), SKU_UDF2 NVARCHAR(100), SKU_UDF3 NVARCHAR(100), SKU_UDF4 NVARCHAR(100), SKU_UDF5 NVARCHAR(100),
    EntryBy NVARCHAR(50), EntryDate DATETIME, UpdateBy NVARCHAR(50), UpdateDate DATETIME
);
INSERT INTO Lannedor_PO_SKU_Master (SKU_ID, MatCat_Id, SKU_Desc, SKU_Type, UOM_ID, Sku_Prefix, ActiveFlag) VALUES ('SKU00001', 'STAT', 'Printer paper', 'CONSUMABLE', 'BOX', 'PP', 'Y');

-- money receipts (made by the collection screens) waiting for approval
CREATE TABLE lannedor_MRSHDR (
    MRSNO NVARCHAR(20) PRIMARY KEY, MRSDT DATETIME, MRSBR NVARCHAR(10), PTCD NVARCHAR(20), PTNAME NVARCHAR(100), MRSAMT DECIMAL(18,2),
    FinYear NVARCHAR(10), MRStatus NVARCHAR(1), ApprovedBy NVARCHAR(50), ApprovedDate DATETIME
);
INSERT INTO lannedor_MRSHDR VALUES ('MR0001', '2024-05-08 00:00:00', 'DEL', 'CUST01', 'ACME TRADERS', 1500, '2024', 'P', NULL, NULL);

-- customer bills
CREATE TABLE lannedor_BILLMST (
    BillNO NVARCHAR(20) PRIMARY KEY, BGNDT DATETIME, BBRCD NVARCHAR(10), PTMSCD NVARCHAR(20), PTMSNM NVARCHAR(100), BILLAMT DECIMAL(18,2),
    BillStatus NVARCHAR(30), BSBDT DATETIME, BILLSUBTO NVARCHAR(100), SUBTOTEL NVARCHAR(20), Bill_UnSubmit_By NVARCHAR(50), Bill_UnSubmit_On DATETIME
);
INSERT INTO lannedor_BILLMST (BillNO, BGNDT, BBRCD, PTMSCD, PTMSNM, BILLAMT, BillStatus, BSBDT, BILLSUBTO, SUBTOTEL) VALUES
    ('BL0001', '2024-05-09 00:00:00', 'DEL', 'CUST01', 'ACME TRADERS', 25000, 'Bill Submitted', '2024-05-10 00:00:00', 'Mr Mehta', '9811100000');

-- account transactions: the branch cash book the debit voucher halt check reads (finyear as yy_yy)
CREATE TABLE lannedor_acctrans (
    srno INTEGER PRIMARY KEY AUTOINCREMENT, voucherno NVARCHAR(20), transdate DATETIME, acccode NVARCHAR(20), debit DECIMAL(18,2), credit DECIMAL(18,2),
    brcd NVARCHAR(10), finyear NVARCHAR(10), Chqno NVARCHAR(20), chqdate DATETIME, chqcleardate DATETIME, ChqIssueddate DATETIME,
    Comment NVARCHAR(200), voucher_cancel NVARCHAR(1)
);
INSERT INTO lannedor_acctrans (voucherno, transdate, acccode, debit, credit, brcd, finyear, voucher_cancel) VALUES
    ('OPBOM2324', '2023-04-01 00:00:00', 'CASH', 1000, 0, 'BOM', '23_24', 'N'),
    ('OPBOM2425', '2024-04-01 00:00:00', 'CASH', 5000, 0, 'BOM', '24_25', 'N');
-- MasterService
CREATE TABLE LanneDor_Master_Users (
    UserId NVARCHAR(50) PRIMARY KEY,
    Name NVARCHAR(100),
    User_Type NVARCHAR(10),
    BranchCode NVARCHAR(10),
    EmpId NVARCHAR(20),
    EmailId NVARCHAR(100),
    PhoneNo NVARCHAR(20),
    CompanyCode NVARCHAR(10),
    ActiveFlag NVARCHAR(1),
    EntryBy NVARCHAR(50),
    EntryDate DATETIME
);
INSERT INTO LanneDor_Master_Users (UserId, Name, User_Type, BranchCode, CompanyCode, ActiveFlag) VALUES ('admin', 'ADMINISTRATOR', 'E', 'HQTR', 'C001', 'Y');

CREATE TABLE OBLELIN_Master_Menu (MenuId INT PRIMARY KEY, MenuName NVARCHAR(100), IsNewPortal BIT);
INSERT INTO OBLELIN_Master_Menu (MenuId, MenuName, IsNewPortal) VALUES (1, 'Location Master', 1);
INSERT INTO OBLELIN_Master_Menu (MenuId, MenuName, IsNewPortal) VALUES (2, 'Location Master (old portal)', 0);
INSERT INTO OBLELIN_Master_Menu (MenuId, MenuName, IsNewPortal) VALUES (3, 'Item Master', 1);

CREATE TABLE OBLELIN_UserMenuRights (UserId NVARCHAR(50), MenuId INT, EntryBy NVARCHAR(50), EntryDate DATETIME);

CREATE TABLE Lannedor_Master_General (
    CodeType NVARCHAR(20),
    CodeId NVARCHAR(20),
    CodeDesc NVARCHAR(200),
    StatusCode NVARCHAR(1),
    PRIMARY KEY (CodeType, CodeId)
);

CREATE TABLE Lannedor_State (StateCode NVARCHAR(10) PRIMARY KEY, StateName NVARCHAR(100));
CREATE TABLE Lannedor_State_Document (StateCode NVARCHAR(10), DocumentName NVARCHAR(100));

CREATE TABLE lannedor_citymaster (CityCode INT PRIMARY KEY, CityName NVARCHAR(100), StateCode NVARCHAR(10));

CREATE TABLE lannedor_pincode_master (pincode NVARCHAR(10) PRIMARY KEY, statecode NVARCHAR(10), cityname NVARCHAR(100), Area NVARCHAR(100), ActiveFlag NVARCHAR(1));

CREATE TABLE lannedor_GRPMST (GRPCD NVARCHAR(10) PRIMARY KEY, GRPNM NVARCHAR(100));

CREATE TABLE OBLELIN_master_LocationBayMapping (LocCode NVARCHAR(10), BayCode NVARCHAR(10), BayName NVARCHAR(100), EntryBy NVARCHAR(50), PRIMARY KEY (LocCode, BayCode));

CREATE TABLE OBLELIN_Master_Items (ItemCode NVARCHAR(10) PRIMARY KEY, ItemName NVARCHAR(100), EntryBy NVARCHAR(50));
CREATE TABLE OBLELIN_Master_VolumetricBox (BoxCode NVARCHAR(10) PRIMARY KEY, BoxName NVARCHAR(100), Length DECIMAL(18,2), Breadth DECIMAL(18,2), Height DECIMAL(18,2), EntryBy NVARCHAR(50));

CREATE TABLE OBLELIN_Customer_Item_Mapping (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    CustomerCode NVARCHAR(20),
    ItemCode NVARCHAR(10),
    ActuWt DECIMAL(18,2),
    Rate DECIMAL(18,2),
    IsActive BIT,
    EntryDate DATETIME,
    EntryBy NVARCHAR(50),
    BRCD NVARCHAR(10)
);

CREATE TABLE Lannedor_Route_Schedule_Hdr (ScheduleId INTEGER PRIMARY KEY, RUTCD NVARCHAR(10), EntryBy NVARCHAR(50), EntryDate DATETIME);
CREATE TABLE Lannedor_Route_Schedule_Det (ScheduleId INT, LocCode NVARCHAR(10), ArrivalTime NVARCHAR(5), DepartureTime NVARCHAR(5));

CREATE TABLE OBLELIN_CounterDelivery (DOCKNO NVARCHAR(20) PRIMARY KEY, AddRemove INT, Reason NVARCHAR(200), EntryBy NVARCHAR(50), EntryDate DATETIME);

CREATE TABLE OBLELIN_Customer_Pincode_Mapping (Srno INTEGER PRIMARY KEY, CustCode NVARCHAR(20), Pincode NVARCHAR(10), LocCode NVARCHAR(10), EntryBy NVARCHAR(50));

CREATE TABLE OBLELIN_Deduction_Note (
    CreditNoteNo NVARCHAR(30),
    CreditNoteDate DATETIME,
    BillNo NVARCHAR(30),
    CustCode NVARCHAR(20),
    BillAmt DECIMAL(18,2),
    NetAmount DECIMAL(18,2),
    MRSNO NVARCHAR(30),
    Branch NVARCHAR(10),
    FinYear NVARCHAR(10)
);

CREATE TABLE OBLELIN_Diesel_Rate (Id INTEGER PRIMARY KEY AUTOINCREMENT, CurrentRate DECIMAL(18,2), EffectedDate NVARCHAR(30), EntryDate DATETIME);

CREATE TABLE SIM_BaseTrack_RegisterMobile (MobileNumber NVARCHAR(15) PRIMARY KEY, VehicleNo NVARCHAR(20), DriverName NVARCHAR(100), Concent NVARCHAR(10), EntryBy NVARCHAR(50));

CREATE TABLE OBLELIN_Demurrage_Request (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    DocketNo NVARCHAR(20),
    RequestLocation NVARCHAR(10),
    DiscountRatio DECIMAL(18,2),
    DMAmount DECIMAL(18,2),
    Discount DECIMAL(18,2),
    FinalAmt DECIMAL(18,2),
    Remarks NVARCHAR(200),
    DMStatus INT,
    EntryBy NVARCHAR(50),
    EntryDate DATETIME
);

CREATE TABLE OBLELIN_Employee_Master (EmpId INTEGER PRIMARY KEY, FirstName NVARCHAR(50), LastName NVARCHAR(50), BranchCode NVARCHAR(10));

CREATE TABLE OBLELIN_ITC_CustomerBill (BILLNO NVARCHAR(30) PRIMARY KEY, BillDate DATETIME, CustCode NVARCHAR(20), CustName NVARCHAR(100), StateCode NVARCHAR(10), GSTType NVARCHAR(10), GSTPercentage DECIMAL(18,2), BillAmt DECIMAL(18,2), GSTAmt DECIMAL(18,2));
INSERT INTO OBLELIN_ITC_CustomerBill VALUES ('BL/DEL/0001', '2024-05-10 00:00:00', 'C0001', 'ACME TRADERS', 'DL', 'IGST', 18, 1180, 180);
INSERT INTO OBLELIN_ITC_CustomerBill VALUES ('BL/DEL/0002', '2024-05-12 00:00:00', 'C0001', 'ACME TRADERS', 'DL', 'CGST', 12, 1120, 120);

CREATE TABLE OBLELIN_ITC_Setup (ITCNo NVARCHAR(30) PRIMARY KEY, ITCDate DATETIME, StateCode NVARCHAR(10), Type NVARCHAR(10), Status NVARCHAR(10), Amount DECIMAL(18,2));
INSERT INTO OBLELIN_ITC_Setup VALUES ('ITC/0001', '2024-06-01 00:00:00', 'DL', 'C', 'OPEN', 180);
INSERT INTO OBLELIN_ITC_Setup VALUES ('ITC/0002', '2024-06-02 00:00:00', 'MH', 'C', 'CLOSED', 90);

INSERT INTO lannedor_VENDOR_HDR (VENDORCODE, VENDORNAME, RateType, RateID) VALUES ('V0001', 'SPEED CARRIERS', 'PER KG', '01');
-- ContractService
-- (customer and general masters are shared with other services: created here only if missing)
CREATE TABLE IF NOT EXISTS lannedor_custhdr (CUSTCD NVARCHAR(20) PRIMARY KEY, CUSTNM NVARCHAR(200), custcat NVARCHAR(100), FirstTimeLogin INT);
INSERT OR IGNORE INTO lannedor_custhdr (CUSTCD, CUSTNM, custcat, FirstTimeLogin) VALUES ('C00001', 'ACME TRADERS', 'P01,P03', 0);
CREATE TABLE IF NOT EXISTS lannedor_master_general (CodeType NVARCHAR(20), CodeId NVARCHAR(20), CodeDesc NVARCHAR(200), StatusCode NVARCHAR(1), PRIMARY KEY (CodeType, CodeId));
INSERT OR IGNORE INTO lannedor_master_general (CodeType, CodeId, CodeDesc, StatusCode) VALUES
    ('PAYTYP', 'P01', 'PAID', 'Y'), ('PAYTYP', 'P02', 'TO PAY', 'Y'), ('PAYTYP', 'P03', 'TBB', 'Y'),
    ('TRN', '1', 'AIR', 'Y'), ('TRN', '2', 'ROAD', 'Y'), ('TRN', '3', 'TRAIN', 'Y'),
    ('MXTYPE', 'L', 'LOCATION', 'Y'), ('MXTYPE', 'R', 'ZONE', 'Y'), ('MXTYPE', 'C', 'CITY', 'Y'),
    ('RATETYPE', 'W', 'PER KG', 'Y'), ('RATETYPE', 'P', 'PER PKG', 'Y'), ('RATETYPE', 'F', 'FLAT', 'Y'),
    ('SVCTYP', '1', 'SUNDRY', 'Y'), ('SVCTYP', '2', 'FTL', 'Y'),
    ('ZONE', 'NZ', 'NORTH ZONE', 'Y'), ('ZONE', 'WZ', 'WEST ZONE', 'Y');
INSERT INTO lannedor_location (LocCode, LocName, ActiveFlag) VALUES ('OLD', 'CLOSED BRANCH', 'N');

CREATE TABLE lannedor_custcontract_hdr (
    contractid NVARCHAR(20) PRIMARY KEY, custcode NVARCHAR(20), contract_type NVARCHAR(10),
    Contract_Stdate DATETIME, Contract_Eddate DATETIME, Contract_Effectdate DATETIME, activeflag NVARCHAR(1), Image_Path NVARCHAR(500)
);
INSERT INTO lannedor_custcontract_hdr (contractid, custcode, contract_type, Contract_Stdate, Contract_Eddate, Contract_Effectdate, activeflag)
VALUES ('CN0000001000', 'C00001', 'P03', '2023-04-01', '2024-03-31', '2023-04-01', 'N');

CREATE TABLE lannedor_custcontract_charge (
    contractid NVARCHAR(20) PRIMARY KEY, Custcode NVARCHAR(20), trans_type NVARCHAR(50), matrix_type NVARCHAR(50), rate_type NVARCHAR(50),
    service_type NVARCHAR(50), IsPerPieceRate BIT, ODA1Applied BIT, ODA2Applied BIT
);
CREATE TABLE lannedor_custcontract_servicecharges (
    contractid NVARCHAR(20), trans_type NVARCHAR(10), gstpaidby NVARCHAR(10), cutoff_trdays INT, cutoff_hrs INT, cutoff_min INT,
    isNewZoneContractApplied NVARCHAR(1), PRIMARY KEY (contractid, trans_type)
);
CREATE TABLE OBLELIN_ODA_CHARGES_RATE (contractid NVARCHAR(20), ODAType NVARCHAR(10), trans_type NVARCHAR(10), ratetype NVARCHAR(10), rate DECIMAL(18,2));

CREATE TABLE lannedor_custcontract_fovmatrix (
    contractid NVARCHAR(20), risktype NVARCHAR(10), slabfrom DECIMAL(18,2), slabto DECIMAL(18,2), fovrate DECIMAL(18,2), ratetype NVARCHAR(10), TransitMode NVARCHAR(10)
);
CREATE TABLE OBLELIN_HandlingCharge_Contarct (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, ContractId NVARCHAR(20), Type NVARCHAR(20), ContractType NVARCHAR(20), LoadingBy NVARCHAR(20), RateType NVARCHAR(10),
    Rate DECIMAL(18,2), Wt_Pkg DECIMAL(18,2), TotalCharge DECIMAL(18,2), MaxAmount DECIMAL(18,2), EntryBy NVARCHAR(50), EntryDate DATETIME
);

CREATE TABLE lannedor_master_charge (
    chargecode NVARCHAR(10), chargename NVARCHAR(100), chargetype NVARCHAR(10), basedon NVARCHAR(10), basecode NVARCHAR(10),
    booktimeflag NVARCHAR(1), deltimeflag NVARCHAR(1), activeflag NVARCHAR(1), varybyloc NVARCHAR(1), operator NVARCHAR(1)
);
INSERT INTO lannedor_master_charge VALUES
    ('SCHG02', 'DOCKET CHARGE', 'DKT', 'NONE', 'BKG', 'Y', 'N', 'Y', 'N', '+'),
    ('SCHG03', 'FOV CHARGE', 'DKT', 'NONE', 'NONE', 'Y', 'N', 'Y', 'N', '+'),
    ('SCHG05', 'DOOR DELIVERY CHARGE', 'DKT', 'NONE', 'DEL', 'N', 'Y', 'Y', 'N', '+'),
    ('SCHG11', 'COD CHARGE', 'DKT', 'NONE', 'BKG', 'Y', 'N', 'Y', 'N', '+');
CREATE TABLE lannedor_custcontract_charge_constraint (
    contractid NVARCHAR(20), chargetype NVARCHAR(10), chargecode NVARCHAR(10), use_from NVARCHAR(1), use_to NVARCHAR(1), use_trans_type NVARCHAR(1),
    use_rate_type NVARCHAR(1), basedon NVARCHAR(10), slab_type NVARCHAR(10), PRIMARY KEY (contractid, chargetype, chargecode)
);
CREATE TABLE lannedor_custcontract_othercharges (
    contractid NVARCHAR(20), chargecode NVARCHAR(10), basedon1 NVARCHAR(10), basecode1 NVARCHAR(10), basedon2 NVARCHAR(10), basecode2 NVARCHAR(10),
    fromloc NVARCHAR(10), toloc NVARCHAR(10), rate DECIMAL(18,2), PRIMARY KEY (contractid, chargecode, basedon1, basecode1, basedon2, basecode2, fromloc, toloc)
);

CREATE TABLE Lannedor_CustContract_FRTMatrix_SingleSlab (
    srno INT, contractid NVARCHAR(20), basedon1 NVARCHAR(10), basecode1 NVARCHAR(10), basedon2 NVARCHAR(10), basecode2 NVARCHAR(10),
    chargetype NVARCHAR(10), chargecode NVARCHAR(10), loc_reg NVARCHAR(10), fromloc NVARCHAR(10), toloc NVARCHAR(10), billloc NVARCHAR(10),
    trans_type NVARCHAR(10), ratetype NVARCHAR(10), rate DECIMAL(18,2), trdays INT, PinCode NVARCHAR(10), ItemCode NVARCHAR(20),
    ChargesWight DECIMAL(18,2), MinFreightCharges DECIMAL(18,2), ODAType NVARCHAR(10)
);
CREATE TABLE lannedor_custcontract_frtmatrix_slabhdr (
    contractid NVARCHAR(20), trans_type NVARCHAR(10), srno INT, slab_code NVARCHAR(10), slab_from DECIMAL(18,2), slab_to DECIMAL(18,2), rate_type NVARCHAR(10)
);
CREATE TABLE lannedor_custcontract_frtmatrix_slabdet (
    contractid NVARCHAR(20), basedon1 NVARCHAR(10), basecode1 NVARCHAR(10), basedon2 NVARCHAR(10), basecode2 NVARCHAR(10), loc_reg NVARCHAR(10),
    from_loccode NVARCHAR(10), to_loccode NVARCHAR(10), trans_type NVARCHAR(10), srno INT, slab_code NVARCHAR(10), rate DECIMAL(18,2), trdays INT
);
CREATE TABLE lannedor_custcontract_frtmatrix_ftlslabhdr (
    srno INTEGER PRIMARY KEY AUTOINCREMENT, contractid NVARCHAR(20), loc_reg NVARCHAR(10), from_loccode NVARCHAR(10), to_loccode NVARCHAR(10),
    trans_type NVARCHAR(10), ftltype NVARCHAR(20), ftl1_trip_rate DECIMAL(18,2), ftl1_trip_ratetype NVARCHAR(10), ftl1_trdays INT, BillingState NVARCHAR(10),
    EntryBy NVARCHAR(50), UNIQUE (contractid, loc_reg, from_loccode, to_loccode, trans_type, ftltype)
);

CREATE TABLE LANNEDOR_CUSTCONTRACT_ODAMATRIX_SLABHDR (
    contractid NVARCHAR(20), Custcode NVARCHAR(20), matrix_type NVARCHAR(10), slab_code NVARCHAR(10), slab_from DECIMAL(18,2), slab_to DECIMAL(18,2), contract_type NVARCHAR(10)
);
CREATE TABLE LANNEDOR_CUSTCONTRACT_ODAMATRIX_DISTHDR (
    contractid NVARCHAR(20), Custcode NVARCHAR(20), matrix_type NVARCHAR(10), MIN_ODACHRG DECIMAL(18,2), ess_code NVARCHAR(10), ess_from DECIMAL(18,2), ess_to DECIMAL(18,2), contract_type NVARCHAR(10)
);
CREATE TABLE LANNEDOR_CUSTCONTRACT_ODAMATRIX_CHARGE (
    contractid NVARCHAR(20), ESS_code NVARCHAR(10), trdays DECIMAL(18,2), Slab1 DECIMAL(18,2), Slab2 DECIMAL(18,2), Slab3 DECIMAL(18,2),
    Slab4 DECIMAL(18,2), Slab5 DECIMAL(18,2), Slab6 DECIMAL(18,2)
);

CREATE TABLE Oblelin_Custcontract_locaton_zone_transmode_wise_master (LocCode NVARCHAR(10), TransMode NVARCHAR(10), ZoneCode NVARCHAR(10));

CREATE TABLE OBLELIN_Customer_Contract_Template_Rates (
    CustCode NVARCHAR(20), fromloc NVARCHAR(10), toloc NVARCHAR(10), ratetype NVARCHAR(10), loc_reg NVARCHAR(10),
    Air_rate DECIMAL(18,2), Air_trdays DECIMAL(18,2), Express_rate DECIMAL(18,2), Express_trdays DECIMAL(18,2), Train_rate DECIMAL(18,2), Train_trdays DECIMAL(18,2),
    EntryBy NVARCHAR(50), EntryLocation NVARCHAR(10)
);

CREATE TABLE OBLELIN_Contract_DieselHike_HDR (
    Srno INTEGER PRIMARY KEY AUTOINCREMENT, CustCode NVARCHAR(20), ContractId NVARCHAR(20), NewContractId NVARCHAR(20), EffectiveDate DATETIME,
    IncreaseType NVARCHAR(20), IncreaseRate DECIMAL(18,2), RateApplied BIT, EntryBy NVARCHAR(50), EntryDate DATETIME
);

-- MasterService (MasterService.3.cs, MasterService.4.cs, MasterService.5.cs)
-- (vehicle, fleet, account, rule and cheque tables are shared with other services: created here only if missing)
CREATE TABLE Lannedor_master_CityLocationMapping (City NVARCHAR(100) PRIMARY KEY, LocCode NVARCHAR(10), EntryBy NVARCHAR(50), EntryDate DATETIME);

CREATE TABLE lannedor_rutmas (RUTCD NVARCHAR(20) PRIMARY KEY, RUTNM NVARCHAR(100), EntryBy NVARCHAR(50));
CREATE TABLE lannedor_ruttran (RUTCD NVARCHAR(20), SrNo INT, LocCode NVARCHAR(10));
CREATE TABLE lannedor_rutmas_City (RUTCD NVARCHAR(20) PRIMARY KEY, RUTNM NVARCHAR(100), EntryBy NVARCHAR(50));
CREATE TABLE lannedor_ruttran_City (RUTCD NVARCHAR(20), SrNo INT, CityName NVARCHAR(100));

CREATE TABLE IF NOT EXISTS lannedor_VEHICLE_HDR (
    VEH_INTERNAL_NO INT PRIMARY KEY, VEHNO NVARCHAR(20), Vendor_Type NVARCHAR(10), ControlBranch NVARCHAR(10), TyreSize NVARCHAR(20),
    Tyre_Attached NVARCHAR(10), Current_KM_Read DECIMAL(18,2), Tmp_Current_KM_Read DECIMAL(18,2), PRS_DRS_THC_KM DECIMAL(18,2), ACTIVEFLAG NVARCHAR(1));
INSERT OR IGNORE INTO lannedor_VEHICLE_HDR (VEH_INTERNAL_NO, VEHNO, Current_KM_Read, PRS_DRS_THC_KM, ACTIVEFLAG) VALUES (8201, 'MH04KM0001', 1000, 1000, 'Y');
CREATE TABLE IF NOT EXISTS lannedor_Vehicle_Type (TYPE_CODE NVARCHAR(10) PRIMARY KEY, TYPE_NAME NVARCHAR(100), ActiveFlag NVARCHAR(1));
-- vehicle issue slips (made by the fleet screens)
CREATE TABLE IF NOT EXISTS LANNEDOR_FLEET_VEHICLE_ISSUE (VSlipNo NVARCHAR(20) PRIMARY KEY, VehicleNo NVARCHAR(20), f_issue_startkm DECIMAL(18,2));
INSERT OR IGNORE INTO LANNEDOR_FLEET_VEHICLE_ISSUE (VSlipNo, VehicleNo, f_issue_startkm) VALUES ('VS000001', 'MH04KM0001', 1000);

CREATE TABLE IF NOT EXISTS LANNEDOR_FLEET_TYREPATTERN (TYRE_PATTERNID INTEGER PRIMARY KEY, TYRE_PATTERN NVARCHAR(50));
CREATE TABLE IF NOT EXISTS LANNEDOR_FLEET_TYRESIZEMST (Tyre_SizeID NVARCHAR(10) PRIMARY KEY, Tyre_SizeName NVARCHAR(50));
CREATE TABLE IF NOT EXISTS LANNEDOR_FLEET_TYREMFG (MFG_ID INTEGER PRIMARY KEY, MFG_Name NVARCHAR(100));
CREATE TABLE IF NOT EXISTS LANNEDOR_FLEET_TYREMODELMST (TYRE_MODEL_ID INTEGER PRIMARY KEY, MODEL_NO NVARCHAR(50));
CREATE TABLE IF NOT EXISTS LANNEDOR_FLEET_TYREPOS (TYRE_POSID INTEGER PRIMARY KEY, TYRE_POS NVARCHAR(50));
CREATE TABLE IF NOT EXISTS LANNEDOR_FLEET_TYREMST (
    TYRE_ID INTEGER PRIMARY KEY, TYRE_NO NVARCHAR(30) UNIQUE, MFG_ID INT, TYRE_MODEL_ID INT, Tyre_SizeID NVARCHAR(10), TYRE_PATTERNID INT,
    EntryBy NVARCHAR(50), EntryDate DATETIME
);

CREATE TABLE LanneDor_Master_Receiver (ReceiverCode NVARCHAR(20) PRIMARY KEY, ReceiverName NVARCHAR(100), LocCode NVARCHAR(10), MobileNo NVARCHAR(20), EntryBy NVARCHAR(50));
CREATE TABLE lannedor_GODOWNMST (GodownCode NVARCHAR(20) PRIMARY KEY, GodownName NVARCHAR(100), LocCode NVARCHAR(10));

INSERT OR IGNORE INTO LANNEDOR_COMPANY_MASTER (CompanyCode, CompanyName) VALUES ('C002', 'DEMO FREIGHT');
CREATE TABLE Lannedor_Emp_Company (EmpCode NVARCHAR(20), CompanyCode NVARCHAR(10), EntryBy NVARCHAR(50), PRIMARY KEY (EmpCode, CompanyCode));
CREATE TABLE Lannedor_Loc_Company (LocCode NVARCHAR(10), CompanyCode NVARCHAR(10), EntryBy NVARCHAR(50), PRIMARY KEY (LocCode, CompanyCode));

CREATE TABLE IF NOT EXISTS lannedor_rules_docket (code NVARCHAR(50), paybas NVARCHAR(10), defaultvalue NVARCHAR(50));
INSERT INTO lannedor_rules_docket (code, paybas, defaultvalue) VALUES ('FLAG_COD_DOD', 'P01', 'N'), ('FLAG_COD_DOD', 'P02', 'Y'), ('FLAG_VOLUMETRIC', '', 'Y');
CREATE TABLE Lannedor_Modules_Rules (Module_Code NVARCHAR(20));
CREATE TABLE Lannedor_Date_Rules (Module_Code NVARCHAR(20));
CREATE TABLE OBLELIN_Manage_Modules (FieldCode NVARCHAR(50), FieldName NVARCHAR(100), IsVisible NVARCHAR(1));
INSERT INTO OBLELIN_Manage_Modules (FieldCode, FieldName, IsVisible) VALUES ('CONSIGNEE_GST', 'Consignee GSTIN', 'Y'), ('INVOICE_NO', 'Invoice number', 'N');

-- vendor contracts: header, one table a contract type; XmlDC (the contract the rows belong to) gives CONTRACTCD where the rows don't
CREATE TABLE Lannedor_Vendor_Contract_Summary_Ver1 (CONTRACTCD NVARCHAR(20) PRIMARY KEY, VendorCode NVARCHAR(20), ContractType NVARCHAR(10), EntryBy NVARCHAR(50), EntryDt DATETIME);
CREATE TABLE Lannedor_Vendor_Contract_RouteBased (
    ID INTEGER PRIMARY KEY AUTOINCREMENT, CONTRACTCD NVARCHAR(20), VendorCode NVARCHAR(20), RouteCode NVARCHAR(20), TransMode NVARCHAR(10), FTL_Type NVARCHAR(10),
    Rate_Type NVARCHAR(10), Chg_Rate DECIMAL(18,2), Min_Charge DECIMAL(18,2), Max_Charge DECIMAL(18,2), EntryBy NVARCHAR(50), EntryDt DATETIME
);
CREATE TABLE Lannedor_Vendor_Contract_CityBased (
    ID INTEGER PRIMARY KEY AUTOINCREMENT, CONTRACTCD NVARCHAR(20), VendorCode NVARCHAR(20), FROM_CITY NVARCHAR(100), TO_CITY NVARCHAR(100), TransMode NVARCHAR(10),
    FTL_Type NVARCHAR(10), Rate_Type NVARCHAR(10), Chg_Rate DECIMAL(18,2), Min_Charge DECIMAL(18,2), Max_Charge DECIMAL(18,2), EntryBy NVARCHAR(50), EntryDt DATETIME
);
CREATE TABLE Lannedor_Vendor_Contract_DistanceBased (
    ID INTEGER PRIMARY KEY AUTOINCREMENT, CONTRACTCD NVARCHAR(20), VendorCode NVARCHAR(20), TransMode NVARCHAR(10), FTL_Type NVARCHAR(10), Rate_Type NVARCHAR(10),
    Chg_Rate DECIMAL(18,2), Min_Charge DECIMAL(18,2), Max_Charge DECIMAL(18,2), EntryBy NVARCHAR(50), EntryDt DATETIME
);
CREATE TABLE Lannedor_Vendor_Contract_DocketBased (
    ID INTEGER PRIMARY KEY AUTOINCREMENT, CONTRACTCD NVARCHAR(20), VendorCode NVARCHAR(20), ChargeType NVARCHAR(20), TransMode NVARCHAR(10), Rate_Type NVARCHAR(10),
    Chg_Rate DECIMAL(18,2), Min_Charge DECIMAL(18,2), Max_Charge DECIMAL(18,2), EntryBy NVARCHAR(50), EntryDt DATETIME
);
CREATE TABLE Lannedor_Vendor_Contract_CoLoader (
    ID INTEGER PRIMARY KEY AUTOINCREMENT, CONTRACTCD NVARCHAR(20), VendorCode NVARCHAR(20), FROM_CITY NVARCHAR(100), TO_CITY NVARCHAR(100), TransMode NVARCHAR(10),
    Rate_Type NVARCHAR(10), Chg_Rate DECIMAL(18,2), Min_Charge DECIMAL(18,2), Max_Charge DECIMAL(18,2), Rate DECIMAL(18,2), ActWtChargeWt NVARCHAR(10),
    DaysHours NVARCHAR(10), SelfPickupDrop NVARCHAR(10), DoorDeliveryChargeYN NVARCHAR(1), DDCharge DECIMAL(18,2), Minimumfreight DECIMAL(18,2), EntryBy NVARCHAR(50), EntryDt DATETIME
);
CREATE TABLE Lannedor_Vendor_Contract_Define_BA_Area (
    ID INTEGER PRIMARY KEY AUTOINCREMENT, ContractCD NVARCHAR(20), VendorCode NVARCHAR(20), BAPinCode NVARCHAR(10), BranchPinCode NVARCHAR(10), Distance NVARCHAR(10),
    ApplicabilityofConnectivity BIT, ApplicabilityofMathadi BIT, ApplicabilityofOtherExpense BIT, EntryBy NVARCHAR(50)
);
-- connectivity rates: Kind NORMAL (normal rate type), EXCEPTION (connectivity exception rate), ODA, HANDLING (their exception rates)
CREATE TABLE Lannedor_Vendor_Contract_Connectivity (
    ID INTEGER PRIMARY KEY AUTOINCREMENT, Kind NVARCHAR(10), ContractCD NVARCHAR(20), VendorCode NVARCHAR(20), ConnectivityType NVARCHAR(20), LowerLimit DECIMAL(18,2),
    UpperLimit DECIMAL(18,2), Rate DECIMAL(18,2), RateType NVARCHAR(10), Type NVARCHAR(10), ExeceptionBasis NVARCHAR(20), DistancefromBranch NVARCHAR(10),
    NameofCnor NVARCHAR(100), CnorPinCode NVARCHAR(10), Pincode NVARCHAR(10), CustCode NVARCHAR(20), CustName NVARCHAR(100), EntryBy NVARCHAR(50)
);
CREATE TABLE Lannedor_Vendor_Contract_Connectivity_Slab (
    ID INTEGER PRIMARY KEY AUTOINCREMENT, ContractCD NVARCHAR(20), VendorCode NVARCHAR(20), SlabPinCode NVARCHAR(10), SlabLowerLimit DECIMAL(18,2),
    SlabUpperLimit DECIMAL(18,2), SlabRate DECIMAL(18,2), SlabRateType NVARCHAR(10), RateType NVARCHAR(10)
);

-- DCR books: one row a series (vw_DCR_Register), its actions (vw_DCR_Management_History)
CREATE TABLE vw_DocumentName_DCR (DocumentID NVARCHAR(10) PRIMARY KEY, DOC_Called_AS NVARCHAR(50), ACTIVEFLAG NVARCHAR(1));
INSERT INTO vw_DocumentName_DCR (DocumentID, DOC_Called_AS, ACTIVEFLAG) VALUES ('DKT', 'DOCKET', 'Y'), ('THC', 'THC', 'Y'), ('MF', 'MANIFEST', NULL);
CREATE TABLE lannedor_DCR_HDR (
    DOC_KEY INTEGER PRIMARY KEY AUTOINCREMENT, DOC_TYPE NVARCHAR(10), BookCode NVARCHAR(20), DOC_SR_FROM NVARCHAR(20), DOC_SR_TO NVARCHAR(20), TOT_LEAF INT,
    Suffix NVARCHAR(10), Alloted_Type NVARCHAR(10), Alloted_To NVARCHAR(20), Alloted_By NVARCHAR(20), EntryBy NVARCHAR(50), EntryDate DATETIME
);
CREATE VIEW vw_DCR_Register AS
SELECT DOC_KEY, DOC_TYPE, BookCode, DOC_SR_FROM, DOC_SR_TO, TOT_LEAF, Suffix, Alloted_Type, Alloted_To, Alloted_By FROM lannedor_DCR_HDR;
CREATE TABLE lannedor_DCR_History (DOC_KEY INT, Action_Desc NVARCHAR(50), Action_Date DATETIME, Alloted_Type NVARCHAR(10), Alloted_Loc NVARCHAR(10), Alloted_To NVARCHAR(20), EntryBy NVARCHAR(50));
CREATE VIEW vw_DCR_Management_History AS
SELECT h.DOC_KEY, h.Action_Desc, h.Action_Date, d.BookCode AS Book_Number, d.DOC_SR_FROM || ' - ' || d.DOC_SR_TO AS FROM_TO,
    CASE h.Alloted_Type WHEN 'E' THEN 'EMPLOYEE' WHEN 'L' THEN 'LOCATION' ELSE '' END AS Alloted_Type_Desc,
    h.Alloted_Loc, l.LocName AS Alloted_Loc_Name, h.Alloted_To, u.Name AS Alloted_To_Name
FROM lannedor_DCR_History h JOIN lannedor_DCR_HDR d ON d.DOC_KEY = h.DOC_KEY
LEFT JOIN lannedor_location l ON l.LocCode = h.Alloted_Loc LEFT JOIN LanneDor_Master_Users u ON u.UserId = h.Alloted_To;

CREATE TABLE Lannedor_Cust_Service_Mapping (
    MapType NVARCHAR(5), ServiceCode NVARCHAR(20), CUSTCD NVARCHAR(20), CUSTNM NVARCHAR(200), Scode NVARCHAR(20), EntryBy NVARCHAR(50), EntryDate DATETIME,
    PRIMARY KEY (MapType, ServiceCode, CUSTCD)
);

-- access rights: modules (level 1 and their level 2 children), tracking views, reports
CREATE TABLE OBLELIN_Master_Modules (ModuleCode NVARCHAR(10) PRIMARY KEY, ModuleName NVARCHAR(100), ParentCode NVARCHAR(10), ModuleLevel INT);
INSERT INTO OBLELIN_Master_Modules (ModuleCode, ModuleName, ParentCode, ModuleLevel) VALUES
    ('M1', 'Operations', NULL, 1), ('M11', 'Docket Entry', 'M1', 2), ('M12', 'Manifest', 'M1', 2), ('M2', 'Accounts', NULL, 1), ('M21', 'Voucher Entry', 'M2', 2);
CREATE TABLE OBLELIN_UserModuleRights (UserId NVARCHAR(50), ModuleCode NVARCHAR(10), HasAccess NVARCHAR(1), PRIMARY KEY (UserId, ModuleCode));
CREATE TABLE OBLELIN_Master_Reports (ReportId INT PRIMARY KEY, ReportName NVARCHAR(100), ReportType NVARCHAR(10), ReportSubType NVARCHAR(20));
INSERT INTO OBLELIN_Master_Reports (ReportId, ReportName, ReportType, ReportSubType) VALUES
    (1, 'Docket Register', 'OPS', 'BOOKING'), (2, 'Delivery MIS', 'OPS', 'DELIVERY'), (3, 'General Ledger', 'ACC', 'LEDGER');
CREATE TABLE Lannedor_View_Track (srno INT PRIMARY KEY, title NVARCHAR(1), DOC_Called_AS NVARCHAR(100), activeflag NVARCHAR(1));
INSERT INTO Lannedor_View_Track (srno, title, DOC_Called_AS, activeflag) VALUES
    (1, 'O', 'DOCKET TRACK', 'Y'), (2, 'O', 'MANIFEST TRACK', 'Y'), (3, 'A', 'VOUCHER TRACK', 'Y'), (4, 'F', 'CHEQUE TRACK', 'N');
CREATE TABLE Lannedor_Master_View_TracksAccess (UserId NVARCHAR(50), ReportID INT, HasAccess NVARCHAR(1), PRIMARY KEY (UserId, ReportID));
CREATE TABLE OBLELIN_UserWise_Reports_Rights (UserId NVARCHAR(50), ReportId INT, HasAccess NVARCHAR(1), Location NVARCHAR(10), CompanyCode NVARCHAR(10), EntryBy NVARCHAR(50), PRIMARY KEY (UserId, ReportId));

-- cheques collected at the branches (by the money receipt screens) and their deposit
CREATE TABLE IF NOT EXISTS LANNEDOR_chq_det (
    Chqindex INTEGER PRIMARY KEY, Chqno NVARCHAR(20), Chqdt DATETIME, Chqamt DECIMAL(18,2), Banknm NVARCHAR(100), COLBRCD NVARCHAR(10), COMPANY_CODE NVARCHAR(10),
    DepoFlag NVARCHAR(1), Depo_Voucherno NVARCHAR(30), DepoBankCode NVARCHAR(20), DepoDate DATETIME, FinYear NVARCHAR(10), Narration NVARCHAR(200), DepoBy NVARCHAR(50)
);
INSERT OR IGNORE INTO LANNEDOR_chq_det (Chqindex, Chqno, Chqdt, Chqamt, Banknm, COLBRCD, COMPANY_CODE, DepoFlag) VALUES
    (9001, 'CHQ100001', '2024-05-10 00:00:00', 25000, 'STATE BANK', 'BOM', 'C001', 'N'), (9002, 'CHQ100002', '2024-05-12 00:00:00', 4000, 'CANARA BANK', 'BOM', 'C001', 'N');

CREATE TABLE OBLELIN_HandlingCharge_Branch (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, Type NVARCHAR(20), ContractType NVARCHAR(20), BranchCode NVARCHAR(10), LoadingBy NVARCHAR(20), RateType NVARCHAR(10),
    Rate DECIMAL(18,2), MaxAmount DECIMAL(18,2), VendorCode NVARCHAR(20), MonthlyAmount DECIMAL(18,2), IsMonthlyFixed NVARCHAR(1), CheckCharge INT,
    EntryBy NVARCHAR(50), EntryDate DATETIME, IsCustomer NVARCHAR(1), CustomerCode NVARCHAR(20), CustomerCharges DECIMAL(18,2), IsMathadi INT
);
CREATE TABLE OBLELIN_HandlingCharge_Branch_Edit (
    Type NVARCHAR(20), ContractType NVARCHAR(20), BranchCode NVARCHAR(10), LoadingBy NVARCHAR(20), RateType NVARCHAR(10), Rate DECIMAL(18,2), MaxAmount DECIMAL(18,2),
    VendorCode NVARCHAR(20), MonthlyAmount DECIMAL(18,2), IsMonthlyFixed NVARCHAR(1), CheckCharge INT, EntryBy NVARCHAR(50), EntryDate DATETIME, IsCustomer NVARCHAR(1),
    CustomerCode NVARCHAR(20), CustomerCharges DECIMAL(18,2), Edit_EntryDate DATETIME, srno INT, IsMathadi INT
);

-- chart of accounts: groups (Main_Category A/L/I/E), accounts
CREATE TABLE IF NOT EXISTS lannedor_groups (
    Groupcode NVARCHAR(20) PRIMARY KEY, Groupdesc NVARCHAR(100), Company_Groupcode NVARCHAR(20), Main_Category NVARCHAR(10), Parentcode NVARCHAR(20),
    CompanyCode NVARCHAR(10), EntryBy NVARCHAR(50)
);
CREATE TABLE IF NOT EXISTS lannedor_acctinfo (Acccode NVARCHAR(20) PRIMARY KEY, Accdesc NVARCHAR(100), Acccategory NVARCHAR(20), Company_Acccode NVARCHAR(20), groupcode NVARCHAR(20), brcd NVARCHAR(200), ActiveFlag NVARCHAR(1));
CREATE TABLE lannedor_Acccategory_master (Acccategory NVARCHAR(20) PRIMARY KEY, ActiveFlag NVARCHAR(1));
INSERT INTO lannedor_Acccategory_master (Acccategory, ActiveFlag) VALUES ('BANK', 'Y'), ('CASH', 'Y'), ('GENERAL', 'Y'), ('OLD', 'N');

-- opening balances of customers and vendors, by account, location and year
CREATE TABLE OBLELIN_Party_OpeningBalance (
    PartyCode NVARCHAR(20), AccCode NVARCHAR(20), Location NVARCHAR(10), YearSuffix NVARCHAR(10), OpenDebit DECIMAL(18,2), OpenCredit DECIMAL(18,2),
    CompanyCode NVARCHAR(10), EntryBy NVARCHAR(50), EntryDate DATETIME, PRIMARY KEY (PartyCode, AccCode, Location, YearSuffix, CompanyCode)
);
