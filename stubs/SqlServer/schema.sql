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
