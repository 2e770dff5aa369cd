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
