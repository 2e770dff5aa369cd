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
INSERT OR IGNORE INTO lannedor_VENDOR_HDR (VENDORCODE, VENDORNAME, Vendor_Type, VENDORBRCD, ActiveFlag) VALUES ('V0001', 'SHREE PROPERTIES', 'Rent', 'DEL', 'Y'), ('V0002', 'CITY PORTERS', 'Porter', 'DEL', 'Y');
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
