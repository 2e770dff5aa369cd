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

-- MasterService (part 2: MasterService.svc.cs, MasterService.2.cs, MasterService.2.svc.cs)
-- (tables other services or pieces also use are created here only if missing)
CREATE TABLE OBLELIN_User_EducationalDetails (UserId NVARCHAR(50), Qualification NVARCHAR(100), University NVARCHAR(200), PassingYear NVARCHAR(4));

CREATE TABLE OblelinCustomerGSTDetails (CustCode NVARCHAR(20), StateCode NVARCHAR(10), GSTNo NVARCHAR(20));

CREATE TABLE lannedor_master_CustAddresses (AddID NVARCHAR(20) PRIMARY KEY, CustCode NVARCHAR(20), Address NVARCHAR(500), Pincode NVARCHAR(10), EntryBy NVARCHAR(50));
CREATE TABLE lannedor_master_CustAddr_Mapping (CustCode NVARCHAR(20), AddID NVARCHAR(20), PRIMARY KEY (CustCode, AddID));

ALTER TABLE lannedor_VENDOR_HDR ADD COLUMN Blacklisted NVARCHAR(1);
CREATE TABLE IF NOT EXISTS lannedor_VENDOR_det (VENDORCODE NVARCHAR(20), VENDORBRCD NVARCHAR(200));
CREATE TABLE Oblelin_Vendor_Document (VendorCode NVARCHAR(20), DocumentName NVARCHAR(100), DocumentNo NVARCHAR(50));

CREATE TABLE Lannedor_master_OptimumRouteMaster (RouteCode NVARCHAR(20) PRIMARY KEY, FromLoc NVARCHAR(10), ToLoc NVARCHAR(10), Distance DECIMAL(18,2), EntryBy NVARCHAR(50));
CREATE TABLE Lannedor_master_LocationConnection (LocCode NVARCHAR(10), ConnectedLoc NVARCHAR(10), Distance DECIMAL(18,2), EntryBy NVARCHAR(50), PRIMARY KEY (LocCode, ConnectedLoc));

CREATE TABLE IF NOT EXISTS lannedor_Vehicle_Type (Type_Code NVARCHAR(10) PRIMARY KEY, Type_Name NVARCHAR(100), ActiveFlag NVARCHAR(1));

CREATE TABLE IF NOT EXISTS lannedor_Delivery_Zone (Zoneid INTEGER PRIMARY KEY, ZoneName NVARCHAR(100), Location NVARCHAR(10));

CREATE TABLE IF NOT EXISTS lannedor_Master_Airport (Airportcode NVARCHAR(10) PRIMARY KEY, Airportname NVARCHAR(100), City NVARCHAR(100), activeflag NVARCHAR(1));
CREATE TABLE IF NOT EXISTS lannedor_Master_Flight_Schedule_Hdr (Flightcode NVARCHAR(20) PRIMARY KEY, Flightnumber NVARCHAR(20), Airlinecode NVARCHAR(10), fromAirportcode NVARCHAR(10), activeflag NVARCHAR(1));
CREATE TABLE IF NOT EXISTS lannedor_Master_Flight_Schedule_Det (Flightcode NVARCHAR(20), Airportcode NVARCHAR(10), dep_time NVARCHAR(8));

-- fleet masters: work groups, task types (with their EXPENSE ledger), general tasks, spare parts, SM task templates
CREATE TABLE IF NOT EXISTS LANNEDOR_FLEET_WORKGROUPMST (W_GRPCD INTEGER PRIMARY KEY, W_GRPDESC NVARCHAR(100), ENTRY_BY NVARCHAR(50), ENTRY_DT DATETIME, Asset_Type NVARCHAR(10), ACTIVE_FLAG NVARCHAR(1));
CREATE TABLE IF NOT EXISTS LANNEDOR_FLEET_TASKTYPEMST (TaskTypeID INTEGER PRIMARY KEY, TaskType NVARCHAR(100), AccCode NVARCHAR(20), ActiveFlag NVARCHAR(1), EntryBy NVARCHAR(50), EntryDt DATETIME);
CREATE TABLE IF NOT EXISTS lannedor_acctinfo (Acccode NVARCHAR(20) PRIMARY KEY, Accdesc NVARCHAR(100), Acccategory NVARCHAR(20), Company_Acccode NVARCHAR(20), groupcode NVARCHAR(20), brcd NVARCHAR(200), ActiveFlag NVARCHAR(1));
INSERT OR IGNORE INTO lannedor_acctinfo (Acccode, Accdesc, Acccategory, Company_Acccode, groupcode, brcd, ActiveFlag) VALUES ('4001', 'REPAIRS', 'EXPENSE', '4001', 'EXP001', 'ALL', 'Y');
CREATE TABLE IF NOT EXISTS LANNEDOR_FLEET_GENERALTASKMST (W_GRPCD INT, TASKCD INTEGER PRIMARY KEY, TASKDESC NVARCHAR(200), LABOUR_HRS DECIMAL(18,2), ACTIVE_FLAG NVARCHAR(1), ENTRY_BY NVARCHAR(50), TASKTYP NVARCHAR(10));
CREATE TABLE IF NOT EXISTS LANNEDOR_FLEET_SPAREPARTHDR (
    Part_Id NVARCHAR(20) PRIMARY KEY, Part_Type NVARCHAR(20), Part_Category NVARCHAR(20), Selling_Price DECIMAL(18,2), Avg_Cost DECIMAL(18,2),
    Description NVARCHAR(200), Unit_Of_Inventory NVARCHAR(20), Reorder_Point NVARCHAR(20), Reorder_Qty DECIMAL(18,2), ExpDt INT, ExpKms INT,
    W_GRPDC INT, SKU_GRPDC NVARCHAR(20), TaskTypeId INT, EntryDate DATETIME
);
CREATE TABLE IF NOT EXISTS LANNEDOR_FLEET_SPAREPARTDET (Part_ID NVARCHAR(20), Vendorcode NVARCHAR(20), Vendor_Part_No NVARCHAR(50), Manufacturer NVARCHAR(100), Cost DECIMAL(18,2), Leadtime NVARCHAR(20));
CREATE TABLE Lannedor_Fleet_SM_Task_Hdr (SMTask_Id INTEGER PRIMARY KEY, VEH_TYPE_CODE NVARCHAR(200), Entry_By NVARCHAR(50), Entry_Date DATETIME);
CREATE TABLE Lannedor_Fleet_SM_Task_Det (
    SMTask_Id INT, Task_Id INT, W_GRPCD NVARCHAR(10), TASKDESC NVARCHAR(200), TASKTYP NVARCHAR(10), T_UOM NVARCHAR(10), SERVICE_INTERVALS_DAY DECIMAL(18,2),
    SERVICE_INTERVALS_KMS DECIMAL(18,2), ADV_NOTIFICATION_DAY DECIMAL(18,2), ADV_NOTIFACATION_KMS DECIMAL(18,2), ACTIVE_FLAG NVARCHAR(1), ENTRY_BY NVARCHAR(50),
    Estimated_Hrs DECIMAL(18,2)
);

-- jobsheet approval amount per location hierarchy level (names in the general master, HRCHY) and the approval mail settings
CREATE TABLE Lannedor_Fleet_JS_Approval_Hrchy_Amt (ID INTEGER PRIMARY KEY, LOC_HRCHY_CODE NVARCHAR(10), JS_TYPE NVARCHAR(10), LOC_APPROVE_AMT DECIMAL(18,2), UPDATE_BY NVARCHAR(50), LOC_APPROVE_AMT_BANK DECIMAL(18,2));
INSERT OR IGNORE INTO Lannedor_Master_General (CodeType, CodeId, CodeDesc, StatusCode) VALUES ('HRCHY', '1', 'HEAD OFFICE', 'Y'), ('HRCHY', '2', 'REGION', 'Y'), ('HRCHY', '3', 'BRANCH', 'Y');
CREATE TABLE Lannedor_Fleet_JobApprovalMailSettings (SMTP_Server NVARCHAR(100), From_Address NVARCHAR(100), From_To NVARCHAR(500), Update_By NVARCHAR(50));

CREATE TABLE IF NOT EXISTS lannedor_VEHICLE_HDR (
    VEH_INTERNAL_NO INT PRIMARY KEY, VEHNO NVARCHAR(20), Vendor_Type NVARCHAR(10), ControlBranch NVARCHAR(10), TyreSize NVARCHAR(20),
    Tyre_Attached NVARCHAR(10), Current_KM_Read DECIMAL(18,2), Tmp_Current_KM_Read DECIMAL(18,2), PRS_DRS_THC_KM DECIMAL(18,2), ACTIVEFLAG NVARCHAR(1));
INSERT OR IGNORE INTO lannedor_VEHICLE_HDR (VEH_INTERNAL_NO, VEHNO, ControlBranch, Current_KM_Read, ACTIVEFLAG) VALUES (8101, 'MH12KM8101', 'DEL', 5000, 'Y');

-- opening balances of the ledger accounts by branch
CREATE TABLE lannedor_acct_opening (Acccode NVARCHAR(20), Brcd NVARCHAR(10), OpenDebit DECIMAL(18,2), OpenCredit DECIMAL(18,2), PRIMARY KEY (Acccode, Brcd));

CREATE TABLE Lannedor_Vendor_Service_Mapping_master (vendorcode NVARCHAR(20), vendor_service_code NVARCHAR(20));

CREATE TABLE IF NOT EXISTS LanneDor_Master_Service (ServiceCode NVARCHAR(10) PRIMARY KEY, ServiceName NVARCHAR(100), Active NVARCHAR(1));
INSERT OR IGNORE INTO LanneDor_Master_Service (ServiceCode, ServiceName, Active) VALUES ('S01', 'SURFACE', 'Y'), ('S02', 'AIR', 'N'), ('S03', 'EXPRESS', 'Y'), ('S04', 'RAIL', NULL);

CREATE TABLE OBLELIN_LoadingUnLoading_VendorType_Mapping (Loadingtype NVARCHAR(10), Location NVARCHAR(10), DocumentType NVARCHAR(10), VendorType NVARCHAR(20), EntryBy NVARCHAR(50));

CREATE TABLE Oblelin_VendorEmployeeMapping (VendorCode NVARCHAR(20), UserId NVARCHAR(50), EntryBy NVARCHAR(50));

CREATE TABLE OBLELIN_PRSDRS_MaxLimit (PDCType NVARCHAR(10), BRCD NVARCHAR(10), Type_Code NVARCHAR(10), MaxLimit DECIMAL(18,2), EntryBy NVARCHAR(50));

CREATE TABLE PDC_attached_vendor_master (Id INTEGER PRIMARY KEY, VendorCode NVARCHAR(20), RateType NVARCHAR(10), BRCD NVARCHAR(10), Mode NVARCHAR(1), EntryBy NVARCHAR(50));
CREATE TABLE CYGNYS_PDC_Attached_Vendor_Kg_Rate (Id INT, FromKg DECIMAL(18,2), ToKg DECIMAL(18,2), Rate DECIMAL(18,2));

-- docket series books of the locations and their allotment to customers
CREATE TABLE lannedor_DCR_Header (BookCode NVARCHAR(20) PRIMARY KEY, SrFrom NVARCHAR(20), SrTo NVARCHAR(20), Location NVARCHAR(10), CompanyCode NVARCHAR(10));
INSERT INTO lannedor_DCR_Header (BookCode, SrFrom, SrTo, Location, CompanyCode) VALUES ('BK0001', '5000001', '5000050', 'DEL', 'C001'), ('BK0002', '5000051', '5000100', 'DEL', 'C001');
CREATE TABLE OBLELIN_Docket_CustSeries_HDR (BookCode NVARCHAR(20), SrFrom NVARCHAR(20), SrTo NVARCHAR(20), CustomerCode NVARCHAR(20), Location NVARCHAR(10), EntryBy NVARCHAR(50));

-- counter delivery of the dockets added for it (OBLELIN_CounterDelivery)
ALTER TABLE OBLELIN_CounterDelivery ADD COLUMN DelPkgs DECIMAL(18,2);
ALTER TABLE OBLELIN_CounterDelivery ADD COLUMN ReceivedBy NVARCHAR(100);
ALTER TABLE OBLELIN_CounterDelivery ADD COLUMN DeliveredBy NVARCHAR(50);

CREATE TABLE IF NOT EXISTS OBLELIN_PickupRequest (PRQNo NVARCHAR(30) PRIMARY KEY, BRCD NVARCHAR(10), EntryBy NVARCHAR(50));
INSERT OR IGNORE INTO OBLELIN_PickupRequest (PRQNo, BRCD, EntryBy) VALUES ('PRQ/DEL/0001', 'DEL', 'admin');

CREATE TABLE OBLELIN_Leave_Master (Id INTEGER PRIMARY KEY, UserId NVARCHAR(50), LeaveType NVARCHAR(10), FromDate NVARCHAR(10), ToDate NVARCHAR(10), Reason NVARCHAR(500), Status NVARCHAR(1), ApprovRejectBy NVARCHAR(50));

CREATE TABLE OBLELIN_User_Feelings (FeelingId INTEGER PRIMARY KEY, UserId NVARCHAR(50), Feeling NVARCHAR(1000), Status NVARCHAR(1), StatusCode BIT, EntryBy NVARCHAR(50), EntryDate DATETIME);
CREATE TABLE Oblelin_NewsAndBulletins (NewsId INTEGER PRIMARY KEY, Title NVARCHAR(200), Description NVARCHAR(2000), EntryBy NVARCHAR(50), EntryDate DATETIME);
