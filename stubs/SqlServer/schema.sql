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

CREATE TABLE lannedor_VENDOR_HDR (VENDORCODE NVARCHAR(20) PRIMARY KEY, VENDORNAME NVARCHAR(100), RateType NVARCHAR(20), RateID NVARCHAR(10));
INSERT INTO lannedor_VENDOR_HDR (VENDORCODE, VENDORNAME, RateType, RateID) VALUES ('V0001', 'SPEED CARRIERS', 'PER KG', '01');
