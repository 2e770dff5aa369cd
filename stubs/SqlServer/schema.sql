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
INSERT INTO LanneDor_Master_Users VALUES ('PODUSER', 'JXo5G9sCt887AqQ5n6EffA==', 'RAVI KUMAR', 'SUPERVISOR', 'DEL', 'E1001', 'ravi.kumar@example.com', '9800000001', 'C001', 'POD UPLOAD', 'DRS DELIVERY', 'Y');
-- the devices registered for a user (the login refuses any other IMEI)
CREATE TABLE LanneDor_User_IMEI (
    UserId NVARCHAR(50),
    IMEINo NVARCHAR(30)
);
INSERT INTO LanneDor_User_IMEI VALUES ('PODUSER', '356938035643809');

-- customers of the customer app (CUSTPASS as the app sends it)
CREATE TABLE lannedor_CUSTHDR (
    CUSTCD NVARCHAR(20) PRIMARY KEY,
    CUSTNM NVARCHAR(100),
    custcat NVARCHAR(10),
    CUSTPASS NVARCHAR(100),
    FirstTimeLogin INT
);
INSERT INTO lannedor_CUSTHDR VALUES ('C1001', 'SHARMA TEXTILES', 'P01', 'Welcome1', 1);
INSERT INTO lannedor_CUSTHDR VALUES ('C1002', 'GUPTA AGENCIES', 'P01', 'Welcome1', 1);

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
INSERT INTO lannedor_PDCTRN VALUES ('DRS/DEL/0001', 'D7001', '.', 4);
INSERT INTO lannedor_PDCTRN VALUES ('DRS/DEL/0001', 'D7002', '.', 2);
INSERT INTO lannedor_PDCTRN VALUES ('DRS/DEL/0001', 'D7003', '.', 1);

CREATE TABLE lannedor_pincode_master (
    pincode NVARCHAR(10) PRIMARY KEY,
    statecode NVARCHAR(10),
    cityname NVARCHAR(100),
    Area NVARCHAR(100),
    ActiveFlag NVARCHAR(1)
);
INSERT INTO lannedor_pincode_master VALUES ('110001', 'DL', 'NEW DELHI', 'CONNAUGHT PLACE', 'Y');
INSERT INTO lannedor_pincode_master VALUES ('110002', 'DL', 'NEW DELHI', 'DARYAGANJ', 'Y');
INSERT INTO lannedor_pincode_master VALUES ('110003', 'DL', 'NEW DELHI', 'LODHI ROAD', 'N');
INSERT INTO lannedor_pincode_master VALUES ('400001', 'MH', 'MUMBAI', 'FORT', 'Y');
CREATE TABLE OBLELIN_Customer_Pincode_Mapping (
    CustomerCode NVARCHAR(20),
    Pincode NVARCHAR(10)
);
INSERT INTO OBLELIN_Customer_Pincode_Mapping VALUES ('C1001', '110001');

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
