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
    ('TY22', 'MRF-22', '10.00-20', 'Removed', 'DEL', 59000, 1000, 'Y'), ('TY23', 'MRF-23', '10.00-20', 'Removed', 'DEL', 61000, 0, 'Y');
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
