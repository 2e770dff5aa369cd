-- SQL Server stand-in for this project: a plain replacement (SQLite in memory behind the TDS protocol), not SQL Server.
-- schema.sql: the tables and seed rows of the in-memory database, in SQLite syntax, run at every start.
-- Column types decide the types SqlClient sees: INT/INTEGER -> int, BIGINT -> long, BIT -> bool,
-- DECIMAL(p,s)/NUMERIC/MONEY -> decimal, FLOAT/REAL -> double, DATETIME/DATE -> DateTime (stored as text
-- 'yyyy-MM-dd HH:mm:ss'), anything else -> string. Append your tables after the ones here. A table that several
-- sections define is created once, with the columns of all its definitions.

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

-- Quotation status, closure and the customer's answer by mail; the charge slots of a quotation line; enquiry lines.
CREATE TABLE Oblelin_Quotation_Header (QuotationStatus NVARCHAR(20), StatusReason NVARCHAR(500), ClosureDate DATETIME, ClosureActualRevenue DECIMAL(18,2),
    ClosureCompetitor NVARCHAR(200), ClosureDescription NVARCHAR(1000), RecallingCount INT, MailAction NVARCHAR(20), TargetPrice DECIMAL(18,2), VehPlaceDate DATETIME);
CREATE TABLE Oblelin_Quotation_Details (SCHG01 DECIMAL(18,2), SCHG02 DECIMAL(18,2), SCHG03 DECIMAL(18,2), SCHG04 DECIMAL(18,2), SCHG05 DECIMAL(18,2),
    SCHG06 DECIMAL(18,2), SCHG07 DECIMAL(18,2), SCHG08 DECIMAL(18,2), SCHG09 DECIMAL(18,2), SCHG10 DECIMAL(18,2));
CREATE TABLE Oblelin_Quotation_Details_Tracker (
    Id BIGINT PRIMARY KEY, EnquiryNo NVARCHAR(30), TrackCode NVARCHAR(40), SrNo INT, DispatchLocation NVARCHAR(100), DestinationLocation NVARCHAR(100),
    LoadType NVARCHAR(50), WeightVolumeMetrics DECIMAL(18,2), WeightVolumeMetrics_Unit NVARCHAR(20), Quantity DECIMAL(18,2), TransitTime DECIMAL(18,2),
    AdditionalRemarks NVARCHAR(1000), BranchCode NVARCHAR(10), EntryBy NVARCHAR(50), EntryDate DATETIME
);
-- quotation headers with the names of their manager, company and contact (the lists of Oblelin_Quotation_Header)
CREATE VIEW vw_Quotation_Header_List AS
SELECT h.*, m.ManagerName, o.CompanyName, TRIM(c.FirstName || ' ' || COALESCE(c.LastName, '')) AS ContactName, c.EmailId AS Email, c.MobileNumber AS ContactNo
FROM Oblelin_Quotation_Header h
LEFT JOIN Oblelin_Quotation_Master_RelationshipManager m ON m.ManagerCode = h.ManagerCode
LEFT JOIN Oblelin_Quotation_Master_Company o ON o.CompanyCode = h.CompanyCode
LEFT JOIN Oblelin_Quotation_Master_Contact c ON c.ContactCode = h.ContactCode;
-- the charges of a quotation: the SCHG01..SCHG10 slots of its lines (one row a slot with a value) and its quick-quotation charge rows
CREATE VIEW vw_Quotation_Charges AS
SELECT * FROM (SELECT d.QuotationNo, d.Id AS DetailId, s.column1 AS chargecode, mc.chargename,
    CASE s.column1 WHEN 'SCHG01' THEN d.SCHG01 WHEN 'SCHG02' THEN d.SCHG02 WHEN 'SCHG03' THEN d.SCHG03 WHEN 'SCHG04' THEN d.SCHG04 WHEN 'SCHG05' THEN d.SCHG05
        WHEN 'SCHG06' THEN d.SCHG06 WHEN 'SCHG07' THEN d.SCHG07 WHEN 'SCHG08' THEN d.SCHG08 WHEN 'SCHG09' THEN d.SCHG09 ELSE d.SCHG10 END AS Rate
    FROM Oblelin_Quotation_Details d
    CROSS JOIN (VALUES ('SCHG01'), ('SCHG02'), ('SCHG03'), ('SCHG04'), ('SCHG05'), ('SCHG06'), ('SCHG07'), ('SCHG08'), ('SCHG09'), ('SCHG10')) s
    LEFT JOIN lannedor_master_charge mc ON mc.chargecode = s.column1) u
WHERE COALESCE(u.Rate, 0) <> 0
UNION ALL
SELECT QuotationNo, NULL, chargecode, chargename, Rate FROM OBLELIN_QuickWuotationRateCharge WHERE QuotationNo IS NOT NULL AND COALESCE(chargecode, '') <> '';

-- the rate card: a row without a quotation replaces the card's row of its lane, mode and charge
CREATE TRIGGER trg_Quotation_RateCard AFTER INSERT ON OBLELIN_QuickWuotationRateCharge WHEN NEW.QuotationNo IS NULL
BEGIN
    DELETE FROM OBLELIN_QuickWuotationRateCharge WHERE QuotationNo IS NULL AND Id <> NEW.Id AND [From] IS NEW.[From] AND [To] IS NEW.[To]
        AND MatrixType IS NEW.MatrixType AND TransportType IS NEW.TransportType AND COALESCE(chargecode, '') = COALESCE(NEW.chargecode, '');
END;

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
-- unit details given when a received unit is assigned (InsertUpdateAssets)
CREATE TABLE lannedor_FAALLOT_DET (Department NVARCHAR(100), InstallDate DATETIME, MFGSrNo NVARCHAR(50));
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
INSERT INTO LanneDor_Master_Docket (DOCKNO, DOCKDT, ORGNCD, DESTCD, PKGSNO, CHRGWT, DKTTOT, FinYear, Cancelled) VALUES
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
-- vendors' PAN and service tax numbers; the ledger of each vendor type; TDS payable ledgers; users' PO approval limits; manual GRN numbers
CREATE TABLE lannedor_VENDOR_HDR (Pan_no NVARCHAR(20), servtaxno NVARCHAR(30));
UPDATE lannedor_VENDOR_HDR SET Pan_no = 'AAACO1234F', servtaxno = '07AAACO1234F1Z5' WHERE VENDORCODE = 'VSU01';
CREATE TABLE IF NOT EXISTS lannedor_acctinfo (Acccode NVARCHAR(20) PRIMARY KEY, Accdesc NVARCHAR(100), Acccategory NVARCHAR(20), brcd NVARCHAR(200), ActiveFlag NVARCHAR(1));
INSERT OR IGNORE INTO lannedor_acctinfo (Acccode, Accdesc, Acccategory, brcd, ActiveFlag) VALUES
    ('CRS0001', 'SUNDRY CREDITORS SUPPLIERS', 'SUNDRY CREDITORS', 'ALL', 'Y'), ('CRS0002', 'SUNDRY CREDITORS MARKET VEHICLES', 'SUNDRY CREDITORS', 'ALL', 'Y'),
    ('TDS0001', 'TDS PAYABLE 194C', 'TDS PAYABLE', 'ALL', 'Y'), ('TDS0002', 'TDS PAYABLE 194I', 'TDS PAYABLE', 'ALL', 'Y');
CREATE TABLE lannedor_AcctHead (Codeid NVARCHAR(20) PRIMARY KEY, AcctHead NVARCHAR(20));
INSERT INTO lannedor_AcctHead (Codeid, AcctHead) VALUES ('SUPPLIER', 'CRS0001'), ('MARKET', 'CRS0002');
CREATE VIEW vw_tds_payable AS SELECT Acccode, Accdesc FROM lannedor_acctinfo WHERE Acccategory = 'TDS PAYABLE' AND IFNULL(ActiveFlag, 'Y') = 'Y';
CREATE TABLE OBLELIN_PO_Approval_Limit (UserId NVARCHAR(50) PRIMARY KEY, POLimit DECIMAL(18,2));
INSERT INTO OBLELIN_PO_Approval_Limit (UserId, POLimit) VALUES ('admin', 100000), ('approver', 25000);
CREATE TABLE lannedor_GRN_HDR (ManualGRNNo NVARCHAR(30));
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
INSERT INTO lannedor_master_charge (chargecode, chargename, chargetype, basedon, basecode, booktimeflag, deltimeflag, activeflag, varybyloc, operator) VALUES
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

CREATE TABLE IF NOT EXISTS lannedor_rules_docket (code NVARCHAR(50), paybas NVARCHAR(10), defaultvalue NVARCHAR(50));
INSERT INTO lannedor_rules_docket (code, paybas, defaultvalue) VALUES ('FLAG_MULTI_PICKUPDEL', '', 'Y');

-- BranchAccountingService
-- Expense types (the int ExpenceType the service sends) and bill statuses.
CREATE TABLE OBLELIN_Branch_Expense_Type (ExpenseType INT PRIMARY KEY, ExpenseName NVARCHAR(100));
INSERT INTO OBLELIN_Branch_Expense_Type (ExpenseType, ExpenseName) VALUES
    (1, 'Electricity'), (2, 'Conveyance'), (3, 'Travelling Tour'), (4, 'Porter'), (5, 'Office Fixed'), (6, 'Office Other'),
    (7, 'Food'), (8, 'Detention'), (9, 'Market Vehicle Charges'), (10, 'Tripsheet Disputed Amount'), (11, 'Handling Loading Unloading'),
    (12, 'Driver Incentive TSP'), (13, 'Travelling Expense'), (14, 'Branch Advance'), (15, 'Office Expenses');
CREATE TABLE OBLELIN_Branch_Bill_Status (Bill_Status_ID INT PRIMARY KEY, Bill_Status NVARCHAR(50));
INSERT INTO OBLELIN_Branch_Bill_Status (Bill_Status_ID, Bill_Status) VALUES (1, 'Pending For Approval'), (2, 'Approved'), (3, 'Rejected'), (4, 'Accounted');

-- Which expense heads apply to a branch, with the limit and the ledger they post to.
CREATE TABLE OBLELIN_Branch_Accounting_Master (
    ID INTEGER PRIMARY KEY,
    BRCD NVARCHAR(10),
    ExpenseType INT,
    MaxLimit DECIMAL(18,2),
    Acccode NVARCHAR(20),
    ActiveFlag NVARCHAR(1),
    EntryBy NVARCHAR(50),
    EntryDate DATETIME,
    UNIQUE (BRCD, ExpenseType)
);

-- Office/godown premises and their electric equipment.
CREATE TABLE OBLELIN_Elect_Office_Godown_Details (
    ID INTEGER PRIMARY KEY,
    BRCD NVARCHAR(10),
    Category NVARCHAR(20),
    Address NVARCHAR(500),
    MeterNo NVARCHAR(50),
    LandLordName NVARCHAR(100),
    LandLordMobile NVARCHAR(20),
    ActiveFlag NVARCHAR(1),
    EntryBy NVARCHAR(50),
    EntryDate DATETIME
);
CREATE TABLE OBLELIN_Electric_Equipments_Gadgets (
    ID INTEGER PRIMARY KEY,
    BRCD NVARCHAR(10),
    Address NVARCHAR(500),
    EquipmentName NVARCHAR(100),
    Quantity INT,
    Wattage DECIMAL(18,2),
    EntryBy NVARCHAR(50),
    EntryDate DATETIME
);

-- Expense bills of every type: one header, its lines. A row in OBLELIN_Branch_Expense_Request is one entry call;
-- its trigger (procedures.sql) writes the bill, whose ID is the request's.
CREATE TABLE OBLELIN_Branch_Expense_Request (
    ID INTEGER PRIMARY KEY,
    ExpenseType INT,
    XML1 NVARCHAR,
    XML2 NVARCHAR,
    BRCD NVARCHAR(10),
    UserName NVARCHAR(50),
    FinYear NVARCHAR(10)
);
CREATE TABLE OBLELIN_Branch_Expenses_EntryHDR (
    ID INTEGER PRIMARY KEY,
    BillNo NVARCHAR(30) UNIQUE,
    BRCD NVARCHAR(10),
    ExpenseType INT,
    BillDate DATETIME,
    Month INT,
    Year INT,
    EmpCode NVARCHAR(20),
    EmpName NVARCHAR(100),
    Remarks NVARCHAR(500),
    TotalAmount DECIMAL(18,2),
    ApprovedAmount DECIMAL(18,2),
    Bill_Status_ID INT,
    FinYear NVARCHAR(10),
    EntryBy NVARCHAR(50),
    EntryDate DATETIME,
    ApprovedBy NVARCHAR(50),
    ApprovedDate DATETIME,
    RejectedBy NVARCHAR(50),
    RejectedDate DATETIME,
    RejectRemarks NVARCHAR(500),
    VoucherNo NVARCHAR(30)
);
CREATE TABLE OBLELIN_Branch_Expenses_EntryDET (
    ID INTEGER PRIMARY KEY,
    BillNo NVARCHAR(30),
    SrNo INT,
    ChargeID INT,
    Particular NVARCHAR(200),
    DocumentNo NVARCHAR(50),
    EmpCode NVARCHAR(20),
    EmpName NVARCHAR(100),
    FromDate DATETIME,
    ToDate DATETIME,
    Address NVARCHAR(500),
    MeterNo NVARCHAR(50),
    PreviousReading DECIMAL(18,2),
    CurrentReading DECIMAL(18,2),
    Qty DECIMAL(18,2),
    Rate DECIMAL(18,2),
    Amount DECIMAL(18,2),
    ApprovedAmount DECIMAL(18,2),
    Remarks NVARCHAR(500)
);
-- Branch vouchers posted from approved bills.
CREATE TABLE OBLELIN_Branch_Voucher (
    ID INTEGER PRIMARY KEY,
    VoucherNo NVARCHAR(30),
    VoucherDate DATETIME,
    BRCD NVARCHAR(10),
    FinYear NVARCHAR(10),
    ExpenseType INT,
    Acccode NVARCHAR(20),
    Debit DECIMAL(18,2),
    Credit DECIMAL(18,2),
    Narration NVARCHAR(500),
    EntryBy NVARCHAR(50),
    EntryDate DATETIME
);

-- Expense-type masters.
CREATE TABLE OBLELIN_Conveyance_Expance_Master (
    ID INTEGER PRIMARY KEY,
    BRCD NVARCHAR(10),
    Mode NVARCHAR(50),
    RatePerKM DECIMAL(18,2),
    MonthlyLimit DECIMAL(18,2),
    ActiveFlag NVARCHAR(1),
    EntryBy NVARCHAR(50),
    EntryDate DATETIME
);
CREATE TABLE OBLELIN_Master_Office_Other_Expenses (
    ID INTEGER PRIMARY KEY,
    BRCD NVARCHAR(10),
    ExpenseName NVARCHAR(100),
    Acccode NVARCHAR(20),
    MaxLimit DECIMAL(18,2),
    ActiveFlag NVARCHAR(1),
    EntryBy NVARCHAR(50),
    EntryDate DATETIME
);
CREATE TABLE OBLELIN_Master_Office_Fixed_Expenses (
    ID INTEGER PRIMARY KEY,
    BRCD NVARCHAR(10),
    ExpenseName NVARCHAR(100),
    Acccode NVARCHAR(20),
    Amount DECIMAL(18,2),
    ActiveFlag NVARCHAR(1),
    EntryBy NVARCHAR(50),
    EntryDate DATETIME
);
CREATE TABLE OBLELIN_Tea_Expense_Master (
    ID INTEGER PRIMARY KEY,
    BRCD NVARCHAR(10),
    UserId NVARCHAR(50),
    Name NVARCHAR(100),
    Amount DECIMAL(18,2),
    EntryBy NVARCHAR(50),
    EntryDate DATETIME
);
CREATE TABLE OBLELIN_Porter_Expense (
    ID INTEGER PRIMARY KEY,
    BRCD NVARCHAR(10),
    Location NVARCHAR(10),
    Porter_Type NVARCHAR(50),
    NameOfStation NVARCHAR(100),
    RateType NVARCHAR(20),
    Rate DECIMAL(18,2),
    ActiveFlag NVARCHAR(1),
    EntryBy NVARCHAR(50),
    EntryDate DATETIME
);
CREATE TABLE OBLELIN_DriverIncentiveTSP_Expense (
    ID INTEGER PRIMARY KEY,
    BRCD NVARCHAR(10),
    Particular NVARCHAR(100),
    Amount DECIMAL(18,2),
    ActiveFlag NVARCHAR(1),
    EntryBy NVARCHAR(50),
    EntryDate DATETIME
);

-- Rent: premises master, monthly rent expense, the landlord's bill and its payments.
CREATE TABLE OBLELIN_Rent_Expense_Master (
    ID INTEGER PRIMARY KEY,
    BRCD NVARCHAR(10),
    VendorCode NVARCHAR(20),
    VendorName NVARCHAR(100),
    Address NVARCHAR(500),
    MonthlyRent DECIMAL(18,2),
    AgreementFrom DATETIME,
    AgreementTo DATETIME,
    ActiveFlag NVARCHAR(1),
    FinYear NVARCHAR(10),
    EntryBy NVARCHAR(50),
    EntryDate DATETIME
);
CREATE TABLE OBLELIN_Rent_Expense_HDR (
    ID INTEGER PRIMARY KEY,
    RentNo NVARCHAR(30),
    BRCD NVARCHAR(10),
    VendorCode NVARCHAR(20),
    VendorName NVARCHAR(100),
    RentDate DATETIME,
    Amount DECIMAL(18,2),
    Remarks NVARCHAR(500),
    BillNo NVARCHAR(30),
    FinYear NVARCHAR(10),
    EntryBy NVARCHAR(50),
    EntryDate DATETIME
);
CREATE TABLE OBLELIN_Rent_BillMST (
    ID INTEGER PRIMARY KEY,
    BillNo NVARCHAR(30),
    BillDate DATETIME,
    BRCD NVARCHAR(10),
    VendorCode NVARCHAR(20),
    VendorName NVARCHAR(100),
    VendorBillNo NVARCHAR(50),
    BillAmount DECIMAL(18,2),
    TDSAmount DECIMAL(18,2),
    NetAmount DECIMAL(18,2),
    FinYear NVARCHAR(10),
    EntryBy NVARCHAR(50),
    EntryDate DATETIME
);
CREATE TABLE OBLELIN_Rent_Bill_Payment (
    ID INTEGER PRIMARY KEY,
    VoucherNo NVARCHAR(30),
    VoucherDate DATETIME,
    BillNo NVARCHAR(30),
    PayAmount DECIMAL(18,2),
    PayMode NVARCHAR(20),
    ChequeNo NVARCHAR(30),
    BRCD NVARCHAR(10),
    FinYear NVARCHAR(10),
    EntryBy NVARCHAR(50),
    EntryDate DATETIME
);

-- Masters the pickers read (other services read them too: created only if not there yet).
CREATE TABLE IF NOT EXISTS LanneDor_Master_Users (UserId NVARCHAR(50) PRIMARY KEY, Name NVARCHAR(100), BranchCode NVARCHAR(10), EmpId NVARCHAR(20));
INSERT OR IGNORE INTO LanneDor_Master_Users (UserId, Name, BranchCode, EmpId) VALUES ('E1001', 'RAVI SHARMA', 'DEL', 'E1001'), ('E1002', 'ANIL MEHTA', 'DEL', 'E1002');
CREATE TABLE IF NOT EXISTS lannedor_VENDOR_HDR (VENDORCODE NVARCHAR(20) PRIMARY KEY, VENDORNAME NVARCHAR(100), Vendor_Type NVARCHAR(20), VENDORBRCD NVARCHAR(10), ActiveFlag NVARCHAR(1));
INSERT OR IGNORE INTO lannedor_VENDOR_HDR (VENDORCODE, VENDORNAME, Vendor_Type, VENDORBRCD, ActiveFlag) VALUES ('V0101', 'SHREE PROPERTIES', 'Rent', 'DEL', 'Y'), ('V0102', 'CITY PORTERS', 'Porter', 'DEL', 'Y');
CREATE TABLE IF NOT EXISTS LANNEDOR_FLEET_DRIVERMST (Driver_Id INTEGER PRIMARY KEY, Driver_Name NVARCHAR(100), Manual_Driver_Code NVARCHAR(20), Driver_Location NVARCHAR(10), ActiveFlag NVARCHAR(1));
INSERT OR IGNORE INTO LANNEDOR_FLEET_DRIVERMST (Driver_Id, Driver_Name, Manual_Driver_Code, Driver_Location, ActiveFlag) VALUES (501, 'SURESH YADAV', 'DRV501', 'DEL', 'Y');
CREATE TABLE IF NOT EXISTS lannedor_CUSTHDR (CUSTCD NVARCHAR(20) PRIMARY KEY, CUSTNM NVARCHAR(100), custcat NVARCHAR(20), CUSTLOC NVARCHAR(10));
INSERT OR IGNORE INTO lannedor_CUSTHDR (CUSTCD, CUSTNM, custcat, CUSTLOC) VALUES ('C0001', 'ACME TRADERS', 'Regular', 'DEL');
CREATE TABLE IF NOT EXISTS lannedor_rutmas (RUTCD NVARCHAR(20) PRIMARY KEY, RUTNM NVARCHAR(100));
INSERT OR IGNORE INTO lannedor_rutmas (RUTCD, RUTNM) VALUES ('R001', 'DEL-BOM');

-- A bill header with its type and status names (the shape of the bill lists).
CREATE VIEW OBLELIN_Branch_Expenses_Bill AS
SELECT h.ID, h.BillNo, h.BRCD, h.ExpenseType, t.ExpenseName, h.BillDate, h.Month, h.Year, h.EmpCode, h.EmpName, h.Remarks,
    h.TotalAmount, h.ApprovedAmount, h.Bill_Status_ID, s.Bill_Status, h.RejectRemarks, h.VoucherNo, h.EntryBy
FROM OBLELIN_Branch_Expenses_EntryHDR h
LEFT JOIN OBLELIN_Branch_Expense_Type t ON t.ExpenseType = h.ExpenseType
LEFT JOIN OBLELIN_Branch_Bill_Status s ON s.Bill_Status_ID = h.Bill_Status_ID;

-- Approvals: a row is one approval call; its trigger (procedures.sql) sets the lines' and the bill's approved amounts and the bill's
-- status (1 with BranchApprovedBy: a driver incentive bill approved by its branch, waiting for the expense approval).
CREATE TABLE OBLELIN_Branch_Expense_Approval (ID INTEGER PRIMARY KEY, BillNo NVARCHAR(30), XML2 NVARCHAR, UserName NVARCHAR(50), Bill_Status_ID INT);
CREATE TABLE OBLELIN_Branch_Expenses_EntryHDR (BranchApprovedBy NVARCHAR(50), BranchApprovedDate DATETIME);
-- A bill line with its bill's branch, type and status.
CREATE VIEW OBLELIN_Branch_Expenses_Line AS
SELECT d.BillNo, d.SrNo, d.ChargeID, d.Particular, d.DocumentNo, d.EmpCode, d.EmpName, d.FromDate, d.ToDate, d.Qty, d.Rate, d.Amount, d.ApprovedAmount, d.Remarks,
    h.BRCD, h.ExpenseType, h.BillDate, h.Month, h.Year, h.Bill_Status_ID
FROM OBLELIN_Branch_Expenses_EntryDET d JOIN OBLELIN_Branch_Expenses_EntryHDR h ON h.BillNo = d.BillNo;
-- Bank details of the payees (staff, vendors, drivers); the report file of each expense type's view/print.
CREATE TABLE LanneDor_Master_Users (Name_Of_bank NVARCHAR(50), Bank_AC_Number NVARCHAR(30), IFSC_Code NVARCHAR(20));
CREATE TABLE lannedor_VENDOR_HDR (Name_Of_bank NVARCHAR(50), Bank_AC_Number NVARCHAR(30), IFSC_Code NVARCHAR(20));
UPDATE LanneDor_Master_Users SET Name_Of_bank = 'HDFC BANK', Bank_AC_Number = '50100012345678', IFSC_Code = 'HDFC0000001' WHERE UserId = 'E1001';
UPDATE lannedor_VENDOR_HDR SET Name_Of_bank = 'STATE BANK OF INDIA', Bank_AC_Number = '30012345678', IFSC_Code = 'SBIN0000691' WHERE VENDORCODE = 'V0101';
CREATE VIEW OBLELIN_Branch_Payee_Bank AS
SELECT UserId AS Code, Name, Name_Of_bank, Bank_AC_Number, IFSC_Code FROM LanneDor_Master_Users
UNION ALL SELECT VENDORCODE, VENDORNAME, Name_Of_bank, Bank_AC_Number, IFSC_Code FROM lannedor_VENDOR_HDR
UNION ALL SELECT Manual_Driver_Code, Driver_Name, Name_Of_bank, Bank_AC_Number, IFSC_Code FROM LANNEDOR_FLEET_DRIVERMST;
CREATE TABLE OBLELIN_Branch_Expense_Type (ReportName NVARCHAR(100));
UPDATE OBLELIN_Branch_Expense_Type SET ReportName = 'BR_' || replace(ExpenseName, ' ', '_') || '_ViewPrint';

-- OperationService
ALTER TABLE lannedor_location ADD COLUMN Delivery_Control_Loc NVARCHAR(10);

-- Dockets: header, charges and operational status (Curr_loc and the LS/MF/THC/PRS/DRS documents it is on).
CREATE TABLE lannedor_master_docket (
    DOCKNO NVARCHAR(20),
    DOCKSF NVARCHAR(5) DEFAULT '.',
    DOCKDT DATETIME,
    PARTY_CODE NVARCHAR(20),
    PAYBAS NVARCHAR(10),
    ORGNCD NVARCHAR(10),
    DESTCD NVARCHAR(10),
    TRN_MOD NVARCHAR(10),
    PKGSNO INT,
    ACTUWT DECIMAL(18,2),
    CHRGWT DECIMAL(18,2),
    CSGNNM NVARCHAR(100),
    CSGENM NVARCHAR(100),
    cdeldt DATETIME,
    fincmplbr NVARCHAR(10),
    stax_regno NVARCHAR(30),
    stax_paidby NVARCHAR(5),
    codamt INT DEFAULT 0,
    EWayBillNo NVARCHAR(20),
    PRQNo NVARCHAR(30),
    IsEDocket BIT DEFAULT 0,
    IsApproved BIT DEFAULT 0,
    CancelReason NVARCHAR(200),
    ApprovedBy NVARCHAR(50),
    HOVerified NVARCHAR(1) DEFAULT 'N',
    HOVerifiedBy NVARCHAR(50),
    Entryby NVARCHAR(50),
    EntryDate DATETIME,
    PRIMARY KEY (DOCKNO, DOCKSF)
);
CREATE TABLE lannedor_master_docket_charges (
    DOCKNO NVARCHAR(20) PRIMARY KEY,
    FREIGHT DECIMAL(18,2),
    FOV DECIMAL(18,2),
    SubTotal DECIMAL(18,2),
    SVCTAX DECIMAL(18,2),
    KKCessRate DECIMAL(18,2),
    KKCess DECIMAL(18,2),
    DKTTOT DECIMAL(18,2)
);
CREATE TABLE LANNEDOR_TRANS_DOCKET_STATUS (
    DOCKNO NVARCHAR(20),
    DOCKSF NVARCHAR(5) DEFAULT '.',
    Curr_loc NVARCHAR(10),
    Next_loc NVARCHAR(10),
    Op_Status NVARCHAR(50),
    LS NVARCHAR(30),
    MF NVARCHAR(30),
    THC NVARCHAR(30),
    PRS NVARCHAR(30),
    DRS NVARCHAR(30),
    DRS_DT DATETIME,
    Delivered NVARCHAR(1) DEFAULT 'N',
    DRSUpdated NVARCHAR(1) DEFAULT 'N',
    DRSUP_DT DATETIME,
    DELYPERSON NVARCHAR(100),
    DELYREASON NVARCHAR(10),
    CODCollected DECIMAL(18,2),
    PRIMARY KEY (DOCKNO, DOCKSF)
);
-- A customer's e-docket waiting for approval (entered through USP_E_DOCKET_ENTRY_NewPortal, which takes a transaction).
INSERT INTO lannedor_master_docket (DOCKNO, DOCKDT, PARTY_CODE, PAYBAS, ORGNCD, DESTCD, PKGSNO, ACTUWT, CSGNNM, CSGENM, IsEDocket, Entryby, EntryDate)
VALUES ('ED000001', '2024-08-01 10:00:00', 'CUST01', 'TBB', 'DEL', 'BOM', 4, 80, 'ACME TEXTILES', 'SHAH TRADERS', 1, 'CUST01', '2024-08-01 10:00:00');

-- Loading sheets (TCTYPE LS) and manifests (MF) with their dockets; THC, PRS and DRS challans.
CREATE TABLE lannedor_TCHDR (
    TCNO NVARCHAR(30) PRIMARY KEY,
    TCTYPE NVARCHAR(2),
    TCDT DATETIME,
    TCBR NVARCHAR(10),
    TOBH_CODE NVARCHAR(10),
    THCNO NVARCHAR(30),
    FinYear NVARCHAR(10)
);
CREATE TABLE lannedor_TCTRN (TCNO NVARCHAR(30), DOCKNO NVARCHAR(20), DOCKSF NVARCHAR(5));
CREATE TABLE lannedor_THC_SUMMARY (
    THCNO NVARCHAR(30) PRIMARY KEY,
    THCDT DATETIME,
    THCBR NVARCHAR(10),
    TOBH_CODE NVARCHAR(10),
    routecd NVARCHAR(20),
    vehno NVARCHAR(20),
    VendorCode NVARCHAR(20),
    pcamt DECIMAL(18,2),
    Sealno_out NVARCHAR(30),
    Openkm NVARCHAR(20),
    CloseKm NVARCHAR(20),
    DEPT_DT NVARCHAR(30),
    DeptRemark NVARCHAR(200),
    ARRV_DT NVARCHAR(30),
    ArrivedAt NVARCHAR(10),
    Sealno_in NVARCHAR(30),
    Seal_Status NVARCHAR(20),
    ArrvRemark NVARCHAR(200)
);
CREATE TABLE lannedor_PDCHDR (
    PDCNO NVARCHAR(30) PRIMARY KEY,
    PDCTY NVARCHAR(3),
    PDCDT DATETIME,
    PDCBR NVARCHAR(10),
    vehno NVARCHAR(20),
    VendorCode NVARCHAR(20),
    PDC_AMT DECIMAL(18,2),
    Manualpdcno NVARCHAR(30),
    ArrivalDT NVARCHAR(30),
    UnloadBy NVARCHAR(10),
    RateType NVARCHAR(10),
    Rate DECIMAL(18,2),
    LoadingCharge DECIMAL(18,2),
    VendorCode_new NVARCHAR(20),
    VendorName_new NVARCHAR(100),
    ArrivedBy NVARCHAR(50)
);
CREATE TABLE lannedor_PDCTRN (PDCNO NVARCHAR(30), DOCKNO NVARCHAR(20), DOCKSF NVARCHAR(5), PKGSNO INT);

-- DRS update: the dockets of a DRS still waiting for their delivery update.
CREATE VIEW vw_dockets_for_drs_updation_New AS
SELECT t.PDCNO AS dlypdcno, d.DOCKNO AS dockno, d.DOCKSF AS docksf, d.DOCKDT AS dockdt, d.ORGNCD AS orgncd, d.DESTCD AS destcd,
    d.PKGSNO AS pkgsno, d.ACTUWT AS actuwt, d.CSGENM AS csgenm
FROM lannedor_PDCTRN t
JOIN lannedor_PDCHDR h ON h.PDCNO = t.PDCNO AND h.PDCTY = 'DRS'
JOIN lannedor_master_docket d ON d.DOCKNO = t.DOCKNO AND d.DOCKSF = t.DOCKSF
JOIN LANNEDOR_TRANS_DOCKET_STATUS s ON s.DOCKNO = t.DOCKNO AND s.DOCKSF = t.DOCKSF AND s.DRS = t.PDCNO
WHERE s.DRSUpdated = 'N';

-- Pickup requests (PRQ) and internal movement documents.
CREATE TABLE OBLELIN_PickupRequest (
    PRQNo NVARCHAR(30) PRIMARY KEY,
    PRQDate DATETIME,
    BRCD NVARCHAR(10),
    CustCode NVARCHAR(20),
    PickupAddress NVARCHAR(300),
    PKGS INT,
    Weight DECIMAL(18,2),
    Status NVARCHAR(30),
    EntryBy NVARCHAR(50),
    FinYear NVARCHAR(10)
);
CREATE TABLE OBLELIN_Internal_Movement (
    IMNo NVARCHAR(30) PRIMARY KEY,
    IMDate DATETIME,
    FromLoc NVARCHAR(10),
    ToLoc NVARCHAR(10),
    Description NVARCHAR(300),
    MFNo NVARCHAR(30),
    EntryBy NVARCHAR(50),
    CompanyCode NVARCHAR(10)
);

-- E-way bill Part-B update results.
CREATE TABLE Oblelin_EWayBill_Response (
    SRNo INTEGER PRIMARY KEY AUTOINCREMENT,
    TCNo NVARCHAR(30),
    DOCKNO NVARCHAR(20),
    EwayBillNo NVARCHAR(20),
    VehicleNo NVARCHAR(20),
    status INT,
    Response NVARCHAR(2000),
    ErrorMsg NVARCHAR(500),
    EntryDate DATETIME
);

-- Docket rating: contract freight, minimum freight, FOV slabs and the charge switch, service tax and rebate, holidays.
CREATE TABLE lannedor_custcontract_frtmatrix (
    contractid NVARCHAR(20),
    trans_type NVARCHAR(10),
    ratetype NVARCHAR(2),
    frtrate FLOAT,
    trdays INT
);
CREATE TABLE lannedor_custcontract_servicecharges (
    contractid NVARCHAR(20),
    trans_type NVARCHAR(10),
    gstpaidby NVARCHAR(5),
    cutoff_trdays INT,
    cutoff_hrs INT,
    cutoff_min INT,
    minfreighttype NVARCHAR(2),
    minfreightbas NVARCHAR(10),
    minfreightbasrate FLOAT,
    minfreightrate FLOAT,
    freightratelowerlimit FLOAT,
    freightrateupperlimit FLOAT,
    minsubtotal FLOAT,
    subtotallowerlimit FLOAT,
    subtotalupperlimit FLOAT,
    flag_freight NVARCHAR(1),
    flag_subtotal NVARCHAR(1),
    IsNextRoundToZero BIT
);
INSERT INTO lannedor_custcontract_frtmatrix VALUES ('CON001', '2', 'W', 12.5, 3), ('CON001', '1', 'F', 25000, 2);
INSERT INTO lannedor_custcontract_servicecharges (contractid, trans_type, gstpaidby, cutoff_trdays, cutoff_hrs, cutoff_min, minfreighttype, minfreightbas, minfreightbasrate, minfreightrate, freightratelowerlimit, freightrateupperlimit, minsubtotal, subtotallowerlimit, subtotalupperlimit, flag_freight, flag_subtotal, IsNextRoundToZero) VALUES ('CON001', '2', 'T', 1, 18, 0, 'F', 'FRT', 0, 500, 10, 20, 0, 0, 0, 'Y', 'N', 1);
CREATE TABLE lannedor_master_charge (
    chargecode NVARCHAR(10),
    chargename NVARCHAR(100),
    chargetype NVARCHAR(10),
    basedon NVARCHAR(20),
    basecode NVARCHAR(20),
    activeflag NVARCHAR(1)
);
INSERT INTO lannedor_master_charge (chargecode, chargename, chargetype, basedon, basecode, activeflag) VALUES ('SCHG11', 'FOV', 'DKT', 'NONE', 'NONE', 'Y');
CREATE TABLE lannedor_custcontract_fovmatrix (
    contractid NVARCHAR(20),
    risktype NVARCHAR(5),
    slabfrom FLOAT,
    slabto FLOAT,
    ratetype NVARCHAR(2),
    fovrate FLOAT
);
INSERT INTO lannedor_custcontract_fovmatrix (contractid, risktype, slabfrom, slabto, ratetype, fovrate) VALUES ('CON001', 'C', 0, 50000, '%', 0.5), ('CON001', 'C', 50000.01, 99999999, 'F', 300);
CREATE TABLE lannedor_chargemst (
    svctax_rate FLOAT,
    edu_cess_rate FLOAT,
    hedu_cess_rate FLOAT,
    SbcRate FLOAT,
    KKCessRate FLOAT,
    startdate DATETIME,
    enddate DATETIME
);
INSERT INTO lannedor_chargemst VALUES (12, 2, 1, 0, 0, '2012-04-01 00:00:00', '2016-05-31 00:00:00'), (14, 2, 1, 0.5, 0.5, '2016-06-01 00:00:00', '2017-06-30 00:00:00');
CREATE TABLE lannedor_taxrebate (
    service_class NVARCHAR(10),
    trans_type NVARCHAR(10),
    stax_rebate_per FLOAT,
    exceed_amt FLOAT,
    startdate DATETIME,
    enddate DATETIME
);
INSERT INTO lannedor_taxrebate VALUES ('GTA', '2', 75, 750, '2012-04-01 00:00:00', '2017-06-30 00:00:00');
CREATE TABLE lannedor_master_holiday_datewise (hday_date DATETIME, hday_loc NVARCHAR(200));
CREATE TABLE lannedor_master_holiday_daywise (day_name NVARCHAR(10), hday_loc NVARCHAR(200));
INSERT INTO lannedor_master_holiday_datewise VALUES ('2024-08-15 00:00:00', 'ALL'), ('2024-08-16 00:00:00', 'DEL,NOI');
INSERT INTO lannedor_master_holiday_daywise VALUES ('SUNDAY', 'ALL');

-- AndroidServices
CREATE TABLE Lannedor_Master_General (
    CodeType NVARCHAR(50),
    CodeId NVARCHAR(50),
    CodeDesc NVARCHAR(500)
);
INSERT INTO Lannedor_Master_General (CodeType, CodeId, CodeDesc) VALUES ('PODVersion', 'POD', '2.4');
INSERT INTO Lannedor_Master_General (CodeType, CodeId, CodeDesc) VALUES ('APKVersion', 'DRIVER', '1.7');
INSERT INTO Lannedor_Master_General (CodeType, CodeId, CodeDesc) VALUES ('APKVersion', 'SUPERVISOR', '3.1');
INSERT INTO Lannedor_Master_General (CodeType, CodeId, CodeDesc) VALUES ('APKVersion', 'CUSTOMER', '2.0');
INSERT INTO Lannedor_Master_General (CodeType, CodeId, CodeDesc) VALUES ('APKVersion', 'PINTRACK', '1.2');
-- base URL of the scanned documents (src/JalleRel/Images/FMScanDocument as served by the web application)
INSERT INTO Lannedor_Master_General (CodeType, CodeId, CodeDesc) VALUES ('PODLink', 'URL', 'http://127.0.0.1:8080/Images/FMScanDocument/');

-- staff users of the apps; userpwd is TripleDES-encrypted with the PasswordSult of Web.config (Pod@2026 below)
CREATE TABLE LanneDor_Master_Users (
    UserId NVARCHAR(50) PRIMARY KEY,
    userpwd NVARCHAR(200),
    Name NVARCHAR(100),
    User_Type NVARCHAR(20),
    BranchCode NVARCHAR(10),
    EmpId NVARCHAR(20),
    EmailId NVARCHAR(100),
    PhoneNo NVARCHAR(20),
    CompanyCode NVARCHAR(10),
    Menu_1 NVARCHAR(100),
    Menu_2 NVARCHAR(100),
    ActiveFlag NVARCHAR(1)
);
INSERT INTO LanneDor_Master_Users (UserId, userpwd, Name, User_Type, BranchCode, EmpId, EmailId, PhoneNo, CompanyCode, Menu_1, Menu_2, ActiveFlag) VALUES ('PODUSER', 'JXo5G9sCt887AqQ5n6EffA==', 'RAVI KUMAR', 'SUPERVISOR', 'DEL', 'E1001', 'ravi.kumar@example.com', '9800000001', 'C001', 'POD UPLOAD', 'DRS DELIVERY', 'Y');
-- the devices registered for a user (the login refuses any other IMEI)
CREATE TABLE LanneDor_User_IMEI (
    UserId NVARCHAR(50),
    IMEINo NVARCHAR(30)
);
INSERT INTO LanneDor_User_IMEI VALUES ('PODUSER', '356938035643809');
-- a deactivated app user (the login procedure gives no row for it), its password and device as PODUSER's
INSERT INTO LanneDor_Master_Users (UserId, userpwd, Name, User_Type, BranchCode, EmpId, CompanyCode, ActiveFlag) VALUES ('PODUSER2', 'JXo5G9sCt887AqQ5n6EffA==', 'MOHAN LAL', 'SUPERVISOR', 'DEL', 'E1003', 'C001', 'N');
INSERT INTO LanneDor_User_IMEI VALUES ('PODUSER2', '356938035643809');

-- customers of the customer app (CUSTPASS as the app sends it)
CREATE TABLE lannedor_CUSTHDR (
    CUSTCD NVARCHAR(20) PRIMARY KEY,
    CUSTNM NVARCHAR(100),
    custcat NVARCHAR(10),
    CUSTPASS NVARCHAR(100),
    FirstTimeLogin INT
);
INSERT INTO lannedor_CUSTHDR (CUSTCD, CUSTNM, custcat, CUSTPASS, FirstTimeLogin) VALUES ('C1001', 'SHARMA TEXTILES', 'P01', 'Welcome1', 1);
INSERT INTO lannedor_CUSTHDR (CUSTCD, CUSTNM, custcat, CUSTPASS, FirstTimeLogin) VALUES ('C1002', 'GUPTA AGENCIES', 'P01', 'Welcome1', 1);

CREATE TABLE Lannedor_FM_Scan_Documents (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    DocumentNo NVARCHAR(50),
    DOCKNO NVARCHAR(50),
    DocumentPath NVARCHAR(500),
    RefNo NVARCHAR(50),
    DocType NVARCHAR(20),
    EntryDate DATETIME
);

CREATE TABLE lannedor_docket (
    DOCKNO NVARCHAR(20) PRIMARY KEY,
    DOCKSF NVARCHAR(5),
    DOCKDT DATETIME,
    StationCode NVARCHAR(20),
    ORGNCD NVARCHAR(10),
    DESTCD NVARCHAR(10),
    PKGSNO INT,
    ACTUWT DECIMAL(18,2),
    EntryBy NVARCHAR(50),
    CompanyCode NVARCHAR(10)
);
CREATE TABLE lannedor_docket_barcode (
    DockNo NVARCHAR(20),
    BCSerialNo NVARCHAR(30),
    StationCode NVARCHAR(20),
    PkgSrNo INT,
    ORGNCD NVARCHAR(10),
    REASSIGN_DESTCD NVARCHAR(10),
    PKGSNO DECIMAL(18,2)
);
CREATE TABLE lannedor_docket_tracking (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    DOCKNO NVARCHAR(20),
    sourcehb NVARCHAR(10),
    ACTIVITY NVARCHAR(100),
    ASDTDate NVARCHAR(10),
    ASDTTime NVARCHAR(8),
    tobh_code NVARCHAR(10),
    TRACK_CODE NVARCHAR(10)
);

-- delivery run sheets (DRS): dockets on a DRS and the packages loaded on it
CREATE TABLE LanneDor_Trans_Docket_Status (
    DOCKNO NVARCHAR(20),
    DOCKSF NVARCHAR(5),
    DRS NVARCHAR(20),
    Delivered NVARCHAR(1),
    DelPkgQty INT,
    PendPkgQty INT,
    DRSUpdated NVARCHAR(1),
    DELYDATE NVARCHAR(10),
    DELYTIME NVARCHAR(8),
    DELYPERSON NVARCHAR(100)
);
CREATE TABLE lannedor_PDCTRN (
    PDCNO NVARCHAR(20),
    DOCKNO NVARCHAR(20),
    DOCKSF NVARCHAR(5),
    PKGSNO_Load INT
);
INSERT INTO LanneDor_Trans_Docket_Status (DOCKNO, DOCKSF, DRS, Delivered, DelPkgQty, PendPkgQty, DRSUpdated) VALUES ('D7001', '.', 'DRS/DEL/0001', 'N', 0, 4, 'N');
INSERT INTO LanneDor_Trans_Docket_Status (DOCKNO, DOCKSF, DRS, Delivered, DelPkgQty, PendPkgQty, DRSUpdated) VALUES ('D7002', '.', 'DRS/DEL/0001', 'N', 0, 2, 'N');
INSERT INTO LanneDor_Trans_Docket_Status (DOCKNO, DOCKSF, DRS, Delivered, DelPkgQty, PendPkgQty, DRSUpdated) VALUES ('D7003', '.', 'DRS/DEL/0001', 'N', 0, 1, 'N');
INSERT INTO lannedor_PDCTRN (PDCNO, DOCKNO, DOCKSF, PKGSNO_Load) VALUES ('DRS/DEL/0001', 'D7001', '.', 4);
INSERT INTO lannedor_PDCTRN (PDCNO, DOCKNO, DOCKSF, PKGSNO_Load) VALUES ('DRS/DEL/0001', 'D7002', '.', 2);
INSERT INTO lannedor_PDCTRN (PDCNO, DOCKNO, DOCKSF, PKGSNO_Load) VALUES ('DRS/DEL/0001', 'D7003', '.', 1);

CREATE TABLE lannedor_pincode_master (
    pincode NVARCHAR(10) PRIMARY KEY,
    statecode NVARCHAR(10),
    cityname NVARCHAR(100),
    Area NVARCHAR(100),
    ActiveFlag NVARCHAR(1)
);
INSERT INTO lannedor_pincode_master (pincode, statecode, cityname, Area, ActiveFlag) VALUES ('110001', 'DL', 'NEW DELHI', 'CONNAUGHT PLACE', 'Y');
INSERT INTO lannedor_pincode_master (pincode, statecode, cityname, Area, ActiveFlag) VALUES ('110002', 'DL', 'NEW DELHI', 'DARYAGANJ', 'Y');
INSERT INTO lannedor_pincode_master (pincode, statecode, cityname, Area, ActiveFlag) VALUES ('110003', 'DL', 'NEW DELHI', 'LODHI ROAD', 'N');
INSERT INTO lannedor_pincode_master (pincode, statecode, cityname, Area, ActiveFlag) VALUES ('400001', 'MH', 'MUMBAI', 'FORT', 'Y');
CREATE TABLE OBLELIN_Customer_Pincode_Mapping (
    CustomerCode NVARCHAR(20),
    Pincode NVARCHAR(10)
);
INSERT INTO OBLELIN_Customer_Pincode_Mapping (CustomerCode, Pincode) VALUES ('C1001', '110001');

-- pickup requests (PRQ) and the push notification tokens of the apps
CREATE TABLE OBLELIN_PickupRequest (
    PRQNo NVARCHAR(20) PRIMARY KEY,
    CustomerCode NVARCHAR(20),
    BRCD NVARCHAR(10),
    EntryBy NVARCHAR(50),
    OriginLat NVARCHAR(20),
    OriginLong NVARCHAR(20),
    Status NVARCHAR(20),
    VehicleNo NVARCHAR(20),
    DriverID NVARCHAR(20),
    DriverName NVARCHAR(100),
    AssignBy NVARCHAR(50),
    EntryDate DATETIME
);
CREATE TABLE OBLELIN_Notification_Token (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    EntryBy NVARCHAR(50),
    TokenNo NVARCHAR(500),
    EntryDate DATETIME
);

-- documents scanned against an LPN barcode
CREATE TABLE OBLELIN_LPN_Document (
    LPNNo NVARCHAR(50),
    DocumentNo NVARCHAR(50),
    BRCD NVARCHAR(10),
    EntryBy NVARCHAR(50),
    CompanyCode NVARCHAR(10),
    EntryDate DATETIME
);

-- FleetService
-- Masters other services read too are created only if missing (IF NOT EXISTS), their seed rows OR IGNOREd.
CREATE TABLE IF NOT EXISTS lannedor_master_General (CodeType NVARCHAR(20), CodeId NVARCHAR(20), CodeDesc NVARCHAR(100), StatusCode NVARCHAR(1), PRIMARY KEY (CodeType, CodeId));
INSERT OR IGNORE INTO lannedor_master_General (CodeType, CodeId, CodeDesc, StatusCode) VALUES
    ('VENDTY', '05', 'Own Vehicle', 'Y'), ('VENDTY', '12', 'Fuel Vendor', 'Y'),
    ('FUELTY', 'DSL', 'Diesel', 'Y'), ('FUELTY', 'CNG', 'CNG', 'Y'),
    ('CHKCAT', '1', 'Vehicle', 'Y'), ('CHKCAT', '2', 'Driver', 'Y'),
    ('RENEWAU', '1', 'RTO', 'Y'), ('RENEWAU', '2', 'Insurance Company', 'Y');

CREATE TABLE IF NOT EXISTS lannedor_VENDOR_HDR (VENDORCODE NVARCHAR(20) PRIMARY KEY, VENDORNAME NVARCHAR(100), VENDOR_TYPE NVARCHAR(10), ActiveFlag NVARCHAR(1));
INSERT OR IGNORE INTO lannedor_VENDOR_HDR (VENDORCODE, VENDORNAME, VENDOR_TYPE, ActiveFlag) VALUES
    ('V0477', 'INDIAN OIL PUMP', '12', 'Y'), ('V0501', 'CITY TYRE REMOLDERS', '08', 'Y'), ('V0502', 'AUTO WORKSHOP', '08', 'Y');
CREATE TABLE IF NOT EXISTS lannedor_VENDOR_det (VENDORCODE NVARCHAR(20), VENDORBRCD NVARCHAR(200));
INSERT INTO lannedor_VENDOR_det (VENDORCODE, VENDORBRCD) VALUES ('V0477', 'DEL,BOM'), ('V0501', 'DEL'), ('V0502', 'DEL');

CREATE TABLE IF NOT EXISTS lannedor_VEHICLE_HDR (
    VEH_INTERNAL_NO INT PRIMARY KEY, VEHNO NVARCHAR(20), Vendor_Type NVARCHAR(10), ControlBranch NVARCHAR(10), TyreSize NVARCHAR(20),
    Tyre_Attached NVARCHAR(10), Current_KM_Read DECIMAL(18,2), Tmp_Current_KM_Read DECIMAL(18,2), PRS_DRS_THC_KM DECIMAL(18,2), ACTIVEFLAG NVARCHAR(1));
INSERT OR IGNORE INTO lannedor_VEHICLE_HDR (VEH_INTERNAL_NO, VEHNO, Vendor_Type, ControlBranch, TyreSize, Current_KM_Read, ACTIVEFLAG) VALUES
    (9101, 'MH04FL0001', '05', 'DEL', '10.00-20', 1000, 'Y'), (9102, 'MH04FL0002', '05', 'DEL', '10.00-20', 1000, 'Y'),
    (9103, 'MH04FL0003', '05', 'DEL', '10.00-20', 1000, 'Y'), (9104, 'MH04FL0004', '05', 'DEL', '295/80R22.5', 1000, 'Y'),
    (9105, 'MH04FL0005', '05', 'DEL', '10.00-20', 1000, 'Y'), (9106, 'MH04FL0006', '05', 'DEL', '295/80R22.5', 1000, 'Y'),
    (9107, 'DL01FL0007', '02', 'DEL', '10.00-20', 1000, 'Y');

CREATE TABLE IF NOT EXISTS lannedor_CUSTHDR (CUSTCD NVARCHAR(20) PRIMARY KEY, CUSTNM NVARCHAR(100));
CREATE TABLE IF NOT EXISTS lannedor_acctinfo (Acccode NVARCHAR(20) PRIMARY KEY, Accdesc NVARCHAR(100), Acccategory NVARCHAR(20), Company_Acccode NVARCHAR(20), groupcode NVARCHAR(20), brcd NVARCHAR(200), ActiveFlag NVARCHAR(1));
INSERT OR IGNORE INTO lannedor_acctinfo (Acccode, Accdesc, Acccategory, groupcode, brcd, ActiveFlag) VALUES
    ('CSH0001', 'CASH IN HAND DELHI', 'CASH', 'ASS001', 'DEL', 'Y'), ('BNK0001', 'HDFC BANK', 'BANK', 'ASS002', 'ALL', 'Y'),
    ('FUL0001', 'FUEL CARD LEDGER', 'FUEL', 'ASS029', 'ALL', 'Y');
CREATE TABLE IF NOT EXISTS Lannedor_Groups (Groupcode NVARCHAR(20) PRIMARY KEY, Groupdesc NVARCHAR(100));
INSERT OR IGNORE INTO Lannedor_Groups (Groupcode, Groupdesc) VALUES ('ASS029', 'FUEL CARD ADVANCES');

CREATE TABLE IF NOT EXISTS LANNEDOR_FLEET_DRIVERMST (
    Driver_Id INT PRIMARY KEY, Driver_Name NVARCHAR(100), Manual_Driver_Code NVARCHAR(20), DFather_Name NVARCHAR(100), VEHNO NVARCHAR(20), License_No NVARCHAR(30),
    Valdity_dt DATETIME, ActiveFlag NVARCHAR(1), Issue_By_RTO NVARCHAR(50), Name_Of_bank NVARCHAR(50), Bank_AC_Number NVARCHAR(30), IFSC_Code NVARCHAR(20),
    Driver_Location NVARCHAR(10), Mobileno NVARCHAR(20), P_Address NVARCHAR(200), P_City NVARCHAR(50), P_Pincode NVARCHAR(10), C_Address NVARCHAR(200),
    C_City NVARCHAR(50), C_Pincode NVARCHAR(10), D_category NVARCHAR(20), D_DOB DATETIME, D_Ethnicity_Id NVARCHAR(10), D_Lic_Initial_Issuance_Date DATETIME,
    D_Lic_Current_Issuance_Date DATETIME, Guarantor_Name NVARCHAR(100), EntryBy NVARCHAR(50), EntryDt DATETIME, UpdatedBy NVARCHAR(50), UpdatedDt DATETIME);
CREATE TABLE LANNEDOR_FLEET_DRIVER_DOCDET (
    Driver_Id INT PRIMARY KEY, License_Verified NVARCHAR(1), Address_Verified NVARCHAR(1), License_Verified_Dt DATETIME, License_Verified_File NVARCHAR(200),
    Electricity_Bill_YN NVARCHAR(1), Electricity_Bill_File NVARCHAR(200), Telephone_Bill_YN NVARCHAR(1), Telephone_Bill_File NVARCHAR(200),
    BankAcc_YN NVARCHAR(1), BankAcc_File NVARCHAR(200), Passport_YN NVARCHAR(1), Passport_File NVARCHAR(200), Rationcard_YN NVARCHAR(1), Rationcard_File NVARCHAR(200),
    ID_Passport_YN NVARCHAR(1), ID_Passport_File NVARCHAR(200), Driving_lic_YN NVARCHAR(1), Driving_lic_File NVARCHAR(200), VoterId_YN NVARCHAR(1), VoterId_File NVARCHAR(200),
    PAN_YN NVARCHAR(1), PAN_File NVARCHAR(200), Thumb_Impression_YN NVARCHAR(1), Thumb_Impression_File NVARCHAR(200),
    Driver_Registration_Form_YN NVARCHAR(1), Driver_Registration_Form_File NVARCHAR(200));

-- trip sheets
CREATE TABLE LANNEDOR_FLEET_VEHICLE_ISSUE (
    VSlipNo NVARCHAR(30) PRIMARY KEY, VSlipDt DATETIME, VehicleNo NVARCHAR(20), Driver1 INT, f_issue_startkm DECIMAL(18,2), f_issue_fill DECIMAL(18,2),
    f_closure_closekm DECIMAL(18,2), END_DT_TM DATETIME, Custcode NVARCHAR(20), Category NVARCHAR(20), Market_Own NVARCHAR(10), TripSheet_StartLoc NVARCHAR(10),
    TripSheet_EndLoc NVARCHAR(10), DIESEL_QTY_CF DECIMAL(18,2), DIESEL_AMT_CF DECIMAL(18,2), BRCD NVARCHAR(10), CompanyCode NVARCHAR(10), Status NVARCHAR(30),
    Fin_Close_Dt DATETIME, EntryBy NVARCHAR(50));
CREATE TABLE LANNEDOR_FLEET_VEHICLE_REQUEST (VSlipId NVARCHAR(30));
CREATE TABLE LANNEDOR_TRIPSHEET_ADVEXP (TripSheetNo NVARCHAR(30), AdvDate DATETIME, adv_acccode NVARCHAR(20), AdvAmt DECIMAL(18,2), EntryBy NVARCHAR(50), EntryDt DATETIME);
CREATE VIEW vw_TripSheetClose_Newportal AS
SELECT v.VSlipNo, v.VSlipDt AS Vslipdate, v.VehicleNo AS vehno, v.Driver1, d.Driver_Name AS DriverName, d.License_No, v.f_issue_startkm, v.f_issue_fill,
    v.f_closure_closekm, v.END_DT_TM, v.Custcode, v.Category, v.Market_Own, v.TripSheet_StartLoc, v.TripSheet_EndLoc, v.BRCD, v.Status
FROM LANNEDOR_FLEET_VEHICLE_ISSUE v LEFT JOIN LANNEDOR_FLEET_DRIVERMST d ON d.Driver_Id = v.Driver1;
CREATE TABLE Lannedor_Fleet_Triprule (ID INT PRIMARY KEY, Rule_Header NVARCHAR(100), OtherExp_Attachment_Mandatory NVARCHAR(1));
INSERT INTO Lannedor_Fleet_Triprule (ID, Rule_Header, OtherExp_Attachment_Mandatory) VALUES (1, 'Trip sheet', 'Y');
CREATE TABLE Lannedor_Trip_Expense_Master (ID INT PRIMARY KEY, Trip_Exp_Header NVARCHAR(100), Polarity NVARCHAR(1), ActiveFlag NVARCHAR(1));
INSERT INTO Lannedor_Trip_Expense_Master (ID, Trip_Exp_Header, Polarity, ActiveFlag) VALUES (1, 'Toll Tax', '+', 'Y'), (2, 'Police Challan', '+', 'Y'), (3, 'Fuel Return', '-', 'Y');
CREATE TABLE LANNEDOR_FLEET_ENROUTE_EXP (TripsheetNo NVARCHAR(30), id INT, Amount_Spent DECIMAL(18,2), BillNo NVARCHAR(30), Dt DATETIME, Exe_Appr_Amt DECIMAL(18,2),
    Remarks NVARCHAR(200), Approve_Status NVARCHAR(20), BRCD NVARCHAR(10), EntryBy NVARCHAR(50));
CREATE TABLE LANNEDOR_FLEET_TRIPSHEET_FUEL_SLIPNO (
    SRNO INTEGER PRIMARY KEY AUTOINCREMENT, TRIPSHEETNO NVARCHAR(30), SLIPTYPE INT, FUELSLIPNO NVARCHAR(30), FUELVENDOR NVARCHAR(20), QUANTITYINLITER DECIMAL(18,2),
    RATE DECIMAL(18,2), AMOUNT DECIMAL(18,2), BRCD NVARCHAR(10), VEHICLENO NVARCHAR(20), CANCELDT DATETIME, BILLNO NVARCHAR(30), COMPANYCODE NVARCHAR(10),
    FINYEAR NVARCHAR(10), ENTRYBY NVARCHAR(50), ENTRYDT DATETIME, UPDATEBY NVARCHAR(50), UPDATEDT DATETIME);

-- workshop job orders
CREATE TABLE LANNEDOR_FLEET_PM_JOBORDER_HDR (
    JOB_ORDER_NO NVARCHAR(30) PRIMARY KEY, JOB_ORDER_DT DATETIME, VEHNO NVARCHAR(20), JOB_CARD_TYPE NVARCHAR(20), ORDER_STATUS NVARCHAR(20),
    SERVICE_CENTER_TYPE NVARCHAR(20), VENDOR_CODE NVARCHAR(20), WS_LOCCODE NVARCHAR(10), KM_READING DECIMAL(18,2), BRCD NVARCHAR(10), COMPANY_CODE NVARCHAR(10),
    FIN_YEAR NVARCHAR(10), CLOSE_DT DATETIME, CLOSE_KM DECIMAL(18,2), APPROVE_STATUS NVARCHAR(20), ENTRY_BY NVARCHAR(50), CLOSE_BY NVARCHAR(50),
    CANCEL_BY NVARCHAR(50), CANCEL_DT DATETIME);
CREATE TABLE LANNEDOR_FLEET_PM_JOBORDER_DET (JOB_ORDER_NO NVARCHAR(30), W_GRPCD NVARCHAR(10), TASKCD NVARCHAR(10), TASKDESC NVARCHAR(100), T_REMARKS NVARCHAR(200),
    EST_COST DECIMAL(18,2), ACT_COST DECIMAL(18,2));
CREATE TABLE LANNEDOR_FLEET_PM_JOBORDER_SPARE_EST_DET (JOB_ORDER_NO NVARCHAR(30), PART_CODE NVARCHAR(20), QTY DECIMAL(18,2), COST_UNIT DECIMAL(18,2),
    EST_COST DECIMAL(18,2), ACT_QTY DECIMAL(18,2), ACT_COST DECIMAL(18,2));
CREATE TABLE OBLELIN_Job_Order_AdvanceEntry (JOB_ORDER_NO NVARCHAR(30), Adv_Date DATETIME, Adv_Amt DECIMAL(18,2), Adv_Acccode NVARCHAR(20));

-- trip routes, their expenses, fuel norms and diesel rates
CREATE TABLE lannedor_trip_rutmas (RUTCD NVARCHAR(10) PRIMARY KEY, RUTNM NVARCHAR(100), RUTKM DECIMAL(18,2), RUTSTBR NVARCHAR(10), RUTENDBR NVARCHAR(10), ACTIVEFLAG NVARCHAR(1));
CREATE TABLE lannedor_trip_ruttran (RUTCD NVARCHAR(10), RUTSR INT, LOCCD NVARCHAR(10), DIST_KM DECIMAL(18,2));
CREATE TABLE LANNEDOR_TRIP_ROUTE_EXP (ID INTEGER PRIMARY KEY AUTOINCREMENT, RutExpCD NVARCHAR(10), RutCD NVARCHAR(10), VT NVARCHAR(20), FEC NVARCHAR(20),
    STDRate DECIMAL(18,2), EntryBy NVARCHAR(50), UpdateBy NVARCHAR(50));
CREATE TABLE LANNEDOR_TRIP_ROUTE_FUEL_EXP (ID INTEGER PRIMARY KEY AUTOINCREMENT, RutExpCD NVARCHAR(10), RutCD NVARCHAR(10), VT NVARCHAR(20), KMPL DECIMAL(18,2),
    EntryBy NVARCHAR(50), UpdateBy NVARCHAR(50));
CREATE TABLE Lannedor_Fleet_AvgDieselRate (AvgDieselRateId INTEGER PRIMARY KEY AUTOINCREMENT, AvgDieselRate DECIMAL(18,2), ROUTE_CODE NVARCHAR(10),
    EntryBy NVARCHAR(50), EntryDt DATETIME, UpdateBy NVARCHAR(50), UpdateDt DATETIME);

-- odometer, parts, fuel brands and cards, checklists, documents
CREATE TABLE LANNEDOR_FLEET_TYRE_ODOMETER (Tran_No INTEGER PRIMARY KEY AUTOINCREMENT, VEH_INTERNAL_NO INT, Last_Km_Reading DECIMAL(18,2), Odometer_Reading DECIMAL(18,2),
    Odometer_Reading_Dt DATETIME, Odometer_Reason NVARCHAR(100));
CREATE TABLE LANNEDOR_FLEET_PARTMST (PartId INT PRIMARY KEY, PartName NVARCHAR(100), ActiveFlag NVARCHAR(1));
INSERT INTO LANNEDOR_FLEET_PARTMST (PartId, PartName, ActiveFlag) VALUES (1, 'Brake Shoe', 'Y'), (2, 'Clutch Plate', 'Y'), (3, 'Fan Belt', 'N');
CREATE TABLE LANNEDOR_FLEET_FUELBRAND (Fuel_Brand_ID INTEGER PRIMARY KEY AUTOINCREMENT, Fuel_Brand_Name NVARCHAR(100), VendorCode NVARCHAR(20), Fuel_Type_ID NVARCHAR(10),
    Active_Flag NVARCHAR(1));
CREATE TABLE LANNEDOR_FLEET_FUELCARD (Fuel_Card_ID INTEGER PRIMARY KEY AUTOINCREMENT, Manual_Fuel_Card_No NVARCHAR(30), VendorCode NVARCHAR(20), Issue_Date DATETIME,
    Expiry_Date DATETIME, Vehicle_No NVARCHAR(20), Fuel_Type_ID NVARCHAR(10), Fuel_Brand_ID INT, Active_Flag NVARCHAR(1), acccode NVARCHAR(20));
CREATE TABLE LANNEDOR_FLEET_CHECKLIST_MST (Chk_Id INTEGER PRIMARY KEY AUTOINCREMENT, Chk_Cat NVARCHAR(10), Chk_Desc NVARCHAR(200), Chk_Document_Shown NVARCHAR(1),
    ActiveFlag NVARCHAR(1), BRCD NVARCHAR(10), CompanyCode NVARCHAR(10), EntryBy NVARCHAR(50), EntryDt DATETIME, UpdateBy NVARCHAR(50), UpdateDt DATETIME);
CREATE VIEW VW_Fleet_CheckList_Module AS
SELECT c.Chk_Id, c.Chk_Cat, g.CodeDesc AS Category, c.Chk_Desc, c.Chk_Document_Shown
FROM LANNEDOR_FLEET_CHECKLIST_MST c LEFT JOIN lannedor_master_General g ON g.CodeType = 'CHKCAT' AND g.CodeId = c.Chk_Cat
WHERE c.ActiveFlag = 'Y';
CREATE TABLE LANNEDOR_FLEET_DOCU_TYPE_MST (DOCU_TYPE_ID INTEGER PRIMARY KEY AUTOINCREMENT, DOCU_TYPE NVARCHAR(50), DECS NVARCHAR(200), APPLICABLE_STATE NVARCHAR(50),
    RENEW_AUTH_ID INT, COST_CAPTURED NVARCHAR(1), ACTIVE_FLAG NVARCHAR(1));
CREATE TABLE LANNEDOR_FLEET_DOCUMENT_DET (DOCU_ID INTEGER PRIMARY KEY AUTOINCREMENT, VEH_INTERNAL_NO INT, DOCU_TYPE_ID INT, RENEWAL_AUTU_NAME NVARCHAR(100),
    DOCUMENT_NO NVARCHAR(50), START_DT DATETIME, EXPRITY_DT DATETIME, REMINDER_IN_DAYS DECIMAL(18,2), APPLICABLE_STATE NVARCHAR(50), DOCU_COST NVARCHAR(20),
    REMARKS NVARCHAR(200), FILENAME NVARCHAR(200), ENTER_BY NVARCHAR(50), EntryBy NVARCHAR(50), EntryDt DATETIME);

-- tyres: the tyre master (stock, fitted, removed ...) and every action done on a tyre
CREATE TABLE LANNEDOR_FLEET_TYREMST (
    TYRE_ID NVARCHAR(20) PRIMARY KEY, TYRE_NO NVARCHAR(30), TYRE_SIZE NVARCHAR(20), VEHNO NVARCHAR(20), TYRE_STATUS NVARCHAR(20), BRCD NVARCHAR(10),
    FITMENT_KM DECIMAL(18,2), FITMENT_DT DATETIME, REMOVAL_KM DECIMAL(18,2), REMOVAL_DT DATETIME, DIST_COVERED DECIMAL(18,2), PER_KM_COST DECIMAL(18,4),
    LIFE_OF_TYRE DECIMAL(18,2), ACTIVEFLAG NVARCHAR(1), SUFFIX NVARCHAR(5));
INSERT INTO LANNEDOR_FLEET_TYREMST (TYRE_ID, TYRE_NO, TYRE_SIZE, TYRE_STATUS, BRCD, LIFE_OF_TYRE, ACTIVEFLAG) VALUES
    ('TY18', 'MRF-18', '10.00-20', 'Stock', 'DEL', 60000, 'Y'), ('TY19', 'MRF-19', '10.00-20', 'Stock', 'DEL', 60000, 'Y'),
    ('TY31', 'JK-31', '295/80R22.5', 'Stock', 'DEL', 80000, 'Y');
INSERT INTO LANNEDOR_FLEET_TYREMST (TYRE_ID, TYRE_NO, TYRE_SIZE, TYRE_STATUS, BRCD, DIST_COVERED, LIFE_OF_TYRE, ACTIVEFLAG) VALUES
    ('TY20I', 'MRF-20I', '10.00-20', 'Removed', 'DEL', 42000, 18000, 'Y'), ('TY20C', 'MRF-20C', '10.00-20', 'Removed', 'DEL', 12000, 48000, 'Y'),
    ('TY20R', 'MRF-20R', '10.00-20', 'Removed', 'DEL', 55000, 5000, 'Y'), ('TY20S', 'MRF-20S', '10.00-20', 'Removed', 'DEL', 60000, 0, 'Y'),
    ('TY21R', 'MRF-21R', '10.00-20', 'Removed', 'DEL', 58000, 2000, 'Y'), ('TY21C', 'MRF-21C', '10.00-20', 'Removed', 'DEL', 9000, 51000, 'Y'),
    ('TY22', 'MRF-22', '10.00-20', 'Removed', 'DEL', 59000, 1000, 'Y'), ('TY23', 'MRF-23', '10.00-20', 'Removed', 'DEL', 61000, 0, 'Y'),
    ('TY24', 'MRF-24', '10.00-20', 'Removed', 'DEL', 59000, 1000, 'Y');
CREATE TABLE LANNEDOR_FLEET_TYREMST_HISTORY (
    SR_NO INTEGER PRIMARY KEY AUTOINCREMENT, TYRE_ID NVARCHAR(20), VEHNO NVARCHAR(20), ACTIONS NVARCHAR(20), STATUS NVARCHAR(20), CLAIM_REMOLD_SALE_ID NVARCHAR(30),
    VENDORCODE NVARCHAR(20), ACTION_DT DATETIME, KM DECIMAL(18,2), DIST_COVERED DECIMAL(18,2), AMOUNT DECIMAL(18,2), BILL_NO NVARCHAR(30), REMARK NVARCHAR(200),
    PAYMENT_MODE NVARCHAR(20), CHEQUE_NO NVARCHAR(20), BRCD NVARCHAR(10), ENTRY_BY NVARCHAR(50), ENTRY_DT DATETIME);

-- vendor bills (remold bills) and their payments; LANNEDOR_VENDORBILL_PAYDET has the column order the code's INSERT ... SELECT needs
CREATE TABLE IF NOT EXISTS LANNEDOR_vendorbill_hdr (
    BILLNO NVARCHAR(30) PRIMARY KEY, BILLSF NVARCHAR(5), BRCD NVARCHAR(10), BILLDT DATETIME, VENDORCODE NVARCHAR(20), VENDORNAME NVARCHAR(100), VENDORBILLDT DATETIME,
    VENDORBILLNO NVARCHAR(30), DUEDT DATETIME, PAYDT DATETIME, NETAMT DECIMAL(18,2), pendamt DECIMAL(18,2), voucherNo NVARCHAR(30), finclosedt DATETIME,
    BILL_TYPE NVARCHAR(20), COMPANY_CODE NVARCHAR(10), FINYEAR NVARCHAR(10), ENTRYBY NVARCHAR(50));
CREATE TABLE IF NOT EXISTS LANNEDOR_vendorbill_det (BILLNO NVARCHAR(30), TYRE_ID NVARCHAR(20), AMOUNT DECIMAL(18,2), voucherNo NVARCHAR(30), PAYDT DATETIME);
CREATE TABLE IF NOT EXISTS LANNEDOR_VENDORBILL_PAYDET (
    BILLNO NVARCHAR(30), BILLSF NVARCHAR(5), BRCD NVARCHAR(10), BILLDT DATETIME, VENDORCODE NVARCHAR(20), VENDORNAME NVARCHAR(100), VENDORBILLDT DATETIME,
    VENDORBILLNO NVARCHAR(30), DUEDT DATETIME, PAYDT DATETIME, VOUCHERNO NVARCHAR(30), NETAMT DECIMAL(18,2), CURRAMT DECIMAL(18,2), PENDAMT DECIMAL(18,2));

-- document and voucher numbers: the last number given per series
CREATE TABLE FLEET_DOCUMENT_COUNTER (Series NVARCHAR(100) PRIMARY KEY, LastNo INT);

-- diesel carried forward to a trip sheet; the location hierarchy level (HRCHY: 1 head office, 2 region, 3 branch) that picks the
-- job-order approval amount and mail recipients; odometer reasons
CREATE TABLE LANNEDOR_FLEET_VEHICLE_CARRY_FORWARD (Tripsheetno NVARCHAR(30));
CREATE TABLE lannedor_location (LOC_LEVEL INT);
INSERT OR IGNORE INTO lannedor_master_General (CodeType, CodeId, CodeDesc, StatusCode) VALUES ('ODORSN', '1', 'Meter replaced', 'Y'), ('ODORSN', '2', 'Meter fault', 'Y');

-- MasterService (MasterService.svc.cs, MasterService.CustomersAndVendors.cs, MasterService.MappingsAndEmployees.cs)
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

-- J1: financial years (April to March) since 2015-2016, the current one last
CREATE VIEW vw_Get_Finacial_Years AS
WITH RECURSIVE y(n) AS (SELECT 2015 UNION ALL SELECT n + 1 FROM y WHERE n < 0 + strftime('%Y', 'now', 'localtime', '-3 months'))
SELECT n || '-' || (n + 1) AS FinYear, CAST(n AS TEXT) AS YearVal, n || '-04-01' AS StartDate, (n + 1) || '-03-31' AS EndDate,
    CASE WHEN n = 0 + strftime('%Y', 'now', 'localtime', '-3 months') THEN 'Y' ELSE 'N' END AS CurrentFinYear
FROM y;

-- J4: the location hierarchy levels; J10: the location a location reports to and its level (as OperationService reads them)
CREATE VIEW VW_Hierarchy AS SELECT CodeId, CodeDesc FROM Lannedor_Master_General WHERE CodeType = 'HRCHY' AND StatusCode = 'Y';
CREATE TABLE lannedor_location (Report_Loc NVARCHAR(10), Loc_Level NVARCHAR(5));
CREATE VIEW VW_LocationAsPerZone AS
SELECT l.LocCode, l.LocName, z.Zoneid, z.ZoneName FROM lannedor_Delivery_Zone z JOIN lannedor_location l ON l.LocCode = z.Location WHERE l.ActiveFlag = 'Y';
CREATE VIEW VW_GetPincodeWithArea AS
SELECT pincode, statecode, cityname, Area, ActiveFlag FROM lannedor_pincode_master WHERE COALESCE(Area, '') <> '' AND ActiveFlag = 'Y';

-- J5: the designations (comma separated) of a hierarchy category (general master HIERARCHY)
CREATE TABLE OBLELIN_Designation_Mapping (
    SrNo INTEGER PRIMARY KEY, Category NVARCHAR(20) UNIQUE, Designation NVARCHAR(500), Active NVARCHAR(1), Entryby NVARCHAR(50), Entrydt DATETIME,
    Updateby NVARCHAR(50), UpdateDate DATETIME
);

-- J12: business types of a customer group; J13: the customer's group and its bill cycles (days of the month a cycle bills)
CREATE TABLE lannedor_grpbus_mapping (GRPCD NVARCHAR(10), BusinessType NVARCHAR(10), EntryBy NVARCHAR(50));
CREATE TABLE lannedor_CUSTHDR (GRPCD NVARCHAR(10));
CREATE TABLE Oblelin_CustomerBillCycleSetting (CustomerCode NVARCHAR(20), CycleType NVARCHAR(10), FromDay INT, ToDay INT);

-- J15: the vendors' state-wise GST numbers
CREATE TABLE Oblelin_Vendor_GSTDetails (VendorCode NVARCHAR(20), StateCode NVARCHAR(10), GSTNo NVARCHAR(20));

-- J24: approver and CC users of a jobsheet approval amount
CREATE TABLE Lannedor_Fleet_JS_Approval_Matrix (Approved_Id INTEGER PRIMARY KEY, Approver_UserId NVARCHAR(50), CC_UserId NVARCHAR(200), UPDATE_BY NVARCHAR(50), UPDATE_DT DATETIME);
CREATE VIEW VW_FLEET_JS_APPROVAL_AMT_MATRIX AS
SELECT a.ID AS Approved_Id, a.LOC_HRCHY_CODE, g.CodeDesc AS CODEDESC, a.JS_TYPE, a.LOC_APPROVE_AMT, m.Approver_UserId, m.CC_UserId, m.UPDATE_BY
FROM Lannedor_Fleet_JS_Approval_Hrchy_Amt a LEFT JOIN Lannedor_Master_General g ON g.CodeType = 'HRCHY' AND g.CodeId = a.LOC_HRCHY_CODE
LEFT JOIN Lannedor_Fleet_JS_Approval_Matrix m ON m.Approved_Id = a.ID;

-- J29: pick lists of the mapping screen and the mappings (no operation here writes them)
CREATE VIEW vw_ServiceList_Mapping AS SELECT ServiceCode, ServiceName FROM LanneDor_Master_Service WHERE Active = 'Y';
CREATE VIEW vw_UserList_Mapping AS SELECT UserId, Name FROM LanneDor_Master_Users WHERE ActiveFlag = 'Y';
CREATE VIEW vw_ModuleList_Mapping AS SELECT ModuleCode, ModuleName FROM OBLELIN_Master_Modules WHERE ModuleLevel = 1;
CREATE TABLE Lannedor_Cust_Location_Mapping (CUSTCD NVARCHAR(20), CUSTNM NVARCHAR(200), LocCode NVARCHAR(10), EntryBy NVARCHAR(50), EntryDate DATETIME);
CREATE TABLE Lannedor_Service_Location_Mapping (ServiceCode NVARCHAR(20), LocCode NVARCHAR(10), EntryBy NVARCHAR(50), EntryDate DATETIME);
CREATE TABLE Lannedor_User_Service_Mapping (UserId NVARCHAR(50), ServiceCode NVARCHAR(20), EntryBy NVARCHAR(50), EntryDate DATETIME);
CREATE TABLE Lannedor_User_Module_Mapping (UserId NVARCHAR(50), ModuleCode NVARCHAR(10), EntryBy NVARCHAR(50), EntryDate DATETIME);
INSERT INTO Lannedor_Cust_Location_Mapping VALUES ('C0001', 'ACME TRADERS', 'DEL', 'admin', '2024-04-01 00:00:00');
INSERT INTO Lannedor_Service_Location_Mapping VALUES ('S01', 'DEL', 'admin', '2024-04-01 00:00:00'), ('S03', 'BOM', 'admin', '2024-04-01 00:00:00');
INSERT INTO Lannedor_User_Service_Mapping VALUES ('admin', 'S01', 'admin', '2024-04-01 00:00:00');
INSERT INTO Lannedor_User_Module_Mapping VALUES ('admin', 'M1', 'admin', '2024-04-01 00:00:00');

-- J31: employees looking after a customer, by type; J33: the transport mode of a route (general master TRN)
CREATE TABLE OBLELIN_Customer_Employee_Mapping (CustCode NVARCHAR(20), UserId NVARCHAR(50), CustEmpType NVARCHAR(10), EntryBy NVARCHAR(50));
CREATE TABLE lannedor_rutmas (RUTMOD NVARCHAR(5));
INSERT INTO lannedor_rutmas (RUTCD, RUTNM, RUTMOD) VALUES ('R0201', 'DEL-BOM', '2'), ('R0202', 'DEL-BOM AIR', '1');

-- J34: sub-customers of a customer; J36: a docket checked for the GC view (the trigger in procedures.sql refuses unknown ones)
CREATE TABLE OBLELIN_CUST_To_CUST_Mapping (CustCode NVARCHAR(20), SubCustCode NVARCHAR(20), BRCD NVARCHAR(10), EntryBy NVARCHAR(50), PRIMARY KEY (CustCode, SubCustCode));
CREATE VIEW vw_Check_DocketNo AS SELECT DOCKNO FROM LanneDor_Master_Docket;

-- MasterService (MasterService.RoutesAndVehicles.cs, MasterService.VendorContractsAndDcr.cs, MasterService.AccountsAndRights.cs)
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
INSERT INTO Lannedor_Loc_Company (LocCode, CompanyCode, EntryBy) SELECT LocCode, 'C001', 'admin' FROM lannedor_location;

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

-- look-ups no operation writes: pincodes served by a location, city-to-city rates by weight slab, back-dated voucher rights
CREATE TABLE lannedor_Pincode_Loc_Master (pincode NVARCHAR(10) PRIMARY KEY, LocCode NVARCHAR(10));
INSERT INTO lannedor_Pincode_Loc_Master (pincode, LocCode) VALUES ('110001', 'DEL'), ('110002', 'DEL'), ('400001', 'BOM');
CREATE TABLE lannedor_RateMatrix (FromCity NVARCHAR(100), ToCity NVARCHAR(100), FromKg DECIMAL(18,2), ToKg DECIMAL(18,2), Rate DECIMAL(18,2));
INSERT INTO lannedor_RateMatrix (FromCity, ToCity, FromKg, ToKg, Rate) VALUES
    ('NEW DELHI', 'MUMBAI', 0, 100, 12), ('NEW DELHI', 'MUMBAI', 100.01, 1000, 9.5), ('MUMBAI', 'NEW DELHI', 0, 1000, 10);
CREATE TABLE Oblelin_Master_Voucher_BackDate_Access (UserId NVARCHAR(50), ModuleName NVARCHAR(100), BackDays INT, PRIMARY KEY (UserId, ModuleName));
INSERT INTO Oblelin_Master_Voucher_BackDate_Access (UserId, ModuleName, BackDays) VALUES ('admin', 'Manual Vouchers', 30), ('admin', 'Cash Voucher', 3);

-- ITC statuses (general master ITCSTATUS), the GST of vendor bills for ITC notes, TDS and customer ledger categories
INSERT OR IGNORE INTO Lannedor_Master_General (CodeType, CodeId, CodeDesc, StatusCode) VALUES
    ('ITCSTATUS', 'OPEN', 'OPEN', 'Y'), ('ITCSTATUS', 'CLOSED', 'CLOSED', 'Y'), ('ITCSTATUS', 'CANCELLED', 'CANCELLED', 'Y');
CREATE TABLE lannedor_VENDORBILL_HDR (GSTType NVARCHAR(10), GSTPercentage DECIMAL(18,2));
INSERT INTO lannedor_VENDORBILL_HDR (BILLNO, BILLDT, BILLTYPE, VENDORCODE, BRCD, NETAMT, GSTAMT, PAIDAMT, PENDAMT, GSTType, GSTPercentage) VALUES
    ('VBITC001', '2024-06-10 00:00:00', 'EXPENSE', 'VSU01', 'DEL', 1180, 180, 0, 1180, 'IGST', 18),
    ('VBITC002', '2024-06-12 00:00:00', 'EXPENSE', 'VSU01', 'DEL', 1120, 120, 1120, 0, 'CGST', 12);
INSERT OR IGNORE INTO lannedor_Acccategory_master (Acccategory, ActiveFlag) VALUES ('TDS', 'Y'), ('CUSTOMER', 'Y');
-- the vendors that load or unload at a branch (from its handling charges)
CREATE VIEW VW_getBranchWiseLoadingUnloadingVendorList AS
SELECT h.BranchCode, h.Type, v.VENDORCODE, v.VENDORNAME FROM OBLELIN_HandlingCharge_Branch h JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = h.VendorCode;

-- OperationService (purchasing, billing and accounts)
-- THC and PRS/DRS finance columns (financial edit) and the vendor contract types they name (VCTYP).
CREATE TABLE IF NOT EXISTS lannedor_THC_SUMMARY (THCNO NVARCHAR(30), CONTTYP NVARCHAR(10), ADVAMT DECIMAL(18,2), BALAMT DECIMAL(18,2), fincmplbr NVARCHAR(10), balamtbrcd NVARCHAR(10), FinStatus NVARCHAR(5), Financial_Edit NVARCHAR(200));
CREATE TABLE IF NOT EXISTS lannedor_PDCHDR (PDCNO NVARCHAR(30), CONTTYP NVARCHAR(10), ADVAMT DECIMAL(18,2), BALAMT DECIMAL(18,2), fincmplbr NVARCHAR(10), balamtbrcd NVARCHAR(10), FinStatus NVARCHAR(5), Financial_Edit NVARCHAR(200));
INSERT OR IGNORE INTO Lannedor_Master_General (CodeType, CodeId, CodeDesc, StatusCode) VALUES ('VCTYP', '01', 'MARKET VEHICLE', 'Y'), ('VCTYP', '02', 'ATTACHED VEHICLE', 'Y');

-- General POs/WOs: their terms, advance paid (and its payments); SKUs of the general asset picker (the fabric sheet SKU ids
-- are the ones the code names).
ALTER TABLE lannedor_GENERAL_POASSET_HDR ADD COLUMN FinYear NVARCHAR(10);
ALTER TABLE lannedor_GENERAL_POASSET_HDR ADD COLUMN terms_condition NVARCHAR(500);
ALTER TABLE lannedor_GENERAL_POASSET_HDR ADD COLUMN Remarks NVARCHAR(500);
ALTER TABLE lannedor_GENERAL_POASSET_HDR ADD COLUMN PO_advamt DECIMAL(18,2) DEFAULT 0;
ALTER TABLE lannedor_GENERAL_POASSET_HDR ADD COLUMN EntryBy NVARCHAR(50);
CREATE TABLE lannedor_PO_AdvancePayment (
    VoucherNo NVARCHAR(30), VoucherDate DATETIME, pocode NVARCHAR(20), PaidAmt DECIMAL(18,2), ChequeAmount DECIMAL(18,2), CashAmount DECIMAL(18,2),
    PaymentMode NVARCHAR(20), ChequeNo NVARCHAR(20), ChequeDate NVARCHAR(30), BankLedger NVARCHAR(20), CashLedger NVARCHAR(20), EntryBy NVARCHAR(50), FinYear NVARCHAR(10)
);
INSERT OR IGNORE INTO Lannedor_PO_SKU_Master (SKU_ID, MatCat_Id, SKU_Desc, SKU_UOM, ActiveFlag) VALUES
    ('SKU03502', 'GENOP', 'Fabric sheet 18x24', 'NOS', 'Y'), ('SKU05375', 'GENOP', 'Fabric sheet 24x30', 'NOS', 'Y'), ('SKU03504', 'GENOP', 'Fabric sheet 30x40', 'NOS', 'Y'),
    ('SKU00857', 'GENOP', 'Tarpaulin', 'NOS', 'Y'), ('SKU0OP001', 'GENOP', 'Rope 20m', 'NOS', 'Y'), ('SKU0OP002', 'GENOP', 'Old rope', 'NOS', 'N');

-- GRN items (received with an item code) assigned to vehicles and re-assigned; one document row an item.
CREATE TABLE IF NOT EXISTS lannedor_GRN_DET (GRNNo NVARCHAR(20), ICode NVARCHAR(20), IName NVARCHAR(100), Assign NVARCHAR(1), VehicleNo NVARCHAR(20));
INSERT INTO lannedor_GRN_HDR (GRNNo, GRNDate, POCode, VendorCode, BRCD, FinYear, GRNType) VALUES ('GRNOP0001', '2024-08-02 00:00:00', 'POOP0001', 'VOP01', 'DEL', '2024', 'PO');
INSERT INTO lannedor_GRN_DET (GRNNo, POCode, assetcd, Qty, ICode, IName, Assign) VALUES
    ('GRNOP0001', 'POOP0001', 'SKU00001', 1, 'TYOP0001', 'TYRE 10R20', 'N'), ('GRNOP0001', 'POOP0001', 'SKU00001', 1, 'TYOP0002', 'TYRE 10R20', 'N');
CREATE TABLE OBLELIN_GRN_Assign (
    DocumentNo NVARCHAR(30), DocumentDate DATETIME, Type NVARCHAR(10), ICode NVARCHAR(20), FromVehicle NVARCHAR(20), ToVehicle NVARCHAR(20),
    Location NVARCHAR(10), SKUID NVARCHAR(20), EntryBy NVARCHAR(50), FinYear NVARCHAR(10)
);

-- Customer bills: type, manual number, pending amount, submission employee, octroi finalization; their dockets.
CREATE TABLE IF NOT EXISTS lannedor_BILLMST (BillNO NVARCHAR(20), BillType NVARCHAR(5), ManualBillNo NVARCHAR(30), PENDAMT DECIMAL(18,2), BSUBEMPCD NVARCHAR(50), finalized NVARCHAR(1));
CREATE TABLE lannedor_BILLDET (BillNO NVARCHAR(20), DOCKNO NVARCHAR(20));
INSERT INTO lannedor_BILLMST (BillNO, BGNDT, BBRCD, PTMSCD, PTMSNM, BILLAMT, PENDAMT, BillStatus, BillType) VALUES
    ('BLOPS001', '2024-08-05 00:00:00', 'DEL', 'CUSTOP1', 'OP SUBMIT TRADERS', 12000, 12000, 'Bill Generated', '1'),
    ('BLOPC001', '2024-08-05 00:00:00', 'DEL', 'CUSTOP2', 'OP COLLECT TRADERS', 5000, 5000, 'Bill Submitted', '1'),
    ('BLOPC002', '2024-08-05 00:00:00', 'DEL', 'CUSTOP3', 'OP CASH TRADERS', 3000, 3000, 'Bill Submitted', '1'),
    ('BLOPC003', '2024-08-05 00:00:00', 'DEL', 'CUSTOP4', 'OP CHEQUE TRADERS', 4000, 4000, 'Bill Submitted', '1'),
    ('BLOPT001', '2024-08-05 00:00:00', 'DEL', 'CUSTOP5', 'OP TDS TRADERS', 10000, 10000, 'Bill Submitted', '1'),
    ('BLOPO001', '2024-07-01 00:00:00', 'BOM', 'CUSTOP6', 'OP OCTROI TRADERS', 800, 800, 'Bill Generated', '6'),
    ('BLOPO002', '2024-08-06 00:00:00', 'BOM', 'CUSTOP6', 'OP OCTROI TRADERS', 600, 600, 'Bill Generated', '6');
INSERT INTO lannedor_BILLDET (BillNO, DOCKNO) VALUES ('BLOPO001', 'DKTOPO01'), ('BLOPO002', 'DKTOPO02');
INSERT OR IGNORE INTO Lannedor_Master_General (CodeType, CodeId, CodeDesc, StatusCode) VALUES
    ('BILLTYP', '1', 'FREIGHT BILL', 'Y'), ('BILLTYP', '2', 'SUPPLEMENTARY BILL', 'Y'), ('BILLTYP', '6', 'OCTROI BILL', 'Y'),
    ('BILLTYP', '10', 'MISC BILL', 'Y'), ('BILLTYP', '11', 'CANCELLED BILL', 'Y'), ('BILLTYP', '9', 'OLD BILL', 'N');

-- Money receipts (MRs) of bill collection: the bills they settle, their cheques (bounced and re-offered), TDS deducted by the
-- customer (Form 16 reconciliation).
ALTER TABLE lannedor_MRSHDR ADD COLUMN PayMode NVARCHAR(10);
ALTER TABLE lannedor_MRSHDR ADD COLUMN Cancelled NVARCHAR(1) DEFAULT 'N';
ALTER TABLE lannedor_MRSHDR ADD COLUMN CancelledBy NVARCHAR(50);
CREATE TABLE lannedor_MRSDET (MRSNO NVARCHAR(20), BillNO NVARCHAR(20), NetRecd DECIMAL(18,2), TDSAmt DECIMAL(18,2));
CREATE TABLE lannedor_chq_det (
    chqno NVARCHAR(20), chqdt DATETIME, chqamt DECIMAL(18,2), banknm NVARCHAR(100), ptmscd NVARCHAR(20), brcd NVARCHAR(10), MRSNO NVARCHAR(20),
    chq_clear NVARCHAR(1) DEFAULT 'N', Bounced NVARCHAR(1) DEFAULT 'N', BounceDate NVARCHAR(30)
);
CREATE TABLE lannedor_Chq_Bounce_Reoffer_Details (chqno NVARCHAR(20), chqdt DATETIME, BounceDate NVARCHAR(30), Availabe_FOR_USE_YN NVARCHAR(1), ReofferDate DATETIME, EntryBy NVARCHAR(50));
CREATE TABLE LANNEDOR_TDS_HDR (
    Srno INTEGER PRIMARY KEY AUTOINCREMENT, MRSNO NVARCHAR(20), BillNO NVARCHAR(20), CustCode NVARCHAR(20), TDSAmt DECIMAL(18,2), TDSDate DATETIME,
    FORM16_RCV_STATUS NVARCHAR(1) DEFAULT 'N', FORM16_RCV_COPYNM NVARCHAR(200), FORM16_RCV_DT NVARCHAR(30)
);

-- Accounts: heads, the module rules the voucher screens read, fund advices. Vouchers go to lannedor_acctrans (finyear yy_yy).
CREATE TABLE IF NOT EXISTS lannedor_acctinfo (Acccode NVARCHAR(20) PRIMARY KEY, Accdesc NVARCHAR(100), Acccategory NVARCHAR(20), brcd NVARCHAR(200), ActiveFlag NVARCHAR(1));
INSERT INTO lannedor_acctinfo (Acccode, Accdesc, Acccategory, brcd, ActiveFlag) VALUES
    ('OPHQ01', 'HO SUSPENSE', 'GENERAL', 'HQTR,DEL', 'Y'), ('OPALL1', 'ROUND OFF', 'GENERAL', 'All', 'Y'), ('OPBOM1', 'BOM SUSPENSE', 'GENERAL', 'BOM', 'Y'),
    ('OPOLD1', 'OLD SUSPENSE', 'GENERAL', 'All', 'N'), ('BANKOP1', 'OP BANK CURRENT A/C', 'BANK', 'All', 'Y');
CREATE TABLE IF NOT EXISTS lannedor_modules_rules (Module_Name NVARCHAR(100), RULE_DESC NVARCHAR(200), RULE_Y_N NVARCHAR(1));
INSERT INTO lannedor_modules_rules (Module_Name, RULE_DESC, RULE_Y_N) VALUES
    ('Manual Vouchers', 'Decimal Values Y/N', 'Y'), ('Manual Vouchers', 'Company Drop Down Y/N', 'Y'), ('Manual Vouchers', 'Cost Center Wise Accounting', 'N'),
    ('Account Master', 'Set Branch Code For Account Head', 'Y');
CREATE TABLE LANNEDOR_Advice_Hdr (
    Adviceno NVARCHAR(30), AdviceDt DATETIME, AdviceType NVARCHAR(20), RaisedOn NVARCHAR(10), RaisedBy NVARCHAR(10), PaymentAmount DECIMAL(18,2),
    reason NVARCHAR(200), PayMode NVARCHAR(20), enclosed NVARCHAR(200), FinYear NVARCHAR(10), AdvGenByCd NVARCHAR(50), fromAcccode NVARCHAR(20),
    ChequeNo NVARCHAR(20), ChequeDate NVARCHAR(30), CompanyCode NVARCHAR(10), Status NVARCHAR(20), Toacccode NVARCHAR(20), AckBy NVARCHAR(50),
    AckDate NVARCHAR(30), CancelReason NVARCHAR(200), CancelBy NVARCHAR(50), CancelDate DATETIME
);

-- Debit notes on vendor bills, credit notes on customer bills, ITC notes and the ITC set-up's account head.
INSERT INTO lannedor_VENDOR_HDR (VENDORCODE, VENDORNAME, Vendor_Type, ActiveFlag) VALUES ('VOP01', 'OP TYRE SUPPLIERS', 'SUPPLIER', 'Y');
INSERT INTO lannedor_VENDORBILL_HDR (BILLNO, BILLDT, BILLTYPE, VENDORCODE, VENDORBILLNO, BRCD, FINYEAR, NETAMT, GSTAMT, PAIDAMT, PENDAMT) VALUES
    ('VBOP0001', '2024-08-03 00:00:00', 'EXPENSE', 'VOP01', 'TS-77', 'DEL', '2024', 9000, 0, 0, 9000);
CREATE TABLE OBLELIN_DebitNote_Det (DNNo NVARCHAR(20), BillNo NVARCHAR(20), Amount DECIMAL(18,2));
CREATE TABLE OBLELIN_CreditNote (
    CreditNoteNo NVARCHAR(20), CreditNoteDate DATETIME, BillNo NVARCHAR(20), CustCode NVARCHAR(20), ExclGstAmt DECIMAL(18,2), GSTAmt DECIMAL(18,2),
    CreditNoteAmt DECIMAL(18,2), Remarks NVARCHAR(200), IsApplied BIT DEFAULT 0
);
ALTER TABLE OBLELIN_ITC_Setup ADD COLUMN Acccode NVARCHAR(20);
INSERT INTO OBLELIN_ITC_CustomerBill (BILLNO, BillDate, CustCode, CustName, StateCode, GSTType, GSTPercentage, BillAmt, GSTAmt) VALUES
    ('BL/OP/0001', '2024-08-05 00:00:00', 'CUSTOP7', 'OP ITC TRADERS', 'KA', 'IGST', 18, 1180, 180);
CREATE TABLE OBLELIN_ITC_Note (ITCNoteNo NVARCHAR(20), NoteDate DATETIME, BillNo NVARCHAR(30), Acccode NVARCHAR(20), Amount DECIMAL(18,2), GSTAmt DECIMAL(18,2));

-- Look-ups: tracking report names, tablets (fixed assets) allotted to employees.
CREATE TABLE OBLELIN_Tracking_Report (Type NVARCHAR(20), ReportName NVARCHAR(100));
INSERT INTO OBLELIN_Tracking_Report (Type, ReportName) VALUES ('DKT', 'DKT_Summary_TAB'), ('THC', 'THC_Summary_TAB');
INSERT INTO lannedor_assetmaster (assetcd, assetname, GRPASSTCD, UNITS, CATEGORY, prefix) VALUES ('FAOPTAB', 'TABLET', 'FA0001', 'NOS', 'IT', 'TABOP');
INSERT INTO lannedor_FAALLOT_DET (allotcd, assetcd, loccode, ENTRYBY, ENTRYON, activeflag, EmpCode) VALUES
    ('TABOP00001', 'FAOPTAB', 'BOM', 'admin', '2024-07-01 00:00:00', 'Y', 'EOP01'), ('TABOP00002', 'FAOPTAB', 'BOM', 'admin', '2024-09-01 00:00:00', 'Y', 'EOP02');

-- Jobs 1-14: what the look-ups, checks and views of those jobs read.
CREATE TABLE lannedor_location (loccity NVARCHAR(50), cutoff_yn NVARCHAR(1), report_loc NVARCHAR(10), LOC_LEVEL INT);
UPDATE lannedor_location SET loccity = CASE LocCode WHEN 'BOM' THEN 'MUMBAI' ELSE 'DELHI' END, cutoff_yn = CASE LocCode WHEN 'DEL' THEN 'Y' ELSE 'N' END,
    report_loc = CASE WHEN LocCode <> 'HQTR' THEN 'HQTR' END, LOC_LEVEL = CASE LocCode WHEN 'HQTR' THEN 1 ELSE 2 END;
CREATE TABLE lannedor_master_cutofftime (loccode NVARCHAR(10), trans_type NVARCHAR(10), hours INT, minutes INT, trdays INT);
INSERT INTO lannedor_master_cutofftime VALUES ('DEL', '2', 17, 30, 1);
INSERT OR IGNORE INTO lannedor_Master_Airport (Airportcode, Airportname, City, activeflag) VALUES ('DEL', 'INDIRA GANDHI INTERNATIONAL', 'DELHI', 'Y');
INSERT OR IGNORE INTO lannedor_Master_Flight_Schedule_Hdr (Flightcode, Flightnumber, Airlinecode, fromAirportcode, activeflag) VALUES ('FLOP01', 'AI-887', 'AI', 'DEL', 'Y');
INSERT INTO lannedor_Master_Flight_Schedule_Det (Flightcode, Airportcode, dep_time) VALUES ('FLOP01', 'DEL', '06:45');
-- Docket columns of the financial-edit view, its invoices (one seeded for the portal's e-docket), voided documents, FTL capacities.
CREATE TABLE lannedor_master_docket (
    bacode NVARCHAR(20), reassign_destcd NVARCHAR(10) GENERATED ALWAYS AS (DESTCD) VIRTUAL, company_code NVARCHAR(10), party_as NVARCHAR(10), stax_exmpt_yn NVARCHAR(1),
    doctype NVARCHAR(10), insuyn NVARCHAR(5), editinfo NVARCHAR(200), service_class NVARCHAR(10), ftl_types NVARCHAR(20), pickup_dely NVARCHAR(10), from_loc NVARCHAR(50),
    to_loc NVARCHAR(50), pkgsty NVARCHAR(10), prodcd NVARCHAR(10), spl_svc_req NVARCHAR(200), cft_yn NVARCHAR(1), cod_dod NVARCHAR(1), diplomat NVARCHAR(1),
    localcn_yn NVARCHAR(1), loadtype NVARCHAR(10), businesstype NVARCHAR(10), dacc_yn NVARCHAR(1), permit_yn NVARCHAR(1), multipickup_yn NVARCHAR(1), industry NVARCHAR(50),
    sourcedockno NVARCHAR(20), multidelivery_yn NVARCHAR(1), hday_appl_yn NVARCHAR(1), csgeaddr NVARCHAR(300), CSGECD NVARCHAR(20), CSGECity NVARCHAR(50),
    CSGEPinCode NVARCHAR(10), csgemobile NVARCHAR(20), CSGNCD NVARCHAR(20), CSGNADDR NVARCHAR(300), CSGNCity NVARCHAR(50), CSGNPinCode NVARCHAR(10),
    csgnmobile NVARCHAR(20), insupl NVARCHAR(50), insupldt DATETIME, tot_modvat DECIMAL(18,2), tot_covers NVARCHAR(20), ctr_no NVARCHAR(30), privatemark NVARCHAR(50), tpnumber NVARCHAR(30)
);
CREATE TABLE lannedor_master_docket_invoice (dockno NVARCHAR(20), srno INT, invno NVARCHAR(30), invdt DATETIME, declval DECIMAL(18,2), pkgsno INT, actuwt DECIMAL(18,2),
    vol_l DECIMAL(18,2), vol_b DECIMAL(18,2), vol_h DECIMAL(18,2), tot_cft DECIMAL(18,2), Part_No NVARCHAR(30));
INSERT INTO lannedor_master_docket_invoice VALUES ('ED000001', 1, 'INV-5521', '2024-07-31 00:00:00', 48000, 4, 80, 0, 0, 0, 0, 'P-77');
CREATE TABLE lannedor_document_void (doc_type NVARCHAR(10), docno NVARCHAR(20), activeflag NVARCHAR(1), voiddt DATETIME);
INSERT INTO lannedor_document_void VALUES ('DKT', '77000099', 'Y', '2024-08-01 00:00:00');
CREATE TABLE lannedor_master_ftlcapacity (ftltype NVARCHAR(20) PRIMARY KEY, maxcapacity FLOAT);
INSERT INTO lannedor_master_ftlcapacity VALUES ('9MT', 9000), ('16MT', 16000);
-- Where delivery of a docket is controlled (POD update), the booking user's mobile number.
CREATE TABLE LANNEDOR_TRANS_DOCKET_STATUS (isDelCntrlLoc NVARCHAR(1), Delivery_Control_Loc NVARCHAR(10));
CREATE TABLE LanneDor_Master_Users (mobileno NVARCHAR(20));
INSERT OR IGNORE INTO Lannedor_Master_General (CodeType, CodeId, CodeDesc, StatusCode) VALUES ('DLYPRC', 'D01', 'CONSIGNEE NOT AVAILABLE', 'Y'), ('DLYPRC', 'D02', 'DOOR LOCKED', 'Y'),
    ('VENDTY', '01', 'Market Vehicle', 'Y'), ('VENDTY', '02', 'Attached Vehicle', 'Y');
-- Challan look-ups: a market vendor with a vehicle of a type and FTL type, a route with its stops, schedule, standard and vendor contract
-- amounts, the THC charge heads (GE).
CREATE TABLE lannedor_VEHICLE_HDR (VENDORCODE NVARCHAR(20), Vehicle_Type NVARCHAR(10), ftltype NVARCHAR(20));
CREATE TABLE lannedor_rutmas (RUTMOD NVARCHAR(5), std_contamt DECIMAL(18,2));
INSERT OR IGNORE INTO lannedor_Vehicle_Type (Type_Code, Type_Name, ActiveFlag) VALUES ('OP1', '32 FT MXL', 'Y'), ('OP2', '19 FT OPEN', 'Y');
INSERT OR IGNORE INTO lannedor_VENDOR_HDR (VENDORCODE, VENDORNAME, Vendor_Type, ActiveFlag, VENDORBRCD) VALUES ('VOP02', 'OP MARKET CARRIERS', '01', 'Y', 'DEL');
INSERT OR IGNORE INTO lannedor_VEHICLE_HDR (VEH_INTERNAL_NO, VEHNO, Vendor_Type, VENDORCODE, Vehicle_Type, ftltype, ControlBranch, Current_KM_Read, ACTIVEFLAG)
    VALUES (8301, 'MH01OP0001', '01', 'VOP02', 'OP1', '16MT', 'DEL', 52000, 'Y');
INSERT OR IGNORE INTO lannedor_rutmas (RUTCD, RUTNM, RUTMOD, std_contamt) VALUES ('ROP01', 'DEL-BOM SURFACE', 'S', 25000);
INSERT INTO lannedor_ruttran (RUTCD, SrNo, LocCode) VALUES ('ROP01', 1, 'DEL'), ('ROP01', 2, 'BOM');
INSERT INTO Lannedor_Route_Schedule_Hdr (RUTCD, EntryBy) VALUES ('ROP01', 'admin');
INSERT INTO Lannedor_Route_Schedule_Det (ScheduleId, LocCode, ArrivalTime, DepartureTime) SELECT MAX(ScheduleId), 'DEL', NULL, '21:00' FROM Lannedor_Route_Schedule_Hdr
    UNION ALL SELECT MAX(ScheduleId), 'BOM', '18:00', NULL FROM Lannedor_Route_Schedule_Hdr;
INSERT INTO Lannedor_Vendor_Contract_RouteBased (CONTRACTCD, VendorCode, RouteCode, TransMode, FTL_Type, Rate_Type, Chg_Rate, Min_Charge, Max_Charge)
    VALUES ('VCOP02', 'VOP02', 'ROP01', 'S', '16MT', 'F', 22000, 22000, 22000);
INSERT INTO Lannedor_Vendor_Contract_CoLoader (CONTRACTCD, VendorCode, FROM_CITY, TO_CITY, TransMode, Rate_Type, Chg_Rate, Min_Charge, Max_Charge)
    VALUES ('VCOP02', 'VOP02', 'DELHI', 'MUMBAI', '2', 'W', 8, 500, 20000);
INSERT INTO lannedor_master_charge (chargecode, chargename, chargetype, basedon, basecode, activeflag, operator) VALUES
    ('UCHG01', 'LOADING CHARGES', 'GE', 'NONE', 'NONE', 'Y', '+'), ('UCHG02', 'DETENTION CHARGES', 'GE', 'NONE', 'NONE', 'Y', '+'), ('UCHG03', 'CLAIM DEDUCTION', 'GE', 'NONE', 'NONE', 'Y', '-');
CREATE VIEW vw_DRS_Summary AS
SELECT h.PDCNO AS DRSNo, h.PDCDT AS DRSDate, h.PDCBR AS DRSBranch, h.vehno, t.DOCKNO, d.DOCKDT, d.ORGNCD, d.DESTCD, d.CSGENM, t.PKGSNO, d.ACTUWT,
    CASE WHEN s.Delivered = 'Y' AND s.DRS = h.PDCNO THEN 'Y' ELSE 'N' END AS Delivered, CASE WHEN s.DRS = h.PDCNO AND s.DRSUpdated = 'N' THEN 'N' ELSE 'Y' END AS DRSUpdated,
    s.DRSUP_DT, s.DELYPERSON, s.DELYREASON, s.CODCollected
FROM lannedor_PDCHDR h JOIN lannedor_PDCTRN t ON t.PDCNO = h.PDCNO JOIN lannedor_master_docket d ON d.DOCKNO = t.DOCKNO AND d.DOCKSF = t.DOCKSF
LEFT JOIN LANNEDOR_TRANS_DOCKET_STATUS s ON s.DOCKNO = t.DOCKNO AND s.DOCKSF = t.DOCKSF WHERE h.PDCTY = 'DRS';
CREATE VIEW vw_Vehicles AS
SELECT v.VEHNO, v.Vendor_Type, v.VENDORCODE, r.VENDORNAME, v.Vehicle_Type, t.Type_Name AS TYPE_NAME, v.ftltype, v.ControlBranch, v.Current_KM_Read, v.ACTIVEFLAG
FROM lannedor_VEHICLE_HDR v LEFT JOIN lannedor_VENDOR_HDR r ON r.VENDORCODE = v.VENDORCODE LEFT JOIN lannedor_Vehicle_Type t ON t.Type_Code = v.Vehicle_Type;
-- Rating: ODA pincodes (distance from their branch), a contract's ODA matrix, the general ODA rates; a customer's credit limit
-- (CUSTOP8 with a pending bill, on contract CON001); the redelivery charge head; cities' states; carton boxes of dockets.
CREATE TABLE lannedor_pincode_master (ODA_YN NVARCHAR(1), KM_From_Location DECIMAL(18,2));
INSERT OR IGNORE INTO lannedor_pincode_master (pincode, statecode, cityname, Area, ActiveFlag, ODA_YN, KM_From_Location) VALUES ('110040', '07', 'NARELA', 'NARELA', 'Y', 'Y', 35);
INSERT INTO LANNEDOR_CUSTCONTRACT_ODAMATRIX_DISTHDR (contractid, matrix_type, MIN_ODACHRG, ess_code, ess_from, ess_to) VALUES ('CON001', 'D', 250, 'E1', 0, 50), ('CON001', 'D', 400, 'E2', 50.01, 200);
INSERT INTO LANNEDOR_CUSTCONTRACT_ODAMATRIX_SLABHDR (contractid, matrix_type, slab_code, slab_from, slab_to) VALUES ('CON001', 'W', 'SLAB1', 0, 500), ('CON001', 'W', 'SLAB2', 500.01, 99999);
INSERT INTO LANNEDOR_CUSTCONTRACT_ODAMATRIX_CHARGE (contractid, ESS_code, trdays, Slab1, Slab2) VALUES ('CON001', 'E1', 1, 200, 600), ('CON001', 'E2', 2, 500, 900);
CREATE TABLE OBLELIN_ODA_Matrix_Rate (KM_From DECIMAL(18,2), KM_To DECIMAL(18,2), Wt_From DECIMAL(18,2), Wt_To DECIMAL(18,2), RateType NVARCHAR(5), Rate DECIMAL(18,2));
INSERT INTO OBLELIN_ODA_Matrix_Rate VALUES (0, 50, 0, 500, 'F', 300), (0, 50, 500.01, 99999, 'W', 1), (50.01, 9999, 0, 99999, 'W', 2);
CREATE TABLE lannedor_CUSTHDR (CreditLimit DECIMAL(18,2));
INSERT OR IGNORE INTO lannedor_CUSTHDR (CUSTCD, CUSTNM, CUSTLOC, CreditLimit) VALUES ('CUSTOP8', 'OP CREDIT TRADERS', 'DEL', 10000);
INSERT INTO lannedor_BILLMST (BillNO, BGNDT, BBRCD, PTMSCD, PTMSNM, BILLAMT, PENDAMT, BillStatus, BillType) VALUES ('BLOPK001', '2024-08-05 00:00:00', 'DEL', 'CUSTOP8', 'OP CREDIT TRADERS', 8000, 8000, 'Bill Submitted', '1');
INSERT OR IGNORE INTO lannedor_custcontract_charge (contractid, Custcode, trans_type, rate_type, service_type) VALUES ('CON001', 'CUSTOP8', '1,2', 'W', '1');
INSERT INTO OBLELIN_ODA_CHARGES_RATE VALUES ('CON001', 'ODA1', '2', 'W', 2);
INSERT INTO lannedor_master_charge (chargecode, chargename, chargetype, basedon, basecode, activeflag, operator) VALUES ('UCHG04', 'REDELIVERY CHARGES', 'DKT', 'NONE', 'DEL', 'Y', '+');
INSERT INTO lannedor_custcontract_othercharges (contractid, chargecode, basedon1, basecode1, basedon2, basecode2, fromloc, toloc, rate) VALUES ('CON001', 'UCHG04', 'NONE', 'NONE', 'NONE', 'NONE', 'ALL', 'ALL', 1.5);
INSERT OR IGNORE INTO lannedor_citymaster (CityCode, CityName, StateCode) VALUES (9701, 'DELHI', '07'), (9702, 'MUMBAI', '27');
INSERT INTO lannedor_chargemst VALUES (12, 0, 0, 0, 0, '2017-07-01 00:00:00', '2099-12-31 00:00:00');
CREATE TABLE OBLELIN_CartoonBox_Det (DOCKNO NVARCHAR(20), BoxNo NVARCHAR(30), EntryBy NVARCHAR(50), EntryDate DATETIME);
-- Accounts: heads by category (security deposit, TDS), an account's cost-centre type, the header of a voucher with GST (the bill scan
-- is noted on it), the year table of 2006-07 with its opening balances (a cheque of that year still to reconcile).
CREATE TABLE lannedor_acctinfo (CostType NVARCHAR(20));
INSERT OR IGNORE INTO lannedor_acctinfo (Acccode, Accdesc, Acccategory, brcd, ActiveFlag, CostType) VALUES ('OPSD01', 'SECURITY DEPOSIT - RENT', 'SECURITY DEPOSIT', 'DEL', 'Y', NULL),
    ('OPTDR1', 'TDS RECEIVABLE', 'TDS RECEIVABLE', 'All', 'Y', NULL), ('OPVEH1', 'VEHICLE REPAIRS', 'EXPENSE', 'All', 'Y', 'Vehicle');
CREATE VIEW Vw_Tds_Recivable AS SELECT Acccode, Accdesc FROM lannedor_acctinfo WHERE Acccategory = 'TDS RECEIVABLE' AND ActiveFlag = 'Y';
CREATE TABLE LANNEDOR_VOUCHERTRANS_ARCH (VOUCHERNO NVARCHAR(20), VOUCHERDATE DATETIME, BRCD NVARCHAR(10), FINYEAR NVARCHAR(10), AMOUNT DECIMAL(18,2), VEN_INV_FILE NVARCHAR(200), VEN_INVDT DATETIME);
CREATE TABLE lannedor_acctrans_06_07 (srno INTEGER PRIMARY KEY AUTOINCREMENT, voucherno NVARCHAR(20), transdate DATETIME, acccode NVARCHAR(20), debit DECIMAL(18,2), credit DECIMAL(18,2),
    brcd NVARCHAR(10), finyear NVARCHAR(10), Chqno NVARCHAR(20), chqdate DATETIME, chqcleardate DATETIME, ChqIssueddate DATETIME, Comment NVARCHAR(200), voucher_cancel NVARCHAR(1));
INSERT INTO lannedor_acctrans_06_07 (voucherno, transdate, acccode, debit, credit, brcd, finyear, Chqno, chqdate, voucher_cancel) VALUES
    ('VR/DEL/06_07/00041', '2006-11-20 00:00:00', 'BANKOP1', 0, 18000, 'DEL', '06_07', '604411', '2006-11-20 00:00:00', 'N'), ('VR/DEL/06_07/00041', '2006-11-20 00:00:00', 'OPHQ01', 18000, 0, 'DEL', '06_07', '604411', '2006-11-20 00:00:00', 'N');
CREATE TABLE lannedor_acctopening_06_07 (acccode NVARCHAR(20), brcd NVARCHAR(10), opendebit_i DECIMAL(18,2), opencredit_i DECIMAL(18,2));
INSERT INTO lannedor_acctopening_06_07 VALUES ('BANKOP1', 'DEL', 50000, 0);
-- later years' tables: the vouchers of lannedor_acctrans of that year (the bank reconciliation's cheque clearing is written
-- through to them), and the year's opening balances: the accounts' openings with the vouchers of the years before
CREATE VIEW lannedor_acctrans_23_24 AS SELECT * FROM lannedor_acctrans WHERE finyear = '23_24';
CREATE TRIGGER lannedor_acctrans_23_24_update INSTEAD OF UPDATE ON lannedor_acctrans_23_24 BEGIN
    UPDATE lannedor_acctrans SET chqcleardate = NEW.chqcleardate, Comment = NEW.Comment, ChqIssueddate = NEW.ChqIssueddate WHERE srno = OLD.srno; END;
CREATE VIEW lannedor_acctopening_23_24 AS SELECT Acccode AS acccode, Brcd AS brcd, OpenDebit AS opendebit_i, OpenCredit AS opencredit_i FROM lannedor_acct_opening
    UNION ALL SELECT acccode, brcd, debit, credit FROM lannedor_acctrans WHERE finyear < '23_24' AND IFNULL(voucher_cancel, 'N') = 'N';
CREATE VIEW lannedor_acctrans_24_25 AS SELECT * FROM lannedor_acctrans WHERE finyear = '24_25';
CREATE TRIGGER lannedor_acctrans_24_25_update INSTEAD OF UPDATE ON lannedor_acctrans_24_25 BEGIN
    UPDATE lannedor_acctrans SET chqcleardate = NEW.chqcleardate, Comment = NEW.Comment, ChqIssueddate = NEW.ChqIssueddate WHERE srno = OLD.srno; END;
CREATE VIEW lannedor_acctopening_24_25 AS SELECT Acccode AS acccode, Brcd AS brcd, OpenDebit AS opendebit_i, OpenCredit AS opencredit_i FROM lannedor_acct_opening
    UNION ALL SELECT acccode, brcd, debit, credit FROM lannedor_acctrans WHERE finyear < '24_25' AND IFNULL(voucher_cancel, 'N') = 'N';
CREATE VIEW lannedor_acctrans_25_26 AS SELECT * FROM lannedor_acctrans WHERE finyear = '25_26';
CREATE TRIGGER lannedor_acctrans_25_26_update INSTEAD OF UPDATE ON lannedor_acctrans_25_26 BEGIN
    UPDATE lannedor_acctrans SET chqcleardate = NEW.chqcleardate, Comment = NEW.Comment, ChqIssueddate = NEW.ChqIssueddate WHERE srno = OLD.srno; END;
CREATE VIEW lannedor_acctopening_25_26 AS SELECT Acccode AS acccode, Brcd AS brcd, OpenDebit AS opendebit_i, OpenCredit AS opencredit_i FROM lannedor_acct_opening
    UNION ALL SELECT acccode, brcd, debit, credit FROM lannedor_acctrans WHERE finyear < '25_26' AND IFNULL(voucher_cancel, 'N') = 'N';
CREATE VIEW lannedor_acctrans_26_27 AS SELECT * FROM lannedor_acctrans WHERE finyear = '26_27';
CREATE TRIGGER lannedor_acctrans_26_27_update INSTEAD OF UPDATE ON lannedor_acctrans_26_27 BEGIN
    UPDATE lannedor_acctrans SET chqcleardate = NEW.chqcleardate, Comment = NEW.Comment, ChqIssueddate = NEW.ChqIssueddate WHERE srno = OLD.srno; END;
CREATE VIEW lannedor_acctopening_26_27 AS SELECT Acccode AS acccode, Brcd AS brcd, OpenDebit AS opendebit_i, OpenCredit AS opencredit_i FROM lannedor_acct_opening
    UNION ALL SELECT acccode, brcd, debit, credit FROM lannedor_acctrans WHERE finyear < '26_27' AND IFNULL(voucher_cancel, 'N') = 'N';
CREATE VIEW lannedor_acctrans_27_28 AS SELECT * FROM lannedor_acctrans WHERE finyear = '27_28';
CREATE TRIGGER lannedor_acctrans_27_28_update INSTEAD OF UPDATE ON lannedor_acctrans_27_28 BEGIN
    UPDATE lannedor_acctrans SET chqcleardate = NEW.chqcleardate, Comment = NEW.Comment, ChqIssueddate = NEW.ChqIssueddate WHERE srno = OLD.srno; END;
CREATE VIEW lannedor_acctopening_27_28 AS SELECT Acccode AS acccode, Brcd AS brcd, OpenDebit AS opendebit_i, OpenCredit AS opencredit_i FROM lannedor_acct_opening
    UNION ALL SELECT acccode, brcd, debit, credit FROM lannedor_acctrans WHERE finyear < '27_28' AND IFNULL(voucher_cancel, 'N') = 'N';

-- AndroidServices e-way bill and e-invoice (J11-J15)
-- The e-way bills the ERP carries on its dockets, with what an extension needs: where the goods are now
-- (place, state, pincode, km still to go), in movement on a vehicle (M) or in a warehouse (T), the validity the ERP
-- knows, and the batch that extends it (GSP: the older GSP route, API: the e-way bill API); Arrived: reached the
-- destination hub (the post-event batch).
CREATE TABLE OBLELIN_Docket_EWayBill (
    DOCKNO NVARCHAR(20) PRIMARY KEY, DOCKDT DATETIME, EWayBillNo NVARCHAR(20), VehicleNo NVARCHAR(20), TransMode NVARCHAR(5),
    FromPlace NVARCHAR(50), FromState NVARCHAR(50), FromStateCode INT, FromPincode NVARCHAR(10), RemainingDistance INT,
    ConsignmentStatus NVARCHAR(1), TransitType NVARCHAR(1), AddressLine1 NVARCHAR(100), AddressLine2 NVARCHAR(100), AddressLine3 NVARCHAR(100),
    ValidUpto DATETIME, Batch NVARCHAR(10), Arrived BIT
);
-- validities relative to the day the database is built: due today, ended yesterday, or later
INSERT INTO OBLELIN_Docket_EWayBill (DOCKNO, DOCKDT, EWayBillNo, VehicleNo, TransMode, FromPlace, FromState, FromStateCode, FromPincode, RemainingDistance, ConsignmentStatus, TransitType, AddressLine1, AddressLine2, AddressLine3, ValidUpto, Batch, Arrived) VALUES
    ('EWD0101', '2026-12-10 00:00:00', '331000000101', 'DL01GA1001', '1', 'AHMEDABAD', 'GUJARAT', 24, '380001', 455, 'M', '', '', '', '', date('now', 'localtime') || ' 23:59:00', 'GSP', 0),
    ('EWD0201', '2026-12-10 00:00:00', '331000000201', 'HR55AB2003', '1', 'JAIPUR', 'RAJASTHAN', 8, '302001', 1562, 'M', '', '', '', '', date('now', 'localtime') || ' 23:59:00', 'API', 0),
    ('EWD0301', '2026-12-10 00:00:00', '331000000301', 'UP16CD3004', '1', 'BHIWANDI', 'MAHARASHTRA', 27, '421302', 120, 'T', 'W', 'GODOWN 7 KALHER', 'BHIWANDI', 'THANE', date('now', 'localtime') || ' 23:59:00', 'API', 0),
    ('EWD0302', '2026-12-10 00:00:00', '331000000302', 'DL01GA1002', '1', 'JAIPUR', 'RAJASTHAN', 8, '302001', 540, 'T', 'W', 'TRANSPORT NAGAR', 'JAIPUR', 'RAJASTHAN', date('now', 'localtime') || ' 23:59:00', 'API', 0),
    ('EWD0401', '2026-12-10 00:00:00', '331000000401', 'RJ14XY5005', '1', 'JAIPUR', 'RAJASTHAN', 8, '302001', 1607, 'M', '', '', '', '', date('now', 'localtime', '+6 days') || ' 23:59:00', 'API', 0),
    ('EWD0501', '2026-12-11 00:00:00', '331000000501', 'DL01GA1001', '1', 'BHIWANDI', 'MAHARASHTRA', 27, '421302', 20, 'M', '', '', '', '', date('now', 'localtime') || ' 23:59:00', 'API', 1),
    ('EWD0601', '2026-12-10 00:00:00', '331000000601', 'RJ14XY5006', '1', 'JAIPUR', 'RAJASTHAN', 8, '302001', 900, 'M', '', '', '', '', date('now', 'localtime', '+10 days') || ' 23:59:00', 'API', 0),
    ('EWD0701', '2026-12-09 00:00:00', '331000000701', 'DL01GA1002', '1', 'MUMBAI', 'MAHARASHTRA', 27, '400001', 10, 'M', '', '', '', '', date('now', 'localtime') || ' 23:59:00', 'API', 1),
    ('EWD0711', '2026-12-09 00:00:00', '331000000701', 'DL01GA1002', '1', 'JAIPUR', 'RAJASTHAN', 8, '302001', 300, 'M', '', '', '', '', date('now', 'localtime', '-1 day') || ' 23:59:00', 'API', 0),
    ('EWD0712', '2026-12-09 00:00:00', '331000000701', 'DL01GA1002', '1', 'JAIPUR', 'RAJASTHAN', 8, '302001', 300, 'T', 'W', 'TRANSPORT NAGAR', 'JAIPUR', 'RAJASTHAN', date('now', 'localtime', '-1 day') || ' 23:59:00', 'API', 0);
-- e-way bills read from the provider (INSERT_Generation_EWayBill_DETAILS), by number
CREATE TABLE OBLELIN_EWayBill_Details (
    EWayBillNo NVARCHAR(20) PRIMARY KEY, EWayBillType NVARCHAR(20), EWayBillDate NVARCHAR(30), ExpiryDate NVARCHAR(30), SupplyType NVARCHAR(20),
    SubSupplyType NVARCHAR(20), DocType NVARCHAR(10), DocNo NVARCHAR(30), DocDate NVARCHAR(20), FromGstin NVARCHAR(20), FromTrdName NVARCHAR(100),
    FromAddr1 NVARCHAR(100), FromAddr2 NVARCHAR(100), FromPlace NVARCHAR(50), FromPincode NVARCHAR(10), FromStateCode NVARCHAR(20),
    ToPlace NVARCHAR(50), ToStateCode NVARCHAR(20), ToPincode NVARCHAR(10), TotalValue DECIMAL(18,2), CessValue NVARCHAR(20),
    TransDocNo NVARCHAR(30), TransMode NVARCHAR(20), TransDocDate NVARCHAR(20), Distance NVARCHAR(10), VehicleNo NVARCHAR(20),
    TotInvValue DECIMAL(18,2), Source NVARCHAR(10), EntryDate DATETIME
);
-- e-way bills generated against the transporter (INSERT_GP_EWayBill_DETAILS_LOG)
CREATE TABLE OBLELIN_GP_EWayBill_Details (
    EWayBillNo NVARCHAR(20) PRIMARY KEY, EWayBillDate NVARCHAR(30), Status NVARCHAR(20), GenGstin NVARCHAR(20), DocNo NVARCHAR(30),
    DocDate NVARCHAR(20), DelPinCode NVARCHAR(10), DelState NVARCHAR(50), DelPlace NVARCHAR(50), ValidUpto NVARCHAR(30), EntryDate DATETIME
);
-- the GSP session keys (GetEWayBillAuthDetails), the newest is used
CREATE TABLE OBLELIN_EWayBill_AuthDetails (ID INTEGER PRIMARY KEY AUTOINCREMENT, ref_code NVARCHAR(50), plainKey NVARCHAR(100), authtoken NVARCHAR(100), sek NVARCHAR(200), EntryDate DATETIME);
-- errors and refused requests (Usp_InsertEWayBillAuthLog, _Ver1); Type 0 refused, 3 failed while handling it
CREATE TABLE OBLELIN_EWayBill_AuthLog (ID INTEGER PRIMARY KEY AUTOINCREMENT, Error NVARCHAR, DockNo NVARCHAR(20), RequestJSON NVARCHAR, Type NVARCHAR(2), EntryDate DATETIME);
-- every validity extension request with its answer; Type 1 done, 0 refused, 3 failed
CREATE TABLE OBLELIN_EWB_ExpiryUpdate_Log (Id INTEGER PRIMARY KEY AUTOINCREMENT, EWBNo NVARCHAR(20), DockNo NVARCHAR(20), RequestJSON NVARCHAR, ResponseJSON NVARCHAR, Type NVARCHAR(2), EntryDate DATETIME);
-- the validity each extension gave (or that a bill read showed)
CREATE TABLE OBLELIN_EWAYBILL_ExpiredDate_Log (ID INTEGER PRIMARY KEY AUTOINCREMENT, DOCKNO NVARCHAR(20), EWayBillNo NVARCHAR(20), validUpto NVARCHAR(30), updatedDate NVARCHAR(30), EntryDate DATETIME);
-- provider answers that were not a success (list/read/state-wise calls)
CREATE TABLE OBLELIN_EWayBill_ListJsonDetails (ID INTEGER PRIMARY KEY AUTOINCREMENT, Json NVARCHAR, Status NVARCHAR(50), URL NVARCHAR, Type NVARCHAR(20), EntryDate DATETIME);
-- calls USP_EXEAPIFromSP made, with the answer
CREATE TABLE OBLELIN_EXEAPIFromSP_Log (ID INTEGER PRIMARY KEY AUTOINCREMENT, URL NVARCHAR, Response NVARCHAR, EntryDate DATETIME);
-- API tokens: the e-way bill API session (gst, token, sekKey), the provider's and the e-invoice provider's access tokens
INSERT INTO Lannedor_Master_General (CodeType, CodeId, CodeDesc) VALUES ('EwayAPIToken', 'gst', '07AAACJ4321K1Z5');
INSERT INTO Lannedor_Master_General (CodeType, CodeId, CodeDesc) VALUES ('EwayAPIToken', 'token', 'SEEDTOKENQ7K2M9X4');
INSERT INTO Lannedor_Master_General (CodeType, CodeId, CodeDesc) VALUES ('EwayAPIToken', 'sekKey', 't5m7GZkN1pV0a8cQ3yXwL2rE9dF6hJ4sB1nU0oKiP+A=');
INSERT INTO Lannedor_Master_General (CodeType, CodeId, CodeDesc) VALUES ('EWBProviderToken', '07AAACJ4321K1Z5', 'prov-4b1f9c2e7d');
INSERT INTO Lannedor_Master_General (CodeType, CodeId, CodeDesc) VALUES ('EInvoiceToken', '07AAACJ4321K1Z5', 'einv-8d3a61f0c5');
-- e-invoice: the company's GST registration (seller), the customer's (buyer), the bill and its lines
CREATE TABLE OBLELIN_Company_GSTIN (
    CompanyCode NVARCHAR(10) PRIMARY KEY, GSTIN NVARCHAR(20), LegalName NVARCHAR(100), TradeName NVARCHAR(100), Address1 NVARCHAR(100),
    Address2 NVARCHAR(100), Location NVARCHAR(50), Pincode NVARCHAR(10), StateCode NVARCHAR(5), Phone NVARCHAR(20), Email NVARCHAR(100)
);
INSERT INTO OBLELIN_Company_GSTIN (CompanyCode, GSTIN, LegalName, TradeName, Address1, Address2, Location, Pincode, StateCode, Phone, Email) VALUES
    ('C001', '07AAACJ4321K1Z5', 'JALLEREL LOGISTICS PRIVATE LIMITED', 'JALLEREL LOGISTICS', '9 RING ROAD', 'LAJPAT NAGAR', 'NEW DELHI', '110024', '07', '01141000000', 'accounts@jallerel.example');
ALTER TABLE lannedor_CUSTHDR ADD COLUMN GSTIN NVARCHAR(20);
ALTER TABLE lannedor_CUSTHDR ADD COLUMN Address1 NVARCHAR(100);
ALTER TABLE lannedor_CUSTHDR ADD COLUMN Address2 NVARCHAR(100);
ALTER TABLE lannedor_CUSTHDR ADD COLUMN City NVARCHAR(50);
ALTER TABLE lannedor_CUSTHDR ADD COLUMN Pincode NVARCHAR(10);
ALTER TABLE lannedor_CUSTHDR ADD COLUMN StateCode NVARCHAR(5);
ALTER TABLE lannedor_CUSTHDR ADD COLUMN Phone NVARCHAR(20);
ALTER TABLE lannedor_CUSTHDR ADD COLUMN Email NVARCHAR(100);
INSERT INTO lannedor_CUSTHDR (CUSTCD, CUSTNM, GSTIN, Address1, Address2, City, Pincode, StateCode, Phone, Email) VALUES
    ('C3101', 'SEA VIEW TRADERS', '27AAACS2222B1Z3', '22 NARIMAN POINT', 'FREE PRESS HOUSE', 'MUMBAI', '400021', '27', '02222000000', 'accounts@seaview.example');
ALTER TABLE lannedor_BILLMST ADD COLUMN CompanyCode NVARCHAR(10);
INSERT INTO lannedor_BILLMST (BillNO, BGNDT, BBRCD, PTMSCD, PTMSNM, BILLAMT, BillStatus, CompanyCode) VALUES
    ('BL-EINV-0001', '2026-12-11 00:00:00', 'DEL', 'C3101', 'SEA VIEW TRADERS', 30000, 'Bill Generated', 'C001');
CREATE TABLE OBLELIN_BillDet (BillNo NVARCHAR(20), SrNo INT, DOCKNO NVARCHAR(20), Description NVARCHAR(100), SAC NVARCHAR(10), Amount DECIMAL(18,2), GSTRate DECIMAL(18,2), PRIMARY KEY (BillNo, SrNo));
INSERT INTO OBLELIN_BillDet (BillNo, SrNo, DOCKNO, Description, SAC, Amount, GSTRate) VALUES
    ('BL-EINV-0001', 1, 'EWD0101', 'GOODS TRANSPORT SERVICE DOCKET EWD0101', '996511', 18000, 12),
    ('BL-EINV-0001', 2, 'EWD0201', 'GOODS TRANSPORT SERVICE DOCKET EWD0201', '996511', 12000, 12);

-- AndroidServices (app operations)
-- the preferred pickup locations (branches) the customers of the customer app chose
CREATE TABLE OBLELIN_Customer_PreferedLocation (EntryBy NVARCHAR(50), BRCD NVARCHAR(10), EntryDate DATETIME, PRIMARY KEY (EntryBy, BRCD));
-- driver app login (Manual_Driver_Code or Driver_Id, Password)
CREATE TABLE LANNEDOR_FLEET_DRIVERMST (Password NVARCHAR(100), FirstTimeLogin INT);
UPDATE LANNEDOR_FLEET_DRIVERMST SET Password = 'Drv@2026', FirstTimeLogin = 1 WHERE Driver_Id = 501;
-- the document (consignor's invoice) of a docket's e-way bill, as the bill carries it (none known for EWD0601's)
CREATE TABLE OBLELIN_Docket_EWayBill (DocNo NVARCHAR(30), DocDate NVARCHAR(10));
UPDATE OBLELIN_Docket_EWayBill SET (DocNo, DocDate) = (SELECT v.column2, v.column3 FROM (VALUES ('331000000101', 'KE/2026/1041', '10/12/2026'),
    ('331000000201', 'UV/2026/0077', '10/12/2026'), ('331000000301', 'NS/2026/0301', '10/12/2026'), ('331000000302', 'CP/2026/0302', '10/12/2026'),
    ('331000000401', 'JP/2026/0401', '10/12/2026'), ('331000000501', 'KE/2026/1102', '11/12/2026'), ('331000000701', 'CP/2026/0701', '09/12/2026')) v
    WHERE v.column1 = OBLELIN_Docket_EWayBill.EWayBillNo);
-- One docket, whichever side booked it: the apps' (lannedor_docket) and the portal's (lannedor_master_docket, its party as
-- EntryBy); a portal booking records its booking event as the apps' bookings do.
CREATE VIEW vw_Docket AS
SELECT DOCKNO, DOCKSF, DOCKDT, StationCode, ORGNCD, DESTCD, PKGSNO, ACTUWT, EntryBy, CompanyCode FROM lannedor_docket
UNION ALL SELECT DOCKNO, DOCKSF, DOCKDT, NULL, ORGNCD, DESTCD, PKGSNO, ACTUWT, PARTY_CODE, company_code FROM lannedor_master_docket
WHERE DOCKNO NOT IN (SELECT DOCKNO FROM lannedor_docket);
CREATE TRIGGER lannedor_master_docket_booked AFTER INSERT ON lannedor_master_docket BEGIN
    INSERT INTO lannedor_docket_tracking (DOCKNO, sourcehb, ACTIVITY, ASDTDate, ASDTTime, tobh_code, TRACK_CODE)
    VALUES (NEW.DOCKNO, NEW.ORGNCD, 'DOCKET BOOKED', date(NEW.DOCKDT), time(NEW.DOCKDT), NEW.DESTCD, 'BKG');
END;
INSERT INTO lannedor_docket_tracking (DOCKNO, sourcehb, ACTIVITY, ASDTDate, ASDTTime, tobh_code, TRACK_CODE)
SELECT DOCKNO, ORGNCD, 'DOCKET BOOKED', date(DOCKDT), time(DOCKDT), DESTCD, 'BKG' FROM lannedor_master_docket;
-- operation tracking: a docket with each of its tracking events
CREATE VIEW vw_OperationTrack AS
SELECT d.DOCKNO, d.DOCKSF, d.DOCKDT, d.ORGNCD, d.DESTCD, d.PKGSNO, d.ACTUWT, d.EntryBy AS PARTY_CODE, c.CUSTNM AS PARTY_NAME,
    t.sourcehb AS LOCATION, t.ACTIVITY, t.ASDTDate, t.ASDTTime, t.tobh_code AS NEXT_LOCATION, t.TRACK_CODE
FROM vw_Docket d
JOIN lannedor_docket_tracking t ON t.DOCKNO = d.DOCKNO
LEFT JOIN lannedor_CUSTHDR c ON c.CUSTCD = d.EntryBy;
