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
INSERT INTO lannedor_custcontract_servicecharges VALUES ('CON001', '2', 'T', 1, 18, 0, 'F', 'FRT', 0, 500, 10, 20, 0, 0, 0, 'Y', 'N', 1);
CREATE TABLE lannedor_master_charge (
    chargecode NVARCHAR(10),
    chargename NVARCHAR(100),
    chargetype NVARCHAR(10),
    basedon NVARCHAR(20),
    basecode NVARCHAR(20),
    activeflag NVARCHAR(1)
);
INSERT INTO lannedor_master_charge VALUES ('SCHG11', 'FOV', 'DKT', 'NONE', 'NONE', 'Y');
CREATE TABLE lannedor_custcontract_fovmatrix (
    contractid NVARCHAR(20),
    risktype NVARCHAR(5),
    slabfrom FLOAT,
    slabto FLOAT,
    ratetype NVARCHAR(2),
    fovrate FLOAT
);
INSERT INTO lannedor_custcontract_fovmatrix VALUES ('CON001', 'C', 0, 50000, '%', 0.5), ('CON001', 'C', 50000.01, 99999999, 'F', 300);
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
