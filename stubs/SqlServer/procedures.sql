-- SQL Server stand-in for this project: a plain replacement (SQLite in memory behind the TDS protocol), not SQL Server.
-- procedures.sql: the stored procedures the code calls, with bodies in SQLite SQL. Each one is
--     CREATE PROCEDURE Name @A, @B AS
--     <SQLite statements using @A, @B as parameters>
--     GO
-- (GO alone on a line ends it; types and defaults after the parameter names are ignored; a BEGIN ... END
-- around the body is dropped). Every SELECT in the body goes back as a result set, in order; an OUTPUT
-- parameter takes the same-named column of the last row returned. XML arguments: xml_value(@Xml, 'xpath')
-- and xml_count(@Xml, 'xpath'). Append your procedures after the ones here.

-- CRM (CRMService)
CREATE PROCEDURE Usp_AddEdit_RelationshipManager @xmlString, @BaseUserCode
AS
INSERT OR REPLACE INTO Oblelin_Quotation_Master_RelationshipManager (ManagerCode, ManagerName, Designation, OwnerCompany, Location, MobileNumber, MobileNumber2, OfficeNumber, OfficeNumber2, Address, EmailId, MailSignature, activeflag, EntryBy, EntryDate, UpdateBy, UpdateDate)
SELECT COALESCE(r.ManagerCode, (SELECT COALESCE(MAX(ManagerCode), 0) + 1 FROM Oblelin_Quotation_Master_RelationshipManager)),
    xml_value(@xmlString, '//DocumentElement[1]/ManagerName'),
    xml_value(@xmlString, '//DocumentElement[1]/Designation'),
    xml_value(@xmlString, '//DocumentElement[1]/OwnerCompany'),
    xml_value(@xmlString, '//DocumentElement[1]/Location'),
    xml_value(@xmlString, '//DocumentElement[1]/MobileNumber'),
    xml_value(@xmlString, '//DocumentElement[1]/MobileNumber2'),
    xml_value(@xmlString, '//DocumentElement[1]/OfficeNumber'),
    xml_value(@xmlString, '//DocumentElement[1]/OfficeNumber2'),
    xml_value(@xmlString, '//DocumentElement[1]/Address'),
    xml_value(@xmlString, '//DocumentElement[1]/EmailId'),
    xml_value(@xmlString, '//DocumentElement[1]/MailSignature'),
    lower(xml_value(@xmlString, '//DocumentElement[1]/activeflag')) IN ('true', '1'),
    COALESCE(r.EntryBy, @BaseUserCode),
    COALESCE(r.EntryDate, datetime('now', 'localtime')),
    CASE WHEN r.ManagerCode IS NOT NULL THEN @BaseUserCode END,
    CASE WHEN r.ManagerCode IS NOT NULL THEN datetime('now', 'localtime') END
FROM (SELECT CAST(xml_value(@xmlString, '//DocumentElement[1]/ManagerCode') AS INTEGER) AS Code) k
LEFT JOIN Oblelin_Quotation_Master_RelationshipManager r ON r.ManagerCode = k.Code;
SELECT 'Done' AS TranXaction,
    COALESCE((SELECT ManagerCode FROM Oblelin_Quotation_Master_RelationshipManager WHERE ManagerCode = CAST(xml_value(@xmlString, '//DocumentElement[1]/ManagerCode') AS INTEGER)),
             (SELECT MAX(ManagerCode) FROM Oblelin_Quotation_Master_RelationshipManager)) AS ManagerCode;
GO

CREATE PROCEDURE USP_RelationshipManager_List
AS
SELECT r.ManagerCode, r.ManagerName, r.Designation, r.OwnerCompany, o.CompanyName AS OwnerCompanyName, r.Location, l.LocName AS LocationName,
    r.MobileNumber, r.MobileNumber2, r.OfficeNumber, r.OfficeNumber2, r.Address, r.EmailId, r.activeflag, r.EntryBy, r.UpdateBy, r.MailSignature
FROM Oblelin_Quotation_Master_RelationshipManager r
LEFT JOIN LANNEDOR_COMPANY_MASTER o ON o.CompanyCode = r.OwnerCompany
LEFT JOIN lannedor_location l ON l.LocCode = r.Location
ORDER BY r.ManagerCode;
GO

CREATE PROCEDURE Usp_InsertUpdateCompany @xmlHdr, @xmlGSTCompliance, @xmlClient, @xmlStateGST, @xmlCodeService, @BaseLocationCode, @BaseFinYear, @BaseUserName, @BaseCompanyCode
AS
INSERT OR REPLACE INTO Oblelin_Quotation_Master_Company (CompanyCode, CompanyName, MangerCode, ClientName, ClientLegalEntity, AddressStreet1, AddressStreet2, CityCode, CityName, StateCode, StateName, CountryCode, CountryName, Pincode, MobileNumber, EmailId, CompanyEmail, CustomerCode, IsKYC, activeflag, EntryBy, EntryDate, UpdateBy, UpdateDate)
SELECT COALESCE(c.CompanyCode, (SELECT COALESCE(MAX(CompanyCode), 0) + 1 FROM Oblelin_Quotation_Master_Company)),
    xml_value(@xmlHdr, '//DocumentElement[1]/CompanyName'),
    NULLIF(xml_value(@xmlHdr, '//DocumentElement[1]/MangerCode'), ''),
    xml_value(@xmlHdr, '//DocumentElement[1]/ClientName'),
    xml_value(@xmlHdr, '//DocumentElement[1]/ClientLegalEntity'),
    xml_value(@xmlHdr, '//DocumentElement[1]/AddressStreet1'),
    xml_value(@xmlHdr, '//DocumentElement[1]/AddressStreet2'),
    NULLIF(xml_value(@xmlHdr, '//DocumentElement[1]/CityCode'), ''),
    xml_value(@xmlHdr, '//DocumentElement[1]/CityName'),
    xml_value(@xmlHdr, '//DocumentElement[1]/StateCode'),
    xml_value(@xmlHdr, '//DocumentElement[1]/StateName'),
    xml_value(@xmlHdr, '//DocumentElement[1]/CountryCode'),
    xml_value(@xmlHdr, '//DocumentElement[1]/CountryName'),
    xml_value(@xmlHdr, '//DocumentElement[1]/Pincode'),
    xml_value(@xmlHdr, '//DocumentElement[1]/MobileNumber'),
    xml_value(@xmlHdr, '//DocumentElement[1]/EmailId'),
    xml_value(@xmlHdr, '//DocumentElement[1]/CompanyEmail'),
    xml_value(@xmlHdr, '//DocumentElement[1]/CustomerCode'),
    lower(xml_value(@xmlHdr, '//DocumentElement[1]/IsKYC')) IN ('true', '1'),
    lower(xml_value(@xmlHdr, '//DocumentElement[1]/activeflag')) IN ('true', '1'),
    COALESCE(c.EntryBy, @BaseUserName),
    COALESCE(c.EntryDate, datetime('now', 'localtime')),
    CASE WHEN c.CompanyCode IS NOT NULL THEN @BaseUserName END,
    CASE WHEN c.CompanyCode IS NOT NULL THEN datetime('now', 'localtime') END
FROM (SELECT CAST(xml_value(@xmlHdr, '//DocumentElement[1]/CompanyCode') AS INTEGER) AS Code) k
LEFT JOIN Oblelin_Quotation_Master_Company c ON c.CompanyCode = k.Code;
INSERT OR REPLACE INTO Oblelin_GST_ContactCompliance_Header (CompanyCode, CompanyIDNo, PANNo, TANNo, NatureOfINV, ServiceRegion, IGSTChargeAmount, CGSTChargeAmount, SGSTChargeAmount, UTGSTChargeAmount, IsIGSTApplicable, IsCGSTApplicable, IsSGSTApplicable, IsUTGSTApplicable, NameinPAN, IECCode)
SELECT COALESCE((SELECT CompanyCode FROM Oblelin_Quotation_Master_Company WHERE CompanyCode = CAST(xml_value(@xmlHdr, '//DocumentElement[1]/CompanyCode') AS INTEGER)), (SELECT MAX(CompanyCode) FROM Oblelin_Quotation_Master_Company)),
    xml_value(@xmlGSTCompliance, '//DocumentElement[1]/CompanyIDNo'),
    xml_value(@xmlGSTCompliance, '//DocumentElement[1]/PANNo'),
    xml_value(@xmlGSTCompliance, '//DocumentElement[1]/TANNo'),
    xml_value(@xmlGSTCompliance, '//DocumentElement[1]/NatureOfINV'),
    xml_value(@xmlGSTCompliance, '//DocumentElement[1]/ServiceRegion'),
    NULLIF(xml_value(@xmlGSTCompliance, '//DocumentElement[1]/IGSTChargeAmount'), ''),
    NULLIF(xml_value(@xmlGSTCompliance, '//DocumentElement[1]/CGSTChargeAmount'), ''),
    NULLIF(xml_value(@xmlGSTCompliance, '//DocumentElement[1]/SGSTChargeAmount'), ''),
    NULLIF(xml_value(@xmlGSTCompliance, '//DocumentElement[1]/UTGSTChargeAmount'), ''),
    lower(xml_value(@xmlGSTCompliance, '//DocumentElement[1]/IsIGSTApplicable')) IN ('true', '1'),
    lower(xml_value(@xmlGSTCompliance, '//DocumentElement[1]/IsCGSTApplicable')) IN ('true', '1'),
    lower(xml_value(@xmlGSTCompliance, '//DocumentElement[1]/IsSGSTApplicable')) IN ('true', '1'),
    lower(xml_value(@xmlGSTCompliance, '//DocumentElement[1]/IsUTGSTApplicable')) IN ('true', '1'),
    xml_value(@xmlGSTCompliance, '//DocumentElement[1]/NameinPAN'),
    xml_value(@xmlGSTCompliance, '//DocumentElement[1]/IECCode')
WHERE xml_count(@xmlGSTCompliance, '//DocumentElement') > 0;
DELETE FROM Oblelin_Client_Contact_Details
WHERE CompanyCode = COALESCE((SELECT CompanyCode FROM Oblelin_Quotation_Master_Company WHERE CompanyCode = CAST(xml_value(@xmlHdr, '//DocumentElement[1]/CompanyCode') AS INTEGER)), (SELECT MAX(CompanyCode) FROM Oblelin_Quotation_Master_Company));
INSERT INTO Oblelin_Client_Contact_Details (Id, CompanyCode, PersonName, Designation, MobileNo, TelephoneNo, Email, IsGSTRelated)
SELECT (SELECT COALESCE(MAX(Id), 0) FROM Oblelin_Client_Contact_Details) + x.i,
    COALESCE((SELECT CompanyCode FROM Oblelin_Quotation_Master_Company WHERE CompanyCode = CAST(xml_value(@xmlHdr, '//DocumentElement[1]/CompanyCode') AS INTEGER)), (SELECT MAX(CompanyCode) FROM Oblelin_Quotation_Master_Company)),
    xml_value(@xmlClient, '//DocumentElement[' || x.i || ']/PersonName'),
    xml_value(@xmlClient, '//DocumentElement[' || x.i || ']/Designation'),
    NULLIF(xml_value(@xmlClient, '//DocumentElement[' || x.i || ']/MobileNo'), ''),
    NULLIF(xml_value(@xmlClient, '//DocumentElement[' || x.i || ']/TelephoneNo'), ''),
    xml_value(@xmlClient, '//DocumentElement[' || x.i || ']/Email'),
    lower(xml_value(@xmlClient, '//DocumentElement[' || x.i || ']/IsGSTRelated')) IN ('true', '1')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@xmlClient, '//DocumentElement')) SELECT i FROM n) x
WHERE x.i <= xml_count(@xmlClient, '//DocumentElement');
DELETE FROM Oblelin_GST_ContactCompliance_State_GST
WHERE CompanyCode = COALESCE((SELECT CompanyCode FROM Oblelin_Quotation_Master_Company WHERE CompanyCode = CAST(xml_value(@xmlHdr, '//DocumentElement[1]/CompanyCode') AS INTEGER)), (SELECT MAX(CompanyCode) FROM Oblelin_Quotation_Master_Company));
INSERT INTO Oblelin_GST_ContactCompliance_State_GST (Id, CompanyCode, ARNNo, GSTNo, StateAdd, StateCD, IsBillDone, GSTEffectiveFromDate, GSTEffectiveToDate, HistoryBy, HistoryDate)
SELECT (SELECT COALESCE(MAX(Id), 0) FROM Oblelin_GST_ContactCompliance_State_GST) + x.i,
    COALESCE((SELECT CompanyCode FROM Oblelin_Quotation_Master_Company WHERE CompanyCode = CAST(xml_value(@xmlHdr, '//DocumentElement[1]/CompanyCode') AS INTEGER)), (SELECT MAX(CompanyCode) FROM Oblelin_Quotation_Master_Company)),
    xml_value(@xmlStateGST, '//DocumentElement[' || x.i || ']/ARNNo'),
    xml_value(@xmlStateGST, '//DocumentElement[' || x.i || ']/GSTNo'),
    xml_value(@xmlStateGST, '//DocumentElement[' || x.i || ']/StateAdd'),
    xml_value(@xmlStateGST, '//DocumentElement[' || x.i || ']/StateCD'),
    lower(xml_value(@xmlStateGST, '//DocumentElement[' || x.i || ']/IsBillDone')) IN ('true', '1'),
    datetime(NULLIF(xml_value(@xmlStateGST, '//DocumentElement[' || x.i || ']/GSTEffectiveFromDate'), '')),
    datetime(NULLIF(xml_value(@xmlStateGST, '//DocumentElement[' || x.i || ']/GSTEffectiveToDate'), '')),
    @BaseUserName,
    datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@xmlStateGST, '//DocumentElement')) SELECT i FROM n) x
WHERE x.i <= xml_count(@xmlStateGST, '//DocumentElement');
DELETE FROM Oblelin_GST_ContactCompliance_Code_Service
WHERE CompanyCode = COALESCE((SELECT CompanyCode FROM Oblelin_Quotation_Master_Company WHERE CompanyCode = CAST(xml_value(@xmlHdr, '//DocumentElement[1]/CompanyCode') AS INTEGER)), (SELECT MAX(CompanyCode) FROM Oblelin_Quotation_Master_Company));
INSERT INTO Oblelin_GST_ContactCompliance_Code_Service (Id, CompanyCode, ServiceName, HSNSACCD)
SELECT (SELECT COALESCE(MAX(Id), 0) FROM Oblelin_GST_ContactCompliance_Code_Service) + x.i,
    COALESCE((SELECT CompanyCode FROM Oblelin_Quotation_Master_Company WHERE CompanyCode = CAST(xml_value(@xmlHdr, '//DocumentElement[1]/CompanyCode') AS INTEGER)), (SELECT MAX(CompanyCode) FROM Oblelin_Quotation_Master_Company)),
    xml_value(@xmlCodeService, '//DocumentElement[' || x.i || ']/ServiceName'),
    xml_value(@xmlCodeService, '//DocumentElement[' || x.i || ']/HSNSACCD')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@xmlCodeService, '//DocumentElement')) SELECT i FROM n) x
WHERE x.i <= xml_count(@xmlCodeService, '//DocumentElement');
SELECT 'Done' AS TranXaction,
    COALESCE((SELECT CompanyCode FROM Oblelin_Quotation_Master_Company WHERE CompanyCode = CAST(xml_value(@xmlHdr, '//DocumentElement[1]/CompanyCode') AS INTEGER)), (SELECT MAX(CompanyCode) FROM Oblelin_Quotation_Master_Company)) AS CompanyCode;
GO

CREATE PROCEDURE USP_Get_Quotation_Master_Company_List @Id
AS
SELECT c.CompanyCode, c.CompanyName, c.MangerCode, m.ManagerName, c.ClientName, c.ClientLegalEntity, c.AddressStreet1, c.AddressStreet2,
    c.CityCode, c.CityName, c.StateCode, c.StateName, c.CountryCode, c.CountryName, c.Pincode, c.MobileNumber, c.EmailId, c.CompanyEmail,
    c.CustomerCode, c.IsKYC, c.activeflag, c.EntryBy, c.UpdateBy
FROM Oblelin_Quotation_Master_Company c
LEFT JOIN Oblelin_Quotation_Master_RelationshipManager m ON m.ManagerCode = c.MangerCode
WHERE c.CompanyCode = @Id OR CAST(@Id AS INTEGER) = 0
ORDER BY c.CompanyCode;
SELECT CompanyCode, CompanyIDNo, PANNo, TANNo, NatureOfINV, ServiceRegion, IGSTChargeAmount, CGSTChargeAmount, SGSTChargeAmount, UTGSTChargeAmount,
    IsIGSTApplicable, IsCGSTApplicable, IsSGSTApplicable, IsUTGSTApplicable, NameinPAN, IECCode
FROM Oblelin_GST_ContactCompliance_Header
WHERE CompanyCode = @Id OR CAST(@Id AS INTEGER) = 0
ORDER BY CompanyCode;
SELECT CompanyCode, Id, PersonName, Designation, MobileNo, TelephoneNo, Email, IsGSTRelated
FROM Oblelin_Client_Contact_Details
WHERE CompanyCode = @Id OR CAST(@Id AS INTEGER) = 0
ORDER BY Id;
SELECT CompanyCode, Id, ARNNo, GSTNo, StateAdd, StateCD, IsBillDone, GSTEffectiveFromDate, GSTEffectiveToDate, HistoryBy, HistoryDate
FROM Oblelin_GST_ContactCompliance_State_GST
WHERE CompanyCode = @Id OR CAST(@Id AS INTEGER) = 0
ORDER BY Id;
SELECT CompanyCode, Id, ServiceName, HSNSACCD
FROM Oblelin_GST_ContactCompliance_Code_Service
WHERE CompanyCode = @Id OR CAST(@Id AS INTEGER) = 0
ORDER BY Id;
GO

CREATE PROCEDURE Usp_InsertUpdateContact @xmlHdr, @xmlGSTCompliance, @xmlClient, @xmlStateGST, @xmlCodeService, @BaseLocationCode, @BaseFinYear, @BaseUserName, @BaseCompanyCode
AS
INSERT OR REPLACE INTO Oblelin_Quotation_Master_Contact (ContactCode, FirstName, LastName, CompnyCode, MobileNumber, EmailId, CompanyEmail, CustomerCode, activeflag, EntryBy, EntryDate, UpdateBy, UpdateDate)
SELECT COALESCE(c.ContactCode, (SELECT COALESCE(MAX(ContactCode), 0) + 1 FROM Oblelin_Quotation_Master_Contact)),
    xml_value(@xmlHdr, '//DocumentElement[1]/FirstName'),
    xml_value(@xmlHdr, '//DocumentElement[1]/LastName'),
    NULLIF(xml_value(@xmlHdr, '//DocumentElement[1]/CompnyCode'), ''),
    xml_value(@xmlHdr, '//DocumentElement[1]/MobileNumber'),
    xml_value(@xmlHdr, '//DocumentElement[1]/EmailId'),
    xml_value(@xmlHdr, '//DocumentElement[1]/CompanyEmail'),
    xml_value(@xmlHdr, '//DocumentElement[1]/CustomerCode'),
    lower(xml_value(@xmlHdr, '//DocumentElement[1]/activeflag')) IN ('true', '1'),
    COALESCE(c.EntryBy, @BaseUserName),
    COALESCE(c.EntryDate, datetime('now', 'localtime')),
    CASE WHEN c.ContactCode IS NOT NULL THEN @BaseUserName END,
    CASE WHEN c.ContactCode IS NOT NULL THEN datetime('now', 'localtime') END
FROM (SELECT CAST(xml_value(@xmlHdr, '//DocumentElement[1]/ContactCode') AS INTEGER) AS Code) k
LEFT JOIN Oblelin_Quotation_Master_Contact c ON c.ContactCode = k.Code;
SELECT 'Done' AS TranXaction,
    COALESCE((SELECT ContactCode FROM Oblelin_Quotation_Master_Contact WHERE ContactCode = CAST(xml_value(@xmlHdr, '//DocumentElement[1]/ContactCode') AS INTEGER)),
             (SELECT MAX(ContactCode) FROM Oblelin_Quotation_Master_Contact)) AS ContactCode;
GO

CREATE PROCEDURE USP_Quotation_Master_Contact_List @Id
AS
SELECT c.ContactCode, c.FirstName, c.LastName, c.CompnyCode, o.CompanyName, c.MobileNumber, c.EmailId, c.CompanyEmail, c.CustomerCode,
    c.activeflag, c.EntryBy, c.UpdateBy
FROM Oblelin_Quotation_Master_Contact c
LEFT JOIN Oblelin_Quotation_Master_Company o ON o.CompanyCode = c.CompnyCode
WHERE c.ContactCode = @Id OR CAST(@Id AS INTEGER) = 0
ORDER BY c.ContactCode;
GO

CREATE PROCEDURE Usp_AddEdit_Quotation_EnquirySummary @xmlString, @BaseLocationCode, @BaseFinYear, @BaseUserCode, @BaseCompanyCode
AS
INSERT OR REPLACE INTO Oblelin_Quotation_EnquirySummary (Id, EnquiryNo, BranchCode, FinYear, CompanyCode, ContactCode, ManagerCode, Topic, DispatchLocation, DestinationLocation, RouteMode, WeightVolumeMetrics, AdditionalRemarks, EntryBy, EntryDate)
SELECT COALESCE(e.Id, (SELECT COALESCE(MAX(Id), 0) + 1 FROM Oblelin_Quotation_EnquirySummary)),
    e.EnquiryNo,
    COALESCE(e.BranchCode, @BaseLocationCode),
    COALESCE(e.FinYear, @BaseFinYear),
    NULLIF(xml_value(@xmlString, '//DocumentElement[1]/CompanyCode'), ''),
    NULLIF(xml_value(@xmlString, '//DocumentElement[1]/ContactCode'), ''),
    NULLIF(xml_value(@xmlString, '//DocumentElement[1]/ManagerCode'), ''),
    xml_value(@xmlString, '//DocumentElement[1]/Topic'),
    xml_value(@xmlString, '//DocumentElement[1]/DispatchLocation'),
    xml_value(@xmlString, '//DocumentElement[1]/DestinationLocation'),
    xml_value(@xmlString, '//DocumentElement[1]/RouteMode'),
    NULLIF(xml_value(@xmlString, '//DocumentElement[1]/WeightVolumeMetrics'), ''),
    xml_value(@xmlString, '//DocumentElement[1]/AdditionalRemarks'),
    COALESCE(e.EntryBy, @BaseUserCode),
    COALESCE(e.EntryDate, datetime('now', 'localtime'))
FROM (SELECT xml_value(@xmlString, '//DocumentElement[1]/EnquiryNo') AS No) k
LEFT JOIN Oblelin_Quotation_EnquirySummary e ON e.EnquiryNo = k.No;
UPDATE Oblelin_Quotation_EnquirySummary SET EnquiryNo = 'ENQ' || printf('%06d', Id) WHERE EnquiryNo IS NULL;
SELECT 'Done' AS TranXaction, Id, EnquiryNo
FROM Oblelin_Quotation_EnquirySummary
WHERE Id = COALESCE((SELECT Id FROM Oblelin_Quotation_EnquirySummary WHERE EnquiryNo = xml_value(@xmlString, '//DocumentElement[1]/EnquiryNo')),
                    (SELECT MAX(Id) FROM Oblelin_Quotation_EnquirySummary));
GO

CREATE PROCEDURE USP_Quotation_GetEnquiryDetailsFromEnquiryNo @EnquiryNo
AS
SELECT e.Id, e.EnquiryNo, e.BranchCode, e.FinYear, e.CompanyCode, o.CompanyName, e.ContactCode, TRIM(c.FirstName || ' ' || COALESCE(c.LastName, '')) AS ContactName,
    e.ManagerCode, m.ManagerName, e.Topic, e.DispatchLocation, e.DestinationLocation, e.RouteMode, e.WeightVolumeMetrics, e.AdditionalRemarks,
    e.EntryBy, e.EntryDate
FROM Oblelin_Quotation_EnquirySummary e
LEFT JOIN Oblelin_Quotation_Master_Company o ON o.CompanyCode = e.CompanyCode
LEFT JOIN Oblelin_Quotation_Master_Contact c ON c.ContactCode = e.ContactCode
LEFT JOIN Oblelin_Quotation_Master_RelationshipManager m ON m.ManagerCode = e.ManagerCode
WHERE e.EnquiryNo = @EnquiryNo;
GO

CREATE PROCEDURE Usp_AddEdit_Quotation @xmlHeaderString, @xmlDetailsString, @BaseLocationCode, @BaseFinYear, @BaseUserCode, @BaseCompanyCode
AS
INSERT OR REPLACE INTO Oblelin_Quotation_Header (Id, QuotationNo, EnquiryNo, BranchCode, FinYear, QuotationDate, EffectiveFromDate, EffectiveToDate, ManagerCode, CompanyCode, ContactCode, CustomerCode, CustomerName, Topic, DispatchLocation, DestinationLocation, RouteMode, DetailTotal, DiscountPercentage, DiscountAmount, TotalTax, TotalAmount, TermsAndConditions, IsActive, IsApproval, IsRejection, IsSubmited, IsRateQuot, IsQuickQuotation, ApproveCloseBy, EntryBy, EntryDate, UpdateBy, UpdateDate)
SELECT COALESCE(h.Id, (SELECT COALESCE(MAX(Id), 0) + 1 FROM Oblelin_Quotation_Header)),
    h.QuotationNo,
    xml_value(@xmlHeaderString, '//DocumentElement[1]/EnquiryNo'),
    COALESCE(h.BranchCode, @BaseLocationCode),
    COALESCE(h.FinYear, @BaseFinYear),
    COALESCE(h.QuotationDate, datetime('now', 'localtime')),
    datetime(NULLIF(xml_value(@xmlHeaderString, '//DocumentElement[1]/EffectiveFromDate'), '')),
    datetime(NULLIF(xml_value(@xmlHeaderString, '//DocumentElement[1]/EffectiveToDate'), '')),
    NULLIF(xml_value(@xmlHeaderString, '//DocumentElement[1]/ManagerCode'), ''),
    NULLIF(xml_value(@xmlHeaderString, '//DocumentElement[1]/CompanyCode'), ''),
    NULLIF(xml_value(@xmlHeaderString, '//DocumentElement[1]/ContactCode'), ''),
    xml_value(@xmlHeaderString, '//DocumentElement[1]/CustomerCode'),
    xml_value(@xmlHeaderString, '//DocumentElement[1]/CustomerName'),
    xml_value(@xmlHeaderString, '//DocumentElement[1]/Topic'),
    xml_value(@xmlHeaderString, '//DocumentElement[1]/DispatchLocation'),
    xml_value(@xmlHeaderString, '//DocumentElement[1]/DestinationLocation'),
    xml_value(@xmlHeaderString, '//DocumentElement[1]/RouteMode'),
    NULLIF(xml_value(@xmlHeaderString, '//DocumentElement[1]/DetailTotal'), ''),
    NULLIF(xml_value(@xmlHeaderString, '//DocumentElement[1]/DiscountPercentage'), ''),
    NULLIF(xml_value(@xmlHeaderString, '//DocumentElement[1]/DiscountAmount'), ''),
    NULLIF(xml_value(@xmlHeaderString, '//DocumentElement[1]/TotalTax'), ''),
    NULLIF(xml_value(@xmlHeaderString, '//DocumentElement[1]/TotalAmount'), ''),
    xml_value(@xmlHeaderString, '//DocumentElement[1]/TermsAndConditions'),
    COALESCE(h.IsActive, 1), COALESCE(h.IsApproval, 0), COALESCE(h.IsRejection, 0), COALESCE(h.IsSubmited, 0), 0, 0, h.ApproveCloseBy,
    COALESCE(h.EntryBy, @BaseUserCode),
    COALESCE(h.EntryDate, datetime('now', 'localtime')),
    CASE WHEN h.Id IS NOT NULL THEN @BaseUserCode END,
    CASE WHEN h.Id IS NOT NULL THEN datetime('now', 'localtime') END
FROM (SELECT xml_value(@xmlHeaderString, '//DocumentElement[1]/QuotationNo') AS No) k
LEFT JOIN Oblelin_Quotation_Header h ON h.QuotationNo = k.No;
UPDATE Oblelin_Quotation_Header SET QuotationNo = 'QT' || printf('%06d', Id) WHERE QuotationNo IS NULL;
DELETE FROM Oblelin_Quotation_Details
WHERE QuotationNo = COALESCE((SELECT QuotationNo FROM Oblelin_Quotation_Header WHERE QuotationNo = xml_value(@xmlHeaderString, '//DocumentElement[1]/QuotationNo')),
                             (SELECT QuotationNo FROM Oblelin_Quotation_Header WHERE Id = (SELECT MAX(Id) FROM Oblelin_Quotation_Header)));
INSERT INTO Oblelin_Quotation_Details (Id, QuotationNo, SrNo, DispatchLocation, DestinationLocation, [From], [To], TransportMode, LoadType, WeightVolumeMetrics, WeightVolumeMetrics_Unit, Quantity, TransitTime, RateType, Rate, PricePerUnit, TotalPrice, AdditionalRemarks,
    SCHG01, SCHG02, SCHG03, SCHG04, SCHG05, SCHG06, SCHG07, SCHG08, SCHG09, SCHG10)
SELECT (SELECT COALESCE(MAX(Id), 0) FROM Oblelin_Quotation_Details) + x.i,
    COALESCE((SELECT QuotationNo FROM Oblelin_Quotation_Header WHERE QuotationNo = xml_value(@xmlHeaderString, '//DocumentElement[1]/QuotationNo')),
             (SELECT QuotationNo FROM Oblelin_Quotation_Header WHERE Id = (SELECT MAX(Id) FROM Oblelin_Quotation_Header))),
    x.i,
    xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/DispatchLocation'),
    xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/DestinationLocation'),
    xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/From'),
    xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/To'),
    xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/TransportMode'),
    xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/LoadType'),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/WeightVolumeMetrics'), ''),
    xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/WeightVolumeMetrics_Unit'),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/Quantity'), ''),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/TransitTime'), ''),
    xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/RateType'),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/Rate'), ''),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/PricePerUnit'), ''),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/TotalPrice'), ''),
    xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/AdditionalRemarks'),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/SCHG01'), ''),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/SCHG02'), ''),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/SCHG03'), ''),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/SCHG04'), ''),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/SCHG05'), ''),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/SCHG06'), ''),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/SCHG07'), ''),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/SCHG08'), ''),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/SCHG09'), ''),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/SCHG10'), '')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@xmlDetailsString, '//Oblelin_Quotation_Details')) SELECT i FROM n) x
WHERE x.i <= xml_count(@xmlDetailsString, '//Oblelin_Quotation_Details');
SELECT 'Done' AS TranXaction, Id, QuotationNo
FROM Oblelin_Quotation_Header
WHERE Id = COALESCE((SELECT Id FROM Oblelin_Quotation_Header WHERE QuotationNo = xml_value(@xmlHeaderString, '//DocumentElement[1]/QuotationNo')),
                    (SELECT MAX(Id) FROM Oblelin_Quotation_Header));
GO

CREATE PROCEDURE USP_GetQuotation @Quotation, @EmpId
AS
SELECT h.Id, h.QuotationNo, h.EnquiryNo, h.BranchCode, h.FinYear, h.QuotationDate, h.EffectiveFromDate, h.EffectiveToDate, h.ManagerCode, m.ManagerName,
    h.CompanyCode, o.CompanyName, h.ContactCode, TRIM(c.FirstName || ' ' || COALESCE(c.LastName, '')) AS ContactName, c.EmailId AS Email,
    h.CustomerCode, h.CustomerName, h.Topic, h.DispatchLocation, h.DestinationLocation, h.RouteMode, h.TransportMode, h.DetailTotal,
    h.DiscountPercentage, h.DiscountAmount, h.TotalTax, h.TotalAmount, h.SubTotal, h.TermsAndConditions, h.IsActive, h.IsApproval, h.IsRejection,
    h.IsSubmited, h.IsRateQuot, h.IsQuickQuotation, h.ApproveCloseBy, h.EntryBy, h.UpdateBy
FROM Oblelin_Quotation_Header h
LEFT JOIN Oblelin_Quotation_Master_RelationshipManager m ON m.ManagerCode = h.ManagerCode
LEFT JOIN Oblelin_Quotation_Master_Company o ON o.CompanyCode = h.CompanyCode
LEFT JOIN Oblelin_Quotation_Master_Contact c ON c.ContactCode = h.ContactCode
WHERE h.QuotationNo = @Quotation;
SELECT Id, QuotationNo, SrNo, DispatchLocation, DestinationLocation, [From], [To], TransportMode, LoadType, WeightVolumeMetrics, WeightVolumeMetrics_Unit,
    Quantity, TransitTime, RateType, Rate, PricePerUnit, TotalPrice, AdditionalRemarks
FROM Oblelin_Quotation_Details
WHERE QuotationNo = @Quotation
ORDER BY SrNo;
GO

CREATE PROCEDURE USP_QuotationApprovalRejection @QuotationNo, @IsApproval, @IsRejection, @IsSubmited, @BaseUserName
AS
UPDATE Oblelin_Quotation_Header
SET IsApproval = lower(@IsApproval) IN ('true', '1'),
    IsRejection = lower(@IsRejection) IN ('true', '1'),
    IsSubmited = lower(@IsSubmited) IN ('true', '1'),
    ApproveCloseBy = @BaseUserName,
    UpdateBy = @BaseUserName,
    UpdateDate = datetime('now', 'localtime')
WHERE QuotationNo = @QuotationNo;
SELECT 'Done' AS TranXaction, QuotationNo, IsApproval, IsRejection, IsSubmited, ApproveCloseBy
FROM Oblelin_Quotation_Header
WHERE QuotationNo = @QuotationNo;
GO

CREATE PROCEDURE USP_QuotationApprovalList @FromDate, @ToDate, @QuotationNo
AS
SELECT h.Id, h.QuotationNo, h.QuotationDate, h.BranchCode, h.CompanyCode, o.CompanyName, h.TotalAmount, h.IsApproval, h.IsRejection, h.IsSubmited,
    h.ApproveCloseBy, h.EntryBy
FROM Oblelin_Quotation_Header h
LEFT JOIN Oblelin_Quotation_Master_Company o ON o.CompanyCode = h.CompanyCode
WHERE date(h.QuotationDate) BETWEEN @FromDate AND @ToDate
  AND (COALESCE(@QuotationNo, '') = '' OR h.QuotationNo = @QuotationNo)
ORDER BY h.Id;
GO

CREATE PROCEDURE Usp_Add_MailSms_Notification @xmlHdr, @xmlDET, @BaseLocationCode, @BaseFinYear, @BaseUserName, @BaseCompanyCode, @SubmitType
AS
INSERT INTO Oblelin_MailSms_Notification (Id, DocumentNo, DocumentType, ToMailId, Subject, MailBody, SubmitType, BranchCode, FinYear, EntryBy, EntryDate)
SELECT (SELECT COALESCE(MAX(Id), 0) + 1 FROM Oblelin_MailSms_Notification),
    xml_value(@xmlHdr, '//Oblelin_MailSms_Notification[1]/DocumentNo'),
    xml_value(@xmlHdr, '//Oblelin_MailSms_Notification[1]/DocumentType'),
    xml_value(@xmlHdr, '//Oblelin_MailSms_Notification[1]/ToMailId'),
    xml_value(@xmlHdr, '//Oblelin_MailSms_Notification[1]/Subject'),
    xml_value(@xmlHdr, '//Oblelin_MailSms_Notification[1]/MailBody'),
    CAST(@SubmitType AS INTEGER),
    @BaseLocationCode,
    @BaseFinYear,
    @BaseUserName,
    datetime('now', 'localtime');
INSERT INTO Oblelin_Mail_Notification_Attachments (Id, NotificationId, FileName, FilePath)
SELECT (SELECT COALESCE(MAX(Id), 0) FROM Oblelin_Mail_Notification_Attachments) + x.i,
    (SELECT MAX(Id) FROM Oblelin_MailSms_Notification),
    xml_value(@xmlDET, '//Oblelin_Mail_Notification_Attachments[' || x.i || ']/FileName'),
    xml_value(@xmlDET, '//Oblelin_Mail_Notification_Attachments[' || x.i || ']/FilePath')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@xmlDET, '//Oblelin_Mail_Notification_Attachments')) SELECT i FROM n) x
WHERE x.i <= xml_count(@xmlDET, '//Oblelin_Mail_Notification_Attachments');
SELECT 'Done' AS TranXaction, Id, DocumentNo
FROM Oblelin_MailSms_Notification
WHERE Id = (SELECT MAX(Id) FROM Oblelin_MailSms_Notification);
GO

CREATE PROCEDURE USP_GetMailDetailFromQuotation @DocumentNo, @DocumentType
AS
SELECT n.Id, n.DocumentNo, n.DocumentType, n.ToMailId, n.Subject, n.MailBody, n.SubmitType, n.EntryBy, n.EntryDate, a.FileName, a.FilePath
FROM Oblelin_MailSms_Notification n
LEFT JOIN Oblelin_Mail_Notification_Attachments a ON a.NotificationId = n.Id
WHERE n.DocumentNo = @DocumentNo
  AND (COALESCE(@DocumentType, '') = '' OR n.DocumentType = @DocumentType)
ORDER BY n.Id, a.Id;
GO

CREATE PROCEDURE USP_AddEdit_QuickQuotation @xmlHeaderString, @xmlDetailsString, @BaseLocationCode, @BaseFinYear, @BaseUserCode, @BaseCompanyCode, @SubTotal, @strXMLChargesEntry, @xmlQuolst
AS
INSERT OR REPLACE INTO Oblelin_Quotation_Header (Id, QuotationNo, EnquiryNo, BranchCode, FinYear, QuotationDate, EffectiveFromDate, EffectiveToDate, ManagerCode, CompanyCode, ContactCode, CustomerCode, CustomerName, Topic, DispatchLocation, DestinationLocation, RouteMode, SubTotal, TotalAmount, IsActive, IsApproval, IsRejection, IsSubmited, IsRateQuot, IsQuickQuotation, ApproveCloseBy, EntryBy, EntryDate, UpdateBy, UpdateDate)
SELECT COALESCE(h.Id, (SELECT COALESCE(MAX(Id), 0) + 1 FROM Oblelin_Quotation_Header)),
    h.QuotationNo,
    xml_value(@xmlHeaderString, '//DocumentElement[1]/EnquiryNo'),
    COALESCE(h.BranchCode, @BaseLocationCode),
    COALESCE(h.FinYear, @BaseFinYear),
    COALESCE(h.QuotationDate, datetime('now', 'localtime')),
    datetime(NULLIF(xml_value(@xmlHeaderString, '//DocumentElement[1]/EffectiveFromDate'), '')),
    datetime(NULLIF(xml_value(@xmlHeaderString, '//DocumentElement[1]/EffectiveToDate'), '')),
    NULLIF(xml_value(@xmlHeaderString, '//DocumentElement[1]/ManagerCode'), ''),
    NULLIF(xml_value(@xmlHeaderString, '//DocumentElement[1]/CompanyCode'), ''),
    NULLIF(xml_value(@xmlHeaderString, '//DocumentElement[1]/ContactCode'), ''),
    xml_value(@xmlHeaderString, '//DocumentElement[1]/CustomerCode'),
    xml_value(@xmlHeaderString, '//DocumentElement[1]/CustomerName'),
    xml_value(@xmlHeaderString, '//DocumentElement[1]/Topic'),
    xml_value(@xmlHeaderString, '//DocumentElement[1]/DispatchLocation'),
    xml_value(@xmlHeaderString, '//DocumentElement[1]/DestinationLocation'),
    xml_value(@xmlHeaderString, '//DocumentElement[1]/RouteMode'),
    NULLIF(@SubTotal, ''),
    NULLIF(xml_value(@xmlHeaderString, '//DocumentElement[1]/TotalAmount'), ''),
    COALESCE(h.IsActive, 1), COALESCE(h.IsApproval, 0), COALESCE(h.IsRejection, 0), COALESCE(h.IsSubmited, 0), 0, 1, h.ApproveCloseBy,
    COALESCE(h.EntryBy, @BaseUserCode),
    COALESCE(h.EntryDate, datetime('now', 'localtime')),
    CASE WHEN h.Id IS NOT NULL THEN @BaseUserCode END,
    CASE WHEN h.Id IS NOT NULL THEN datetime('now', 'localtime') END
FROM (SELECT xml_value(@xmlHeaderString, '//DocumentElement[1]/QuotationNo') AS No) k
LEFT JOIN Oblelin_Quotation_Header h ON h.QuotationNo = k.No;
UPDATE Oblelin_Quotation_Header SET QuotationNo = 'QQ' || printf('%06d', Id) WHERE QuotationNo IS NULL;
DELETE FROM Oblelin_Quotation_Details
WHERE QuotationNo = COALESCE((SELECT QuotationNo FROM Oblelin_Quotation_Header WHERE QuotationNo = xml_value(@xmlHeaderString, '//DocumentElement[1]/QuotationNo')),
                             (SELECT QuotationNo FROM Oblelin_Quotation_Header WHERE Id = (SELECT MAX(Id) FROM Oblelin_Quotation_Header)));
INSERT INTO Oblelin_Quotation_Details (Id, QuotationNo, SrNo, DispatchLocation, DestinationLocation, [From], [To], TransportMode, LoadType, WeightVolumeMetrics, WeightVolumeMetrics_Unit, Quantity, TransitTime, RateType, Rate, PricePerUnit, TotalPrice, AdditionalRemarks)
SELECT (SELECT COALESCE(MAX(Id), 0) FROM Oblelin_Quotation_Details) + x.i,
    COALESCE((SELECT QuotationNo FROM Oblelin_Quotation_Header WHERE QuotationNo = xml_value(@xmlHeaderString, '//DocumentElement[1]/QuotationNo')),
             (SELECT QuotationNo FROM Oblelin_Quotation_Header WHERE Id = (SELECT MAX(Id) FROM Oblelin_Quotation_Header))),
    x.i,
    xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/DispatchLocation'),
    xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/DestinationLocation'),
    xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/From'),
    xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/To'),
    xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/TransportMode'),
    xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/LoadType'),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/WeightVolumeMetrics'), ''),
    xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/WeightVolumeMetrics_Unit'),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/Quantity'), ''),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/TransitTime'), ''),
    xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/RateType'),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/Rate'), ''),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/PricePerUnit'), ''),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/TotalPrice'), ''),
    xml_value(@xmlDetailsString, '//Oblelin_Quotation_Details[' || x.i || ']/AdditionalRemarks')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@xmlDetailsString, '//Oblelin_Quotation_Details')) SELECT i FROM n) x
WHERE x.i <= xml_count(@xmlDetailsString, '//Oblelin_Quotation_Details');
DELETE FROM OBLELIN_QuickWuotationRateCharge
WHERE QuotationNo = COALESCE((SELECT QuotationNo FROM Oblelin_Quotation_Header WHERE QuotationNo = xml_value(@xmlHeaderString, '//DocumentElement[1]/QuotationNo')),
                             (SELECT QuotationNo FROM Oblelin_Quotation_Header WHERE Id = (SELECT MAX(Id) FROM Oblelin_Quotation_Header)));
INSERT INTO OBLELIN_QuickWuotationRateCharge (Id, QuotationNo, SrNo, [From], [To], FromName, ToName, MatrixType, TransportType, ZoneType, RateType, FreightRate, OriginalFreightRate, MinPer, chargecode, chargename, Rate)
SELECT (SELECT COALESCE(MAX(Id), 0) FROM OBLELIN_QuickWuotationRateCharge) + x.i,
    COALESCE((SELECT QuotationNo FROM Oblelin_Quotation_Header WHERE QuotationNo = xml_value(@xmlHeaderString, '//DocumentElement[1]/QuotationNo')),
             (SELECT QuotationNo FROM Oblelin_Quotation_Header WHERE Id = (SELECT MAX(Id) FROM Oblelin_Quotation_Header))),
    x.i,
    xml_value(@xmlQuolst, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/From'),
    xml_value(@xmlQuolst, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/To'),
    xml_value(@xmlQuolst, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/FromName'),
    xml_value(@xmlQuolst, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/ToName'),
    xml_value(@xmlQuolst, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/MatrixType'),
    xml_value(@xmlQuolst, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/TransportType'),
    xml_value(@xmlQuolst, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/ZoneType'),
    xml_value(@xmlQuolst, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/RateType'),
    NULLIF(xml_value(@xmlQuolst, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/FreightRate'), ''),
    NULLIF(xml_value(@xmlQuolst, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/OriginalFreightRate'), ''),
    NULLIF(xml_value(@xmlQuolst, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/MinPer'), ''),
    xml_value(@xmlQuolst, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/chargecode'),
    xml_value(@xmlQuolst, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/chargename'),
    NULLIF(xml_value(@xmlQuolst, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/Rate'), '')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@xmlQuolst, '//OBLELIN_QuickWuotationRateCharge')) SELECT i FROM n) x
WHERE x.i <= xml_count(@xmlQuolst, '//OBLELIN_QuickWuotationRateCharge');
INSERT INTO OBLELIN_QuickWuotationRateCharge (Id, QuotationNo, SrNo, [From], [To], FromName, ToName, MatrixType, TransportType, ZoneType, RateType, FreightRate, OriginalFreightRate, MinPer, chargecode, chargename, Rate)
SELECT (SELECT COALESCE(MAX(Id), 0) FROM OBLELIN_QuickWuotationRateCharge) + x.i,
    COALESCE((SELECT QuotationNo FROM Oblelin_Quotation_Header WHERE QuotationNo = xml_value(@xmlHeaderString, '//DocumentElement[1]/QuotationNo')),
             (SELECT QuotationNo FROM Oblelin_Quotation_Header WHERE Id = (SELECT MAX(Id) FROM Oblelin_Quotation_Header))),
    x.i,
    xml_value(@strXMLChargesEntry, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/From'),
    xml_value(@strXMLChargesEntry, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/To'),
    xml_value(@strXMLChargesEntry, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/FromName'),
    xml_value(@strXMLChargesEntry, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/ToName'),
    xml_value(@strXMLChargesEntry, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/MatrixType'),
    xml_value(@strXMLChargesEntry, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/TransportType'),
    xml_value(@strXMLChargesEntry, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/ZoneType'),
    xml_value(@strXMLChargesEntry, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/RateType'),
    NULLIF(xml_value(@strXMLChargesEntry, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/FreightRate'), ''),
    NULLIF(xml_value(@strXMLChargesEntry, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/OriginalFreightRate'), ''),
    NULLIF(xml_value(@strXMLChargesEntry, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/MinPer'), ''),
    xml_value(@strXMLChargesEntry, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/chargecode'),
    xml_value(@strXMLChargesEntry, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/chargename'),
    NULLIF(xml_value(@strXMLChargesEntry, '//OBLELIN_QuickWuotationRateCharge[' || x.i || ']/Rate'), '')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@strXMLChargesEntry, '//OBLELIN_QuickWuotationRateCharge')) SELECT i FROM n) x
WHERE x.i <= xml_count(@strXMLChargesEntry, '//OBLELIN_QuickWuotationRateCharge');
SELECT 'Done' AS TranXaction, Id, QuotationNo
FROM Oblelin_Quotation_Header
WHERE Id = COALESCE((SELECT Id FROM Oblelin_Quotation_Header WHERE QuotationNo = xml_value(@xmlHeaderString, '//DocumentElement[1]/QuotationNo')),
                    (SELECT MAX(Id) FROM Oblelin_Quotation_Header));
GO

CREATE PROCEDURE USP_GET_DETAIL_Quotation_Rate @From, @To, @MatrixType, @TransportType
AS
SELECT SrNo, [From], [To], FromName, ToName, MatrixType, TransportType, ZoneType, RateType, FreightRate, OriginalFreightRate, MinPer,
    chargecode, chargename, Rate, QuotationNo
FROM OBLELIN_QuickWuotationRateCharge
WHERE [From] = @From AND [To] = @To
  AND (COALESCE(@MatrixType, '') = '' OR MatrixType = @MatrixType)
  AND (COALESCE(@TransportType, '') = '' OR TransportType = @TransportType)
ORDER BY Id;
GO

CREATE PROCEDURE Usp_AddEdit_RateQuot @xmlHeaderString, @xmlDetailsString, @BaseLocationCode, @BaseFinYear, @BaseUserCode, @BaseCompanyCode
AS
INSERT OR REPLACE INTO Oblelin_Quotation_Header (Id, QuotationNo, EnquiryNo, BranchCode, FinYear, QuotationDate, EffectiveFromDate, EffectiveToDate, ManagerCode, CompanyCode, ContactCode, CustomerCode, CustomerName, Topic, DispatchLocation, DestinationLocation, RouteMode, TransportMode, DieselCity, DieselRate, DetentionCharge, PaymentDays, TransitTime, IsDeliveryAgainstPayment, IsActive, IsApproval, IsRejection, IsSubmited, IsRateQuot, IsQuickQuotation, ApproveCloseBy, EntryBy, EntryDate, UpdateBy, UpdateDate)
SELECT COALESCE(h.Id, (SELECT COALESCE(MAX(Id), 0) + 1 FROM Oblelin_Quotation_Header)),
    h.QuotationNo,
    xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/EnquiryNo'),
    COALESCE(h.BranchCode, @BaseLocationCode),
    COALESCE(h.FinYear, @BaseFinYear),
    COALESCE(h.QuotationDate, datetime('now', 'localtime')),
    datetime(NULLIF(xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/EffectiveFromDate'), '')),
    datetime(NULLIF(xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/EffectiveToDate'), '')),
    NULLIF(xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/ManagerCode'), ''),
    NULLIF(xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/CompanyCode'), ''),
    NULLIF(xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/ContactCode'), ''),
    xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/CustomerCode'),
    xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/CustomerName'),
    xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/Topic'),
    xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/DispatchLocation'),
    xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/DestinationLocation'),
    xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/RouteMode'),
    xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/TransportMode'),
    xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/DieselCity'),
    NULLIF(xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/DieselRate'), ''),
    NULLIF(xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/DetentionCharge'), ''),
    NULLIF(xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/PaymentDays'), ''),
    NULLIF(xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/TransitTime'), ''),
    lower(xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/IsDeliveryAgainstPayment')) IN ('true', '1'),
    COALESCE(h.IsActive, 1), COALESCE(h.IsApproval, 0), COALESCE(h.IsRejection, 0), COALESCE(h.IsSubmited, 0), 1, 0, h.ApproveCloseBy,
    COALESCE(h.EntryBy, @BaseUserCode),
    COALESCE(h.EntryDate, datetime('now', 'localtime')),
    CASE WHEN h.Id IS NOT NULL THEN @BaseUserCode END,
    CASE WHEN h.Id IS NOT NULL THEN datetime('now', 'localtime') END
FROM (SELECT xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/QuotationNo') AS No) k
LEFT JOIN Oblelin_Quotation_Header h ON h.QuotationNo = k.No;
UPDATE Oblelin_Quotation_Header SET QuotationNo = 'RQ' || printf('%06d', Id) WHERE QuotationNo IS NULL;
DELETE FROM Oblelin_RateQuot_Details
WHERE QuotationNo = COALESCE((SELECT QuotationNo FROM Oblelin_Quotation_Header WHERE QuotationNo = xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/QuotationNo')),
                             (SELECT QuotationNo FROM Oblelin_Quotation_Header WHERE Id = (SELECT MAX(Id) FROM Oblelin_Quotation_Header)));
INSERT INTO Oblelin_RateQuot_Details (Id, QuotationNo, SrNo, DispatchLocation, DestinationLocation, ChargeName, ChargeRate, ChargeUnit, ChargeUpto, Remark)
SELECT (SELECT COALESCE(MAX(Id), 0) FROM Oblelin_RateQuot_Details) + x.i,
    COALESCE((SELECT QuotationNo FROM Oblelin_Quotation_Header WHERE QuotationNo = xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/QuotationNo')),
             (SELECT QuotationNo FROM Oblelin_Quotation_Header WHERE Id = (SELECT MAX(Id) FROM Oblelin_Quotation_Header))),
    x.i,
    xml_value(@xmlDetailsString, '//Oblelin_RateQuot_Details[' || x.i || ']/DispatchLocation'),
    xml_value(@xmlDetailsString, '//Oblelin_RateQuot_Details[' || x.i || ']/DestinationLocation'),
    xml_value(@xmlDetailsString, '//Oblelin_RateQuot_Details[' || x.i || ']/ChargeName'),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_RateQuot_Details[' || x.i || ']/ChargeRate'), ''),
    xml_value(@xmlDetailsString, '//Oblelin_RateQuot_Details[' || x.i || ']/ChargeUnit'),
    NULLIF(xml_value(@xmlDetailsString, '//Oblelin_RateQuot_Details[' || x.i || ']/ChargeUpto'), ''),
    xml_value(@xmlDetailsString, '//Oblelin_RateQuot_Details[' || x.i || ']/Remark')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@xmlDetailsString, '//Oblelin_RateQuot_Details')) SELECT i FROM n) x
WHERE x.i <= xml_count(@xmlDetailsString, '//Oblelin_RateQuot_Details');
SELECT 'Done' AS TranXaction, Id, QuotationNo
FROM Oblelin_Quotation_Header
WHERE Id = COALESCE((SELECT Id FROM Oblelin_Quotation_Header WHERE QuotationNo = xml_value(@xmlHeaderString, '//Oblelin_RateQuot_Header[1]/QuotationNo')),
                    (SELECT MAX(Id) FROM Oblelin_Quotation_Header));
GO

CREATE PROCEDURE USP_RateQuot_List @Location, @UserName, @FromDate, @ToDate, @EnquiryNo, @QuotNo
AS
SELECT h.Id, h.QuotationNo, h.EnquiryNo, h.BranchCode, h.FinYear, h.QuotationDate, h.EffectiveFromDate, h.EffectiveToDate, h.ManagerCode, m.ManagerName,
    h.CompanyCode, o.CompanyName, h.ContactCode, TRIM(c.FirstName || ' ' || COALESCE(c.LastName, '')) AS ContactName, h.CustomerCode, h.CustomerName,
    h.Topic, h.DispatchLocation, h.DestinationLocation, h.RouteMode, h.DieselCity, h.DieselRate, h.DetentionCharge, h.IsDeliveryAgainstPayment,
    h.IsActive, h.IsApproval, h.IsRejection, h.IsSubmited, h.IsRateQuot, h.IsQuickQuotation, h.EntryBy, h.UpdateBy
FROM Oblelin_Quotation_Header h
LEFT JOIN Oblelin_Quotation_Master_RelationshipManager m ON m.ManagerCode = h.ManagerCode
LEFT JOIN Oblelin_Quotation_Master_Company o ON o.CompanyCode = h.CompanyCode
LEFT JOIN Oblelin_Quotation_Master_Contact c ON c.ContactCode = h.ContactCode
WHERE h.IsRateQuot = 1
  AND (COALESCE(@Location, '') = '' OR h.BranchCode = @Location)
  AND (COALESCE(@FromDate, '') = '' OR date(h.QuotationDate) >= @FromDate)
  AND (COALESCE(@ToDate, '') = '' OR date(h.QuotationDate) <= @ToDate)
  AND (COALESCE(@EnquiryNo, '') = '' OR h.EnquiryNo = @EnquiryNo)
  AND (COALESCE(@QuotNo, '') = '' OR h.QuotationNo = @QuotNo)
ORDER BY h.Id;
GO

CREATE PROCEDURE Usp_ValidateLoginLocationForDocketFromQuotation @QuotationId, @BaseLocationCode
AS
SELECT v.IsValid, CASE WHEN v.IsValid = 1 THEN 'Valid' ELSE 'Quotation is not valid for this location' END AS Message
FROM (SELECT EXISTS (SELECT 1 FROM Oblelin_Quotation_Header h
                     WHERE h.Id = @QuotationId
                       AND (h.BranchCode = @BaseLocationCode OR h.DispatchLocation = @BaseLocationCode
                            OR EXISTS (SELECT 1 FROM Oblelin_Quotation_Details d WHERE d.QuotationNo = h.QuotationNo AND d.DispatchLocation = @BaseLocationCode))) AS IsValid) v;
GO

CREATE PROCEDURE USP_GetQuotationDetailForDocket @Id
AS
SELECT h.Id, h.QuotationNo, h.EnquiryNo, h.BranchCode, h.QuotationDate, h.EffectiveFromDate, h.EffectiveToDate, h.CompanyCode, o.CompanyName,
    h.ContactCode, h.CustomerCode, h.CustomerName, h.DispatchLocation, h.DestinationLocation, h.RouteMode, h.TotalAmount, h.IsActive, h.IsApproval
FROM Oblelin_Quotation_Header h
LEFT JOIN Oblelin_Quotation_Master_Company o ON o.CompanyCode = h.CompanyCode
WHERE h.Id = @Id;
SELECT d.Id, d.QuotationNo, d.SrNo, d.DispatchLocation, d.DestinationLocation, d.[From], d.[To], d.TransportMode, d.LoadType, d.WeightVolumeMetrics,
    d.WeightVolumeMetrics_Unit, d.Quantity, d.TransitTime, d.RateType, d.Rate, d.PricePerUnit, d.TotalPrice, d.AdditionalRemarks
FROM Oblelin_Quotation_Details d
WHERE d.QuotationNo = (SELECT QuotationNo FROM Oblelin_Quotation_Header WHERE Id = @Id)
ORDER BY d.SrNo;
GO

CREATE PROCEDURE Usp_InsertCodeForQuotationDiscountLayerDetails @XML_Main, @strXMLChargesEntry, @EditFlag, @BaseUserName
AS
INSERT OR REPLACE INTO OBLELIN_Master_QuotationDiscountLayer (Id, Level, UserId, DiscPer, EntryBy, EntryDate)
SELECT COALESCE(l.Id, (SELECT COALESCE(MAX(Id), 0) FROM OBLELIN_Master_QuotationDiscountLayer) + x.i),
    xml_value(@XML_Main, '//OBLELIN_Master_QuotationDiscountLayer[' || x.i || ']/Level'),
    xml_value(@XML_Main, '//OBLELIN_Master_QuotationDiscountLayer[' || x.i || ']/UserId'),
    NULLIF(xml_value(@XML_Main, '//OBLELIN_Master_QuotationDiscountLayer[' || x.i || ']/DiscPer'), ''),
    COALESCE(l.EntryBy, @BaseUserName),
    COALESCE(l.EntryDate, datetime('now', 'localtime'))
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML_Main, '//OBLELIN_Master_QuotationDiscountLayer')) SELECT i FROM n) x
LEFT JOIN OBLELIN_Master_QuotationDiscountLayer l ON l.Id = CAST(xml_value(@XML_Main, '//OBLELIN_Master_QuotationDiscountLayer[' || x.i || ']/Id') AS INTEGER)
WHERE x.i <= xml_count(@XML_Main, '//OBLELIN_Master_QuotationDiscountLayer');
SELECT 'Done' AS TranXaction, Id, Level, UserId, DiscPer
FROM OBLELIN_Master_QuotationDiscountLayer
ORDER BY Level, Id;
GO

CREATE PROCEDURE USP_QuotationDiscountLayerMaster_List
AS
SELECT Id, Level, UserId, DiscPer
FROM OBLELIN_Master_QuotationDiscountLayer
ORDER BY Level, Id;
GO

-- Masters by name prefix, single-table saves (one-row XML: fields anywhere under the root, //Field), mail look-ups.
CREATE PROCEDURE USP_GetRelationshipManager @Prefix
AS
SELECT r.*, l.LocName AS LocationName FROM Oblelin_Quotation_Master_RelationshipManager r LEFT JOIN lannedor_location l ON l.LocCode = r.Location
WHERE r.activeflag = 1 AND r.ManagerName LIKE @Prefix || '%' ORDER BY r.ManagerName;
GO

CREATE PROCEDURE USP_GetRMMailFromName @name
AS
SELECT ManagerCode, ManagerName, EmailId, MailSignature FROM Oblelin_Quotation_Master_RelationshipManager WHERE ManagerName = @name;
GO

CREATE PROCEDURE Usp_AddEdit_Quotation_Master_Company @xmlString, @BaseUserCode
AS
INSERT OR REPLACE INTO Oblelin_Quotation_Master_Company (CompanyCode, CompanyName, MangerCode, ClientName, ClientLegalEntity, AddressStreet1, AddressStreet2, CityCode, CityName,
    StateCode, StateName, CountryCode, CountryName, Pincode, MobileNumber, EmailId, CompanyEmail, CustomerCode, IsKYC, activeflag, EntryBy, EntryDate, UpdateBy, UpdateDate)
SELECT COALESCE(c.CompanyCode, (SELECT COALESCE(MAX(CompanyCode), 0) + 1 FROM Oblelin_Quotation_Master_Company)), xml_value(@xmlString, '//CompanyName'),
    NULLIF(xml_value(@xmlString, '//MangerCode'), ''), xml_value(@xmlString, '//ClientName'), xml_value(@xmlString, '//ClientLegalEntity'),
    xml_value(@xmlString, '//AddressStreet1'), xml_value(@xmlString, '//AddressStreet2'), NULLIF(xml_value(@xmlString, '//CityCode'), ''),
    xml_value(@xmlString, '//CityName'), xml_value(@xmlString, '//StateCode'), xml_value(@xmlString, '//StateName'), xml_value(@xmlString, '//CountryCode'),
    xml_value(@xmlString, '//CountryName'), xml_value(@xmlString, '//Pincode'), xml_value(@xmlString, '//MobileNumber'), xml_value(@xmlString, '//EmailId'),
    xml_value(@xmlString, '//CompanyEmail'), xml_value(@xmlString, '//CustomerCode'), lower(xml_value(@xmlString, '//IsKYC')) IN ('true', '1'),
    lower(xml_value(@xmlString, '//activeflag')) IN ('true', '1'), COALESCE(c.EntryBy, @BaseUserCode), COALESCE(c.EntryDate, datetime('now', 'localtime')),
    CASE WHEN c.CompanyCode IS NOT NULL THEN @BaseUserCode END, CASE WHEN c.CompanyCode IS NOT NULL THEN datetime('now', 'localtime') END
FROM (SELECT CAST(xml_value(@xmlString, '//CompanyCode') AS INTEGER) AS Code) k LEFT JOIN Oblelin_Quotation_Master_Company c ON c.CompanyCode = k.Code;
SELECT 'Done' AS TranXaction, CompanyCode FROM Oblelin_Quotation_Master_Company WHERE rowid = last_insert_rowid() AND changes() > 0;
GO

CREATE PROCEDURE USP_Quotation_Master_Company_List
AS
SELECT c.*, m.ManagerName FROM Oblelin_Quotation_Master_Company c LEFT JOIN Oblelin_Quotation_Master_RelationshipManager m ON m.ManagerCode = c.MangerCode ORDER BY c.CompanyCode;
GO

CREATE PROCEDURE USP_GetQuotationCompanyList @Prefix
AS
SELECT c.*, m.ManagerName FROM Oblelin_Quotation_Master_Company c LEFT JOIN Oblelin_Quotation_Master_RelationshipManager m ON m.ManagerCode = c.MangerCode
WHERE c.activeflag = 1 AND c.CompanyName LIKE @Prefix || '%' ORDER BY c.CompanyName;
GO

CREATE PROCEDURE USP_Get_Company_GSTHistory_List @Id
AS
SELECT g.*, s.StateName FROM Oblelin_GST_ContactCompliance_State_GST g LEFT JOIN Lannedor_State s ON s.StateCode = g.StateCD WHERE g.CompanyCode = @Id ORDER BY g.Id;
GO

-- @flag C: @Code is the company code; otherwise the customer code of the company
CREATE PROCEDURE USP_GetStateWiseGSTDetails_CustKYC @flag, @Code
AS
SELECT g.CompanyCode, c.CompanyName, c.CustomerCode, g.Id, g.StateCD, s.StateName, g.GSTNo, g.ARNNo, g.StateAdd, g.GSTEffectiveFromDate, g.GSTEffectiveToDate
FROM Oblelin_GST_ContactCompliance_State_GST g JOIN Oblelin_Quotation_Master_Company c ON c.CompanyCode = g.CompanyCode LEFT JOIN Lannedor_State s ON s.StateCode = g.StateCD
WHERE CASE WHEN upper(@flag) = 'C' THEN g.CompanyCode = @Code ELSE c.CustomerCode = @Code END ORDER BY g.StateCD;
GO

-- KYC: the company's address and contact fields given, its GST header and state GST rows (replaced when given); the company is KYC-done
CREATE PROCEDURE USP_OBLELIN_Edit_CompanyKYC @CompanyCode, @xmlDocCompanyDet, @xmlDocGST_ContactCompliance_Header, @xmlDocCompanyKYCStateGST
AS
INSERT INTO Oblelin_GST_ContactCompliance_Header (CompanyCode, CompanyIDNo, PANNo, TANNo, NatureOfINV, ServiceRegion, NameinPAN, IECCode)
SELECT CompanyCode, xml_value(@xmlDocGST_ContactCompliance_Header, '//CompanyIDNo'), xml_value(@xmlDocGST_ContactCompliance_Header, '//PANNo'),
    xml_value(@xmlDocGST_ContactCompliance_Header, '//TANNo'), xml_value(@xmlDocGST_ContactCompliance_Header, '//NatureOfINV'),
    xml_value(@xmlDocGST_ContactCompliance_Header, '//ServiceRegion'), xml_value(@xmlDocGST_ContactCompliance_Header, '//NameinPAN'), xml_value(@xmlDocGST_ContactCompliance_Header, '//IECCode')
FROM Oblelin_Quotation_Master_Company WHERE CompanyCode = @CompanyCode AND xml_count(@xmlDocGST_ContactCompliance_Header, '/*/*') > 0
ON CONFLICT (CompanyCode) DO UPDATE SET CompanyIDNo = excluded.CompanyIDNo, PANNo = excluded.PANNo, TANNo = excluded.TANNo, NatureOfINV = excluded.NatureOfINV,
    ServiceRegion = excluded.ServiceRegion, NameinPAN = excluded.NameinPAN, IECCode = excluded.IECCode;
DELETE FROM Oblelin_GST_ContactCompliance_State_GST WHERE CompanyCode = @CompanyCode AND xml_count(@xmlDocCompanyKYCStateGST, '/*/*') > 0;
INSERT INTO Oblelin_GST_ContactCompliance_State_GST (Id, CompanyCode, ARNNo, GSTNo, StateAdd, StateCD, GSTEffectiveFromDate, HistoryDate)
SELECT (SELECT COALESCE(MAX(Id), 0) FROM Oblelin_GST_ContactCompliance_State_GST) + x.i, @CompanyCode, xml_value(@xmlDocCompanyKYCStateGST, '/*/*[' || x.i || ']/ARNNo'),
    xml_value(@xmlDocCompanyKYCStateGST, '/*/*[' || x.i || ']/GSTNo'), xml_value(@xmlDocCompanyKYCStateGST, '/*/*[' || x.i || ']/StateAdd'),
    xml_value(@xmlDocCompanyKYCStateGST, '/*/*[' || x.i || ']/StateCD'), datetime(NULLIF(xml_value(@xmlDocCompanyKYCStateGST, '/*/*[' || x.i || ']/GSTEffectiveFromDate'), '')),
    datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@xmlDocCompanyKYCStateGST, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@xmlDocCompanyKYCStateGST, '/*/*') AND EXISTS (SELECT 1 FROM Oblelin_Quotation_Master_Company WHERE CompanyCode = @CompanyCode);
UPDATE Oblelin_Quotation_Master_Company SET ClientName = COALESCE(xml_value(@xmlDocCompanyDet, '//ClientName'), ClientName),
    ClientLegalEntity = COALESCE(xml_value(@xmlDocCompanyDet, '//ClientLegalEntity'), ClientLegalEntity),
    AddressStreet1 = COALESCE(xml_value(@xmlDocCompanyDet, '//AddressStreet1'), AddressStreet1), AddressStreet2 = COALESCE(xml_value(@xmlDocCompanyDet, '//AddressStreet2'), AddressStreet2),
    CityName = COALESCE(xml_value(@xmlDocCompanyDet, '//CityName'), CityName), StateCode = COALESCE(xml_value(@xmlDocCompanyDet, '//StateCode'), StateCode),
    Pincode = COALESCE(xml_value(@xmlDocCompanyDet, '//Pincode'), Pincode), MobileNumber = COALESCE(xml_value(@xmlDocCompanyDet, '//MobileNumber'), MobileNumber),
    EmailId = COALESCE(xml_value(@xmlDocCompanyDet, '//EmailId'), EmailId), IsKYC = 1, UpdateDate = datetime('now', 'localtime')
WHERE CompanyCode = @CompanyCode;
SELECT 'Done' AS TranXaction, CompanyCode, IsKYC FROM Oblelin_Quotation_Master_Company WHERE CompanyCode = @CompanyCode AND changes() > 0;
GO

-- the KYC link goes by mail to the company's address
CREATE PROCEDURE Usp_SendCustomerKycLink @CompanyCode, @strLink
AS
INSERT INTO Oblelin_MailSms_Notification (Id, DocumentNo, DocumentType, ToMailId, Subject, MailBody, SubmitType, EntryDate)
SELECT (SELECT COALESCE(MAX(Id), 0) + 1 FROM Oblelin_MailSms_Notification), CompanyCode, 'KYC', COALESCE(NULLIF(CompanyEmail, ''), EmailId), 'Customer KYC', @strLink, 1, datetime('now', 'localtime')
FROM Oblelin_Quotation_Master_Company WHERE CompanyCode = @CompanyCode;
SELECT 'Done' AS TranXaction, Id, ToMailId FROM Oblelin_MailSms_Notification WHERE Id = (SELECT MAX(Id) FROM Oblelin_MailSms_Notification) AND changes() > 0;
GO

CREATE PROCEDURE USP_GetCompany_List @Prefix
AS
SELECT CompanyCode, CompanyName FROM LANNEDOR_COMPANY_MASTER WHERE CompanyName LIKE @Prefix || '%' OR CompanyCode LIKE @Prefix || '%' ORDER BY CompanyName;
GO

CREATE PROCEDURE Usp_AddEdit_Quotation_Master_Contact @xmlString, @BaseUserCode
AS
INSERT OR REPLACE INTO Oblelin_Quotation_Master_Contact (ContactCode, FirstName, LastName, CompnyCode, MobileNumber, EmailId, CompanyEmail, CustomerCode, activeflag, EntryBy, EntryDate, UpdateBy, UpdateDate)
SELECT COALESCE(c.ContactCode, (SELECT COALESCE(MAX(ContactCode), 0) + 1 FROM Oblelin_Quotation_Master_Contact)), xml_value(@xmlString, '//FirstName'),
    xml_value(@xmlString, '//LastName'), NULLIF(xml_value(@xmlString, '//CompnyCode'), ''), xml_value(@xmlString, '//MobileNumber'), xml_value(@xmlString, '//EmailId'),
    xml_value(@xmlString, '//CompanyEmail'), xml_value(@xmlString, '//CustomerCode'), lower(xml_value(@xmlString, '//activeflag')) IN ('true', '1'),
    COALESCE(c.EntryBy, @BaseUserCode), COALESCE(c.EntryDate, datetime('now', 'localtime')),
    CASE WHEN c.ContactCode IS NOT NULL THEN @BaseUserCode END, CASE WHEN c.ContactCode IS NOT NULL THEN datetime('now', 'localtime') END
FROM (SELECT CAST(xml_value(@xmlString, '//ContactCode') AS INTEGER) AS Code) k LEFT JOIN Oblelin_Quotation_Master_Contact c ON c.ContactCode = k.Code;
SELECT 'Done' AS TranXaction, ContactCode FROM Oblelin_Quotation_Master_Contact WHERE rowid = last_insert_rowid() AND changes() > 0;
GO

CREATE PROCEDURE USP_Quotation_Master_AllContact_List
AS
SELECT c.*, o.CompanyName FROM Oblelin_Quotation_Master_Contact c LEFT JOIN Oblelin_Quotation_Master_Company o ON o.CompanyCode = c.CompnyCode ORDER BY c.ContactCode;
GO

-- active contacts by name prefix, of one company (none or 0: every company)
CREATE PROCEDURE USP_GetQuotationContactList @Prefix, @CompanyCode
AS
SELECT c.*, o.CompanyName FROM Oblelin_Quotation_Master_Contact c LEFT JOIN Oblelin_Quotation_Master_Company o ON o.CompanyCode = c.CompnyCode
WHERE c.activeflag = 1 AND c.FirstName || ' ' || COALESCE(c.LastName, '') LIKE @Prefix || '%' AND (COALESCE(@CompanyCode, '') IN ('', '0') OR c.CompnyCode = @CompanyCode)
ORDER BY c.FirstName;
GO

CREATE PROCEDURE USP_GetContactMailFromCode @code
AS
SELECT ContactCode, FirstName, LastName, EmailId, CompanyEmail FROM Oblelin_Quotation_Master_Contact WHERE ContactCode = @code;
GO

-- Enquiry lines (tracked as <EnquiryNo>-<n>): the rows of @xmlString (/*/*[i]) replace the enquiry's lines
CREATE PROCEDURE Usp_AddEdit_Quotation_Details_Tracker @xmlString, @BaseLocationCode, @BaseUserCode
AS
DELETE FROM Oblelin_Quotation_Details_Tracker WHERE EnquiryNo = xml_value(@xmlString, '/*/*[1]/EnquiryNo');
INSERT INTO Oblelin_Quotation_Details_Tracker (Id, EnquiryNo, TrackCode, SrNo, DispatchLocation, DestinationLocation, LoadType, WeightVolumeMetrics, WeightVolumeMetrics_Unit,
    Quantity, TransitTime, AdditionalRemarks, BranchCode, EntryBy, EntryDate)
SELECT (SELECT COALESCE(MAX(Id), 0) FROM Oblelin_Quotation_Details_Tracker) + x.i, xml_value(@xmlString, '/*/*[1]/EnquiryNo'), xml_value(@xmlString, '/*/*[1]/EnquiryNo') || '-' || x.i, x.i,
    xml_value(@xmlString, '/*/*[' || x.i || ']/DispatchLocation'), xml_value(@xmlString, '/*/*[' || x.i || ']/DestinationLocation'), xml_value(@xmlString, '/*/*[' || x.i || ']/LoadType'),
    NULLIF(xml_value(@xmlString, '/*/*[' || x.i || ']/WeightVolumeMetrics'), ''), xml_value(@xmlString, '/*/*[' || x.i || ']/WeightVolumeMetrics_Unit'),
    NULLIF(xml_value(@xmlString, '/*/*[' || x.i || ']/Quantity'), ''), NULLIF(xml_value(@xmlString, '/*/*[' || x.i || ']/TransitTime'), ''),
    xml_value(@xmlString, '/*/*[' || x.i || ']/AdditionalRemarks'), @BaseLocationCode, @BaseUserCode, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@xmlString, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@xmlString, '/*/*') AND xml_value(@xmlString, '/*/*[1]/EnquiryNo') <> '';
SELECT 'Done' AS TranXaction, EnquiryNo, COUNT(*) AS Lines FROM Oblelin_Quotation_Details_Tracker WHERE EnquiryNo = xml_value(@xmlString, '/*/*[1]/EnquiryNo') GROUP BY EnquiryNo;
GO

-- the enquiry (with the quotation @Quotation made from it, if any) and its lines
CREATE PROCEDURE USP_Quotation_GetEnquiryForQuotation @EnquiryNo, @Quotation
AS
SELECT e.*, o.CompanyName, h.QuotationNo, h.QuotationDate FROM Oblelin_Quotation_EnquirySummary e
LEFT JOIN Oblelin_Quotation_Master_Company o ON o.CompanyCode = e.CompanyCode LEFT JOIN Oblelin_Quotation_Header h ON h.QuotationNo = @Quotation AND h.EnquiryNo = e.EnquiryNo
WHERE e.EnquiryNo = @EnquiryNo;
SELECT * FROM Oblelin_Quotation_Details_Tracker WHERE EnquiryNo = @EnquiryNo ORDER BY SrNo;
GO

-- Quotation lists (Oblelin_Quotation_Header rows); empty filters select all
CREATE PROCEDURE USP_Quotation_List @Location, @UserName
AS
SELECT * FROM vw_Quotation_Header_List WHERE IsRateQuot = 0 AND IsQuickQuotation = 0 AND (COALESCE(@Location, '') = '' OR BranchCode = @Location) ORDER BY Id DESC;
GO

-- submitted quotations not approved yet, which can be called back
CREATE PROCEDURE USP_QuotationRecall_List @Location, @UserName, @FromDate, @ToDate, @EnquiryNo, @QuotNo, @BaseCompanyCode
AS
SELECT * FROM vw_Quotation_Header_List
WHERE IsSubmited = 1 AND IsApproval = 0 AND IsActive = 1 AND (COALESCE(@Location, '') = '' OR BranchCode = @Location)
  AND (COALESCE(@FromDate, '') = '' OR date(QuotationDate) >= @FromDate) AND (COALESCE(@ToDate, '') = '' OR date(QuotationDate) <= @ToDate)
  AND (COALESCE(@EnquiryNo, '') = '' OR EnquiryNo = @EnquiryNo) AND (COALESCE(@QuotNo, '') = '' OR QuotationNo = @QuotNo)
ORDER BY Id;
GO

CREATE PROCEDURE Get_Quotation_List @FromDate, @ToDate, @QuotationNo
AS
SELECT * FROM vw_Quotation_Header_List WHERE date(QuotationDate) BETWEEN @FromDate AND @ToDate AND (COALESCE(@QuotationNo, '') = '' OR QuotationNo = @QuotationNo) ORDER BY Id;
GO

-- quotations whose status (Usp_Quotation_StatusUpdate) is not set yet / is set
CREATE PROCEDURE Get_UnUpdatedQuotation_List @FromDate, @ToDate, @QuotationNo
AS
SELECT * FROM vw_Quotation_Header_List WHERE QuotationStatus IS NULL AND date(QuotationDate) BETWEEN @FromDate AND @ToDate
  AND (COALESCE(@QuotationNo, '') = '' OR QuotationNo = @QuotationNo) ORDER BY Id;
GO

CREATE PROCEDURE Get_UpdatedQuotation_List @FromDate, @ToDate, @QuotationNo
AS
SELECT * FROM vw_Quotation_Header_List WHERE QuotationStatus IS NOT NULL AND date(QuotationDate) BETWEEN @FromDate AND @ToDate
  AND (COALESCE(@QuotationNo, '') = '' OR QuotationNo = @QuotationNo) ORDER BY Id;
GO

-- approved active quotations a docket can be booked from at @Location (branch or dispatch location)
CREATE PROCEDURE USP_QuotationForDocket_List_ByCriteria @Location, @UserName, @FromDate, @ToDate, @QuotNo, @CompanyCode
AS
SELECT * FROM vw_Quotation_Header_List
WHERE IsApproval = 1 AND IsActive = 1 AND (COALESCE(@Location, '') = '' OR BranchCode = @Location OR DispatchLocation = @Location)
  AND (COALESCE(@FromDate, '') = '' OR date(QuotationDate) >= @FromDate) AND (COALESCE(@ToDate, '') = '' OR date(QuotationDate) <= @ToDate)
  AND (COALESCE(@QuotNo, '') = '' OR QuotationNo = @QuotNo) AND (COALESCE(@CompanyCode, '') IN ('', '0') OR CompanyCode = CAST(@CompanyCode AS INTEGER))
ORDER BY Id;
GO

CREATE PROCEDURE USP_Quotation_GetQuotationLocationDetailForDocket @Quotation
AS
SELECT Id, QuotationNo, CompanyCode, CompanyName, CustomerCode, CustomerName, EffectiveFromDate, EffectiveToDate FROM vw_Quotation_Header_List WHERE QuotationNo = @Quotation;
SELECT DISTINCT d.DispatchLocation, f.LocName AS DispatchLocationName, d.DestinationLocation, t.LocName AS DestinationLocationName
FROM Oblelin_Quotation_Details d LEFT JOIN lannedor_location f ON f.LocCode = d.DispatchLocation LEFT JOIN lannedor_location t ON t.LocCode = d.DestinationLocation
WHERE d.QuotationNo = @Quotation;
GO

-- A quotation: header and lines (by number or by Id), lines alone, lines with location names for the mail, everything with its rates
CREATE PROCEDURE USP_QuotationItemDetailsForApproveReject @Quotation
AS
SELECT * FROM vw_Quotation_Header_List WHERE QuotationNo = @Quotation;
SELECT * FROM Oblelin_Quotation_Details WHERE QuotationNo = @Quotation ORDER BY SrNo;
GO

CREATE PROCEDURE USP_QuotationItemDetailForMailApproveReject @Id
AS
SELECT * FROM vw_Quotation_Header_List WHERE Id = CAST(@Id AS INTEGER);
SELECT d.* FROM Oblelin_Quotation_Details d JOIN Oblelin_Quotation_Header h ON h.QuotationNo = d.QuotationNo WHERE h.Id = @Id ORDER BY d.SrNo;
GO

CREATE PROCEDURE USP_GetQuotation_Details @DocumentNo
AS
SELECT * FROM Oblelin_Quotation_Details WHERE QuotationNo = @DocumentNo ORDER BY SrNo;
GO

CREATE PROCEDURE USP_Get_QuotationTableDetailsForMail @DocumentNo
AS
SELECT d.SrNo, COALESCE(f.LocName, d.DispatchLocation) AS DispatchLocation, COALESCE(t.LocName, d.DestinationLocation) AS DestinationLocation, d.TransportMode, d.LoadType,
    d.WeightVolumeMetrics, d.WeightVolumeMetrics_Unit, d.Quantity, d.TransitTime, d.Rate, d.PricePerUnit, d.TotalPrice
FROM Oblelin_Quotation_Details d LEFT JOIN lannedor_location f ON f.LocCode = d.DispatchLocation LEFT JOIN lannedor_location t ON t.LocCode = d.DestinationLocation
WHERE d.QuotationNo = @DocumentNo ORDER BY d.SrNo;
GO

CREATE PROCEDURE USP_Get_All_Data_From_QuotationNo @QuotationNo, @BaseUserName
AS
SELECT * FROM vw_Quotation_Header_List WHERE QuotationNo = @QuotationNo;
SELECT * FROM Oblelin_Quotation_Details WHERE QuotationNo = @QuotationNo ORDER BY SrNo;
SELECT * FROM OBLELIN_QuickWuotationRateCharge WHERE QuotationNo = @QuotationNo ORDER BY Id;
SELECT Level, DiscPer FROM OBLELIN_Master_QuotationDiscountLayer WHERE UserId = @BaseUserName ORDER BY Level;
GO

CREATE PROCEDURE USP_Quotation_GetDetailsForRateQuot @Id
AS
SELECT * FROM vw_Quotation_Header_List WHERE Id = CAST(@Id AS INTEGER);
SELECT r.* FROM Oblelin_RateQuot_Details r JOIN Oblelin_Quotation_Header h ON h.QuotationNo = r.QuotationNo WHERE h.Id = @Id ORDER BY r.SrNo;
GO

-- Charges (vw_Quotation_Charges): of a quotation (of a docket booked from it), of one of its lines
CREATE PROCEDURE USP_GetQuotation_Charge_Unpivot @QuotationNo
AS
SELECT chargecode, chargename, SUM(Rate) AS Rate FROM vw_Quotation_Charges WHERE QuotationNo = @QuotationNo GROUP BY chargecode, chargename ORDER BY chargecode;
GO

CREATE PROCEDURE USP_Get_Quotation_Charge_Unpivot @Dockno, @EmpId
AS
SELECT QuotationNo, chargecode, chargename, SUM(Rate) AS Rate FROM vw_Quotation_Charges WHERE QuotationNo = @Dockno GROUP BY chargecode, chargename ORDER BY chargecode;
GO

CREATE PROCEDURE USP_GetQuotationDetail_Charge_Unpivot @QuotationNo, @Id
AS
SELECT DetailId AS Id, chargecode, chargename, Rate FROM vw_Quotation_Charges WHERE QuotationNo = @QuotationNo AND (COALESCE(@Id, '') = '' OR DetailId = CAST(@Id AS INTEGER)) ORDER BY DetailId, chargecode;
GO

-- Status, approval, closure, active flag: a row comes back when the quotation changed
CREATE PROCEDURE Usp_Quotation_ActiveUpdate @QuotationNo, @QuotationStatus, @BaseUserCode
AS
UPDATE Oblelin_Quotation_Header SET IsActive = lower(@QuotationStatus) IN ('1', 'true', 'y', 'active'), UpdateBy = @BaseUserCode, UpdateDate = datetime('now', 'localtime')
WHERE QuotationNo = @QuotationNo;
SELECT 'Done' AS TranXaction, QuotationNo, IsActive FROM Oblelin_Quotation_Header WHERE QuotationNo = @QuotationNo AND changes() > 0;
GO

CREATE PROCEDURE Usp_Quotation_StatusUpdate @xmlString, @BaseUserCode
AS
UPDATE Oblelin_Quotation_Header SET QuotationStatus = xml_value(@xmlString, '//QuotationStatus'), StatusReason = COALESCE(xml_value(@xmlString, '//StatusReason'), StatusReason),
    UpdateBy = @BaseUserCode, UpdateDate = datetime('now', 'localtime')
WHERE QuotationNo = xml_value(@xmlString, '//QuotationNo') AND xml_value(@xmlString, '//QuotationStatus') <> '';
SELECT 'Done' AS TranXaction, QuotationNo, QuotationStatus FROM Oblelin_Quotation_Header WHERE QuotationNo = xml_value(@xmlString, '//QuotationNo') AND changes() > 0;
GO

CREATE PROCEDURE Usp_Quotation_Approve @QuotationNo, @BaseUserCode
AS
UPDATE Oblelin_Quotation_Header SET IsApproval = 1, IsRejection = 0, ApproveCloseBy = @BaseUserCode, UpdateBy = @BaseUserCode, UpdateDate = datetime('now', 'localtime')
WHERE QuotationNo = @QuotationNo AND IsActive = 1;
SELECT 'Done' AS TranXaction, QuotationNo, IsApproval FROM Oblelin_Quotation_Header WHERE QuotationNo = @QuotationNo AND changes() > 0;
GO

CREATE PROCEDURE Usp_Quotation_Close @xmlString, @BaseUserCode
AS
UPDATE Oblelin_Quotation_Header SET QuotationStatus = COALESCE(NULLIF(xml_value(@xmlString, '//QuotationStatus'), ''), 'Closed'),
    ClosureDate = COALESCE(datetime(NULLIF(xml_value(@xmlString, '//ClosureDate'), '')), datetime('now', 'localtime')),
    ClosureActualRevenue = NULLIF(xml_value(@xmlString, '//ClosureActualRevenue'), ''), StatusReason = xml_value(@xmlString, '//StatusReason'),
    ClosureCompetitor = xml_value(@xmlString, '//ClosureCompetitor'), ClosureDescription = xml_value(@xmlString, '//ClosureDescription'),
    ApproveCloseBy = @BaseUserCode, UpdateBy = @BaseUserCode, UpdateDate = datetime('now', 'localtime')
WHERE QuotationNo = xml_value(@xmlString, '//QuotationNo');
SELECT 'Done' AS TranXaction, QuotationNo, QuotationStatus FROM Oblelin_Quotation_Header WHERE QuotationNo = xml_value(@xmlString, '//QuotationNo') AND changes() > 0;
GO

-- the customer's answer through the mail link (by quotation Id or number): approve or reject, reason or feedback, target price, vehicle date
CREATE PROCEDURE Usp_MailQuotationApproveReject @QuotationId, @MailStatus, @Feedback, @RejectionReason, @TargetPrice, @VehPlaceDate, @QuotNo
AS
UPDATE Oblelin_Quotation_Header SET MailAction = @MailStatus, IsApproval = @MailStatus LIKE 'approv%', IsRejection = @MailStatus LIKE 'reject%',
    StatusReason = COALESCE(NULLIF(@RejectionReason, ''), NULLIF(@Feedback, ''), StatusReason), TargetPrice = NULLIF(@TargetPrice, ''),
    VehPlaceDate = datetime(NULLIF(@VehPlaceDate, '')), UpdateDate = datetime('now', 'localtime')
WHERE Id = @QuotationId OR QuotationNo = @QuotNo;
SELECT 'Done' AS TranXaction, QuotationNo, MailAction FROM Oblelin_Quotation_Header WHERE (Id = @QuotationId OR QuotationNo = @QuotNo) AND changes() > 0;
GO

-- Discounts: quotations with one (and the lowest layer whose limit covers it), their charges, the charges the user's layer may approve
CREATE PROCEDURE USP_QuotationDiscountList @FromDate, @ToDate, @QuotationNo
AS
SELECT h.Id, h.QuotationNo, h.QuotationDate, h.BranchCode, h.CompanyName, h.DetailTotal, h.DiscountPercentage, h.DiscountAmount, h.TotalAmount, h.IsApproval, h.IsRejection,
    h.IsSubmited, (SELECT MIN(Level) FROM OBLELIN_Master_QuotationDiscountLayer WHERE DiscPer >= h.DiscountPercentage) AS Level
FROM vw_Quotation_Header_List h
WHERE (COALESCE(h.DiscountPercentage, 0) > 0 OR COALESCE(h.DiscountAmount, 0) > 0) AND date(h.QuotationDate) BETWEEN @FromDate AND @ToDate
  AND (COALESCE(@QuotationNo, '') = '' OR h.QuotationNo = @QuotationNo)
ORDER BY h.Id;
GO

CREATE PROCEDURE USP_GetQuotationDiscount_Charge_Unpivot @Id
AS
SELECT h.QuotationNo, c.chargecode, c.chargename, SUM(c.Rate) AS Rate, h.DiscountPercentage AS DiscPer
FROM Oblelin_Quotation_Header h JOIN vw_Quotation_Charges c ON c.QuotationNo = h.QuotationNo WHERE h.Id = @Id GROUP BY c.chargecode, c.chargename ORDER BY c.chargecode;
GO

CREATE PROCEDURE USP_GetQuotationDiscount_Charge_Unpivot_UserWise @userName
AS
SELECT h.QuotationNo, c.chargecode, c.chargename, SUM(c.Rate) AS Rate, h.DiscountPercentage AS DiscPer
FROM Oblelin_Quotation_Header h JOIN vw_Quotation_Charges c ON c.QuotationNo = h.QuotationNo
WHERE h.IsSubmited = 1 AND h.IsApproval = 0 AND h.IsRejection = 0
  AND COALESCE(h.DiscountPercentage, 0) <= (SELECT MAX(DiscPer) FROM OBLELIN_Master_QuotationDiscountLayer WHERE UserId = @userName)
GROUP BY h.QuotationNo, c.chargecode, c.chargename ORDER BY h.QuotationNo, c.chargecode;
GO

-- users (0: all active ones; else the user of discount-layer row @Id)
CREATE PROCEDURE USP_GetUserList @Id
AS
SELECT u.UserId, u.Name, u.User_Type, u.BranchCode, l.LocName AS BrachName, u.EmpId, u.EmailId, u.PhoneNo, u.CompanyCode
FROM LanneDor_Master_Users u LEFT JOIN lannedor_location l ON l.LocCode = u.BranchCode
WHERE u.ActiveFlag = 'Y' AND (@Id = 0 OR u.UserId = (SELECT UserId FROM OBLELIN_Master_QuotationDiscountLayer WHERE Id = @Id)) ORDER BY u.Name;
GO

CREATE PROCEDURE USP_GetMappedLocationsFromCityName @CityName
AS
SELECT l.LocCode, l.LocName FROM Lannedor_master_CityLocationMapping m JOIN lannedor_location l ON l.LocCode = m.LocCode WHERE m.City = @CityName AND l.ActiveFlag = 'Y';
GO

CREATE PROCEDURE USP_GetMappedCityListForLocation @LocCode
AS
SELECT LocCode, City, City AS CityName, EntryBy, EntryDate FROM Lannedor_master_CityLocationMapping WHERE LocCode = @LocCode ORDER BY City;
GO

-- Mail: a mail queued with its attachments (paths separated by , or ;); the quick quotation's rates for its mail
CREATE PROCEDURE USP_Quotation_Mail_Process @MailBody, @Sub, @Myprofile, @ToMailId, @Attacments
AS
INSERT INTO Oblelin_MailSms_Notification (Id, DocumentType, ToMailId, Subject, MailBody, SubmitType, EntryBy, EntryDate)
VALUES ((SELECT COALESCE(MAX(Id), 0) + 1 FROM Oblelin_MailSms_Notification), 'Mail', @ToMailId, @Sub, @MailBody, 1, @Myprofile, datetime('now', 'localtime'));
INSERT INTO Oblelin_Mail_Notification_Attachments (Id, NotificationId, FileName, FilePath)
SELECT (SELECT COALESCE(MAX(Id), 0) FROM Oblelin_Mail_Notification_Attachments) + j.key + 1, (SELECT MAX(Id) FROM Oblelin_MailSms_Notification),
    replace(j.value, rtrim(j.value, replace(replace(j.value, '/', ''), '\', '')), ''), trim(j.value)
FROM json_each('["' || replace(replace(replace(COALESCE(@Attacments, ''), '\', '\\'), ';', ','), ',', '","') || '"]') j WHERE trim(j.value) <> '';
SELECT 'Done' AS TranXaction, Id, ToMailId FROM Oblelin_MailSms_Notification WHERE Id = (SELECT MAX(Id) FROM Oblelin_MailSms_Notification);
GO

CREATE PROCEDURE USP_GetMailDetailFromQuickQuotation @DocumentNo, @DocumentType
AS
SELECT h.QuotationNo, h.CompanyName, h.ContactName, h.Email AS ToMailId, n.Subject, n.MailBody, r.FromName, r.ToName, r.TransportType, r.RateType, r.FreightRate, r.chargename, r.Rate
FROM vw_Quotation_Header_List h LEFT JOIN OBLELIN_QuickWuotationRateCharge r ON r.QuotationNo = h.QuotationNo
LEFT JOIN Oblelin_MailSms_Notification n ON n.Id = (SELECT MAX(Id) FROM Oblelin_MailSms_Notification WHERE DocumentNo = h.QuotationNo AND DocumentType = @DocumentType)
WHERE h.QuotationNo = @DocumentNo AND h.IsQuickQuotation = 1 ORDER BY r.Id;
GO

-- Rate card (OBLELIN_QuickWuotationRateCharge rows without a quotation): freight rows (no chargecode) and charge rows per lane and mode;
-- a row replaces the card's row of its lane, mode and charge (trigger trg_Quotation_RateCard). XML rows: /*/*[i].
CREATE PROCEDURE USP_AddEdit_Quotation_Rate @xmlQuolst, @BaseUserCode
AS
INSERT INTO OBLELIN_QuickWuotationRateCharge (Id, [From], [To], FromName, ToName, MatrixType, TransportType, ZoneType, RateType, FreightRate, OriginalFreightRate, MinPer)
SELECT (SELECT COALESCE(MAX(Id), 0) FROM OBLELIN_QuickWuotationRateCharge) + x.i, xml_value(@xmlQuolst, '/*/*[' || x.i || ']/From'), xml_value(@xmlQuolst, '/*/*[' || x.i || ']/To'),
    xml_value(@xmlQuolst, '/*/*[' || x.i || ']/FromName'), xml_value(@xmlQuolst, '/*/*[' || x.i || ']/ToName'), xml_value(@xmlQuolst, '/*/*[' || x.i || ']/MatrixType'),
    xml_value(@xmlQuolst, '/*/*[' || x.i || ']/TransportType'), xml_value(@xmlQuolst, '/*/*[' || x.i || ']/ZoneType'), xml_value(@xmlQuolst, '/*/*[' || x.i || ']/RateType'),
    NULLIF(xml_value(@xmlQuolst, '/*/*[' || x.i || ']/FreightRate'), ''), NULLIF(xml_value(@xmlQuolst, '/*/*[' || x.i || ']/OriginalFreightRate'), ''),
    NULLIF(xml_value(@xmlQuolst, '/*/*[' || x.i || ']/MinPer'), '')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@xmlQuolst, '/*/*')) SELECT i FROM n) x WHERE x.i <= xml_count(@xmlQuolst, '/*/*');
SELECT 'Done' AS TranXaction, changes() AS Rows WHERE changes() > 0;
GO

CREATE PROCEDURE USP_AddEdit_Quotation_Charge_Rate @xmlQuolst, @BaseUserCode
AS
INSERT INTO OBLELIN_QuickWuotationRateCharge (Id, [From], [To], FromName, ToName, MatrixType, TransportType, ZoneType, chargecode, chargename, Rate)
SELECT (SELECT COALESCE(MAX(Id), 0) FROM OBLELIN_QuickWuotationRateCharge) + x.i, xml_value(@xmlQuolst, '/*/*[' || x.i || ']/From'), xml_value(@xmlQuolst, '/*/*[' || x.i || ']/To'),
    xml_value(@xmlQuolst, '/*/*[' || x.i || ']/FromName'), xml_value(@xmlQuolst, '/*/*[' || x.i || ']/ToName'), xml_value(@xmlQuolst, '/*/*[' || x.i || ']/MatrixType'),
    xml_value(@xmlQuolst, '/*/*[' || x.i || ']/TransportType'), xml_value(@xmlQuolst, '/*/*[' || x.i || ']/ZoneType'), xml_value(@xmlQuolst, '/*/*[' || x.i || ']/chargecode'),
    xml_value(@xmlQuolst, '/*/*[' || x.i || ']/chargename'), NULLIF(xml_value(@xmlQuolst, '/*/*[' || x.i || ']/Rate'), '')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@xmlQuolst, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@xmlQuolst, '/*/*') AND xml_value(@xmlQuolst, '/*/*[' || x.i || ']/chargecode') <> '';
SELECT 'Done' AS TranXaction, changes() AS Rows WHERE changes() > 0;
GO

-- freight rows and charge rows (both as above) at once
CREATE PROCEDURE Usp_AddEdit_Quotation_Rate_Charges @xmlRate, @xmlCharges, @BaseUserCode
AS
INSERT INTO OBLELIN_QuickWuotationRateCharge (Id, [From], [To], FromName, ToName, MatrixType, TransportType, ZoneType, RateType, FreightRate, OriginalFreightRate, MinPer, chargecode, chargename, Rate)
SELECT (SELECT COALESCE(MAX(Id), 0) FROM OBLELIN_QuickWuotationRateCharge) + 2 * x.i + r.k, xml_value(r.x, '/*/*[' || x.i || ']/From'), xml_value(r.x, '/*/*[' || x.i || ']/To'),
    xml_value(r.x, '/*/*[' || x.i || ']/FromName'), xml_value(r.x, '/*/*[' || x.i || ']/ToName'), xml_value(r.x, '/*/*[' || x.i || ']/MatrixType'),
    xml_value(r.x, '/*/*[' || x.i || ']/TransportType'), xml_value(r.x, '/*/*[' || x.i || ']/ZoneType'), xml_value(r.x, '/*/*[' || x.i || ']/RateType'),
    NULLIF(xml_value(r.x, '/*/*[' || x.i || ']/FreightRate'), ''), NULLIF(xml_value(r.x, '/*/*[' || x.i || ']/OriginalFreightRate'), ''),
    NULLIF(xml_value(r.x, '/*/*[' || x.i || ']/MinPer'), ''), NULLIF(xml_value(r.x, '/*/*[' || x.i || ']/chargecode'), ''), xml_value(r.x, '/*/*[' || x.i || ']/chargename'),
    NULLIF(xml_value(r.x, '/*/*[' || x.i || ']/Rate'), '')
FROM (SELECT @xmlRate AS x, 0 AS k UNION ALL SELECT @xmlCharges, 1) r
JOIN (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < max(xml_count(@xmlRate, '/*/*'), xml_count(@xmlCharges, '/*/*'))) SELECT i FROM n) x ON x.i <= xml_count(r.x, '/*/*');
SELECT 'Done' AS TranXaction, changes() AS Rows WHERE changes() > 0;
GO

-- the rate master screens: freight rows / charge rows of the rate card, as above
CREATE PROCEDURE Usp_InsertQuotationContractFreightRates @XML
AS
INSERT INTO OBLELIN_QuickWuotationRateCharge (Id, [From], [To], FromName, ToName, MatrixType, TransportType, ZoneType, RateType, FreightRate, OriginalFreightRate, MinPer)
SELECT (SELECT COALESCE(MAX(Id), 0) FROM OBLELIN_QuickWuotationRateCharge) + x.i, xml_value(@XML, '/*/*[' || x.i || ']/From'), xml_value(@XML, '/*/*[' || x.i || ']/To'),
    xml_value(@XML, '/*/*[' || x.i || ']/FromName'), xml_value(@XML, '/*/*[' || x.i || ']/ToName'), xml_value(@XML, '/*/*[' || x.i || ']/MatrixType'),
    xml_value(@XML, '/*/*[' || x.i || ']/TransportType'), xml_value(@XML, '/*/*[' || x.i || ']/ZoneType'), xml_value(@XML, '/*/*[' || x.i || ']/RateType'),
    NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/FreightRate'), ''), NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/OriginalFreightRate'), ''),
    NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/MinPer'), '')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction, changes() AS Rows WHERE changes() > 0;
GO

CREATE PROCEDURE Usp_InsertQuotationContractChargesRates @XML
AS
INSERT INTO OBLELIN_QuickWuotationRateCharge (Id, [From], [To], FromName, ToName, MatrixType, TransportType, ZoneType, chargecode, chargename, Rate)
SELECT (SELECT COALESCE(MAX(Id), 0) FROM OBLELIN_QuickWuotationRateCharge) + x.i, xml_value(@XML, '/*/*[' || x.i || ']/From'), xml_value(@XML, '/*/*[' || x.i || ']/To'),
    xml_value(@XML, '/*/*[' || x.i || ']/FromName'), xml_value(@XML, '/*/*[' || x.i || ']/ToName'), xml_value(@XML, '/*/*[' || x.i || ']/MatrixType'),
    xml_value(@XML, '/*/*[' || x.i || ']/TransportType'), xml_value(@XML, '/*/*[' || x.i || ']/ZoneType'), xml_value(@XML, '/*/*[' || x.i || ']/chargecode'),
    xml_value(@XML, '/*/*[' || x.i || ']/chargename'), NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/Rate'), '')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*') AND xml_value(@XML, '/*/*[' || x.i || ']/chargecode') <> '';
SELECT 'Done' AS TranXaction, changes() AS Rows WHERE changes() > 0;
GO

-- the rate card's freight rates side by side per mode (AIR, ROAD, TRAIN) for each lane, and its charges
CREATE PROCEDURE USP_GET_Pivoted_Quotation_Rate
AS
SELECT [From], [To], FromName, ToName, MatrixType, RateType, MAX(CASE WHEN upper(TransportType) = 'AIR' THEN FreightRate END) AS AIR,
    MAX(CASE WHEN upper(TransportType) = 'ROAD' THEN FreightRate END) AS ROAD, MAX(CASE WHEN upper(TransportType) = 'TRAIN' THEN FreightRate END) AS TRAIN
FROM OBLELIN_QuickWuotationRateCharge WHERE QuotationNo IS NULL AND COALESCE(chargecode, '') = ''
GROUP BY [From], [To], FromName, ToName, MatrixType, RateType ORDER BY [From], [To];
SELECT [From], [To], TransportType, chargecode, chargename, Rate FROM OBLELIN_QuickWuotationRateCharge WHERE QuotationNo IS NULL AND COALESCE(chargecode, '') <> ''
ORDER BY [From], [To], chargecode;
GO

-- the uploaded sheet's rows (/*/*[i]: Oblelin_Quotation_Lists) whose ADDITIONAL_CHARGES names an active charge of the charge master
CREATE PROCEDURE USP_CheckQuotationUploadExcelData @Xml_Mst_Details
AS
SELECT r.* FROM (SELECT trim(xml_value(@Xml_Mst_Details, '/*/*[' || x.i || ']/ADDITIONAL_CHARGES')) AS ADDITIONAL_CHARGES,
    xml_value(@Xml_Mst_Details, '/*/*[' || x.i || ']/TransitMode') AS TransitMode, xml_value(@Xml_Mst_Details, '/*/*[' || x.i || ']/Rate') AS Rate,
    xml_value(@Xml_Mst_Details, '/*/*[' || x.i || ']/SURFACEEXPRESS') AS SURFACEEXPRESS, xml_value(@Xml_Mst_Details, '/*/*[' || x.i || ']/AIR') AS AIR,
    xml_value(@Xml_Mst_Details, '/*/*[' || x.i || ']/TRAIN') AS TRAIN
    FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml_Mst_Details, '/*/*')) SELECT i FROM n) x
    WHERE x.i <= xml_count(@Xml_Mst_Details, '/*/*')) r
WHERE EXISTS (SELECT 1 FROM lannedor_master_charge m WHERE upper(m.chargename) = upper(r.ADDITIONAL_CHARGES) AND m.activeflag = 'Y');
GO

-- FixAssetService
-- Fixed-asset masters of one account (GRPASSTCD).
CREATE PROCEDURE USP_Asset_Listing @AccountCode, @AccountGroup
AS
SELECT assetcd, assetname, DEPMETHOD, DEPRATE, GRPASSTCD, UNITS, CATEGORY, prefix, ExpiryDate
FROM lannedor_assetmaster
WHERE GRPASSTCD = @AccountCode
ORDER BY assetcd;
GO

-- Asset purchase order: header XML (/*/vendorcode, vendorname, podate) and detail rows (/*/*[i]/assetcd, qty, rate, narration);
-- the PO number is 'PO' + location + a five-digit serial.
CREATE PROCEDURE USP_InsertPoListGST @XML_HDR, @XML_Det, @BaseUserName, @BaseLocationCode, @BaseFinYear
AS
INSERT INTO lannedor_POASSET_HDR (pocode, podate, vendorcode, vendorname, loccode, finyear, totalamt, POSTATUS, cancelled, ENTRYBY, ENTRYON)
SELECT 'PO' || @BaseLocationCode || printf('%05d', (SELECT COUNT(*) FROM lannedor_POASSET_HDR) + 1),
    COALESCE(datetime(NULLIF(xml_value(@XML_HDR, '/*/podate'), '')), datetime('now', 'localtime')),
    xml_value(@XML_HDR, '/*/vendorcode'),
    xml_value(@XML_HDR, '/*/vendorname'),
    @BaseLocationCode, @BaseFinYear, 0, 'PO Generated', 'N', @BaseUserName, datetime('now', 'localtime');
INSERT INTO lannedor_POASSET_det (pocode, srno, assetcd, qty, rate, total, narration, activeflag)
SELECT (SELECT pocode FROM lannedor_POASSET_HDR ORDER BY rowid DESC LIMIT 1), x.i,
    xml_value(@XML_Det, '/*/*[' || x.i || ']/assetcd'),
    CAST(xml_value(@XML_Det, '/*/*[' || x.i || ']/qty') AS REAL),
    CAST(xml_value(@XML_Det, '/*/*[' || x.i || ']/rate') AS REAL),
    CAST(xml_value(@XML_Det, '/*/*[' || x.i || ']/qty') AS REAL) * CAST(xml_value(@XML_Det, '/*/*[' || x.i || ']/rate') AS REAL),
    xml_value(@XML_Det, '/*/*[' || x.i || ']/narration'),
    'N'
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML_Det, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML_Det, '/*/*');
UPDATE lannedor_POASSET_HDR SET totalamt = (SELECT IFNULL(SUM(total), 0) FROM lannedor_POASSET_det d WHERE d.pocode = lannedor_POASSET_HDR.pocode)
WHERE rowid = (SELECT MAX(rowid) FROM lannedor_POASSET_HDR);
SELECT 'Done' AS TranXaction, pocode AS POCode FROM lannedor_POASSET_HDR ORDER BY rowid DESC LIMIT 1;
GO

-- Type '0': by vendor and PO date range; Type '1': by GRN number.
CREATE PROCEDURE USP_PO_Listing_For_View_Print @Type, @VendorCode, @FromDate, @ToDate, @GRNCode
AS
SELECT pocode, podate, vendorcode, vendorname, loccode, totalamt, POSTATUS, GRNNO
FROM lannedor_POASSET_HDR
WHERE (@Type = '0' AND vendorcode = @VendorCode AND date(podate) BETWEEN date(@FromDate) AND date(@ToDate))
   OR (@Type = '1' AND GRNNO = @GRNCode)
ORDER BY pocode;
GO

-- Open asset POs (no GRN, not cancelled); empty filters select all.
CREATE PROCEDURE usp_PO_Listing_For_Cancellation @BillNo, @VendorCode, @FromDate, @ToDate, @location
AS
SELECT pocode, podate, vendorcode, vendorname, loccode, totalamt, POSTATUS
FROM lannedor_POASSET_HDR
WHERE IFNULL(cancelled, 'N') <> 'Y' AND GRNNO IS NULL
  AND (IFNULL(@BillNo, '') = '' OR pocode = @BillNo)
  AND (IFNULL(@VendorCode, '') = '' OR vendorcode = @VendorCode)
  AND (IFNULL(@FromDate, '') = '' OR date(podate) >= date(@FromDate))
  AND (IFNULL(@ToDate, '') = '' OR date(podate) <= date(@ToDate))
  AND (IFNULL(@location, '') = '' OR loccode = @location)
ORDER BY pocode;
GO

-- The PO's state after a transaction (3: cancellation, whose header update runs before it).
CREATE PROCEDURE usp_PO_Transaction @TranType, @pocode, @FinYear
AS
SELECT 'Done' AS TranXaction, pocode, POSTATUS FROM lannedor_POASSET_HDR WHERE pocode = @pocode;
GO

-- GRN view/print: one row a received unit, with its allotment code.
CREATE PROCEDURE USP_Get_GrnViewPrintList @GRNNo, @FromDate, @ToDate, @VENCD
AS
SELECT a.FIXEDASSETCD, h.pocode, h.vendorcode, a.allotcd, a.assetcd, m.assetname, a.billamt, a.loccode
FROM lannedor_FAALLOT_DET a
LEFT JOIN lannedor_POASSET_HDR h ON h.GRNNO = a.FIXEDASSETCD
LEFT JOIN lannedor_assetmaster m ON m.assetcd = a.assetcd
WHERE (IFNULL(@GRNNo, '') = '' OR a.FIXEDASSETCD = @GRNNo)
  AND (IFNULL(@VENCD, '') = '' OR h.vendorcode = @VENCD)
  AND (IFNULL(@FromDate, '') = '' OR date(a.ENTRYON) >= date(@FromDate))
  AND (IFNULL(@ToDate, '') = '' OR date(a.ENTRYON) <= date(@ToDate))
ORDER BY a.FIXEDASSETCD, a.allotcd;
GO

-- Assign / reassign / dump of the units listed in @XML1 (/*/*[i]/allotcd, EmpCode): one document row a unit; the unit moves to
-- @ReassignToLocation when given, takes the employee, and is active ('Y') or dumped ('D' when @IsDump = 'Y').
CREATE PROCEDURE Usp_Insert_FixAssetType @XML1, @BaseLocationCode, @UserName, @BaseYearVal, @FIXEDASSETCD, @assetcd, @Dump, @IsDump, @ReassignToLocation, @Type
AS
INSERT INTO OBLELIN_FixAssetType (DocumentNo, DocumentDate, Type, allotcd, assetcd, FIXEDASSETCD, FromLocation, ToLocation, EmpCode, IsDump, Dump, FinYear, EntryBy)
SELECT (SELECT 'FAT' || printf('%05d', COUNT(DISTINCT DocumentNo) + 1) FROM OBLELIN_FixAssetType),
    datetime('now', 'localtime'), @Type, a.allotcd, a.assetcd, a.FIXEDASSETCD, a.loccode,
    COALESCE(NULLIF(@ReassignToLocation, ''), a.loccode),
    COALESCE(NULLIF(xml_value(@XML1, '/*/*[' || x.i || ']/EmpCode'), ''), a.EmpCode),
    IFNULL(NULLIF(@IsDump, ''), 'N'), @Dump, @BaseYearVal, @UserName
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML1, '/*/*')) SELECT i FROM n) x
JOIN lannedor_FAALLOT_DET a ON a.allotcd = xml_value(@XML1, '/*/*[' || x.i || ']/allotcd')
WHERE x.i <= xml_count(@XML1, '/*/*');
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML1, '/*/*'))
UPDATE lannedor_FAALLOT_DET
SET loccode = (SELECT t.ToLocation FROM OBLELIN_FixAssetType t WHERE t.allotcd = lannedor_FAALLOT_DET.allotcd ORDER BY t.rowid DESC LIMIT 1),
    EmpCode = (SELECT t.EmpCode FROM OBLELIN_FixAssetType t WHERE t.allotcd = lannedor_FAALLOT_DET.allotcd ORDER BY t.rowid DESC LIMIT 1),
    activeflag = CASE WHEN @IsDump = 'Y' THEN 'D' ELSE 'Y' END
WHERE allotcd IN (SELECT xml_value(@XML1, '/*/*[' || i || ']/allotcd') FROM n WHERE i <= xml_count(@XML1, '/*/*'));
SELECT 'Done' AS TranXaction, (SELECT DocumentNo FROM OBLELIN_FixAssetType ORDER BY rowid DESC LIMIT 1) AS DocumentNo;
GO

-- Assign / reassign / dump documents by date, location (from or to) and type; empty filters select all.
CREATE PROCEDURE Usp_GetFixAssetDetail @FromDate, @ToDate, @LocCode, @TYPE
AS
SELECT t.DocumentNo, t.DocumentDate, t.Type, t.allotcd, t.assetcd, m.assetname, t.FIXEDASSETCD, t.FromLocation, t.ToLocation, t.EmpCode, t.IsDump, t.Dump
FROM OBLELIN_FixAssetType t
LEFT JOIN lannedor_assetmaster m ON m.assetcd = t.assetcd
WHERE date(t.DocumentDate) BETWEEN date(@FromDate) AND date(@ToDate)
  AND (IFNULL(@LocCode, '') = '' OR @LocCode IN (t.FromLocation, t.ToLocation))
  AND (IFNULL(@TYPE, '') = '' OR t.Type = @TYPE)
ORDER BY t.DocumentNo, t.allotcd;
GO

-- Units in use (activeflag 'Y') of an item, location and employee, with their waive-off state; empty filters select all.
CREATE PROCEDURE Usp_GetWaveOffDetail @ITEMCODE, @LocCode, @empcode
AS
SELECT allotcd, assetcd, loccode, EmpCode, FIXEDASSETCD, billamt, activeflag, IFNULL(WaveOff, 'N') AS WaveOff, WaveOffRemarks
FROM lannedor_FAALLOT_DET
WHERE activeflag = 'Y'
  AND (IFNULL(@ITEMCODE, '') = '' OR assetcd = @ITEMCODE)
  AND (IFNULL(@LocCode, '') = '' OR loccode = @LocCode)
  AND (IFNULL(@empcode, '') = '' OR EmpCode = @empcode)
ORDER BY allotcd;
GO

-- Waive-off of the units listed in @xml (/*/*[i]/allotcd, Remarks).
CREATE PROCEDURE usp_Update_Wava_Change @xml
AS
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@xml, '/*/*')),
r AS (SELECT xml_value(@xml, '/*/*[' || i || ']/allotcd') AS allotcd, xml_value(@xml, '/*/*[' || i || ']/Remarks') AS Remarks FROM n WHERE i <= xml_count(@xml, '/*/*'))
UPDATE lannedor_FAALLOT_DET
SET WaveOff = 'Y', WaveOffRemarks = (SELECT Remarks FROM r WHERE r.allotcd = lannedor_FAALLOT_DET.allotcd), WaveOffDate = datetime('now', 'localtime')
WHERE allotcd IN (SELECT allotcd FROM r);
SELECT 'Done' AS TranXaction;
GO

-- Asset POs with their GRN generated and not yet in a vendor bill (@PoNo: one PO); empty filters select all.
CREATE PROCEDURE usp_PO_ListingGST @PoNo, @VendorCode, @FromDate, @ToDate, @Location
AS
SELECT pocode AS POCode, podate AS PODate, vendorcode AS VendorCode, vendorname AS VendorName, loccode AS Location, totalamt AS Amount, GRNNO AS GRNNo
FROM lannedor_POASSET_HDR h
WHERE GRNNO IS NOT NULL AND IFNULL(cancelled, 'N') <> 'Y' AND NOT EXISTS (SELECT 1 FROM lannedor_VENDORBILL_DET b WHERE b.DOCNO = h.pocode)
  AND (IFNULL(@PoNo, '') = '' OR pocode = @PoNo) AND (IFNULL(@VendorCode, '') = '' OR vendorcode = @VendorCode)
  AND date(podate) BETWEEN date(@FromDate) AND date(@ToDate) AND (IFNULL(@Location, '') = '' OR loccode = @Location)
ORDER BY pocode;
GO

-- The lines of an asset PO not yet received.
CREATE PROCEDURE usp_PO_Asset_Listing @PoCode
AS
SELECT d.pocode AS POCode, d.assetcd AS ICode, m.assetname AS IName, d.qty AS Qty, d.rate AS Rate, d.total AS Amount
FROM lannedor_POASSET_det d
LEFT JOIN lannedor_assetmaster m ON m.assetcd = d.assetcd
WHERE d.pocode = @PoCode AND IFNULL(d.activeflag, 'N') = 'N'
ORDER BY d.srno;
GO

-- Received units not yet assigned (activeflag 'N'), by GRN or PO (@DocNo), vendor, GRN date and location.
CREATE PROCEDURE USP_Asset_Listing_For_Assign @DocNo, @VendorCode, @FromDate, @ToDate, @Location
AS
SELECT a.FIXEDASSETCD AS GRNNo, h.pocode AS POCode, h.vendorcode AS VendorCode, a.allotcd AS AllotCode, a.assetcd AS ICode, m.assetname AS IName,
    a.loccode AS Location, a.billamt AS Amount, a.EmpCode, a.MFGSrNo
FROM lannedor_FAALLOT_DET a
LEFT JOIN lannedor_POASSET_HDR h ON h.GRNNO = a.FIXEDASSETCD
LEFT JOIN lannedor_assetmaster m ON m.assetcd = a.assetcd
WHERE a.activeflag = 'N' AND (IFNULL(@DocNo, '') = '' OR @DocNo IN (a.FIXEDASSETCD, h.pocode)) AND (IFNULL(@VendorCode, '') = '' OR h.vendorcode = @VendorCode)
  AND date(a.ENTRYON) BETWEEN date(@FromDate) AND date(@ToDate) AND (IFNULL(@Location, '') = '' OR a.loccode = @Location)
ORDER BY a.allotcd;
GO

-- Assigned units (activeflag 'Y'), by GRN or PO, vendor, install (else GRN) date and location.
CREATE PROCEDURE USP_Asset_Listing_For_Assign_ViewPrint @DocNo, @VendorCode, @FromDate, @ToDate, @Location
AS
SELECT a.FIXEDASSETCD AS GRNNo, h.pocode AS POCode, h.vendorcode AS VendorCode, a.allotcd AS AllotCode, a.assetcd AS ICode, m.assetname AS IName,
    a.loccode AS Location, a.billamt AS Amount, a.EmpCode, a.MFGSrNo
FROM lannedor_FAALLOT_DET a
LEFT JOIN lannedor_POASSET_HDR h ON h.GRNNO = a.FIXEDASSETCD
LEFT JOIN lannedor_assetmaster m ON m.assetcd = a.assetcd
WHERE a.activeflag = 'Y' AND (IFNULL(@DocNo, '') = '' OR @DocNo IN (a.FIXEDASSETCD, h.pocode)) AND (IFNULL(@VendorCode, '') = '' OR h.vendorcode = @VendorCode)
  AND date(IFNULL(a.InstallDate, a.ENTRYON)) BETWEEN date(@FromDate) AND date(@ToDate) AND (IFNULL(@Location, '') = '' OR a.loccode = @Location)
ORDER BY a.allotcd;
GO

-- Assigns the received unit @allocd: location, department, employee, install date, description, manufacturer's serial number.
CREATE PROCEDURE usp_InsertUpdateAssets @AssignLoc, @dpartname, @Employee, @instdate, @desc, @MFGSrNo, @allocd, @GRCD
AS
UPDATE lannedor_FAALLOT_DET
SET loccode = COALESCE(NULLIF(@AssignLoc, ''), loccode), Department = @dpartname, EmpCode = @Employee, InstallDate = datetime(NULLIF(@instdate, '')),
    description_detail = COALESCE(NULLIF(@desc, ''), description_detail), MFGSrNo = @MFGSrNo, activeflag = 'Y'
WHERE allotcd = @allocd;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'No such unit' END AS TranXaction;
GO

-- How many units carry the manufacturer's serial number @DocNo.
CREATE PROCEDURE CheckMFGSrNoDuplicate @DocNo
AS
SELECT COUNT(*) AS DuplicateCount FROM lannedor_FAALLOT_DET WHERE MFGSrNo = @DocNo;
GO

-- Dumped units whose dump document falls in the dates, by item and location; empty filters select all.
CREATE PROCEDURE Usp_GetDumpDetail @FromDate, @ToDate, @ITEMCODE, @LocCode
AS
SELECT a.allotcd, a.assetcd, a.loccode, a.FIXEDASSETCD, a.billamt, a.activeflag, a.EmpCode, a.description_detail
FROM lannedor_FAALLOT_DET a
WHERE a.activeflag = 'D' AND (IFNULL(@ITEMCODE, '') = '' OR a.assetcd = @ITEMCODE) AND (IFNULL(@LocCode, '') = '' OR a.loccode = @LocCode)
  AND EXISTS (SELECT 1 FROM OBLELIN_FixAssetType t WHERE t.allotcd = a.allotcd AND t.IsDump = 'Y' AND date(t.DocumentDate) BETWEEN date(@FromDate) AND date(@ToDate))
ORDER BY a.allotcd;
GO

-- Asset codes in use (no expiry or a future one).
CREATE PROCEDURE USP_GetASSETCODE
AS
SELECT assetcd, assetname FROM lannedor_assetmaster WHERE ExpiryDate IS NULL OR ExpiryDate > datetime('now', 'localtime') ORDER BY assetcd;
GO

-- Assign / reassign / dump documents by number, GRN, date and type; empty filters select all.
CREATE PROCEDURE USP_GetFIXASSETVIEWPRINTDETAILS @DocumentNo, @GRNNo, @FromDate, @ToDate, @TYPE
AS
SELECT t.DocumentNo, t.DocumentDate, t.Type, t.allotcd, t.assetcd, m.assetname, t.FIXEDASSETCD, t.FromLocation, t.ToLocation, t.EmpCode, t.IsDump, t.Dump
FROM OBLELIN_FixAssetType t
LEFT JOIN lannedor_assetmaster m ON m.assetcd = t.assetcd
WHERE (IFNULL(@DocumentNo, '') = '' OR t.DocumentNo = @DocumentNo) AND (IFNULL(@GRNNo, '') = '' OR t.FIXEDASSETCD = @GRNNo)
  AND (IFNULL(@FromDate, '') = '' OR date(t.DocumentDate) >= date(@FromDate)) AND (IFNULL(@ToDate, '') = '' OR date(t.DocumentDate) <= date(@ToDate))
  AND (IFNULL(@TYPE, '') = '' OR t.Type = @TYPE)
ORDER BY t.DocumentNo, t.allotcd;
GO

-- PaymentService
-- XML arguments are lists <ArrayOfDocumentElement><DocumentElement>...</DocumentElement>...</ArrayOfDocumentElement>
-- and single headers <DocumentElement>...</DocumentElement>. Dates come as yyyy-MM-dd (or dd MMM yyyy where the C# sends that).

-- BA / franchise bill entry: dockets of the location (origin for booking, destination for delivery) not yet in a BA bill
CREATE PROCEDURE Usp_BA_Docket_Listing @VendorCode, @Location, @BookingDelivery, @FromDate, @ToDate, @DocumentNo, @DATETYPE
AS
SELECT m.DOCKNO, m.DOCKDT, m.ORGNCD, m.DESTCD, m.PKGSNO, m.CHRGWT, m.DKTTOT
FROM LanneDor_Master_Docket m
WHERE m.Cancelled = 'N'
  AND CASE WHEN @BookingDelivery = 'D' THEN m.DESTCD ELSE m.ORGNCD END = @Location
  AND date(m.DOCKDT) BETWEEN COALESCE(date(@FromDate), printf('%s-%02d-%s', substr(@FromDate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@FromDate, 4, 3)) + 2) / 3, substr(@FromDate, 1, 2))) AND COALESCE(date(@ToDate), printf('%s-%02d-%s', substr(@ToDate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@ToDate, 4, 3)) + 2) / 3, substr(@ToDate, 1, 2)))
  AND (IFNULL(@DocumentNo, '') = '' OR m.DOCKNO = @DocumentNo)
  AND NOT EXISTS (SELECT 1 FROM lannedor_VENDORBILL_DET b JOIN lannedor_VENDORBILL_HDR h ON h.BILLNO = b.BILLNO
                  WHERE h.BILLTYPE = 'BA' AND b.DOCNO = m.DOCKNO AND b.DOCTYPE = @BookingDelivery)
ORDER BY m.DOCKDT, m.DOCKNO;
GO

-- franchise dockets are listed the same way
CREATE PROCEDURE Usp_Franchise_Docket_Listing @VendorCode, @Location, @BookingDelivery, @FromDate, @ToDate, @DocumentNo, @DATETYPE
AS
SELECT m.DOCKNO, m.DOCKDT, m.ORGNCD, m.DESTCD, m.PKGSNO, m.CHRGWT, m.DKTTOT
FROM LanneDor_Master_Docket m
WHERE m.Cancelled = 'N'
  AND CASE WHEN @BookingDelivery = 'D' THEN m.DESTCD ELSE m.ORGNCD END = @Location
  AND date(m.DOCKDT) BETWEEN COALESCE(date(@FromDate), printf('%s-%02d-%s', substr(@FromDate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@FromDate, 4, 3)) + 2) / 3, substr(@FromDate, 1, 2))) AND COALESCE(date(@ToDate), printf('%s-%02d-%s', substr(@ToDate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@ToDate, 4, 3)) + 2) / 3, substr(@ToDate, 1, 2)))
  AND (IFNULL(@DocumentNo, '') = '' OR m.DOCKNO = @DocumentNo)
  AND NOT EXISTS (SELECT 1 FROM lannedor_VENDORBILL_DET b JOIN lannedor_VENDORBILL_HDR h ON h.BILLNO = b.BILLNO
                  WHERE h.BILLTYPE = 'BA' AND b.DOCNO = m.DOCKNO AND b.DOCTYPE = @BookingDelivery)
ORDER BY m.DOCKDT, m.DOCKNO;
GO

-- a BA bill: header from Xml_PAY_Mst (VendorCode, VendorBillNo, BillDate), dockets from Xml_PAY_Det (DockNo, BookingDelivery,
-- Amount), GST lines from Xml_GSTCharges (Amount); net = dockets + GST
CREATE PROCEDURE Usp_Doc_BA_BillEntry_NewPortalGST @Location, @Xml_PAY_Det, @Xml_PAY_Mst, @Xml_GSTCharges, @FinYear, @EntryBy
AS
INSERT INTO lannedor_VENDORBILL_HDR (BILLDT, BILLTYPE, VENDORCODE, VENDORBILLNO, BRCD, FINYEAR, GSTAMT, PAIDAMT, ENTRYBY, ENTRYDT)
VALUES (COALESCE(datetime(xml_value(@Xml_PAY_Mst, '//BillDate')), datetime('now', 'localtime')), 'BA', xml_value(@Xml_PAY_Mst, '//VendorCode'),
    xml_value(@Xml_PAY_Mst, '//VendorBillNo'), @Location, @FinYear, COALESCE(xml_value(@Xml_GSTCharges, 'sum(//DocumentElement/Amount)'), 0), 0, @EntryBy, datetime('now', 'localtime'));
UPDATE lannedor_VENDORBILL_HDR SET BILLNO = 'VB' || printf('%06d', Id) WHERE BILLNO IS NULL;
INSERT INTO lannedor_VENDORBILL_DET (BILLNO, SRNO, DOCNO, DOCTYPE, AMOUNT)
SELECT (SELECT BILLNO FROM lannedor_VENDORBILL_HDR WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_HDR)), x.i, xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/DockNo'), xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/BookingDelivery'), xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/Amount')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml_PAY_Det, '//DocumentElement')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Xml_PAY_Det, '//DocumentElement');
UPDATE lannedor_VENDORBILL_HDR SET NETAMT = GSTAMT + COALESCE((SELECT SUM(AMOUNT) FROM lannedor_VENDORBILL_DET b WHERE b.BILLNO = lannedor_VENDORBILL_HDR.BILLNO), 0)
WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_HDR);
UPDATE lannedor_VENDORBILL_HDR SET PENDAMT = NETAMT - PAIDAMT, GeneratedVoucher = 'NA' WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_HDR);
SELECT 'Done' AS TranXaction, BILLNO AS BillNo, NETAMT AS NetAmt FROM lannedor_VENDORBILL_HDR WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_HDR);
GO

-- THC advance and balance payment: THCs with advance (or balance) still to pay
CREATE PROCEDURE LANNEDOR_Vendor_Payment_Listing @DocType, @Type, @FromDate, @ToDate, @VendorCode, @SDocNo, @MDocNo, @Blank1, @BaseLocation, @DocType2, @Blank2, @Blank3
AS
SELECT *, AdvanceAmt - AdvancePaid AS PendingAdvance FROM (
    SELECT t.THCNO AS DocNo, t.THCDT AS DocDate, 'THC' AS DocType, t.VendorCode, v.VENDORNAME AS VendorName, t.VehicleNo, t.ContractAmt, t.AdvanceAmt,
        COALESCE((SELECT SUM(f.Amount) FROM LANNEDOR_THC_PDC_FIN_DET f WHERE f.DOCNO = t.THCNO AND f.TransactionType = 'Advance Payment'), 0) AS AdvancePaid
    FROM lannedor_THC_HDR t LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = t.VendorCode
    WHERE date(t.THCDT) BETWEEN date(@FromDate) AND date(@ToDate)
      AND (@VendorCode = '' OR t.VendorCode = @VendorCode) AND (@SDocNo = '' OR t.THCNO = @SDocNo) AND (@BaseLocation = '' OR t.BRCD = @BaseLocation))
WHERE AdvanceAmt - AdvancePaid > 0;
GO

CREATE PROCEDURE LANNEDOR_Vendor_Payment_ListingGST @DocType, @Type, @FromDate, @ToDate, @VendorCode, @SDocNo, @MDocNo, @Blank1, @BaseLocation, @DocType2, @ContractSubtype, @Blank2, @GSTType, @StateCode
AS
SELECT DocNo, DocDate, DocType, VendorCode, VendorName, VehicleNo, ContractAmt, AdvancePaid, BalancePaid, ContractAmt - AdvancePaid - BalancePaid AS BalanceAmt FROM (
    SELECT t.THCNO AS DocNo, t.THCDT AS DocDate, 'THC' AS DocType, t.VendorCode, v.VENDORNAME AS VendorName, t.VehicleNo, t.ContractAmt,
        COALESCE((SELECT SUM(f.Amount) FROM LANNEDOR_THC_PDC_FIN_DET f WHERE f.DOCNO = t.THCNO AND f.TransactionType = 'Advance Payment'), 0) AS AdvancePaid,
        COALESCE((SELECT SUM(f.Amount) FROM LANNEDOR_THC_PDC_FIN_DET f WHERE f.DOCNO = t.THCNO AND f.TransactionType = 'Balance Payment'), 0) AS BalancePaid
    FROM lannedor_THC_HDR t LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = t.VendorCode
    WHERE date(t.THCDT) BETWEEN date(@FromDate) AND date(@ToDate)
      AND (@VendorCode = '' OR t.VendorCode = @VendorCode) AND (@SDocNo = '' OR t.THCNO = @SDocNo) AND (@BaseLocation = '' OR t.BRCD = @BaseLocation))
WHERE ContractAmt - AdvancePaid - BalancePaid > 0;
GO

-- payments: one row a document (DocNo, DocType, Amount; KM-based: KM, RatePerKM) under one voucher
CREATE PROCEDURE Usp_Doc_Advance_Payment @BRCD, @Xml_PAY_Det, @FinYear, @EntryBy
AS
INSERT INTO LANNEDOR_THC_PDC_FIN_DET (DOCNO, DOCTYPE, TransactionType, Amount, BRCD, FinYear, EntryBy, EntryDate)
SELECT xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/DocNo'), COALESCE(xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/DocType'), 'THC'), 'Advance Payment', xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/Amount'), @BRCD, @FinYear, @EntryBy, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml_PAY_Det, '//DocumentElement')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Xml_PAY_Det, '//DocumentElement');
UPDATE LANNEDOR_THC_PDC_FIN_DET SET VoucherNo = 'VR' || printf('%06d', (SELECT MIN(Id) FROM LANNEDOR_THC_PDC_FIN_DET WHERE VoucherNo IS NULL)) WHERE VoucherNo IS NULL;
SELECT VoucherNo, 'Done' AS TranXaction FROM LANNEDOR_THC_PDC_FIN_DET WHERE Id = (SELECT MAX(Id) FROM LANNEDOR_THC_PDC_FIN_DET);
GO

CREATE PROCEDURE Usp_Doc_Balance_Payment @BRCD, @Xml_PAY_Det, @FinYear, @EntryBy
AS
INSERT INTO LANNEDOR_THC_PDC_FIN_DET (DOCNO, DOCTYPE, TransactionType, Amount, BRCD, FinYear, EntryBy, EntryDate)
SELECT xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/DocNo'), COALESCE(xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/DocType'), 'THC'), 'Balance Payment', xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/Amount'), @BRCD, @FinYear, @EntryBy, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml_PAY_Det, '//DocumentElement')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Xml_PAY_Det, '//DocumentElement');
UPDATE LANNEDOR_THC_PDC_FIN_DET SET VoucherNo = 'VR' || printf('%06d', (SELECT MIN(Id) FROM LANNEDOR_THC_PDC_FIN_DET WHERE VoucherNo IS NULL)) WHERE VoucherNo IS NULL;
SELECT VoucherNo, 'Done' AS TranXaction FROM LANNEDOR_THC_PDC_FIN_DET WHERE Id = (SELECT MAX(Id) FROM LANNEDOR_THC_PDC_FIN_DET);
GO

CREATE PROCEDURE Usp_Doc_Balance_Payment_KM_Based @BRCD, @Xml_PAY_Det, @FinYear, @EntryBy
AS
INSERT INTO LANNEDOR_THC_PDC_FIN_DET (DOCNO, DOCTYPE, TransactionType, Amount, BRCD, FinYear, EntryBy, EntryDate)
SELECT xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/DocNo'), COALESCE(xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/DocType'), 'THC'), 'Balance Payment',
    CAST(xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/KM') AS REAL) * CAST(xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/RatePerKM') AS REAL), @BRCD, @FinYear, @EntryBy, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml_PAY_Det, '//DocumentElement')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Xml_PAY_Det, '//DocumentElement');
UPDATE LANNEDOR_THC_PDC_FIN_DET SET VoucherNo = 'VR' || printf('%06d', (SELECT MIN(Id) FROM LANNEDOR_THC_PDC_FIN_DET WHERE VoucherNo IS NULL)) WHERE VoucherNo IS NULL;
SELECT VoucherNo, 'Done' AS TranXaction FROM LANNEDOR_THC_PDC_FIN_DET WHERE Id = (SELECT MAX(Id) FROM LANNEDOR_THC_PDC_FIN_DET);
GO

-- THC bill entry: a vendor bill of the documents (DocNo, VendorCode, VendorBillNo, Amount) plus GST (Amount); what was paid
-- as advance/balance counts as paid. A journal voucher is generated for the amount left to pay; none ('NA') when nothing is left.
CREATE PROCEDURE Usp_Doc_BillEntry_NewPortalGST @BRCD, @Xml_PAY_Det, @xmlDocGSTCha, @FinYear, @EntryBy
AS
INSERT INTO lannedor_VENDORBILL_HDR (BILLDT, BILLTYPE, VENDORCODE, VENDORBILLNO, BRCD, FINYEAR, GSTAMT, ENTRYBY, ENTRYDT)
VALUES (datetime('now', 'localtime'), 'THC', xml_value(@Xml_PAY_Det, '//DocumentElement[1]/VendorCode'), xml_value(@Xml_PAY_Det, '//DocumentElement[1]/VendorBillNo'),
    @BRCD, @FinYear, COALESCE(xml_value(@xmlDocGSTCha, 'sum(//DocumentElement/Amount)'), 0), @EntryBy, datetime('now', 'localtime'));
UPDATE lannedor_VENDORBILL_HDR SET BILLNO = 'VB' || printf('%06d', Id) WHERE BILLNO IS NULL;
INSERT INTO lannedor_VENDORBILL_DET (BILLNO, SRNO, DOCNO, DOCTYPE, AMOUNT)
SELECT (SELECT BILLNO FROM lannedor_VENDORBILL_HDR WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_HDR)), x.i, xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/DocNo'), COALESCE(xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/DocType'), 'THC'), xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/Amount')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml_PAY_Det, '//DocumentElement')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Xml_PAY_Det, '//DocumentElement');
UPDATE lannedor_VENDORBILL_HDR SET
    NETAMT = GSTAMT + COALESCE((SELECT SUM(AMOUNT) FROM lannedor_VENDORBILL_DET b WHERE b.BILLNO = lannedor_VENDORBILL_HDR.BILLNO), 0),
    PAIDAMT = COALESCE((SELECT SUM(f.Amount) FROM LANNEDOR_THC_PDC_FIN_DET f JOIN lannedor_VENDORBILL_DET b ON b.DOCNO = f.DOCNO
                        WHERE b.BILLNO = lannedor_VENDORBILL_HDR.BILLNO AND f.TransactionType IN ('Advance Payment', 'Balance Payment')), 0)
WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_HDR);
UPDATE lannedor_VENDORBILL_HDR SET PENDAMT = NETAMT - PAIDAMT,
    GeneratedVoucher = CASE WHEN NETAMT - PAIDAMT > 0 THEN 'JV' || printf('%06d', Id) ELSE 'NA' END
WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_HDR);
INSERT INTO LANNEDOR_THC_PDC_FIN_DET (DOCNO, DOCTYPE, TransactionType, VoucherNo, Amount, BRCD, FinYear, EntryBy, EntryDate)
SELECT b.DOCNO, b.DOCTYPE, 'Bill Entry', h.BILLNO, b.AMOUNT, @BRCD, @FinYear, @EntryBy, datetime('now', 'localtime')
FROM lannedor_VENDORBILL_DET b JOIN lannedor_VENDORBILL_HDR h ON h.BILLNO = b.BILLNO WHERE h.Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_HDR);
SELECT BILLNO AS BillNo, 'Done' AS TranXaction, GeneratedVoucher FROM lannedor_VENDORBILL_HDR WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_HDR);
GO

-- KM-based THC bill entry: each document's amount is KM x RatePerKM; no GST
CREATE PROCEDURE Usp_Doc_BillEntry_KM_Based @BRCD, @Xml_PAY_Det, @FinYear, @EntryBy
AS
INSERT INTO lannedor_VENDORBILL_HDR (BILLDT, BILLTYPE, VENDORCODE, VENDORBILLNO, BRCD, FINYEAR, GSTAMT, ENTRYBY, ENTRYDT)
VALUES (datetime('now', 'localtime'), 'THC', xml_value(@Xml_PAY_Det, '//DocumentElement[1]/VendorCode'), xml_value(@Xml_PAY_Det, '//DocumentElement[1]/VendorBillNo'),
    @BRCD, @FinYear, 0, @EntryBy, datetime('now', 'localtime'));
UPDATE lannedor_VENDORBILL_HDR SET BILLNO = 'VB' || printf('%06d', Id) WHERE BILLNO IS NULL;
INSERT INTO lannedor_VENDORBILL_DET (BILLNO, SRNO, DOCNO, DOCTYPE, AMOUNT)
SELECT (SELECT BILLNO FROM lannedor_VENDORBILL_HDR WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_HDR)), x.i, xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/DocNo'), COALESCE(xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/DocType'), 'THC'),
    CAST(xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/KM') AS REAL) * CAST(xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/RatePerKM') AS REAL)
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml_PAY_Det, '//DocumentElement')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Xml_PAY_Det, '//DocumentElement');
UPDATE lannedor_VENDORBILL_HDR SET
    NETAMT = COALESCE((SELECT SUM(AMOUNT) FROM lannedor_VENDORBILL_DET b WHERE b.BILLNO = lannedor_VENDORBILL_HDR.BILLNO), 0),
    PAIDAMT = COALESCE((SELECT SUM(f.Amount) FROM LANNEDOR_THC_PDC_FIN_DET f JOIN lannedor_VENDORBILL_DET b ON b.DOCNO = f.DOCNO
                        WHERE b.BILLNO = lannedor_VENDORBILL_HDR.BILLNO AND f.TransactionType IN ('Advance Payment', 'Balance Payment')), 0)
WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_HDR);
UPDATE lannedor_VENDORBILL_HDR SET PENDAMT = NETAMT - PAIDAMT WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_HDR);
INSERT INTO LANNEDOR_THC_PDC_FIN_DET (DOCNO, DOCTYPE, TransactionType, VoucherNo, Amount, BRCD, FinYear, EntryBy, EntryDate)
SELECT b.DOCNO, b.DOCTYPE, 'Bill Entry', h.BILLNO, b.AMOUNT, @BRCD, @FinYear, @EntryBy, datetime('now', 'localtime')
FROM lannedor_VENDORBILL_DET b JOIN lannedor_VENDORBILL_HDR h ON h.BILLNO = b.BILLNO WHERE h.Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_HDR);
SELECT BILLNO AS BillNo, 'Done' AS TranXaction FROM lannedor_VENDORBILL_HDR WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_HDR);
GO

-- other vendor bill entry (EntryType: expense, fuel slip, PO, job order, GRN, load/unload, connectivity, PRS/DRS):
-- header Xml_PAY_Mst (VendorCode, VendorBillNo, BillDate), lines Xml_PAY_Det (DocNo, DocType, AccCode, Amount, Narration),
-- GST lines Xml_GST_Det (Amount)
CREATE PROCEDURE Usp_BillEntryGST @Location, @Xml_PAY_Det, @Xml_PAY_Mst, @Xml_GST_Det, @FinYear, @BaseYearVal, @EntryBy, @EntryType
AS
INSERT INTO lannedor_VENDORBILL_HDR (BILLDT, BILLTYPE, VENDORCODE, VENDORBILLNO, BRCD, FINYEAR, GSTAMT, PAIDAMT, ENTRYBY, ENTRYDT)
VALUES (COALESCE(datetime(xml_value(@Xml_PAY_Mst, '//BillDate')), datetime('now', 'localtime')), @EntryType, xml_value(@Xml_PAY_Mst, '//VendorCode'),
    xml_value(@Xml_PAY_Mst, '//VendorBillNo'), @Location, @FinYear, COALESCE(xml_value(@Xml_GST_Det, 'sum(//DocumentElement/Amount)'), 0), 0, @EntryBy, datetime('now', 'localtime'));
UPDATE lannedor_VENDORBILL_HDR SET BILLNO = 'VB' || printf('%06d', Id) WHERE BILLNO IS NULL;
INSERT INTO lannedor_VENDORBILL_DET (BILLNO, SRNO, DOCNO, DOCTYPE, ACCCODE, AMOUNT, NARRATION)
SELECT (SELECT BILLNO FROM lannedor_VENDORBILL_HDR WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_HDR)), x.i, xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/DocNo'), xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/DocType'),
    xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/AccCode'), xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/Amount'), xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/Narration')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml_PAY_Det, '//DocumentElement')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Xml_PAY_Det, '//DocumentElement');
UPDATE lannedor_VENDORBILL_HDR SET NETAMT = GSTAMT + COALESCE((SELECT SUM(AMOUNT) FROM lannedor_VENDORBILL_DET b WHERE b.BILLNO = lannedor_VENDORBILL_HDR.BILLNO), 0)
WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_HDR);
UPDATE lannedor_VENDORBILL_HDR SET PENDAMT = NETAMT - PAIDAMT, GeneratedVoucher = 'NA' WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_HDR);
SELECT 'Done' AS TranXaction, BILLNO AS BillNo, NETAMT AS NetAmt FROM lannedor_VENDORBILL_HDR WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_HDR);
GO

CREATE PROCEDURE usp_next_vendorbillentry_code @Brcd, @date
AS
SELECT 'VB' || printf('%06d', COALESCE(MAX(Id), 0) + 1) AS BillNo FROM lannedor_VENDORBILL_HDR;
GO

-- fuel slips of the vendor not yet in a vendor bill
CREATE PROCEDURE USP_FLEET_FUELSLIP_BILLENTRY @FromDate, @ToDate, @VendorCode, @VendorService, @VehicleNo
AS
SELECT s.SlipNo, s.SlipDate, s.VehicleNo, s.TripSheetNo, s.VendorCode, s.Qty, s.Rate, s.Amount
FROM LANNEDOR_FLEET_FUEL_SLIP s
WHERE s.VendorCode = @VendorCode AND date(s.SlipDate) BETWEEN date(@FromDate) AND date(@ToDate) AND (@VehicleNo = '' OR s.VehicleNo = @VehicleNo)
  AND NOT EXISTS (SELECT 1 FROM lannedor_VENDORBILL_DET b WHERE b.DOCNO = s.SlipNo)
ORDER BY s.SlipDate, s.SlipNo;
GO

-- vendor bills with an amount still to pay
CREATE PROCEDURE usp_Bill_Listing @BillNo, @VendorCode, @FromDate, @ToDate, @Location, @VBillNo, @BillType
AS
SELECT h.BILLNO AS BillNo, h.BILLDT AS BillDate, h.BILLTYPE AS BillType, h.VENDORCODE AS VendorCode, v.VENDORNAME AS VendorName,
    h.VENDORBILLNO AS VendorBillNo, h.NETAMT AS NetAmt, h.PAIDAMT AS PaidAmt, h.PENDAMT AS PendingAmt
FROM lannedor_VENDORBILL_HDR h LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = h.VENDORCODE
WHERE h.PENDAMT > 0 AND (@BillNo = '' OR h.BILLNO = @BillNo) AND (@VendorCode = '' OR h.VENDORCODE = @VendorCode)
  AND (@Location = '' OR h.BRCD = @Location) AND (@VBillNo = '' OR h.VENDORBILLNO = @VBillNo) AND (@BillType = '' OR h.BILLTYPE = @BillType)
  AND (@FromDate = '' OR date(h.BILLDT) >= date(@FromDate)) AND (@ToDate = '' OR date(h.BILLDT) <= date(@ToDate))
ORDER BY h.Id;
GO

CREATE PROCEDURE Usp_DebitNote_Listing @VendorCode
AS
SELECT DNNo, DNDate, VendorCode, Amount, AdjustedAmt, Amount - AdjustedAmt AS PendingAmt
FROM OBLELIN_DebitNote WHERE VendorCode = @VendorCode AND Cancelled = 'N' AND Amount - AdjustedAmt > 0 ORDER BY DNNo;
GO

-- what the vendor's bills and rent bills still have to be paid
CREATE PROCEDURE USP_GetVendorOutStanding @VendorCode, @FinYear
AS
SELECT @VendorCode AS VendorCode, COALESCE((SELECT SUM(PENDAMT) FROM lannedor_VENDORBILL_HDR WHERE VENDORCODE = @VendorCode), 0)
    + COALESCE((SELECT SUM(b.NetAmount - COALESCE((SELECT SUM(p.PayAmount) FROM OBLELIN_Rent_Bill_Payment p WHERE p.BillNo = b.BillNo), 0))
        FROM OBLELIN_Rent_BillMST b WHERE b.VendorCode = @VendorCode), 0) AS OutStanding;
GO

-- bill payment: header Xml_PAY_MST (VoucherDate, PaymentMode, ChqNo, ChqDate), bills Xml_PAY_Det (BillNo, PayAmt), debit notes
-- adjusted against them Xml_DebitNote (DNNo, BillNo, Amount); a bill is settled by what is paid plus the debit notes adjusted
CREATE PROCEDURE Usp_BillEntry_PaymentGST @BRCD, @Xml_PAY_Det, @Xml_PAY_MST, @FinYear, @UserName, @Xml_DebitNote
AS
INSERT INTO lannedor_VENDORBILL_PAYMENT (VoucherDate, BILLNO, PayAmt, DNAdjAmt, PaymentMode, ChqNo, ChqDate, BRCD, FinYear, EntryBy, EntryDate)
SELECT COALESCE(datetime(xml_value(@Xml_PAY_MST, '//VoucherDate')), datetime('now', 'localtime')), b.BillNo, b.PayAmt,
    COALESCE(xml_value(@Xml_DebitNote, 'sum(//DocumentElement[BillNo="' || b.BillNo || '"]/Amount)'), 0),
    xml_value(@Xml_PAY_MST, '//PaymentMode'), xml_value(@Xml_PAY_MST, '//ChqNo'), datetime(xml_value(@Xml_PAY_MST, '//ChqDate')), @BRCD, @FinYear, @UserName, datetime('now', 'localtime')
FROM (SELECT xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/BillNo') AS BillNo, COALESCE(xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/PayAmt'), 0) AS PayAmt
      FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml_PAY_Det, '//DocumentElement')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Xml_PAY_Det, '//DocumentElement')) b;
UPDATE lannedor_VENDORBILL_PAYMENT SET VoucherNo = 'VP' || printf('%06d', (SELECT MIN(Id) FROM lannedor_VENDORBILL_PAYMENT WHERE VoucherNo IS NULL)) WHERE VoucherNo IS NULL;
UPDATE lannedor_VENDORBILL_HDR SET PAIDAMT = PAIDAMT + (SELECT SUM(p.PayAmt + p.DNAdjAmt) FROM lannedor_VENDORBILL_PAYMENT p
        WHERE p.BILLNO = lannedor_VENDORBILL_HDR.BILLNO AND p.VoucherNo = (SELECT VoucherNo FROM lannedor_VENDORBILL_PAYMENT WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_PAYMENT)))
WHERE BILLNO IN (SELECT BILLNO FROM lannedor_VENDORBILL_PAYMENT WHERE VoucherNo = (SELECT VoucherNo FROM lannedor_VENDORBILL_PAYMENT WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_PAYMENT)));
UPDATE lannedor_VENDORBILL_HDR SET PENDAMT = NETAMT - PAIDAMT
WHERE BILLNO IN (SELECT BILLNO FROM lannedor_VENDORBILL_PAYMENT WHERE VoucherNo = (SELECT VoucherNo FROM lannedor_VENDORBILL_PAYMENT WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_PAYMENT)));
UPDATE OBLELIN_DebitNote SET AdjustedAmt = AdjustedAmt + xml_value(@Xml_DebitNote, 'sum(//DocumentElement[DNNo="' || DNNo || '"]/Amount)')
WHERE xml_count(@Xml_DebitNote, '//DocumentElement[DNNo="' || DNNo || '"]') > 0;
SELECT VoucherNo, 'Done' AS TranXaction FROM lannedor_VENDORBILL_PAYMENT WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_PAYMENT);
GO

CREATE PROCEDURE LANNEDOR_Chq_Duplicate_Check @Chqno, @ChqDate
AS
SELECT COUNT(DISTINCT VoucherNo) AS Cnt FROM lannedor_VENDORBILL_PAYMENT WHERE ChqNo = @Chqno AND date(ChqDate) = COALESCE(date(@ChqDate), printf('%s-%02d-%s', substr(@ChqDate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@ChqDate, 4, 3)) + 2) / 3, substr(@ChqDate, 1, 2)));
GO

-- debit voucher halt: the branch's cash balance in the financial year @fin_year (yy_yy) from @FIN_Start (dd MMM yy) to
-- @Trn_date; Halt is Y when it does not cover @Netamt
CREATE PROCEDURE LANNEDOR_DR_VR_Trn_Halt @Brcd, @Trn_date, @FIN_Start, @fin_year, @Netamt
AS
SELECT CASE WHEN COALESCE(SUM(debit - credit), 0) < CAST(@Netamt AS REAL) THEN 'Y' ELSE 'N' END AS Halt, COALESCE(SUM(debit - credit), 0) AS CashBalance
FROM lannedor_acctrans
WHERE brcd = @Brcd AND finyear = @fin_year AND acccode = 'CASH' AND IFNULL(voucher_cancel, 'N') <> 'Y'
  AND date(transdate) >= printf('20%s-%02d-%s', substr(@FIN_Start, 8, 2), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@FIN_Start, 4, 3)) + 2) / 3, substr(@FIN_Start, 1, 2))
  AND date(transdate) <= COALESCE(date(@Trn_date), printf('%s-%02d-%s', substr(@Trn_date, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@Trn_date, 4, 3)) + 2) / 3, substr(@Trn_date, 1, 2)));
GO

-- octroi agent bill: validation, the docket's financial year, its octroi details
CREATE PROCEDURE USP_Oct_Docket_Validation @DockNo, @Type, @Blank1, @Blank2
AS
SELECT CASE WHEN m.DOCKNO IS NULL OR m.Cancelled = 'Y' THEN 'F' ELSE 'T' END AS Status,
    CASE WHEN m.DOCKNO IS NULL THEN 'Docket not found' WHEN m.Cancelled = 'Y' THEN 'Docket is cancelled' ELSE '' END AS Message
FROM (SELECT @DockNo AS DockNo) k LEFT JOIN LanneDor_Master_Docket m ON m.DOCKNO = k.DockNo;
GO

CREATE PROCEDURE USP_Get_Oct_Docket_FinYear @DockNo
AS
SELECT FinYear AS Finyear FROM LanneDor_Master_Docket WHERE DOCKNO = @DockNo;
GO

CREATE PROCEDURE usp_get_AgentBill_GridDetails_NewPortal @DockNo
AS
SELECT d.octamt AS OCTAMT, d.recptno AS RECPTNO, strftime('%d/%m/%Y', d.recptdt) AS RECPTDT, strftime('%d/%m/%Y', m.DOCKDT) AS DOCKDT,
    CASE WHEN h.ocbillno IS NULL THEN 'N' ELSE 'Y' END AS STATUS
FROM lannedor_oct_det d JOIN LanneDor_Master_Docket m ON m.DOCKNO = d.dockno
LEFT JOIN lannedor_oct_hdr h ON h.ocbillno = d.ocbillno AND h.cancel_yn = 'N'
WHERE d.dockno = @DockNo;
GO

CREATE PROCEDURE USP_GETOctroi_Vendor @Prefix
AS
SELECT VENDORCODE AS CodeId, VENDORNAME AS CodeDesc FROM lannedor_VENDOR_HDR WHERE Vendor_Type = 'OCTROI' AND VENDORNAME LIKE @Prefix || '%';
GO

-- the bill: header (AgentCode, BillDate), dockets (DockNo, OctAmt, ReceiptNo, ReceiptDate, DeclaredValue); a docket's earlier
-- octroi details are replaced
CREATE PROCEDURE usp_Prepare_Agent_Bill_Entry @BaseLocationCode, @Xml_OctBillHeader, @Xml_OctBillDetail, @BaseFinYear, @Businesstype
AS
INSERT INTO lannedor_oct_hdr (ocbilldt, ocagcd, brcd, finyear, billamt, cancel_yn, entrydt)
VALUES (COALESCE(datetime(xml_value(@Xml_OctBillHeader, '//BillDate')), datetime('now', 'localtime')), xml_value(@Xml_OctBillHeader, '//AgentCode'), @BaseLocationCode, @BaseFinYear,
    COALESCE(xml_value(@Xml_OctBillDetail, 'sum(//DocumentElement/OctAmt)'), 0), 'N', datetime('now', 'localtime'));
UPDATE lannedor_oct_hdr SET ocbillno = 'OCB' || printf('%06d', Id) WHERE ocbillno IS NULL;
DELETE FROM lannedor_oct_det WHERE xml_count(@Xml_OctBillDetail, '//DocumentElement[DockNo="' || dockno || '"]') > 0;
INSERT INTO lannedor_oct_det (ocbillno, dockno, octamt, recptno, recptdt, DOCKSF, DECLVAL, oct_vendorcd, oct_vendornm, vendor_paiddt)
SELECT h.ocbillno, xml_value(@Xml_OctBillDetail, '//DocumentElement[' || x.i || ']/DockNo'), xml_value(@Xml_OctBillDetail, '//DocumentElement[' || x.i || ']/OctAmt'), xml_value(@Xml_OctBillDetail, '//DocumentElement[' || x.i || ']/ReceiptNo'),
    datetime(xml_value(@Xml_OctBillDetail, '//DocumentElement[' || x.i || ']/ReceiptDate')), '.', xml_value(@Xml_OctBillDetail, '//DocumentElement[' || x.i || ']/DeclaredValue'), h.ocagcd, v.VENDORNAME, h.ocbilldt
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml_OctBillDetail, '//DocumentElement')) SELECT i FROM n) x
JOIN lannedor_oct_hdr h ON h.Id = (SELECT MAX(Id) FROM lannedor_oct_hdr) LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = h.ocagcd
WHERE x.i <= xml_count(@Xml_OctBillDetail, '//DocumentElement');
INSERT OR REPLACE INTO lannedor_trans_docket_status (DOCKNO, OCTROI) SELECT dockno, 'Y' FROM lannedor_oct_det WHERE ocbillno = (SELECT ocbillno FROM lannedor_oct_hdr WHERE Id = (SELECT MAX(Id) FROM lannedor_oct_hdr));
SELECT 'Done' AS TranXaction, ocbillno AS BillNo FROM lannedor_oct_hdr WHERE Id = (SELECT MAX(Id) FROM lannedor_oct_hdr);
GO

-- PO/WO approval (POcodeList: PO codes separated by commas; POorWo: PO or WO) and view/print
CREATE PROCEDURE USP_PO_Listing_For_Approval_NewPortal @FilterType, @VendorCode, @FromDate, @ToDate, @POCode, @ManualPO, @BaseLocationCode, @Flag
AS
SELECT h.POCode, h.PODate, h.ManualPOCode, h.POType, h.Vendorcode, h.Vendorname, h.Location, h.POAmount, h.Approved, h.ApprovedBy
FROM lannedor_GENERAL_POASSET_HDR h
WHERE h.POType = 'PO' AND h.Approved = 'N' AND (@VendorCode = '' OR h.Vendorcode = @VendorCode) AND (@POCode = '' OR h.POCode = @POCode)
  AND (@ManualPO = '' OR h.ManualPOCode = @ManualPO) AND (@BaseLocationCode IN ('', 'All') OR h.Location = @BaseLocationCode)
  AND (@FromDate = '' OR date(h.PODate) >= COALESCE(date(@FromDate), printf('%s-%02d-%s', substr(@FromDate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@FromDate, 4, 3)) + 2) / 3, substr(@FromDate, 1, 2)))) AND (@ToDate = '' OR date(h.PODate) <= COALESCE(date(@ToDate), printf('%s-%02d-%s', substr(@ToDate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@ToDate, 4, 3)) + 2) / 3, substr(@ToDate, 1, 2))))
ORDER BY h.POCode;
GO

CREATE PROCEDURE usp_POApprove_NewPortal @POcodeList, @UserName, @approveDate, @POorWo
AS
UPDATE lannedor_GENERAL_POASSET_HDR SET Approved = 'Y', ApprovedBy = @UserName, ApprovedDate = COALESCE(datetime(COALESCE(date(@approveDate), printf('%s-%02d-%s', substr(@approveDate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@approveDate, 4, 3)) + 2) / 3, substr(@approveDate, 1, 2)))), datetime('now', 'localtime'))
WHERE instr(',' || @POcodeList || ',', ',' || POCode || ',') > 0 AND POType = @POorWo AND Approved = 'N';
SELECT 'Done' AS TranXaction, changes() AS Approved;
GO

-- Type 0: by vendor and PO dates; Type 1: by PO code; Location 'All' = every location
CREATE PROCEDURE USP_GPO_Listing_For_View_Print @Type, @VendorCode, @FromDate, @ToDate, @POCode, @Location
AS
SELECT h.POCode, h.PODate, h.ManualPOCode, h.POType, h.Vendorcode, h.Vendorname, h.Location, h.POAmount, h.Approved, h.ApprovedBy
FROM lannedor_GENERAL_POASSET_HDR h
WHERE (@Location = 'All' OR h.Location = @Location)
  AND ((@Type = '0' AND h.Vendorcode = @VendorCode AND date(h.PODate) BETWEEN COALESCE(date(@FromDate), printf('%s-%02d-%s', substr(@FromDate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@FromDate, 4, 3)) + 2) / 3, substr(@FromDate, 1, 2))) AND COALESCE(date(@ToDate), printf('%s-%02d-%s', substr(@ToDate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@ToDate, 4, 3)) + 2) / 3, substr(@ToDate, 1, 2)))) OR (@Type = '1' AND h.POCode = @POCode))
ORDER BY h.POCode;
GO

-- GRN against approved POs: POs with quantity still to receive, their lines, the GRN (header Xml_ReqMST: POCode, GRNDate,
-- VendorCode, Remarks, ManualGRNNo; lines Xml_ReqDET: assetcd, Qty, narration; serial numbers Xml_StkDET: assetcd, SerialNo)
CREATE PROCEDURE USP_GETPO_For_GRN_GENERATION_SRNO @Blank, @FromDate, @ToDate, @POCode, @ManualPOCode, @VendCd, @POType, @Approval_YN, @BranchCode, @CompanyCode
AS
SELECT h.POCode, h.PODate, h.ManualPOCode, h.POType, h.Vendorcode, h.Vendorname, h.Location, h.POAmount, h.Approved, h.ApprovedBy,
    SUM(d.qty - d.ReceivedQty) AS PendingQty
FROM lannedor_GENERAL_POASSET_HDR h JOIN lannedor_GENERAL_POASSET_det d ON d.pocode = h.POCode
WHERE (@Approval_YN = '' OR h.Approved = @Approval_YN) AND (@POType = '' OR h.POType = @POType) AND (@POCode = '' OR h.POCode = @POCode)
  AND (@ManualPOCode = '' OR h.ManualPOCode = @ManualPOCode) AND (@VendCd = '' OR h.Vendorcode = @VendCd) AND (@BranchCode = '' OR h.Location = @BranchCode)
  AND (@FromDate = '' OR date(h.PODate) >= COALESCE(date(@FromDate), printf('%s-%02d-%s', substr(@FromDate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@FromDate, 4, 3)) + 2) / 3, substr(@FromDate, 1, 2)))) AND (@ToDate = '' OR date(h.PODate) <= COALESCE(date(@ToDate), printf('%s-%02d-%s', substr(@ToDate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@ToDate, 4, 3)) + 2) / 3, substr(@ToDate, 1, 2))))
GROUP BY h.POCode
HAVING SUM(d.qty - d.ReceivedQty) > 0
ORDER BY h.POCode;
GO

CREATE PROCEDURE USP_GENERAL_PO_LIST_FOR_GRN_NewPortal @pocode
AS
SELECT pocode, srno, assetcd, qty, rate, total, narration, ReceivedQty, qty - ReceivedQty AS PendingQty
FROM lannedor_GENERAL_POASSET_det WHERE pocode = @pocode ORDER BY srno;
GO

CREATE PROCEDURE Usp_InsertSrNoGRN @Xml_ReqMST, @Xml_ReqDET, @Xml_StkDET, @LocationCode, @finYear, @type
AS
INSERT INTO lannedor_GRN_HDR (GRNDate, POCode, VendorCode, BRCD, FinYear, GRNType, Remarks, EntryDate, ManualGRNNo)
VALUES (COALESCE(datetime(xml_value(@Xml_ReqMST, '//GRNDate')), datetime('now', 'localtime')), xml_value(@Xml_ReqMST, '//POCode'), xml_value(@Xml_ReqMST, '//VendorCode'),
    @LocationCode, @finYear, @type, xml_value(@Xml_ReqMST, '//Remarks'), datetime('now', 'localtime'), xml_value(@Xml_ReqMST, '//ManualGRNNo'));
UPDATE lannedor_GRN_HDR SET GRNNo = 'GRN' || printf('%06d', Id) WHERE GRNNo IS NULL;
INSERT INTO lannedor_GRN_DET (GRNNo, POCode, assetcd, Qty, narration)
SELECT h.GRNNo, h.POCode, xml_value(@Xml_ReqDET, '//DocumentElement[' || x.i || ']/assetcd'), xml_value(@Xml_ReqDET, '//DocumentElement[' || x.i || ']/Qty'), xml_value(@Xml_ReqDET, '//DocumentElement[' || x.i || ']/narration')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml_ReqDET, '//DocumentElement')) SELECT i FROM n) x
JOIN lannedor_GRN_HDR h ON h.Id = (SELECT MAX(Id) FROM lannedor_GRN_HDR)
WHERE x.i <= xml_count(@Xml_ReqDET, '//DocumentElement');
INSERT INTO lannedor_GRN_STOCK (GRNNo, assetcd, SerialNo)
SELECT (SELECT GRNNo FROM lannedor_GRN_HDR WHERE Id = (SELECT MAX(Id) FROM lannedor_GRN_HDR)), xml_value(@Xml_StkDET, '//DocumentElement[' || x.i || ']/assetcd'), xml_value(@Xml_StkDET, '//DocumentElement[' || x.i || ']/SerialNo')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml_StkDET, '//DocumentElement')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Xml_StkDET, '//DocumentElement');
UPDATE lannedor_GENERAL_POASSET_det SET ReceivedQty = ReceivedQty + (SELECT SUM(g.Qty) FROM lannedor_GRN_DET g
        WHERE g.GRNNo = (SELECT GRNNo FROM lannedor_GRN_HDR WHERE Id = (SELECT MAX(Id) FROM lannedor_GRN_HDR)) AND g.assetcd = lannedor_GENERAL_POASSET_det.assetcd)
WHERE pocode = (SELECT POCode FROM lannedor_GRN_HDR WHERE Id = (SELECT MAX(Id) FROM lannedor_GRN_HDR))
  AND assetcd IN (SELECT assetcd FROM lannedor_GRN_DET WHERE GRNNo = (SELECT GRNNo FROM lannedor_GRN_HDR WHERE Id = (SELECT MAX(Id) FROM lannedor_GRN_HDR)));
SELECT 'Done' AS TranXaction, GRNNo FROM lannedor_GRN_HDR WHERE Id = (SELECT MAX(Id) FROM lannedor_GRN_HDR);
GO

-- SKU item master (XML: one <DocumentElement> with the SKU columns)
CREATE PROCEDURE Usp_GetSKU_ID_Newportal
AS
SELECT 'SKU' || printf('%05d', COUNT(*) + 1) AS SKU_ID FROM Lannedor_PO_SKU_Master;
GO

CREATE PROCEDURE Usp_Insert_SKUMASTERADD_NewPortal @XML, @EntryBy, @SKUID
AS
INSERT INTO Lannedor_PO_SKU_Master (SKU_ID, MatCat_Id, SKU_Desc, Mfg_Desc, SKU_Type, SKU_Size, UOM_ID, Sku_Prefix, SKU_Remark, ActiveFlag,
    SKU_UDF1, SKU_UDF2, SKU_UDF3, SKU_UDF4, SKU_UDF5, EntryBy, EntryDate)
VALUES (@SKUID, xml_value(@XML, '//MatCat_Id'), xml_value(@XML, '//SKU_Desc'), xml_value(@XML, '//Mfg_Desc'), xml_value(@XML, '//SKU_Type'),
    xml_value(@XML, '//SKU_Size'), xml_value(@XML, '//UOM_ID'), xml_value(@XML, '//Sku_Prefix'), xml_value(@XML, '//SKU_Remark'),
    COALESCE(xml_value(@XML, '//ActiveFlag'), 'Y'), xml_value(@XML, '//SKU_UDF1'), xml_value(@XML, '//SKU_UDF2'), xml_value(@XML, '//SKU_UDF3'),
    xml_value(@XML, '//SKU_UDF4'), xml_value(@XML, '//SKU_UDF5'), @EntryBy, datetime('now', 'localtime'));
SELECT 'Done' AS TranXaction, @SKUID AS SKU_ID;
GO

CREATE PROCEDURE Usp_Update_SKUMASTERADD_NewPortal @XML, @EntryBy
AS
UPDATE Lannedor_PO_SKU_Master SET MatCat_Id = xml_value(@XML, '//MatCat_Id'), SKU_Desc = xml_value(@XML, '//SKU_Desc'), Mfg_Desc = xml_value(@XML, '//Mfg_Desc'),
    SKU_Type = xml_value(@XML, '//SKU_Type'), SKU_Size = xml_value(@XML, '//SKU_Size'), UOM_ID = xml_value(@XML, '//UOM_ID'),
    Sku_Prefix = xml_value(@XML, '//Sku_Prefix'), SKU_Remark = xml_value(@XML, '//SKU_Remark'), ActiveFlag = COALESCE(xml_value(@XML, '//ActiveFlag'), ActiveFlag),
    UpdateBy = @EntryBy, UpdateDate = datetime('now', 'localtime')
WHERE SKU_ID = xml_value(@XML, '//SKU_ID');
SELECT 'Done' AS TranXaction, xml_value(@XML, '//SKU_ID') AS SKU_ID;
GO

CREATE PROCEDURE USP_GetSKUItemListFromChar @Search, @Blank
AS
SELECT SKU_ID, MatCat_Id, SKU_Desc, Mfg_Desc, SKU_Type, SKU_Size, UOM_ID, Sku_Prefix, SKU_Remark, ActiveFlag
FROM Lannedor_PO_SKU_Master WHERE ActiveFlag = 'Y' AND (SKU_Desc LIKE '%' || @Search || '%' OR SKU_ID LIKE @Search || '%') ORDER BY SKU_Desc;
GO

-- money receipt approval (XML: <DocumentElement><MRSNO>...</MRSNO></DocumentElement> a receipt)
CREATE PROCEDURE USP_MRApprovalList @FromDate, @ToDate, @MRNo, @FinYear, @BRCD, @CustomerCode
AS
SELECT MRSNO, MRSDT, MRSBR, PTCD, PTNAME, MRSAMT FROM lannedor_MRSHDR
WHERE MRStatus = 'P' AND (@MRNo = '' OR MRSNO = @MRNo) AND (@BRCD = '' OR MRSBR = @BRCD) AND (@CustomerCode = '' OR PTCD = @CustomerCode)
  AND (@FromDate = '' OR date(MRSDT) >= COALESCE(date(@FromDate), printf('%s-%02d-%s', substr(@FromDate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@FromDate, 4, 3)) + 2) / 3, substr(@FromDate, 1, 2)))) AND (@ToDate = '' OR date(MRSDT) <= COALESCE(date(@ToDate), printf('%s-%02d-%s', substr(@ToDate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@ToDate, 4, 3)) + 2) / 3, substr(@ToDate, 1, 2))))
ORDER BY MRSNO;
GO

CREATE PROCEDURE USP_MRApproval @XML, @BRCD, @UserName, @FinYear
AS
UPDATE lannedor_MRSHDR SET MRStatus = 'A', ApprovedBy = @UserName, ApprovedDate = datetime('now', 'localtime')
WHERE MRStatus = 'P' AND xml_count(@XML, '//DocumentElement[MRSNO="' || MRSNO || '"]') > 0;
SELECT 'Done' AS TranXaction, changes() AS Approved;
GO

CREATE PROCEDURE USP_MRRejection @XML, @BRCD, @UserName, @FinYear
AS
UPDATE lannedor_MRSHDR SET MRStatus = 'R', ApprovedBy = @UserName, ApprovedDate = datetime('now', 'localtime')
WHERE MRStatus = 'P' AND xml_count(@XML, '//DocumentElement[MRSNO="' || MRSNO || '"]') > 0;
SELECT 'Done' AS TranXaction, changes() AS Rejected;
GO

-- customer bills that are submitted and can be un-submitted (VendorName: the customer's name)
CREATE PROCEDURE lannedor_BillUnSubmission @BillNo, @VendorName, @BillType, @FromDate, @ToDate, @BaseLocationCode, @VBillNo
AS
SELECT BillNO AS BillNo, BGNDT AS BillDate, BBRCD, PTMSCD, PTMSNM, BILLAMT, BSBDT, BILLSUBTO, BillStatus FROM lannedor_BILLMST
WHERE BillStatus = 'Bill Submitted' AND (@BillNo = '' OR BillNO = @BillNo) AND (@VendorName = '' OR PTMSNM LIKE '%' || @VendorName || '%')
  AND (@BaseLocationCode = '' OR BBRCD = @BaseLocationCode)
  AND (@FromDate = '' OR date(BGNDT) >= COALESCE(date(@FromDate), printf('%s-%02d-%s', substr(@FromDate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@FromDate, 4, 3)) + 2) / 3, substr(@FromDate, 1, 2)))) AND (@ToDate = '' OR date(BGNDT) <= COALESCE(date(@ToDate), printf('%s-%02d-%s', substr(@ToDate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@ToDate, 4, 3)) + 2) / 3, substr(@ToDate, 1, 2))))
ORDER BY BillNO;
GO

-- vendor contracts (MasterService's vendor contract screens) with the FTL types of their rates (CodeId, CodeDesc)
CREATE PROCEDURE Usp_GetVendorContractDetail @VendorCode, @ContractId, @ContractType
AS
SELECT DISTINCT s.CONTRACTCD AS ContractId, s.VendorCode, v.VENDORNAME AS VendorName, s.ContractType, f.FTL_Type AS CodeId, f.FTL_Type AS CodeDesc
FROM Lannedor_Vendor_Contract_Summary_Ver1 s
LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = s.VendorCode
LEFT JOIN (SELECT CONTRACTCD, FTL_Type FROM Lannedor_Vendor_Contract_RouteBased UNION SELECT CONTRACTCD, FTL_Type FROM Lannedor_Vendor_Contract_CityBased
    UNION SELECT CONTRACTCD, FTL_Type FROM Lannedor_Vendor_Contract_DistanceBased) f ON f.CONTRACTCD = s.CONTRACTCD AND IFNULL(f.FTL_Type, '') <> ''
WHERE s.VendorCode = @VendorCode AND (IFNULL(@ContractId, '') = '' OR s.CONTRACTCD = @ContractId) AND (IFNULL(@ContractType, '') = '' OR s.ContractType = @ContractType)
ORDER BY s.CONTRACTCD, f.FTL_Type;
GO

CREATE PROCEDURE Usp_GetVendorServiceNoAndPanNo @VendorCode
AS
SELECT VENDORCODE, VENDORNAME, servtaxno, Pan_no FROM lannedor_VENDOR_HDR WHERE VENDORCODE = @VendorCode;
GO

-- ledgers: of a category usable at a location (brcd ALL or a list holding it), by search text, the expense ledgers for other bills
CREATE PROCEDURE USP_GetLedgerListFromCategory @Category, @Location, @VehicleNo, @ModuleType
AS
SELECT Acccode AS CodeId, Accdesc AS CodeDesc FROM lannedor_acctinfo
WHERE Acccategory = @Category AND IFNULL(ActiveFlag, 'Y') = 'Y'
  AND (IFNULL(@Location, '') = '' OR upper(brcd) = 'ALL' OR instr(',' || replace(brcd, ' ', '') || ',', ',' || @Location || ',') > 0)
ORDER BY Accdesc;
GO

CREATE PROCEDURE USP_GetLedgerList @SearchTerm, @Flag
AS
SELECT Acccode, Accdesc, Acccategory FROM lannedor_acctinfo
WHERE IFNULL(ActiveFlag, 'Y') = 'Y' AND Acccode || ' ' || Accdesc LIKE '%' || IFNULL(@SearchTerm, '') || '%' ORDER BY Accdesc;
GO

CREATE PROCEDURE USP_GetLedgerList_Other
AS
SELECT Acccode, Accdesc, Acccategory FROM lannedor_acctinfo WHERE upper(Acccategory) = 'EXPENSE' AND IFNULL(ActiveFlag, 'Y') = 'Y' ORDER BY Accdesc;
GO

CREATE PROCEDURE USP_GetLedgerList_Other_New
AS
SELECT Acccode, Accdesc, Acccategory FROM lannedor_acctinfo WHERE upper(Acccategory) = 'EXPENSE' AND IFNULL(ActiveFlag, 'Y') = 'Y' ORDER BY Accdesc;
GO

-- an uploaded sundry bill sheet (/*/*[i]: Acccode, Amount, Narration) checked against the ledgers: IsValid Y for an active ledger
CREATE PROCEDURE OBLELIN_USP_CheckOtherUploadExcelData @xmlDoc
AS
SELECT r.Acccode, a.Accdesc, r.Amount, r.Narration, CASE WHEN a.Acccode IS NOT NULL AND IFNULL(a.ActiveFlag, 'Y') = 'Y' THEN 'Y' ELSE 'N' END AS IsValid
FROM (SELECT x.i, xml_value(@xmlDoc, '/*/*[' || x.i || ']/Acccode') AS Acccode, xml_value(@xmlDoc, '/*/*[' || x.i || ']/Amount') AS Amount,
          xml_value(@xmlDoc, '/*/*[' || x.i || ']/Narration') AS Narration
      FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@xmlDoc, '/*/*')) SELECT i FROM n) x
      WHERE x.i <= xml_count(@xmlDoc, '/*/*')) r
LEFT JOIN lannedor_acctinfo a ON a.Acccode = r.Acccode
ORDER BY r.i;
GO

-- trip sheets (LANNEDOR_FLEET_VEHICLE_ISSUE) by number or vehicle; vehicles with fuel slips not in a vendor bill
CREATE PROCEDURE USP_AUTO_ManualTSNumber @SearchTerm
AS
SELECT VSlipNo AS TripSheetNo, VSlipDt AS TripSheetDate, VehicleNo, Status FROM LANNEDOR_FLEET_VEHICLE_ISSUE
WHERE VSlipNo || ' ' || IFNULL(VehicleNo, '') LIKE '%' || IFNULL(@SearchTerm, '') || '%' ORDER BY VSlipNo;
GO

CREATE PROCEDURE USP_FLEET_TRIP_FUEL_SLIP_VEHICLENO
AS
SELECT DISTINCT VehicleNo AS CodeId, VehicleNo AS CodeDesc FROM LANNEDOR_FLEET_FUEL_SLIP s
WHERE NOT EXISTS (SELECT 1 FROM lannedor_VENDORBILL_DET b WHERE b.DOCNO = s.SlipNo) ORDER BY VehicleNo;
GO

-- approved general POs not yet in a vendor bill
CREATE PROCEDURE usp_PO_Listing_BillEntryGST @PoNo, @VendorCode, @FromDate, @ToDate, @Location
AS
SELECT POCode, PODate, Vendorcode AS VendorCode, Vendorname AS VendorName, Location, POAmount AS Amount FROM lannedor_GENERAL_POASSET_HDR h
WHERE Approved = 'Y' AND NOT EXISTS (SELECT 1 FROM lannedor_VENDORBILL_DET b WHERE b.DOCNO = h.POCode)
  AND (IFNULL(@PoNo, '') = '' OR POCode = @PoNo) AND (IFNULL(@VendorCode, '') = '' OR Vendorcode = @VendorCode) AND (IFNULL(@Location, '') = '' OR Location = @Location)
  AND date(PODate) BETWEEN date(@FromDate) AND date(@ToDate)
ORDER BY POCode;
GO

-- workshop job orders of the vendor (closed, not in a vendor bill) with their actual cost
CREATE PROCEDURE usp_JobOrderListForBillGenGST @VehicleNo, @FromDate, @ToDate, @VendorCode, @StateCode, @GSTType
AS
SELECT j.JOB_ORDER_NO AS DocNo, j.JOB_ORDER_DT AS DocDate, 'JOB' AS DocType, j.VEHNO AS VehicleNo, j.VENDOR_CODE AS VendorCode,
    (SELECT IFNULL(SUM(ACT_COST), 0) FROM LANNEDOR_FLEET_PM_JOBORDER_DET d WHERE d.JOB_ORDER_NO = j.JOB_ORDER_NO)
    + (SELECT IFNULL(SUM(ACT_COST), 0) FROM LANNEDOR_FLEET_PM_JOBORDER_SPARE_EST_DET s WHERE s.JOB_ORDER_NO = j.JOB_ORDER_NO) AS Amount
FROM LANNEDOR_FLEET_PM_JOBORDER_HDR j
WHERE j.VENDOR_CODE = @VendorCode AND j.CLOSE_DT IS NOT NULL AND j.CANCEL_DT IS NULL AND (IFNULL(@VehicleNo, '') = '' OR j.VEHNO = @VehicleNo)
  AND date(j.JOB_ORDER_DT) BETWEEN date(@FromDate) AND date(@ToDate) AND NOT EXISTS (SELECT 1 FROM lannedor_VENDORBILL_DET b WHERE b.DOCNO = j.JOB_ORDER_NO)
ORDER BY j.JOB_ORDER_NO;
GO

-- GRNs of general POs not yet in a vendor bill (lines priced at the PO's rate): by vendor, dates, PO, location; of one PO; its lines
CREATE PROCEDURE USP_GetPO_BillEntryListGST @PONo, @ManualPONo, @VendorCode, @FromDate, @ToDate, @MatCat, @BRCD, @StateCode, @CompanyCode
AS
SELECT g.GRNNo, g.GRNDate, g.POCode, p.ManualPOCode, g.VendorCode, p.Vendorname AS VendorName,
    (SELECT SUM(d.Qty * r.rate) FROM lannedor_GRN_DET d JOIN lannedor_GENERAL_POASSET_det r ON r.pocode = d.POCode AND r.assetcd = d.assetcd WHERE d.GRNNo = g.GRNNo) AS Amount
FROM lannedor_GRN_HDR g JOIN lannedor_GENERAL_POASSET_HDR p ON p.POCode = g.POCode
WHERE g.VendorCode = @VendorCode AND date(g.GRNDate) BETWEEN date(@FromDate) AND date(@ToDate) AND (IFNULL(@PONo, '') = '' OR g.POCode = @PONo)
  AND (IFNULL(@ManualPONo, '') = '' OR p.ManualPOCode = @ManualPONo) AND (IFNULL(@BRCD, '') = '' OR g.BRCD = @BRCD)
  AND NOT EXISTS (SELECT 1 FROM lannedor_VENDORBILL_DET b WHERE b.DOCNO = g.GRNNo)
ORDER BY g.GRNNo;
GO

CREATE PROCEDURE usp_GRN_Listing_BillEntry_Ver1 @PONo
AS
SELECT g.GRNNo, g.GRNDate, g.POCode, p.ManualPOCode, g.VendorCode, p.Vendorname AS VendorName,
    (SELECT SUM(d.Qty * r.rate) FROM lannedor_GRN_DET d JOIN lannedor_GENERAL_POASSET_det r ON r.pocode = d.POCode AND r.assetcd = d.assetcd WHERE d.GRNNo = g.GRNNo) AS Amount
FROM lannedor_GRN_HDR g JOIN lannedor_GENERAL_POASSET_HDR p ON p.POCode = g.POCode
WHERE g.POCode = @PONo AND NOT EXISTS (SELECT 1 FROM lannedor_VENDORBILL_DET b WHERE b.DOCNO = g.GRNNo)
ORDER BY g.GRNNo;
GO

CREATE PROCEDURE usp_GET_POGRN_BillEntry_ListingGST @PONo
AS
SELECT d.GRNNo, g.GRNDate, d.POCode, g.VendorCode, d.assetcd AS ICode, d.Qty, r.rate AS Rate, d.Qty * r.rate AS Amount
FROM lannedor_GRN_DET d JOIN lannedor_GRN_HDR g ON g.GRNNo = d.GRNNo
JOIN lannedor_GENERAL_POASSET_det r ON r.pocode = d.POCode AND r.assetcd = d.assetcd
WHERE d.POCode = @PONo AND NOT EXISTS (SELECT 1 FROM lannedor_VENDORBILL_DET b WHERE b.DOCNO = d.GRNNo)
ORDER BY d.GRNNo, d.assetcd;
GO

-- the GST lines of a document: IGST at @Percentage, else CGST and SGST at half each
CREATE PROCEDURE USP_GetDynamicChargesNew @DocumentType, @GSTType, @Percentage
AS
SELECT 'IGST' AS ChargeCode, 'IGST' AS ChargeName, @DocumentType AS DocumentType, CAST(@Percentage AS REAL) AS ChargeRate WHERE upper(@GSTType) = 'IGST'
UNION ALL SELECT 'CGST', 'CGST', @DocumentType, CAST(@Percentage AS REAL) / 2 WHERE upper(@GSTType) <> 'IGST'
UNION ALL SELECT 'SGST', 'SGST', @DocumentType, CAST(@Percentage AS REAL) / 2 WHERE upper(@GSTType) <> 'IGST';
GO

-- THC/PRS/DRS bill entries (the 'Bill Entry' transactions) by bill date, vendor, document and location
CREATE PROCEDURE USP_THC_PDC_FOR_FINALIZATION_NewPortal @Module, @FromDate, @ToDate, @VendorCode, @DocumentNo, @FinYear, @Flag, @Location, @LocationLevel, @Flag2
AS
SELECT f.DOCNO AS DocNo, f.DOCTYPE AS DocType, h.BILLNO AS BillNo, h.BILLDT AS BillDate, h.VENDORCODE AS VendorCode, v.VENDORNAME AS VendorName, f.Amount
FROM LANNEDOR_THC_PDC_FIN_DET f JOIN lannedor_VENDORBILL_HDR h ON h.BILLNO = f.VoucherNo LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = h.VENDORCODE
WHERE f.TransactionType = 'Bill Entry' AND date(h.BILLDT) BETWEEN date(@FromDate) AND date(@ToDate) AND (IFNULL(@VendorCode, '') = '' OR h.VENDORCODE = @VendorCode)
  AND (IFNULL(@DocumentNo, '') = '' OR f.DOCNO = @DocumentNo) AND (IFNULL(@Location, '') = '' OR f.BRCD = @Location)
ORDER BY f.Id;
GO

-- PRS/DRS loading charges of a vendor (the unloading vendor, else the challan's) at a branch not yet in a vendor bill (BillType: P or D);
-- monthly: one row a month
CREATE PROCEDURE usp_LoadUnloadBill_Listing @FromDate, @ToDate, @VendorCode, @BillType, @Branch
AS
SELECT PDCNO AS DocNo, PDCDT AS DocDate, PDCTY AS DocType, vehno AS VehicleNo, COALESCE(NULLIF(VendorCode_new, ''), VendorCode) AS VendorCode, LoadingCharge AS Amount
FROM lannedor_PDCHDR p
WHERE LoadingCharge > 0 AND COALESCE(NULLIF(VendorCode_new, ''), VendorCode) = @VendorCode AND (IFNULL(@BillType, '') = '' OR PDCTY = @BillType) AND (IFNULL(@Branch, '') = '' OR PDCBR = @Branch)
  AND date(PDCDT) BETWEEN date(@FromDate) AND date(@ToDate) AND NOT EXISTS (SELECT 1 FROM lannedor_VENDORBILL_DET b WHERE b.DOCNO = p.PDCNO)
ORDER BY PDCNO;
GO

CREATE PROCEDURE usp_MonthlyLoadUnloadBill_Listing @FromDate, @ToDate, @VendorCode, @BillType, @Branch
AS
SELECT strftime('%Y-%m', PDCDT) AS DocNo, MIN(PDCDT) AS DocDate, 'MONTH' AS DocType, COALESCE(NULLIF(VendorCode_new, ''), VendorCode) AS VendorCode, SUM(LoadingCharge) AS Amount
FROM lannedor_PDCHDR p
WHERE LoadingCharge > 0 AND COALESCE(NULLIF(VendorCode_new, ''), VendorCode) = @VendorCode AND (IFNULL(@BillType, '') = '' OR PDCTY = @BillType) AND (IFNULL(@Branch, '') = '' OR PDCBR = @Branch)
  AND date(PDCDT) BETWEEN date(@FromDate) AND date(@ToDate) AND NOT EXISTS (SELECT 1 FROM lannedor_VENDORBILL_DET b WHERE b.DOCNO = p.PDCNO)
GROUP BY strftime('%Y-%m', PDCDT)
ORDER BY 1;
GO

-- PRS/DRS of an attached vendor (@Id: its PDC_attached_vendor_master row) not yet in a vendor bill
CREATE PROCEDURE usp_PRSDRS_AttechedContraVendorbill_Listing @FromDate, @ToDate, @VendorCode, @DocType, @BillType, @Branch, @Id
AS
SELECT PDCNO, PDCTY, strftime('%d ', PDCDT) || substr('JanFebMarAprMayJunJulAugSepOctNovDec', strftime('%m', PDCDT) * 3 - 2, 3) || ' ' || substr(strftime('%Y', PDCDT), 3) AS PRSDate, Manualpdcno
FROM lannedor_PDCHDR p
WHERE COALESCE(NULLIF(VendorCode_new, ''), VendorCode) = @VendorCode AND (IFNULL(@DocType, '') = '' OR PDCTY = @DocType) AND (IFNULL(@Branch, '') = '' OR PDCBR = @Branch)
  AND (IFNULL(@Id, '') IN ('', '0') OR COALESCE(NULLIF(VendorCode_new, ''), VendorCode) IN (SELECT VendorCode FROM PDC_attached_vendor_master WHERE Id = CAST(@Id AS INTEGER)))
  AND date(PDCDT) BETWEEN date(@FromDate) AND date(@ToDate) AND NOT EXISTS (SELECT 1 FROM lannedor_VENDORBILL_DET b WHERE b.DOCNO = p.PDCNO)
ORDER BY PDCNO;
GO

-- THCs of a vendor at a location not yet in a vendor bill, for the connectivity bill
CREATE PROCEDURE USP_GetVendorWiseTHCListforConnectivityBill @FromDate, @ToDate, @VendorCode, @BaseLocationCode
AS
SELECT THCNO AS THCNo, THCDT AS THCDate, VehicleNo, VendorCode, BRCD, ContractAmt AS Amount FROM lannedor_THC_HDR t
WHERE VendorCode = @VendorCode AND (IFNULL(@BaseLocationCode, '') = '' OR BRCD = @BaseLocationCode) AND date(THCDT) BETWEEN date(@FromDate) AND date(@ToDate)
  AND NOT EXISTS (SELECT 1 FROM lannedor_VENDORBILL_DET b WHERE b.DOCNO = t.THCNO)
ORDER BY THCNO;
GO

-- cheque transactions of the bank ledgers not yet cleared (for the core banking upload)
CREATE PROCEDURE USP_Get_CBSDetails
AS
SELECT t.srno, t.voucherno, t.acccode, t.debit, t.credit, t.Chqno, t.chqdate, t.chqcleardate, t.ChqIssueddate, t.Comment, t.voucher_cancel
FROM lannedor_acctrans t JOIN lannedor_acctinfo a ON a.Acccode = t.acccode
WHERE upper(a.Acccategory) = 'BANK' AND IFNULL(t.Chqno, '') <> '' AND t.chqcleardate IS NULL AND IFNULL(t.voucher_cancel, 'N') <> 'Y'
ORDER BY t.srno;
GO

-- the exception payment screen: the same bills and the same payment as usp_Bill_Listing / Usp_BillEntry_PaymentGST
CREATE PROCEDURE usp_Bill_Listing_EXception @BillNo, @VendorCode, @FromDate, @ToDate, @Location, @VBillNo, @BillType
AS
SELECT h.BILLNO AS BillNo, h.BILLDT AS BillDate, h.BILLTYPE AS BillType, h.VENDORCODE AS VendorCode, v.VENDORNAME AS VendorName,
    h.VENDORBILLNO AS VendorBillNo, h.NETAMT AS NetAmt, h.PAIDAMT AS PaidAmt, h.PENDAMT AS PendingAmt
FROM lannedor_VENDORBILL_HDR h LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = h.VENDORCODE
WHERE h.PENDAMT > 0 AND (@BillNo = '' OR h.BILLNO = @BillNo) AND (@VendorCode = '' OR h.VENDORCODE = @VendorCode)
  AND (@Location = '' OR h.BRCD = @Location) AND (@VBillNo = '' OR h.VENDORBILLNO = @VBillNo) AND (@BillType = '' OR h.BILLTYPE = @BillType)
  AND (@FromDate = '' OR date(h.BILLDT) >= date(@FromDate)) AND (@ToDate = '' OR date(h.BILLDT) <= date(@ToDate))
ORDER BY h.Id;
GO

CREATE PROCEDURE Usp_BillEntry_PaymentGSTExe @BRCD, @Xml_PAY_Det, @Xml_PAY_MST, @FinYear, @UserName, @Xml_DebitNote
AS
INSERT INTO lannedor_VENDORBILL_PAYMENT (VoucherDate, BILLNO, PayAmt, DNAdjAmt, PaymentMode, ChqNo, ChqDate, BRCD, FinYear, EntryBy, EntryDate)
SELECT COALESCE(datetime(xml_value(@Xml_PAY_MST, '//VoucherDate')), datetime('now', 'localtime')), b.BillNo, b.PayAmt,
    COALESCE(xml_value(@Xml_DebitNote, 'sum(//DocumentElement[BillNo="' || b.BillNo || '"]/Amount)'), 0),
    xml_value(@Xml_PAY_MST, '//PaymentMode'), xml_value(@Xml_PAY_MST, '//ChqNo'), datetime(xml_value(@Xml_PAY_MST, '//ChqDate')), @BRCD, @FinYear, @UserName, datetime('now', 'localtime')
FROM (SELECT xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/BillNo') AS BillNo, COALESCE(xml_value(@Xml_PAY_Det, '//DocumentElement[' || x.i || ']/PayAmt'), 0) AS PayAmt
      FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml_PAY_Det, '//DocumentElement')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Xml_PAY_Det, '//DocumentElement')) b;
UPDATE lannedor_VENDORBILL_PAYMENT SET VoucherNo = 'VP' || printf('%06d', (SELECT MIN(Id) FROM lannedor_VENDORBILL_PAYMENT WHERE VoucherNo IS NULL)) WHERE VoucherNo IS NULL;
UPDATE lannedor_VENDORBILL_HDR SET PAIDAMT = PAIDAMT + (SELECT SUM(p.PayAmt + p.DNAdjAmt) FROM lannedor_VENDORBILL_PAYMENT p
        WHERE p.BILLNO = lannedor_VENDORBILL_HDR.BILLNO AND p.VoucherNo = (SELECT VoucherNo FROM lannedor_VENDORBILL_PAYMENT WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_PAYMENT)))
WHERE BILLNO IN (SELECT BILLNO FROM lannedor_VENDORBILL_PAYMENT WHERE VoucherNo = (SELECT VoucherNo FROM lannedor_VENDORBILL_PAYMENT WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_PAYMENT)));
UPDATE lannedor_VENDORBILL_HDR SET PENDAMT = NETAMT - PAIDAMT
WHERE BILLNO IN (SELECT BILLNO FROM lannedor_VENDORBILL_PAYMENT WHERE VoucherNo = (SELECT VoucherNo FROM lannedor_VENDORBILL_PAYMENT WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_PAYMENT)));
UPDATE OBLELIN_DebitNote SET AdjustedAmt = AdjustedAmt + xml_value(@Xml_DebitNote, 'sum(//DocumentElement[DNNo="' || DNNo || '"]/Amount)')
WHERE xml_count(@Xml_DebitNote, '//DocumentElement[DNNo="' || DNNo || '"]') > 0;
SELECT VoucherNo, 'Done' AS TranXaction FROM lannedor_VENDORBILL_PAYMENT WHERE Id = (SELECT MAX(Id) FROM lannedor_VENDORBILL_PAYMENT);
GO

-- octroi agent bill entered docket by docket: the header (//AgentCode, //BillDate, //FinYear), then the dockets (Insert_lannedor_oct_det_*),
-- then transaction 1 totals the bill
CREATE PROCEDURE sp_Insert_BillEntry @userName, @brcd, @XML
AS
INSERT INTO lannedor_oct_hdr (ocbilldt, ocagcd, brcd, finyear, billamt, cancel_yn, entryby, entrydt)
VALUES (COALESCE(datetime(xml_value(@XML, '//BillDate')), datetime('now', 'localtime')), xml_value(@XML, '//AgentCode'), @brcd, xml_value(@XML, '//FinYear'), 0, 'N', @userName, datetime('now', 'localtime'));
UPDATE lannedor_oct_hdr SET ocbillno = 'OCB' || printf('%06d', Id) WHERE ocbillno IS NULL;
SELECT 'Done' AS TranXaction, ocbillno AS BillNo FROM lannedor_oct_hdr WHERE Id = (SELECT MAX(Id) FROM lannedor_oct_hdr);
GO

CREATE PROCEDURE usp_Octroi_Agentbill_Transaction @TranType, @BillNo, @FinYear
AS
UPDATE lannedor_oct_hdr SET billamt = (SELECT IFNULL(SUM(octamt), 0) FROM lannedor_oct_det d WHERE d.ocbillno = lannedor_oct_hdr.ocbillno), finyear = IFNULL(finyear, @FinYear)
WHERE ocbillno = @BillNo AND cancel_yn = 'N' AND CAST(@TranType AS INTEGER) = 1;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'No such bill' END AS TranXaction, @BillNo AS BillNo, (SELECT billamt FROM lannedor_oct_hdr WHERE ocbillno = @BillNo) AS BillAmt;
GO

-- payments made against vendor bills (BillTyp is not used)
CREATE PROCEDURE usp_VendorBillPaymentListView @BillNo, @VendorCode, @FromDate, @ToDate, @Location, @VBillNo, @BillType, @BillTyp, @VoucherNo
AS
SELECT p.VoucherNo, p.VoucherDate, p.BILLNO AS BillNo, h.BILLTYPE AS BillType, h.VENDORCODE AS VendorCode, v.VENDORNAME AS VendorName, h.VENDORBILLNO AS VendorBillNo,
    p.PayAmt, p.DNAdjAmt, p.PaymentMode, p.ChqNo
FROM lannedor_VENDORBILL_PAYMENT p JOIN lannedor_VENDORBILL_HDR h ON h.BILLNO = p.BILLNO LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = h.VENDORCODE
WHERE (@BillNo = '' OR p.BILLNO = @BillNo) AND (@VendorCode = '' OR h.VENDORCODE = @VendorCode) AND (@Location = '' OR p.BRCD = @Location)
  AND (@VBillNo = '' OR h.VENDORBILLNO = @VBillNo) AND (@BillType = '' OR h.BILLTYPE = @BillType) AND (@VoucherNo = '' OR p.VoucherNo = @VoucherNo)
  AND (@FromDate = '' OR date(p.VoucherDate) >= date(@FromDate)) AND (@ToDate = '' OR date(p.VoucherDate) <= date(@ToDate))
ORDER BY p.Id;
GO

-- a user's PO approval limit (0 when none is set)
CREATE PROCEDURE Usp_CheckPOLimit @UserName
AS
SELECT @UserName AS UserId, IFNULL((SELECT POLimit FROM OBLELIN_PO_Approval_Limit WHERE UserId = @UserName), 0) AS POLimit;
GO

-- portable home POs with quantity still to receive, as USP_GETPO_For_GRN_GENERATION_SRNO; a PO's header
CREATE PROCEDURE USP_GETPO_For_Portable_Home_GRN_GENERATION_NewPortal @FromDate, @ToDate, @POCode, @ManualPOCode, @VendCd, @POType, @Approval_YN, @BranchCode
AS
SELECT h.POCode, h.PODate, h.ManualPOCode, h.POType, h.Vendorcode, h.Vendorname, h.Location, h.POAmount, h.Approved, h.ApprovedBy, SUM(d.qty - d.ReceivedQty) AS PendingQty
FROM lannedor_GENERAL_POASSET_HDR h JOIN lannedor_GENERAL_POASSET_det d ON d.pocode = h.POCode
WHERE (@POType = '' OR h.POType = @POType) AND (@Approval_YN = '' OR h.Approved = @Approval_YN) AND (@POCode = '' OR h.POCode = @POCode)
  AND (@ManualPOCode = '' OR h.ManualPOCode = @ManualPOCode) AND (@VendCd = '' OR h.Vendorcode = @VendCd) AND (@BranchCode = '' OR h.Location = @BranchCode)
  AND (@FromDate = '' OR date(h.PODate) >= date(@FromDate)) AND (@ToDate = '' OR date(h.PODate) <= date(@ToDate))
GROUP BY h.POCode HAVING SUM(d.qty - d.ReceivedQty) > 0
ORDER BY h.POCode;
GO

CREATE PROCEDURE GetPODetailFromPocode @pocode
AS
SELECT POCode, PODate, ManualPOCode, POType, Vendorcode, Vendorname, Location, POAmount, Approved, ApprovedBy FROM lannedor_GENERAL_POASSET_HDR WHERE POCode = @pocode;
GO

-- how many GRNs already hold serial number @NO of the item
CREATE PROCEDURE usp_check_SrNo_ONGRN @SKUID, @NO, @CompanyCode
AS
SELECT COUNT(*) AS Cnt FROM lannedor_GRN_STOCK WHERE assetcd = @SKUID AND SerialNo = @NO;
GO

-- GRN view/print: Type 0 by vendor and GRN dates, 1 by GRN number, 2 by manual GRN number; the POs whose GRNs are in a vendor bill
CREATE PROCEDURE USP_GRN_Listing_For_View_Print @Type, @VendorCode, @FromDate, @ToDate, @GRNCode, @ManualGRNCode
AS
SELECT g.GRNNo, g.GRNDate, g.ManualGRNNo, g.POCode, g.VendorCode, v.VENDORNAME AS VendorName, g.BRCD
FROM lannedor_GRN_HDR g LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = g.VendorCode
WHERE (@Type = '0' AND g.VendorCode = @VendorCode AND date(g.GRNDate) BETWEEN date(@FromDate) AND date(@ToDate))
   OR (@Type = '1' AND g.GRNNo = @GRNCode) OR (@Type = '2' AND g.ManualGRNNo = @ManualGRNCode)
ORDER BY g.GRNNo;
GO

CREATE PROCEDURE USP_GRNBillEntry_Listing_For_View_Print @FromDate, @ToDate, @GRNCode
AS
SELECT DISTINCT h.POCode, h.PODate, h.ManualPOCode, h.POType, h.Vendorcode, h.Vendorname, h.Location, h.POAmount, h.Approved, h.ApprovedBy
FROM lannedor_GRN_HDR g JOIN lannedor_GENERAL_POASSET_HDR h ON h.POCode = g.POCode JOIN lannedor_VENDORBILL_DET b ON b.DOCNO = g.GRNNo
WHERE (IFNULL(@GRNCode, '') = '' OR g.GRNNo = @GRNCode) AND (IFNULL(@FromDate, '') = '' OR date(g.GRNDate) >= date(@FromDate))
  AND (IFNULL(@ToDate, '') = '' OR date(g.GRNDate) <= date(@ToDate))
ORDER BY h.POCode;
GO

-- MasterService
CREATE PROCEDURE USP_CheckValidUserforLogin @Username, @Loccode, @FinYear, @CompanyCode
AS
SELECT u.UserId, u.Name, u.User_Type, l.LocCode AS BranchCode, l.LocName AS BrachName, c.CompanyCode, c.CompanyName, @FinYear AS FinYear
FROM LanneDor_Master_Users u
JOIN lannedor_location l ON l.LocCode = @Loccode AND l.ActiveFlag = 'Y'
JOIN LANNEDOR_COMPANY_MASTER c ON c.CompanyCode = @CompanyCode
WHERE u.UserId = @Username AND u.ActiveFlag = 'Y';
GO

CREATE PROCEDURE usp_WorkingLocations_NewPortal @BaseLocationCode, @MainLocCode, @UserName
AS
SELECT l.LocCode, l.LocCode || ' : ' || l.LocName AS Location
FROM lannedor_location l
WHERE l.ActiveFlag = 'Y' AND EXISTS (SELECT 1 FROM LanneDor_Master_Users u WHERE u.UserId = @UserName AND u.ActiveFlag = 'Y')
ORDER BY l.LocCode;
GO

CREATE PROCEDURE Usp_Insert_MenuRights @XML, @UserId, @isNewPortal, @UserName
AS
DELETE FROM OBLELIN_UserMenuRights WHERE UserId = @UserId;
INSERT INTO OBLELIN_UserMenuRights (UserId, MenuId, EntryBy, EntryDate)
SELECT @UserId, CAST(xml_value(@XML, '(//MenuId)[' || x.i || ']') AS INTEGER), @UserName, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '//MenuId')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '//MenuId');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE Usp_GetUserMenuRights @UserId, @Type
AS
SELECT m.MenuId, m.MenuName, m.IsNewPortal
FROM OBLELIN_UserMenuRights r
JOIN OBLELIN_Master_Menu m ON m.MenuId = r.MenuId
WHERE r.UserId = @UserId
ORDER BY m.MenuId;
GO

CREATE PROCEDURE USP_GetMenus_NewPortal
AS
SELECT MenuId, MenuName, IsNewPortal FROM OBLELIN_Master_Menu ORDER BY MenuId;
GO

CREATE PROCEDURE Usp_InsertUpdate_UserMaster_NewPortal @XML, @EditFlag, @EduXml
AS
INSERT INTO LanneDor_Master_Users (UserId, Name, User_Type, BranchCode, EmpId, EmailId, PhoneNo, CompanyCode, ActiveFlag, EntryDate)
VALUES (xml_value(@XML, '//DocumentElement[1]/UserId'), xml_value(@XML, '//DocumentElement[1]/Name'), xml_value(@XML, '//DocumentElement[1]/User_Type'),
    xml_value(@XML, '//DocumentElement[1]/BranchCode'), xml_value(@XML, '//DocumentElement[1]/EmpId'), xml_value(@XML, '//DocumentElement[1]/EmailId'),
    xml_value(@XML, '//DocumentElement[1]/PhoneNo'), xml_value(@XML, '//DocumentElement[1]/CompanyCode'),
    COALESCE(xml_value(@XML, '//DocumentElement[1]/ActiveFlag'), 'Y'), datetime('now', 'localtime'))
ON CONFLICT (UserId) DO UPDATE SET Name = excluded.Name, User_Type = excluded.User_Type, BranchCode = excluded.BranchCode, EmpId = excluded.EmpId,
    EmailId = excluded.EmailId, PhoneNo = excluded.PhoneNo, CompanyCode = excluded.CompanyCode, ActiveFlag = excluded.ActiveFlag;
-- the education rows (/*/*[i]: Qualification, University, PassingYear) replace the user's earlier ones
DELETE FROM OBLELIN_User_EducationalDetails WHERE UserId = xml_value(@XML, '//DocumentElement[1]/UserId');
INSERT INTO OBLELIN_User_EducationalDetails (UserId, Qualification, University, PassingYear)
SELECT xml_value(@XML, '//DocumentElement[1]/UserId'), xml_value(@EduXml, '/*/*[' || x.i || ']/Qualification'), xml_value(@EduXml, '/*/*[' || x.i || ']/University'),
    xml_value(@EduXml, '/*/*[' || x.i || ']/PassingYear')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@EduXml, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@EduXml, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_GetUserDetails @userId
AS
SELECT u.UserId, u.Name, u.User_Type, u.BranchCode, l.LocName AS BrachName, u.EmpId, u.EmailId, u.PhoneNo, u.CompanyCode
FROM LanneDor_Master_Users u
LEFT JOIN lannedor_location l ON l.LocCode = u.BranchCode
WHERE COALESCE(@userId, '') = '' OR u.UserId = @userId
ORDER BY u.UserId;
GO

CREATE PROCEDURE USP_GetUserDetailsForUserMasterList @userId
AS
SELECT u.UserId, u.Name, u.User_Type, u.BranchCode, l.LocName AS BrachName, u.EmpId, u.EmailId, u.PhoneNo, u.CompanyCode
FROM LanneDor_Master_Users u
LEFT JOIN lannedor_location l ON l.LocCode = u.BranchCode
WHERE COALESCE(@userId, '') = '' OR u.UserId = @userId
ORDER BY u.UserId;
GO

CREATE PROCEDURE Usp_InsertMstData_NewPortal @XML, @flag, @Finyear
AS
INSERT INTO Lannedor_Master_General (CodeType, CodeId, CodeDesc, StatusCode)
VALUES (xml_value(@XML, '//DocumentElement[1]/CodeType'), xml_value(@XML, '//DocumentElement[1]/CodeId'), xml_value(@XML, '//DocumentElement[1]/CodeDesc'),
    COALESCE(xml_value(@XML, '//DocumentElement[1]/StatusCode'), 'Y'))
ON CONFLICT (CodeType, CodeId) DO UPDATE SET CodeDesc = excluded.CodeDesc, StatusCode = excluded.StatusCode;
SELECT 'Done' AS TranXaction;
SELECT CodeType, CodeId, CodeDesc FROM Lannedor_Master_General ORDER BY CodeType, CodeId;
GO

CREATE PROCEDURE USP_GeneralMaster_List
AS
SELECT CodeType, CodeId, CodeDesc FROM Lannedor_Master_General ORDER BY CodeType, CodeId;
GO

CREATE PROCEDURE Usp_GetExcelData @MethodName, @BaseUserName, @BaseCompanyCode, @BaseLocationCode, @BaseYearVal
AS
SELECT LocCode, LocName FROM lannedor_location WHERE @MethodName = 'LocationMaster' ORDER BY LocCode;
GO

CREATE PROCEDURE usp_lannedor_STATE_Insert_NewPortal @XML_Main, @XML_Detail
AS
INSERT OR REPLACE INTO Lannedor_State (StateCode, StateName)
VALUES (xml_value(@XML_Main, '//DocumentElement[1]/StateCode'), xml_value(@XML_Main, '//DocumentElement[1]/StateName'));
DELETE FROM Lannedor_State_Document WHERE StateCode = xml_value(@XML_Main, '//DocumentElement[1]/StateCode');
INSERT INTO Lannedor_State_Document (StateCode, DocumentName)
SELECT xml_value(@XML_Main, '//DocumentElement[1]/StateCode'), xml_value(@XML_Detail, '(//DocumentName)[' || x.i || ']')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML_Detail, '//DocumentName')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML_Detail, '//DocumentName');
SELECT 'Done' AS TranXaction;
SELECT StateCode, StateName FROM Lannedor_State ORDER BY StateCode;
SELECT StateCode, DocumentName FROM Lannedor_State_Document ORDER BY StateCode, DocumentName;
GO

CREATE PROCEDURE USP_StateMaster_List
AS
SELECT StateCode, StateName FROM Lannedor_State ORDER BY StateCode;
GO

CREATE PROCEDURE USP_StateMasterDocument_List
AS
SELECT StateCode, DocumentName FROM Lannedor_State_Document ORDER BY StateCode, DocumentName;
GO

CREATE PROCEDURE Usp_InsertCityMaster_NewPortal @XML
AS
INSERT OR REPLACE INTO lannedor_citymaster (CityCode, CityName, StateCode)
SELECT COALESCE(NULLIF(CAST(xml_value(@XML, '//DocumentElement[1]/CityCode') AS INTEGER), 0), (SELECT COALESCE(MAX(CityCode), 0) + 1 FROM lannedor_citymaster)),
    xml_value(@XML, '//DocumentElement[1]/CityName'), xml_value(@XML, '//DocumentElement[1]/StateCode');
SELECT 'Done' AS TranXaction;
SELECT CityCode, CityName, StateCode FROM lannedor_citymaster ORDER BY CityCode;
GO

CREATE PROCEDURE USP_CityMaster_List
AS
SELECT CityCode, CityName, StateCode FROM lannedor_citymaster ORDER BY CityCode;
GO

CREATE PROCEDURE Usp_InsertLocationMaster_NewPortal @XML, @EditFlag, @EntryBy
AS
INSERT INTO lannedor_location (LocCode, LocName, ActiveFlag, Report_Loc, Loc_Level)
VALUES (xml_value(@XML, '//DocumentElement[1]/LocCode'), xml_value(@XML, '//DocumentElement[1]/LocName'), COALESCE(xml_value(@XML, '//DocumentElement[1]/ActiveFlag'), 'Y'),
    xml_value(@XML, '//DocumentElement[1]/Report_Loc'), xml_value(@XML, '//DocumentElement[1]/Loc_Level'))
ON CONFLICT (LocCode) DO UPDATE SET LocName = excluded.LocName, ActiveFlag = excluded.ActiveFlag, Report_Loc = excluded.Report_Loc, Loc_Level = excluded.Loc_Level;
SELECT '1' AS Status;
SELECT LocCode, LocName FROM lannedor_location ORDER BY LocCode;
GO

CREATE PROCEDURE USP_GetLocationDetails
AS
SELECT LocCode, LocName FROM lannedor_location ORDER BY LocCode;
GO

CREATE PROCEDURE usp_lannedor_Pincode_Master_Insert_NewPortal @XML
AS
INSERT OR REPLACE INTO lannedor_pincode_master (pincode, statecode, cityname, Area, ActiveFlag)
VALUES (xml_value(@XML, '//DocumentElement[1]/pincode'), xml_value(@XML, '//DocumentElement[1]/statecode'), xml_value(@XML, '//DocumentElement[1]/cityname'),
    xml_value(@XML, '//DocumentElement[1]/Area'), COALESCE(xml_value(@XML, '//DocumentElement[1]/ActiveFlag'), 'Y'));
SELECT 'Done' AS TranXaction;
SELECT pincode, statecode, cityname, Area, ActiveFlag FROM lannedor_pincode_master ORDER BY pincode;
GO

CREATE PROCEDURE USP_PincodeMaster_List
AS
SELECT pincode, statecode, cityname, Area, ActiveFlag FROM lannedor_pincode_master ORDER BY pincode;
GO

CREATE PROCEDURE usp_lannedor_Customer_Group_Master_Insert_NewPortal @XML
AS
INSERT OR REPLACE INTO lannedor_GRPMST (GRPCD, GRPNM)
VALUES (xml_value(@XML, '//DocumentElement[1]/GRPCD'), xml_value(@XML, '//DocumentElement[1]/GRPNM'));
SELECT 'Done' AS TranXaction;
SELECT GRPCD, GRPNM FROM lannedor_GRPMST ORDER BY GRPCD;
GO

CREATE PROCEDURE USP_CustomerGroupMaster_List
AS
SELECT GRPCD, GRPNM FROM lannedor_GRPMST ORDER BY GRPCD;
GO

CREATE PROCEDURE Usp_InsertLocationBayMapping_NewPortal @XML, @EditFlag, @EntryBy
AS
INSERT OR REPLACE INTO OBLELIN_master_LocationBayMapping (LocCode, BayCode, BayName, EntryBy)
SELECT xml_value(@XML, '//OBLELIN_master_LocationBayMapping[' || x.i || ']/LocCode'), xml_value(@XML, '//OBLELIN_master_LocationBayMapping[' || x.i || ']/BayCode'),
    xml_value(@XML, '//OBLELIN_master_LocationBayMapping[' || x.i || ']/BayName'), @EntryBy
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '//OBLELIN_master_LocationBayMapping')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '//OBLELIN_master_LocationBayMapping');
SELECT '1' AS Status;
SELECT LocCode, BayCode, BayName FROM OBLELIN_master_LocationBayMapping ORDER BY LocCode, BayCode;
SELECT LocCode, LocName FROM lannedor_location WHERE LocCode IN (SELECT LocCode FROM OBLELIN_master_LocationBayMapping) ORDER BY LocCode;
GO

CREATE PROCEDURE Sp_GetLocationBayMappingObject
AS
SELECT LocCode, BayCode, BayName FROM OBLELIN_master_LocationBayMapping ORDER BY LocCode, BayCode;
GO

CREATE PROCEDURE Usp_InsertCodeForItemDetails @XML_Main, @EditFlag, @BaseFinYear, @BaseLocationCode, @BaseUserName
AS
INSERT OR REPLACE INTO OBLELIN_Master_Items (ItemCode, ItemName, EntryBy)
VALUES (COALESCE(NULLIF(xml_value(@XML_Main, '//DocumentElement[1]/ItemCode'), ''), 'IT' || printf('%05d', (SELECT COUNT(*) FROM OBLELIN_Master_Items) + 1)),
    xml_value(@XML_Main, '//DocumentElement[1]/ItemName'), @BaseUserName);
SELECT 'Done' AS TranXaction, (SELECT ItemCode FROM OBLELIN_Master_Items WHERE rowid = last_insert_rowid()) AS ItemCode;
SELECT ItemCode, ItemName FROM OBLELIN_Master_Items ORDER BY ItemCode;
GO

CREATE PROCEDURE USP_ItemMaster_List
AS
SELECT ItemCode, ItemName FROM OBLELIN_Master_Items ORDER BY ItemCode;
GO

CREATE PROCEDURE USP_Items_List
AS
SELECT ItemCode, ItemName FROM OBLELIN_Master_Items ORDER BY ItemCode;
GO

CREATE PROCEDURE Usp_InsertCodeForVolumetricBoxDetails @XML_Main, @EditFlag, @BaseFinYear, @BaseLocationCode, @BaseUserName
AS
INSERT OR REPLACE INTO OBLELIN_Master_VolumetricBox (BoxCode, BoxName, Length, Breadth, Height, EntryBy)
VALUES (COALESCE(NULLIF(xml_value(@XML_Main, '//DocumentElement[1]/BoxCode'), ''), 'VB' || printf('%05d', (SELECT COUNT(*) FROM OBLELIN_Master_VolumetricBox) + 1)),
    xml_value(@XML_Main, '//DocumentElement[1]/BoxName'), CAST(xml_value(@XML_Main, '//DocumentElement[1]/Length') AS REAL),
    CAST(xml_value(@XML_Main, '//DocumentElement[1]/Breadth') AS REAL), CAST(xml_value(@XML_Main, '//DocumentElement[1]/Height') AS REAL), @BaseUserName);
SELECT 'Done' AS TranXaction, (SELECT BoxCode FROM OBLELIN_Master_VolumetricBox WHERE rowid = last_insert_rowid()) AS BoxCode;
SELECT BoxCode, BoxName, Length, Breadth, Height FROM OBLELIN_Master_VolumetricBox ORDER BY BoxCode;
GO

CREATE PROCEDURE USP_VolumetricBoxMaster_List
AS
SELECT BoxCode, BoxName, Length, Breadth, Height FROM OBLELIN_Master_VolumetricBox ORDER BY BoxCode;
GO

CREATE PROCEDURE USP_VolumetricBox_List
AS
SELECT BoxCode, BoxName, Length, Breadth, Height FROM OBLELIN_Master_VolumetricBox ORDER BY BoxCode;
GO

CREATE PROCEDURE Usp_InsertCodeForCustomerMappingItemDetails @XML, @CustomerCode, @branch
AS
DELETE FROM OBLELIN_Customer_Item_Mapping WHERE CustomerCode = @CustomerCode;
INSERT INTO OBLELIN_Customer_Item_Mapping (CustomerCode, ItemCode, ActuWt, Rate, IsActive, EntryDate, BRCD)
SELECT @CustomerCode, xml_value(@XML, '//OBLELIN_Customer_Item_Mapping[' || x.i || ']/ItemCode'),
    CAST(NULLIF(xml_value(@XML, '//OBLELIN_Customer_Item_Mapping[' || x.i || ']/ActuWt'), '') AS REAL),
    CAST(NULLIF(xml_value(@XML, '//OBLELIN_Customer_Item_Mapping[' || x.i || ']/Rate'), '') AS REAL), 1, datetime('now', 'localtime'), @branch
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '//OBLELIN_Customer_Item_Mapping')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '//OBLELIN_Customer_Item_Mapping');
SELECT '1' AS STATUS;
GO

CREATE PROCEDURE USP_CustomerMappingItemMaster_List
AS
SELECT m.Id, m.CustomerCode, m.ItemCode, i.ItemName, m.ActuWt, m.Rate, m.IsActive, m.EntryDate, m.BRCD
FROM OBLELIN_Customer_Item_Mapping m LEFT JOIN OBLELIN_Master_Items i ON i.ItemCode = m.ItemCode
ORDER BY m.Id;
GO

CREATE PROCEDURE USP_GetItemFromCustomer @CustomerCode, @ItemCode, @TransType
AS
SELECT m.Id, m.CustomerCode, m.ItemCode, i.ItemName, m.ActuWt, m.Rate, m.IsActive, m.EntryDate, m.BRCD
FROM OBLELIN_Customer_Item_Mapping m LEFT JOIN OBLELIN_Master_Items i ON i.ItemCode = m.ItemCode
WHERE m.CustomerCode = @CustomerCode AND m.IsActive = 1
ORDER BY m.Id;
GO

CREATE PROCEDURE usp_InsertUpdate_RuteSchedule @HdrXML, @XML, @Entry_EditFlag, @Finyear, @BaseUserName
AS
INSERT OR REPLACE INTO Lannedor_Route_Schedule_Hdr (ScheduleId, RUTCD, EntryBy, EntryDate)
SELECT COALESCE(NULLIF(CAST(xml_value(@HdrXML, '//DocumentElement[1]/ScheduleId') AS INTEGER), 0), (SELECT COALESCE(MAX(ScheduleId), 0) + 1 FROM Lannedor_Route_Schedule_Hdr)),
    xml_value(@HdrXML, '//DocumentElement[1]/RUTCD'), @BaseUserName, datetime('now', 'localtime');
DELETE FROM Lannedor_Route_Schedule_Det
WHERE ScheduleId = COALESCE(NULLIF(CAST(xml_value(@HdrXML, '//DocumentElement[1]/ScheduleId') AS INTEGER), 0), (SELECT MAX(ScheduleId) FROM Lannedor_Route_Schedule_Hdr));
INSERT INTO Lannedor_Route_Schedule_Det (ScheduleId, LocCode, ArrivalTime, DepartureTime)
SELECT COALESCE(NULLIF(CAST(xml_value(@HdrXML, '//DocumentElement[1]/ScheduleId') AS INTEGER), 0), (SELECT MAX(ScheduleId) FROM Lannedor_Route_Schedule_Hdr)),
    xml_value(@XML, '//Lannedor_Route_Schedule_Det[' || x.i || ']/LocCode'), xml_value(@XML, '//Lannedor_Route_Schedule_Det[' || x.i || ']/ArrivalTime'),
    xml_value(@XML, '//Lannedor_Route_Schedule_Det[' || x.i || ']/DepartureTime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '//Lannedor_Route_Schedule_Det')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '//Lannedor_Route_Schedule_Det');
SELECT 'Done' AS TranXaction,
    COALESCE(NULLIF(CAST(xml_value(@HdrXML, '//DocumentElement[1]/ScheduleId') AS INTEGER), 0), (SELECT MAX(ScheduleId) FROM Lannedor_Route_Schedule_Hdr)) AS ScheduleId;
GO

CREATE PROCEDURE GetRutSchedule
AS
SELECT ScheduleId, RUTCD FROM Lannedor_Route_Schedule_Hdr ORDER BY ScheduleId;
GO

CREATE PROCEDURE GetRutScheduleDet @id
AS
SELECT h.ScheduleId, h.RUTCD, d.LocCode, d.ArrivalTime, d.DepartureTime
FROM Lannedor_Route_Schedule_Hdr h JOIN Lannedor_Route_Schedule_Det d ON d.ScheduleId = h.ScheduleId
WHERE h.ScheduleId = CAST(@id AS INTEGER)
ORDER BY d.rowid;
GO

CREATE PROCEDURE usp_AddRemoveCounterDeliverySubmit @XML_Det, @BaseUserName, @AddRemove
AS
INSERT OR REPLACE INTO OBLELIN_CounterDelivery (DOCKNO, AddRemove, Reason, EntryBy, EntryDate)
SELECT xml_value(@XML_Det, '//DocketCounterDelivery[' || x.i || ']/DOCKNO'), CAST(@AddRemove AS INTEGER),
    xml_value(@XML_Det, '//DocketCounterDelivery[' || x.i || ']/Reason'), @BaseUserName, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML_Det, '//DocketCounterDelivery')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML_Det, '//DocketCounterDelivery');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_AddRemoveCounterDeliveryList @FromDate, @ToDate, @DOCKNO, @AddRemove
AS
SELECT DOCKNO, substr(EntryDate, 1, 10) AS DOCKDate, AddRemove, Reason
FROM OBLELIN_CounterDelivery
WHERE date(EntryDate) BETWEEN @FromDate AND @ToDate AND (COALESCE(@DOCKNO, '') = '' OR DOCKNO = @DOCKNO) AND AddRemove = CAST(@AddRemove AS INTEGER)
ORDER BY DOCKNO;
GO

CREATE PROCEDURE USP_AddEditCustomerPincodeMapping @XML, @BaseUserName
AS
INSERT OR REPLACE INTO OBLELIN_Customer_Pincode_Mapping (Srno, CustCode, Pincode, LocCode, EntryBy)
SELECT COALESCE(NULLIF(CAST(xml_value(@XML, '//DocumentElement[1]/Srno') AS INTEGER), 0), (SELECT COALESCE(MAX(Srno), 0) + 1 FROM OBLELIN_Customer_Pincode_Mapping)),
    xml_value(@XML, '//DocumentElement[1]/CustCode'), xml_value(@XML, '//DocumentElement[1]/Pincode'), xml_value(@XML, '//DocumentElement[1]/LocCode'), @BaseUserName;
SELECT 'Done' AS TranXaction,
    COALESCE(NULLIF(CAST(xml_value(@XML, '//DocumentElement[1]/Srno') AS INTEGER), 0), (SELECT MAX(Srno) FROM OBLELIN_Customer_Pincode_Mapping)) AS Srno;
GO

CREATE PROCEDURE USP_GetCustomerPincodeMappingList @Srno
AS
SELECT Srno, CustCode, Pincode, LocCode FROM OBLELIN_Customer_Pincode_Mapping
WHERE CAST(@Srno AS INTEGER) = 0 OR Srno = CAST(@Srno AS INTEGER)
ORDER BY Srno;
GO

CREATE PROCEDURE usp_OBLELIN_CREDIT_NOTE_GENERATION @MR_Location, @Xml_Dkt_Bill, @FinYear
AS
INSERT INTO OBLELIN_Deduction_Note (CreditNoteNo, CreditNoteDate, BillNo, CustCode, BillAmt, NetAmount, MRSNO, Branch, FinYear)
SELECT 'DN/' || @MR_Location || '/' || printf('%05d', (SELECT COUNT(DISTINCT CreditNoteNo) FROM OBLELIN_Deduction_Note) + 1), datetime('now', 'localtime'),
    xml_value(@Xml_Dkt_Bill, '//DeductionNoteModelList[' || x.i || ']/BillNo'), xml_value(@Xml_Dkt_Bill, '//DeductionNoteModelList[' || x.i || ']/CustCode'),
    CAST(xml_value(@Xml_Dkt_Bill, '//DeductionNoteModelList[' || x.i || ']/BillAmt') AS REAL),
    CAST(xml_value(@Xml_Dkt_Bill, '//DeductionNoteModelList[' || x.i || ']/NetAmount') AS REAL),
    xml_value(@Xml_Dkt_Bill, '//DeductionNoteModelList[' || x.i || ']/MRSNO'), @MR_Location, @FinYear
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml_Dkt_Bill, '//DeductionNoteModelList')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Xml_Dkt_Bill, '//DeductionNoteModelList');
SELECT 'Done' AS TranXaction, (SELECT CreditNoteNo FROM OBLELIN_Deduction_Note WHERE rowid = last_insert_rowid()) AS CreditNoteNo;
GO

CREATE PROCEDURE GET_DEDUCATION_NOTE_LIST @FromDate, @ToDate, @BillingParty, @DeductionNoteNo, @MRSNO
AS
SELECT CreditNoteNo, CreditNoteNo AS DeductionNoteNo, substr(CreditNoteDate, 1, 10) AS CreditNoteDate, BillNo, CustCode, BillAmt, NetAmount, MRSNO, Branch
FROM OBLELIN_Deduction_Note
WHERE date(CreditNoteDate) BETWEEN @FromDate AND @ToDate
    AND (COALESCE(@BillingParty, '') = '' OR CustCode = @BillingParty)
    AND (COALESCE(@DeductionNoteNo, '') = '' OR CreditNoteNo = @DeductionNoteNo)
    AND (COALESCE(@MRSNO, '') = '' OR MRSNO = @MRSNO)
ORDER BY CreditNoteNo, BillNo;
GO

CREATE PROCEDURE USP_DIEASEL_RATE @CurrentRate, @EffectedDate
AS
INSERT INTO OBLELIN_Diesel_Rate (CurrentRate, EffectedDate, EntryDate) VALUES (CAST(@CurrentRate AS REAL), @EffectedDate, datetime('now', 'localtime'));
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_Submit_SIMBaseTrackDetail @InnerXmlData, @BaseUserName
AS
INSERT OR REPLACE INTO SIM_BaseTrack_RegisterMobile (MobileNumber, VehicleNo, DriverName, Concent, EntryBy)
SELECT xml_value(@InnerXmlData, '//SIM_BaseTrack_RegisterMobile[' || x.i || ']/MobileNumber'), xml_value(@InnerXmlData, '//SIM_BaseTrack_RegisterMobile[' || x.i || ']/VehicleNo'),
    xml_value(@InnerXmlData, '//SIM_BaseTrack_RegisterMobile[' || x.i || ']/DriverName'), 'PENDING', @BaseUserName
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@InnerXmlData, '//SIM_BaseTrack_RegisterMobile')) SELECT i FROM n) x
WHERE x.i <= xml_count(@InnerXmlData, '//SIM_BaseTrack_RegisterMobile');
SELECT 'Done' AS TranXaction;
SELECT MobileNumber, VehicleNo, DriverName, Concent FROM SIM_BaseTrack_RegisterMobile ORDER BY MobileNumber;
GO

CREATE PROCEDURE USP_Get_SIMTrack_List
AS
SELECT MobileNumber, VehicleNo, DriverName, Concent FROM SIM_BaseTrack_RegisterMobile ORDER BY MobileNumber;
GO

CREATE PROCEDURE USP_Update_ConcentStatus @MobileNumber, @Concent, @BaseUserName
AS
UPDATE SIM_BaseTrack_RegisterMobile SET Concent = @Concent, EntryBy = @BaseUserName WHERE MobileNumber = @MobileNumber;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Mobile number not found' END AS TranXaction;
GO

CREATE PROCEDURE Usp_InsertUpdate_DemurrageRequest @DOCKNO, @RequestLocation, @DiscountRatio, @EntryBy
AS
DELETE FROM OBLELIN_Demurrage_Request WHERE DocketNo = @DOCKNO AND DMStatus = 0;
INSERT INTO OBLELIN_Demurrage_Request (DocketNo, RequestLocation, DiscountRatio, DMStatus, EntryBy, EntryDate)
VALUES (@DOCKNO, @RequestLocation, CAST(@DiscountRatio AS REAL), 0, @EntryBy, datetime('now', 'localtime'));
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE GET_PENDING_DOCK_LIST @userId, @DocketNo, @FromDate, @ToDate
AS
SELECT DocketNo, DiscountRatio, RequestLocation, Remarks, EntryBy AS userId
FROM OBLELIN_Demurrage_Request
WHERE DMStatus = 0 AND (COALESCE(@DocketNo, '') = '' OR DocketNo = @DocketNo)
ORDER BY Id;
GO

CREATE PROCEDURE USP_UpdateDocketChargesDamurrageAmt1 @DOCKNO, @FinalDamurrageAmt, @DDiscount, @DCAmount, @DAmt, @Remark, @DMStatus, @EntryBy
AS
UPDATE OBLELIN_Demurrage_Request SET FinalAmt = CAST(@FinalDamurrageAmt AS REAL), Discount = CAST(@DDiscount AS REAL), DMAmount = CAST(@DAmt AS REAL),
    Remarks = @Remark, DMStatus = CAST(@DMStatus AS INTEGER)
WHERE DocketNo = @DOCKNO AND DMStatus = 0;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Demurrage request not found' END AS TranXaction;
GO

CREATE PROCEDURE USP_RejectDocketChargesDamurrageAmt @DOCKNO, @FinalDamurrageAmt, @DDiscount, @DCAmount, @DAmt, @Remark, @DMStatus, @EntryBy
AS
UPDATE OBLELIN_Demurrage_Request SET Remarks = @Remark, DMStatus = CAST(@DMStatus AS INTEGER)
WHERE DocketNo = @DOCKNO AND DMStatus = 0;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Demurrage request not found' END AS TranXaction;
GO

CREATE PROCEDURE GET_DOCK_HISTORY @DOCKNO
AS
SELECT Id, DocketNo AS Dockno, RequestLocation AS DMBRCD, DMAmount, DiscountRatio, Discount, Remarks, EntryBy, EntryDate, DMStatus
FROM OBLELIN_Demurrage_Request
WHERE DocketNo = @DOCKNO
ORDER BY Id;
GO

CREATE PROCEDURE Usp_InsertEmployeeMaster @XML
AS
INSERT OR REPLACE INTO OBLELIN_Employee_Master (EmpId, FirstName, LastName, BranchCode)
SELECT COALESCE(NULLIF(CAST(xml_value(@XML, '//DocumentElement[1]/EmpId') AS INTEGER), 0), (SELECT COALESCE(MAX(EmpId), 0) + 1 FROM OBLELIN_Employee_Master)),
    xml_value(@XML, '//DocumentElement[1]/FirstName'), xml_value(@XML, '//DocumentElement[1]/LastName'), xml_value(@XML, '//DocumentElement[1]/BranchCode');
SELECT 'Done' AS TranXaction,
    COALESCE(NULLIF(CAST(xml_value(@XML, '//DocumentElement[1]/EmpId') AS INTEGER), 0), (SELECT MAX(EmpId) FROM OBLELIN_Employee_Master)) AS EmpId;
GO

CREATE PROCEDURE USP_EmployeeMaster_List @FirstName
AS
SELECT EmpId, FirstName, LastName, BranchCode FROM OBLELIN_Employee_Master WHERE FirstName = @FirstName ORDER BY EmpId;
GO

CREATE PROCEDURE USP_GetCustomerBillListForITCInvoiceBooking @FromDate, @ToDate, @CustomerId, @GSTType, @GSTPer, @BillNo
AS
SELECT BILLNO, substr(BillDate, 1, 10) AS BillDate, CustCode, CustName, StateCode, GSTType, GSTPercentage, BillAmt, GSTAmt, BillAmt - GSTAmt AS WithoutGSTAmt
FROM OBLELIN_ITC_CustomerBill
WHERE date(BillDate) BETWEEN @FromDate AND @ToDate
    AND (COALESCE(@CustomerId, '') = '' OR CustCode = @CustomerId)
    AND (COALESCE(@GSTType, '') = '' OR GSTType = @GSTType)
    AND (COALESCE(@GSTPer, '') = '' OR GSTPercentage = CAST(@GSTPer AS REAL))
    AND (COALESCE(@BillNo, '') = '' OR BILLNO = @BillNo)
ORDER BY BILLNO;
GO

CREATE PROCEDURE USP_GetDataITCSetupList @FromDate, @ToDate, @State, @Type, @Status
AS
SELECT ITCNo, StateCode, Type, Status, Amount
FROM OBLELIN_ITC_Setup
WHERE date(ITCDate) BETWEEN @FromDate AND @ToDate
    AND (COALESCE(@State, '') = '' OR StateCode = @State)
    AND (COALESCE(@Type, '') = '' OR Type = @Type)
    AND (COALESCE(@Status, '') = '' OR Status = @Status)
ORDER BY ITCNo;
GO

CREATE PROCEDURE Sp_GetVendorObject
AS
SELECT VENDORCODE, VENDORNAME, RateType, RateID FROM lannedor_VENDOR_HDR ORDER BY VENDORCODE;
GO

-- ContractService
-- XML arguments: one element per row under the root (any names), the row's fields as child elements named like the table columns.
CREATE PROCEDURE USP_INSERT_CCMSERVICES @Contractid, @XML, @Username
AS
INSERT OR REPLACE INTO lannedor_custcontract_charge (contractid, Custcode, trans_type, matrix_type, rate_type, service_type, IsPerPieceRate, ODA1Applied, ODA2Applied)
SELECT @Contractid, (SELECT custcode FROM lannedor_custcontract_hdr WHERE contractid = @Contractid),
    xml_value(@XML, '/*/*[1]/trans_type'), xml_value(@XML, '/*/*[1]/matrix_type'), xml_value(@XML, '/*/*[1]/rate_type'), xml_value(@XML, '/*/*[1]/service_type'),
    COALESCE(lower(xml_value(@XML, '/*/*[1]/IsPerPieceRate')) IN ('1', 'true', 'y'), 0),
    COALESCE(lower(xml_value(@XML, '/*/*[1]/ODA1Applied')) IN ('1', 'true', 'y'), 0),
    COALESCE(lower(xml_value(@XML, '/*/*[1]/ODA2Applied')) IN ('1', 'true', 'y'), 0)
WHERE xml_count(@XML, '/*/*') > 0;
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_INSERT_CCMMODEWISE_SERVICECHARGES_NewPortal @strXMLCriteria, @ODA1BaseDetails, @ODA2BaseDetails, @ODA3BaseDetails, @strXMLOutPut
AS
INSERT OR REPLACE INTO lannedor_custcontract_servicecharges (contractid, trans_type, gstpaidby, cutoff_trdays, cutoff_hrs, cutoff_min, isNewZoneContractApplied)
SELECT xml_value(@strXMLCriteria, '/*/*[' || x.i || ']/contractid'), xml_value(@strXMLCriteria, '/*/*[' || x.i || ']/trans_type'),
    xml_value(@strXMLCriteria, '/*/*[' || x.i || ']/gstpaidby'), NULLIF(xml_value(@strXMLCriteria, '/*/*[' || x.i || ']/cutoff_trdays'), ''),
    NULLIF(xml_value(@strXMLCriteria, '/*/*[' || x.i || ']/cutoff_hrs'), ''), NULLIF(xml_value(@strXMLCriteria, '/*/*[' || x.i || ']/cutoff_min'), ''),
    xml_value(@strXMLCriteria, '/*/*[' || x.i || ']/isNewZoneContractApplied')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@strXMLCriteria, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@strXMLCriteria, '/*/*');
DELETE FROM OBLELIN_ODA_CHARGES_RATE WHERE contractid = xml_value(@strXMLCriteria, '/*/*[1]/contractid');
INSERT INTO OBLELIN_ODA_CHARGES_RATE (contractid, ODAType, trans_type, ratetype, rate)
SELECT xml_value(@strXMLCriteria, '/*/*[1]/contractid'), o.t, xml_value(o.x, '/*/*[' || n.i || ']/trans_type'),
    xml_value(o.x, '/*/*[' || n.i || ']/ratetype'), NULLIF(xml_value(o.x, '/*/*[' || n.i || ']/rate'), '')
FROM (SELECT 'ODA1' AS t, @ODA1BaseDetails AS x UNION ALL SELECT 'ODA2', @ODA2BaseDetails UNION ALL SELECT 'ODA3', @ODA3BaseDetails) o
JOIN (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n
      WHERE i < max(xml_count(@ODA1BaseDetails, '/*/*'), xml_count(@ODA2BaseDetails, '/*/*'), xml_count(@ODA3BaseDetails, '/*/*'))) SELECT i FROM n) n
  ON n.i <= xml_count(o.x, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_SECOND_STEP_Contract @ContractID, @TransMode
AS
SELECT contractid, trans_type, gstpaidby, cutoff_trdays, cutoff_hrs, cutoff_min, isNewZoneContractApplied
FROM lannedor_custcontract_servicecharges
WHERE contractid = @ContractID AND (trans_type = @TransMode OR @TransMode = 'A')
ORDER BY trans_type;
GO

CREATE PROCEDURE USP_GetODAChargesList @ContractID, @ODAType, @TransType
AS
SELECT contractid, ODAType, trans_type, ratetype, rate FROM OBLELIN_ODA_CHARGES_RATE
WHERE contractid = @ContractID AND ODAType = @ODAType AND trans_type = @TransType;
GO

CREATE PROCEDURE Usp_ChargeMatrix_Entry @XML, @SavingBy, @OutPut
AS
INSERT OR REPLACE INTO lannedor_custcontract_charge_constraint (contractid, chargetype, chargecode, use_from, use_to, use_trans_type, use_rate_type, basedon, slab_type)
SELECT xml_value(@XML, '/*/*[' || x.i || ']/contractid'), xml_value(@XML, '/*/*[' || x.i || ']/chargetype'), xml_value(@XML, '/*/*[' || x.i || ']/chargecode'),
    COALESCE(xml_value(@XML, '/*/*[' || x.i || ']/use_from'), 'N'), COALESCE(xml_value(@XML, '/*/*[' || x.i || ']/use_to'), 'N'),
    COALESCE(xml_value(@XML, '/*/*[' || x.i || ']/use_trans_type'), 'N'), COALESCE(xml_value(@XML, '/*/*[' || x.i || ']/use_rate_type'), 'N'),
    COALESCE(xml_value(@XML, '/*/*[' || x.i || ']/basedon'), 'NONE'), COALESCE(xml_value(@XML, '/*/*[' || x.i || ']/slab_type'), 'N')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
-- a flat rate (not varying by location: from/to 8888) goes to the other-charges matrix
INSERT OR REPLACE INTO lannedor_custcontract_othercharges (contractid, chargecode, basedon1, basecode1, basedon2, basecode2, fromloc, toloc, rate)
SELECT xml_value(@XML, '/*/*[' || x.i || ']/contractid'), xml_value(@XML, '/*/*[' || x.i || ']/chargecode'), 'NONE',
    xml_value(@XML, '/*/*[' || x.i || ']/chargetype'), '', 'NONE', '8888', '8888', xml_value(@XML, '/*/*[' || x.i || ']/chargerate')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*') AND NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/chargerate'), '') IS NOT NULL;
SELECT 'Done' AS TranXaction;
GO

-- the rows are the whole grid of one contract, charge, basis and matrix type: it replaces the grid saved before; srno numbers the rows of all grids
CREATE PROCEDURE USP_CCM_Validate_MatrixCombination @XML
AS
DELETE FROM Lannedor_CustContract_FRTMatrix_SingleSlab
WHERE contractid = xml_value(@XML, '/*/*[1]/contractid') AND basedon1 = xml_value(@XML, '/*/*[1]/basedon1') AND basecode1 = xml_value(@XML, '/*/*[1]/basecode1')
  AND basedon2 = xml_value(@XML, '/*/*[1]/basedon2') AND basecode2 = xml_value(@XML, '/*/*[1]/basecode2') AND chargetype = xml_value(@XML, '/*/*[1]/chargetype')
  AND chargecode = xml_value(@XML, '/*/*[1]/chargecode') AND loc_reg = xml_value(@XML, '/*/*[1]/loc_reg');
INSERT INTO Lannedor_CustContract_FRTMatrix_SingleSlab (srno, contractid, basedon1, basecode1, basedon2, basecode2, chargetype, chargecode, loc_reg, fromloc, toloc, billloc,
    trans_type, ratetype, rate, trdays, PinCode, ItemCode, ChargesWight, MinFreightCharges, ODAType)
SELECT (SELECT COALESCE(MAX(srno), 0) FROM Lannedor_CustContract_FRTMatrix_SingleSlab) + x.i, xml_value(@XML, '/*/*[' || x.i || ']/contractid'), xml_value(@XML, '/*/*[' || x.i || ']/basedon1'), xml_value(@XML, '/*/*[' || x.i || ']/basecode1'),
    xml_value(@XML, '/*/*[' || x.i || ']/basedon2'), xml_value(@XML, '/*/*[' || x.i || ']/basecode2'), xml_value(@XML, '/*/*[' || x.i || ']/chargetype'),
    xml_value(@XML, '/*/*[' || x.i || ']/chargecode'), xml_value(@XML, '/*/*[' || x.i || ']/loc_reg'), xml_value(@XML, '/*/*[' || x.i || ']/fromloc'),
    xml_value(@XML, '/*/*[' || x.i || ']/toloc'), xml_value(@XML, '/*/*[' || x.i || ']/billloc'), xml_value(@XML, '/*/*[' || x.i || ']/trans_type'),
    xml_value(@XML, '/*/*[' || x.i || ']/ratetype'), NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/rate'), ''), NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/trdays'), ''),
    xml_value(@XML, '/*/*[' || x.i || ']/PinCode'), xml_value(@XML, '/*/*[' || x.i || ']/ItemCode'), NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/ChargesWight'), ''),
    NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/MinFreightCharges'), ''), xml_value(@XML, '/*/*[' || x.i || ']/ODAType')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE Insert_custcontract_frtmatrix_slabhdr @contractid, @slab_from, @slab_to, @rate_type, @slab_code, @Trans_Type
AS
UPDATE lannedor_custcontract_frtmatrix_slabhdr SET slab_from = @slab_from, slab_to = @slab_to, rate_type = @rate_type
WHERE contractid = @contractid AND trans_type = @Trans_Type AND slab_code = @slab_code;
INSERT INTO lannedor_custcontract_frtmatrix_slabhdr (contractid, trans_type, srno, slab_code, slab_from, slab_to, rate_type)
SELECT @contractid, @Trans_Type, (SELECT COUNT(*) + 1 FROM lannedor_custcontract_frtmatrix_slabhdr WHERE contractid = @contractid AND trans_type = @Trans_Type),
    @slab_code, @slab_from, @slab_to, @rate_type
WHERE NOT EXISTS (SELECT 1 FROM lannedor_custcontract_frtmatrix_slabhdr WHERE contractid = @contractid AND trans_type = @Trans_Type AND slab_code = @slab_code);
SELECT 'Done' AS TranXaction;
GO

-- one row per lane with its rates Slab1..Slab6, kept as one row per lane and slab; replaces the grid of that contract, basis, matrix type and mode;
-- srno numbers the lanes of all grids
CREATE PROCEDURE USP_INSERT_CUSTCONTRACT_SUNDRY_MULTISLAB_DETAILS @XML
AS
DELETE FROM lannedor_custcontract_frtmatrix_slabdet
WHERE contractid = xml_value(@XML, '/*/*[1]/contractid') AND basedon1 = xml_value(@XML, '/*/*[1]/basedon1') AND basecode1 = xml_value(@XML, '/*/*[1]/basecode1')
  AND basedon2 = xml_value(@XML, '/*/*[1]/basedon2') AND basecode2 = xml_value(@XML, '/*/*[1]/basecode2') AND loc_reg = xml_value(@XML, '/*/*[1]/loc_reg')
  AND trans_type = xml_value(@XML, '/*/*[1]/trans_type');
INSERT INTO lannedor_custcontract_frtmatrix_slabdet (contractid, basedon1, basecode1, basedon2, basecode2, loc_reg, from_loccode, to_loccode, trans_type, srno, slab_code, rate, trdays)
SELECT xml_value(@XML, '/*/*[' || x.i || ']/contractid'), xml_value(@XML, '/*/*[' || x.i || ']/basedon1'), xml_value(@XML, '/*/*[' || x.i || ']/basecode1'),
    xml_value(@XML, '/*/*[' || x.i || ']/basedon2'), xml_value(@XML, '/*/*[' || x.i || ']/basecode2'), xml_value(@XML, '/*/*[' || x.i || ']/loc_reg'),
    xml_value(@XML, '/*/*[' || x.i || ']/from_loccode'), xml_value(@XML, '/*/*[' || x.i || ']/to_loccode'), xml_value(@XML, '/*/*[' || x.i || ']/trans_type'),
    (SELECT COALESCE(MAX(srno), 0) FROM lannedor_custcontract_frtmatrix_slabdet) + x.i, 'SLAB' || s.j, xml_value(@XML, '/*/*[' || x.i || ']/Slab' || s.j), NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/trdays'), '')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x,
    (SELECT 1 AS j UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6) s
WHERE x.i <= xml_count(@XML, '/*/*') AND NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/Slab' || s.j), '') IS NOT NULL;
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_INSERT_CCM_FTLFREIGHT_RATE_NewPortal @XML, @UserName
AS
INSERT OR REPLACE INTO lannedor_custcontract_frtmatrix_ftlslabhdr (contractid, loc_reg, from_loccode, to_loccode, trans_type, ftltype, ftl1_trip_rate,
    ftl1_trip_ratetype, ftl1_trdays, BillingState, EntryBy)
SELECT xml_value(@XML, '/*/*[' || x.i || ']/contractid'), xml_value(@XML, '/*/*[' || x.i || ']/loc_reg'), xml_value(@XML, '/*/*[' || x.i || ']/from_loccode'),
    xml_value(@XML, '/*/*[' || x.i || ']/to_loccode'), xml_value(@XML, '/*/*[' || x.i || ']/trans_type'), xml_value(@XML, '/*/*[' || x.i || ']/ftltype'),
    NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/ftl1_trip_rate'), ''), xml_value(@XML, '/*/*[' || x.i || ']/ftl1_trip_ratetype'),
    NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/ftl1_trdays'), ''), xml_value(@XML, '/*/*[' || x.i || ']/BillingState'), @UserName
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

-- the rows (TransMode, ZoneCode) of one location (the branch); they replace its rows
CREATE PROCEDURE USP_InsertCustconzonelocationtransmodewisemaster @XML, @branch
AS
DELETE FROM Oblelin_Custcontract_locaton_zone_transmode_wise_master WHERE LocCode = @branch AND xml_count(@XML, '/*/*') > 0;
INSERT INTO Oblelin_Custcontract_locaton_zone_transmode_wise_master (LocCode, TransMode, ZoneCode)
SELECT @branch, xml_value(@XML, '/*/*[' || x.i || ']/TransMode'), xml_value(@XML, '/*/*[' || x.i || ']/ZoneCode')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT CASE WHEN xml_count(@XML, '/*/*') > 0 THEN '1' ELSE '0' END AS STATUS;
GO

CREATE PROCEDURE USP_Custconzonelocationtransmodewisemaster @Loccode
AS
SELECT LocCode, TransMode, ZoneCode FROM Oblelin_Custcontract_locaton_zone_transmode_wise_master WHERE LocCode = @Loccode ORDER BY TransMode;
GO

-- XML: the template's lane rates (ContractTemplateRates); the customer is the CustCode of the contract terms
CREATE PROCEDURE Usp_Insert_CustomerContractTemplate @XML, @CustChargesXML, @ContractTermsXML, @BaseUserName, @BaseLocationCode
AS
DELETE FROM OBLELIN_Customer_Contract_Template_Rates WHERE CustCode = xml_value(@ContractTermsXML, '/*/*[1]/CustCode');
INSERT INTO OBLELIN_Customer_Contract_Template_Rates (CustCode, fromloc, toloc, ratetype, loc_reg, Air_rate, Air_trdays, Express_rate, Express_trdays,
    Train_rate, Train_trdays, EntryBy, EntryLocation)
SELECT xml_value(@ContractTermsXML, '/*/*[1]/CustCode'), xml_value(@XML, '/*/*[' || x.i || ']/fromloc'), xml_value(@XML, '/*/*[' || x.i || ']/toloc'),
    xml_value(@XML, '/*/*[' || x.i || ']/ratetype'), xml_value(@XML, '/*/*[' || x.i || ']/loc_reg'),
    NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/Air_rate'), ''), NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/Air_trdays'), ''),
    NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/Express_rate'), ''), NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/Express_trdays'), ''),
    NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/Train_rate'), ''), NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/Train_trdays'), ''),
    @BaseUserName, @BaseLocationCode
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

-- every mode's rate and transit days come side by side in one row
CREATE PROCEDURE USP_GetContractRates @CustCD, @TransitMode, @Matrix, @RateType
AS
SELECT fromloc, toloc, ratetype, loc_reg, Air_rate, Air_trdays, Express_rate, Express_trdays, Train_rate, Train_trdays
FROM OBLELIN_Customer_Contract_Template_Rates
WHERE CustCode = @CustCD AND loc_reg = @Matrix AND ratetype = @RateType
ORDER BY fromloc, toloc;
GO

-- XML: OBLELIN_Contract_DieselHike_HDR rows
CREATE PROCEDURE Usp_Insert_CustomerContractDieselHikeProcess @XML
AS
INSERT INTO OBLELIN_Contract_DieselHike_HDR (CustCode, ContractId, NewContractId, EffectiveDate, IncreaseType, IncreaseRate, RateApplied, EntryBy, EntryDate)
SELECT xml_value(@XML, '/*/*[' || x.i || ']/CustCode'), xml_value(@XML, '/*/*[' || x.i || ']/ContractId'), xml_value(@XML, '/*/*[' || x.i || ']/NewContractId'),
    replace(substr(xml_value(@XML, '/*/*[' || x.i || ']/EffectiveDate'), 1, 19), 'T', ' '), xml_value(@XML, '/*/*[' || x.i || ']/IncreaseType'),
    NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/IncreaseRate'), ''), COALESCE(lower(xml_value(@XML, '/*/*[' || x.i || ']/RateApplied')) IN ('1', 'true'), 0),
    xml_value(@XML, '/*/*[' || x.i || ']/EntryBy'), datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

-- the services of the customer's active contracts that have no diesel hike waiting to be applied
CREATE PROCEDURE USP_CheckCustomerForDieselHikeProcess @CustCode
AS
SELECT c.contractid, c.Custcode, c.trans_type, c.matrix_type, c.rate_type, c.service_type, c.IsPerPieceRate, c.ODA1Applied, c.ODA2Applied
FROM lannedor_custcontract_charge c
JOIN lannedor_custcontract_hdr h ON h.contractid = c.contractid
WHERE h.custcode = @CustCode AND h.activeflag = 'Y'
  AND NOT EXISTS (SELECT 1 FROM OBLELIN_Contract_DieselHike_HDR d WHERE d.ContractId = c.contractid AND d.RateApplied = 0)
ORDER BY h.Contract_Stdate DESC;
GO

-- Customers by name or code prefix whose payment bases (custcat) include @Type (none: any); also MasterService.GetCustomerList
CREATE PROCEDURE sp_GetLike_GetCustomer @Name, @Type
AS
SELECT CUSTCD, CUSTNM, custcat, CUSTCD AS Custcode, CUSTNM AS Name FROM lannedor_custhdr
WHERE (CUSTNM LIKE @Name || '%' OR CUSTCD LIKE @Name || '%') AND (COALESCE(@Type, '') = '' OR ',' || custcat || ',' LIKE '%,' || @Type || ',%')
ORDER BY CUSTNM;
GO

CREATE PROCEDURE sp_Getwebx_CUSTHDR
AS
SELECT CUSTCD, CUSTNM, custcat FROM lannedor_custhdr ORDER BY CUSTNM;
GO

-- contracts whose id or customer code starts with @str
CREATE PROCEDURE sp_Getwebx_custcontract_hdr @str
AS
SELECT c.CUSTNM AS Name, h.custcode AS Custcode, h.contractid AS ContractId, h.contract_type, g.CodeDesc AS contracttype, IFNULL(h.activeflag, 'N') AS activeflag,
    CASE h.activeflag WHEN 'Y' THEN 'Active' ELSE 'InActive' END AS Status, h.Contract_Stdate, h.Contract_Eddate, h.Contract_Effectdate, h.Image_Path
FROM lannedor_custcontract_hdr h LEFT JOIN lannedor_custhdr c ON c.CUSTCD = h.custcode LEFT JOIN lannedor_master_general g ON g.CodeType = 'PAYTYP' AND g.CodeId = h.contract_type
WHERE h.contractid LIKE @str || '%' OR h.custcode LIKE @str || '%' ORDER BY h.contractid;
GO

-- the payment bases (PAYTYP) the customer allows (custcat: codes separated by commas)
CREATE PROCEDURE Get_ContractPaymentBasis @CustCode
AS
SELECT g.CodeId, g.CodeDesc FROM lannedor_master_general g JOIN lannedor_custhdr c ON ',' || c.custcat || ',' LIKE '%,' || g.CodeId || ',%'
WHERE g.CodeType = 'PAYTYP' AND c.CUSTCD = @CustCode ORDER BY g.CodeId;
GO

-- the customer's contract of that payment basis gets the dates (a new CN number when it has none); answers the contract
CREATE PROCEDURE AddUpdateContract @PaymentBasis, @StartDate, @EndDate, @CustCode
AS
UPDATE lannedor_custcontract_hdr SET Contract_Stdate = datetime(@StartDate), Contract_Effectdate = datetime(@StartDate), Contract_Eddate = datetime(@EndDate)
WHERE custcode = @CustCode AND contract_type = @PaymentBasis;
INSERT INTO lannedor_custcontract_hdr (contractid, custcode, contract_type, Contract_Stdate, Contract_Eddate, Contract_Effectdate, activeflag)
SELECT 'CN' || printf('%010d', COALESCE((SELECT MAX(CAST(substr(contractid, 3) AS INTEGER)) FROM lannedor_custcontract_hdr WHERE contractid NOT LIKE 'P0%' AND length(contractid) > 8), 0) + 1),
    @CustCode, @PaymentBasis, datetime(@StartDate), datetime(@EndDate), datetime(@StartDate), 'Y'
WHERE changes() = 0 AND EXISTS (SELECT 1 FROM lannedor_custhdr WHERE CUSTCD = @CustCode);
SELECT 'Done' AS TranXaction, contractid, custcode, contract_type FROM lannedor_custcontract_hdr WHERE custcode = @CustCode AND contract_type = @PaymentBasis;
GO

-- contract @CoustomerCode (its id) gets the header fields of the XML that are given
CREATE PROCEDURE Usp_Update_lannedor_custcontract_hdr @CoustomerCode, @XML
AS
UPDATE lannedor_custcontract_hdr SET contract_type = COALESCE(NULLIF(xml_value(@XML, '//contract_type'), ''), contract_type),
    Contract_Stdate = COALESCE(datetime(NULLIF(xml_value(@XML, '//Contract_Stdate'), '')), Contract_Stdate),
    Contract_Eddate = COALESCE(datetime(NULLIF(xml_value(@XML, '//Contract_Eddate'), '')), Contract_Eddate),
    Contract_Effectdate = COALESCE(datetime(NULLIF(xml_value(@XML, '//Contract_Effectdate'), '')), Contract_Effectdate),
    activeflag = COALESCE(NULLIF(xml_value(@XML, '//activeflag'), ''), activeflag)
WHERE contractid = @CoustomerCode;
SELECT 'Done' AS TranXaction, contractid FROM lannedor_custcontract_hdr WHERE contractid = @CoustomerCode AND changes() > 0;
GO

CREATE PROCEDURE ADD_IMAGECostmorContract @ContractId, @DocumentUploadedPath
AS
UPDATE lannedor_custcontract_hdr SET Image_Path = @DocumentUploadedPath WHERE contractid = @ContractId;
SELECT 'Done' AS TranXaction, contractid, Image_Path FROM lannedor_custcontract_hdr WHERE contractid = @ContractId AND changes() > 0;
GO

-- @Flag Active: the contract is active (Y), anything else: inactive (N)
CREATE PROCEDURE USP_Customer_Contract_Active_Deactive @CostCode, @ContractID, @Flag, @BaseUserName
AS
UPDATE lannedor_custcontract_hdr SET activeflag = CASE WHEN @Flag = 'Active' THEN 'Y' ELSE 'N' END WHERE contractid = @ContractID AND custcode = @CostCode;
SELECT 'Done' AS TranXaction, contractid, activeflag FROM lannedor_custcontract_hdr WHERE contractid = @ContractID AND changes() > 0;
GO

-- the diesel hikes entered on the contract (Usp_Insert_CustomerContractDieselHikeProcess), each ending where the next begins
CREATE PROCEDURE USP_GetDieselrateList @Contractid
AS
SELECT d.Srno AS srno, d.IncreaseRate AS DieselHikePercentage, d.EffectiveDate AS EffectedDate,
    (SELECT MIN(n.EffectiveDate) FROM OBLELIN_Contract_DieselHike_HDR n WHERE n.ContractId = d.ContractId AND n.EffectiveDate > d.EffectiveDate) AS EffectedEndDate
FROM OBLELIN_Contract_DieselHike_HDR d WHERE d.ContractId = @Contractid ORDER BY d.EffectiveDate;
GO

-- active locations by code or name prefix
CREATE PROCEDURE GetLocationList @Name
AS
SELECT LocCode AS CodeId, LocName AS CodeDesc FROM lannedor_location WHERE ActiveFlag = 'Y' AND (LocCode LIKE @Name || '%' OR LocName LIKE @Name || '%') ORDER BY LocName;
GO

-- one rate row (the srno the lists give) of the single-slab, multi-slab (zone-wise) and FTL matrices
CREATE PROCEDURE USP_Delete_Single_Slab_Rates @ID, @Location, @CompanyCode, @UserId
AS
DELETE FROM Lannedor_CustContract_FRTMatrix_SingleSlab WHERE srno = @ID;
SELECT 'Done' AS TranXaction, changes() AS Rows WHERE changes() > 0;
GO

CREATE PROCEDURE Delete_freightSlab_ZoneWise @ID, @Location, @CompanyCode, @UserId
AS
DELETE FROM lannedor_custcontract_frtmatrix_slabdet WHERE srno = @ID;
SELECT 'Done' AS TranXaction, changes() AS Rows WHERE changes() > 0;
GO

CREATE PROCEDURE USP_Delete_Sundry_Single_Slab_Rates @ID, @Location, @CompanyCode, @UserId
AS
DELETE FROM lannedor_custcontract_frtmatrix_ftlslabhdr WHERE srno = @ID;
SELECT 'Done' AS TranXaction, changes() AS Rows WHERE changes() > 0;
GO

-- BranchAccountingService
-- XML arguments: a list is the root with one child element per row (as XmlSerializer writes a List<T>), read as
-- /*/*[i]/Field; a single object (the bill header, voucher details) is read as //Field.

-- B1 Branch accounting master: every head of @XML for every branch of @XML_BRCD (a branch and head pair is replaced).
CREATE PROCEDURE Usp_Insert_BRCDAcc @XML, @BaseLocationCode, @UserName, @XML_BRCD
AS
INSERT OR REPLACE INTO OBLELIN_Branch_Accounting_Master (BRCD, ExpenseType, MaxLimit, Acccode, ActiveFlag, EntryBy, EntryDate)
SELECT xml_value(@XML_BRCD, '(//BRCD)[' || b.i || ']'),
    CAST(xml_value(@XML, '/*/*[' || x.i || ']/ExpenseType') AS INTEGER),
    NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/MaxLimit'), ''),
    xml_value(@XML, '/*/*[' || x.i || ']/Acccode'),
    COALESCE(NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/ActiveFlag'), ''), 'Y'),
    @UserName, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML_BRCD, '//BRCD')) SELECT i FROM n) b,
    (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE b.i <= xml_count(@XML_BRCD, '//BRCD') AND x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_Get_BRCD_Acc_Master_List @UserName, @BRCD
AS
SELECT m.ID, m.BRCD, l.LocName, m.ExpenseType, t.ExpenseName, m.MaxLimit, m.Acccode, m.ActiveFlag, m.EntryBy
FROM OBLELIN_Branch_Accounting_Master m
JOIN OBLELIN_Branch_Expense_Type t ON t.ExpenseType = m.ExpenseType
LEFT JOIN lannedor_location l ON l.LocCode = m.BRCD
WHERE COALESCE(@BRCD, '') = '' OR m.BRCD = @BRCD
ORDER BY m.BRCD, m.ExpenseType;
GO

-- The heads a branch may book (its active ones).
CREATE PROCEDURE USP_Get_BRCD_Acc_Master @UserName, @BRCD
AS
SELECT m.ExpenseType, t.ExpenseName, m.MaxLimit, m.Acccode
FROM OBLELIN_Branch_Accounting_Master m
JOIN OBLELIN_Branch_Expense_Type t ON t.ExpenseType = m.ExpenseType
WHERE m.BRCD = @BRCD AND m.ActiveFlag = 'Y'
ORDER BY m.ExpenseType;
GO

CREATE PROCEDURE USP_Get_Charge_MaxLimit @BRCD, @ChargeID, @UserName
AS
SELECT ExpenseType, MaxLimit
FROM OBLELIN_Branch_Accounting_Master
WHERE BRCD = @BRCD AND ExpenseType = CAST(@ChargeID AS INTEGER) AND ActiveFlag = 'Y';
GO

-- B2 Office/godown premises: @ID 0 adds the rows of @XML, else the first row replaces premises @ID.
CREATE PROCEDURE Usp_InsertCodeForOfficeGodownDetails @XML, @ID, @BaseLocationCode, @UserName, @Location
AS
INSERT OR REPLACE INTO OBLELIN_Elect_Office_Godown_Details (ID, BRCD, Category, Address, MeterNo, LandLordName, LandLordMobile, ActiveFlag, EntryBy, EntryDate)
SELECT CASE WHEN x.i = 1 THEN NULLIF(CAST(@ID AS INTEGER), 0) END, @Location,
    xml_value(@XML, '/*/*[' || x.i || ']/Category'),
    xml_value(@XML, '/*/*[' || x.i || ']/Address'),
    xml_value(@XML, '/*/*[' || x.i || ']/MeterNo'),
    xml_value(@XML, '/*/*[' || x.i || ']/LandLordName'),
    xml_value(@XML, '/*/*[' || x.i || ']/LandLordMobile'),
    COALESCE(NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/ActiveFlag'), ''), 'Y'),
    @UserName, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*') AND (CAST(@ID AS INTEGER) = 0 OR x.i = 1);
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE GetOffice_Godown_Details @BRCD
AS
SELECT ID, BRCD, Category, Address, MeterNo, LandLordName, LandLordMobile, ActiveFlag
FROM OBLELIN_Elect_Office_Godown_Details
WHERE BRCD = @BRCD
ORDER BY ID;
GO

-- The premises of a branch in one category, for the electricity bill.
CREATE PROCEDURE USP_Get_Electricity_Branch @BRCD, @UserName, @BaseLocation, @Category
AS
SELECT ID, BRCD, Category, Address, MeterNo, LandLordName, LandLordMobile, ActiveFlag
FROM OBLELIN_Elect_Office_Godown_Details
WHERE BRCD = @BRCD AND Category = @Category AND ActiveFlag = 'Y'
ORDER BY ID;
GO

CREATE PROCEDURE Usp_OBLELIN_Electric_Equipments_Gadgets @XML1, @BaseUserName, @BaseLocationCode
AS
INSERT INTO OBLELIN_Electric_Equipments_Gadgets (BRCD, Address, EquipmentName, Quantity, Wattage, EntryBy, EntryDate)
SELECT @BaseLocationCode,
    xml_value(@XML1, '/*/*[' || x.i || ']/Address'),
    xml_value(@XML1, '/*/*[' || x.i || ']/EquipmentName'),
    NULLIF(xml_value(@XML1, '/*/*[' || x.i || ']/Quantity'), ''),
    NULLIF(xml_value(@XML1, '/*/*[' || x.i || ']/Wattage'), ''),
    @BaseUserName, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML1, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML1, '/*/*');
SELECT 'Done' AS TranXaction;
GO

-- B3 Expense bills. Every entry procedure below adds one OBLELIN_Branch_Expense_Request row with its expense type;
-- this trigger writes the bill: the header from XML1 (//BillDate, //Month, //Year, //EmpCode, //EmpName, //Remarks),
-- one line per row of XML2, the total of the lines' Amount, status 1 (pending for approval).
CREATE TRIGGER OBLELIN_Branch_Expense_Entry AFTER INSERT ON OBLELIN_Branch_Expense_Request
BEGIN
INSERT INTO OBLELIN_Branch_Expenses_EntryHDR (ID, BillNo, BRCD, ExpenseType, BillDate, Month, Year, EmpCode, EmpName, Remarks, TotalAmount, Bill_Status_ID, FinYear, EntryBy, EntryDate)
VALUES (NEW.ID, 'BR/' || NEW.BRCD || '/' || printf('%06d', NEW.ID), NEW.BRCD, NEW.ExpenseType,
    COALESCE(datetime(NULLIF(xml_value(NEW.XML1, '//BillDate'), '')), datetime('now', 'localtime')),
    NULLIF(xml_value(NEW.XML1, '//Month'), ''), NULLIF(xml_value(NEW.XML1, '//Year'), ''),
    xml_value(NEW.XML1, '//EmpCode'), xml_value(NEW.XML1, '//EmpName'), xml_value(NEW.XML1, '//Remarks'),
    COALESCE(xml_value(NEW.XML2, 'sum(/*/*/Amount)'), 0), 1, NEW.FinYear, NEW.UserName, datetime('now', 'localtime'));
INSERT INTO OBLELIN_Branch_Expenses_EntryDET (BillNo, SrNo, ChargeID, Particular, DocumentNo, EmpCode, EmpName, FromDate, ToDate, Address, MeterNo, PreviousReading, CurrentReading, Qty, Rate, Amount, Remarks)
SELECT 'BR/' || NEW.BRCD || '/' || printf('%06d', NEW.ID), x.i,
    NULLIF(xml_value(NEW.XML2, '/*/*[' || x.i || ']/ChargeID'), ''),
    xml_value(NEW.XML2, '/*/*[' || x.i || ']/Particular'),
    xml_value(NEW.XML2, '/*/*[' || x.i || ']/DocumentNo'),
    xml_value(NEW.XML2, '/*/*[' || x.i || ']/EmpCode'),
    xml_value(NEW.XML2, '/*/*[' || x.i || ']/EmpName'),
    datetime(NULLIF(xml_value(NEW.XML2, '/*/*[' || x.i || ']/FromDate'), '')),
    datetime(NULLIF(xml_value(NEW.XML2, '/*/*[' || x.i || ']/ToDate'), '')),
    xml_value(NEW.XML2, '/*/*[' || x.i || ']/Address'),
    xml_value(NEW.XML2, '/*/*[' || x.i || ']/MeterNo'),
    NULLIF(xml_value(NEW.XML2, '/*/*[' || x.i || ']/PreviousReading'), ''),
    NULLIF(xml_value(NEW.XML2, '/*/*[' || x.i || ']/CurrentReading'), ''),
    NULLIF(xml_value(NEW.XML2, '/*/*[' || x.i || ']/Qty'), ''),
    NULLIF(xml_value(NEW.XML2, '/*/*[' || x.i || ']/Rate'), ''),
    NULLIF(xml_value(NEW.XML2, '/*/*[' || x.i || ']/Amount'), ''),
    xml_value(NEW.XML2, '/*/*[' || x.i || ']/Remarks')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(NEW.XML2, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(NEW.XML2, '/*/*');
END;
GO

CREATE PROCEDURE Usp_Insert_Electricity_Expence @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear
AS
INSERT INTO OBLELIN_Branch_Expense_Request (ExpenseType, XML1, XML2, BRCD, UserName, FinYear) VALUES (1, @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear);
SELECT 'Done' AS TranXaction, BillNo FROM OBLELIN_Branch_Expenses_EntryHDR WHERE ID = last_insert_rowid();
GO

CREATE PROCEDURE Usp_Conveyance_Expence @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear
AS
INSERT INTO OBLELIN_Branch_Expense_Request (ExpenseType, XML1, XML2, BRCD, UserName, FinYear) VALUES (2, @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear);
SELECT 'Done' AS TranXaction, BillNo FROM OBLELIN_Branch_Expenses_EntryHDR WHERE ID = last_insert_rowid();
GO

CREATE PROCEDURE Usp_Travelling_Tour_Expence_Close @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear
AS
INSERT INTO OBLELIN_Branch_Expense_Request (ExpenseType, XML1, XML2, BRCD, UserName, FinYear) VALUES (3, @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear);
SELECT 'Done' AS TranXaction, BillNo FROM OBLELIN_Branch_Expenses_EntryHDR WHERE ID = last_insert_rowid();
GO

CREATE PROCEDURE Usp_Insert_PortelExpence @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear
AS
INSERT INTO OBLELIN_Branch_Expense_Request (ExpenseType, XML1, XML2, BRCD, UserName, FinYear) VALUES (4, @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear);
SELECT 'Done' AS TranXaction, BillNo FROM OBLELIN_Branch_Expenses_EntryHDR WHERE ID = last_insert_rowid();
GO

CREATE PROCEDURE Usp_OfficerExpenses_Fixed_Expence @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear
AS
INSERT INTO OBLELIN_Branch_Expense_Request (ExpenseType, XML1, XML2, BRCD, UserName, FinYear) VALUES (5, @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear);
SELECT 'Done' AS TranXaction, BillNo FROM OBLELIN_Branch_Expenses_EntryHDR WHERE ID = last_insert_rowid();
GO

CREATE PROCEDURE Usp_OfficerExpensesOthers_Expence @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear
AS
INSERT INTO OBLELIN_Branch_Expense_Request (ExpenseType, XML1, XML2, BRCD, UserName, FinYear) VALUES (6, @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear);
SELECT 'Done' AS TranXaction, BillNo FROM OBLELIN_Branch_Expenses_EntryHDR WHERE ID = last_insert_rowid();
GO

CREATE PROCEDURE Usp_Food_Expence @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear
AS
INSERT INTO OBLELIN_Branch_Expense_Request (ExpenseType, XML1, XML2, BRCD, UserName, FinYear) VALUES (7, @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear);
SELECT 'Done' AS TranXaction, BillNo FROM OBLELIN_Branch_Expenses_EntryHDR WHERE ID = last_insert_rowid();
GO

CREATE PROCEDURE Usp_Detension_Expence @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear
AS
INSERT INTO OBLELIN_Branch_Expense_Request (ExpenseType, XML1, XML2, BRCD, UserName, FinYear) VALUES (8, @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear);
SELECT 'Done' AS TranXaction, BillNo FROM OBLELIN_Branch_Expenses_EntryHDR WHERE ID = last_insert_rowid();
GO

CREATE PROCEDURE Usp_MarketVehicleCharges_Expence @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear
AS
INSERT INTO OBLELIN_Branch_Expense_Request (ExpenseType, XML1, XML2, BRCD, UserName, FinYear) VALUES (9, @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear);
SELECT 'Done' AS TranXaction, BillNo FROM OBLELIN_Branch_Expenses_EntryHDR WHERE ID = last_insert_rowid();
GO

CREATE PROCEDURE Usp_TripsheetDisputedAmount @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear
AS
INSERT INTO OBLELIN_Branch_Expense_Request (ExpenseType, XML1, XML2, BRCD, UserName, FinYear) VALUES (10, @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear);
SELECT 'Done' AS TranXaction, BillNo FROM OBLELIN_Branch_Expenses_EntryHDR WHERE ID = last_insert_rowid();
GO

CREATE PROCEDURE Usp_HandlingLoading_Unloading_Expence @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear
AS
INSERT INTO OBLELIN_Branch_Expense_Request (ExpenseType, XML1, XML2, BRCD, UserName, FinYear) VALUES (11, @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear);
SELECT 'Done' AS TranXaction, BillNo FROM OBLELIN_Branch_Expenses_EntryHDR WHERE ID = last_insert_rowid();
GO

CREATE PROCEDURE Usp_DriverIncentiveTSP_Unloading_Expence @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear
AS
INSERT INTO OBLELIN_Branch_Expense_Request (ExpenseType, XML1, XML2, BRCD, UserName, FinYear) VALUES (12, @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear);
SELECT 'Done' AS TranXaction, BillNo FROM OBLELIN_Branch_Expenses_EntryHDR WHERE ID = last_insert_rowid();
GO

-- Travelling expense: the open (advance) and the close (the lines spent) are each a bill of type 13.
CREATE PROCEDURE Usp_Travelling_Expence_Open @XML1, @BaseLocationCode, @UserName, @FinYear
AS
INSERT INTO OBLELIN_Branch_Expense_Request (ExpenseType, XML1, XML2, BRCD, UserName, FinYear) VALUES (13, @XML1, NULL, @BaseLocationCode, @UserName, @FinYear);
SELECT 'Done' AS TranXaction, BillNo FROM OBLELIN_Branch_Expenses_EntryHDR WHERE ID = last_insert_rowid();
GO

CREATE PROCEDURE Usp_Travelling_Expence_Close @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear
AS
INSERT INTO OBLELIN_Branch_Expense_Request (ExpenseType, XML1, XML2, BRCD, UserName, FinYear) VALUES (13, @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear);
SELECT 'Done' AS TranXaction, BillNo FROM OBLELIN_Branch_Expenses_EntryHDR WHERE ID = last_insert_rowid();
GO

CREATE PROCEDURE Usp_BR_Advance @BRCD, @FIN_YEAR, @XML, @CompanyCode, @YearValFirst, @Type, @DocumentNo, @UserName
AS
INSERT INTO OBLELIN_Branch_Expense_Request (ExpenseType, XML1, XML2, BRCD, UserName, FinYear) VALUES (14, NULL, @XML, @BRCD, @UserName, @FIN_YEAR);
SELECT 'Done' AS TranXaction, BillNo FROM OBLELIN_Branch_Expenses_EntryHDR WHERE ID = last_insert_rowid();
GO

-- Fixed and other office expenses in one bill.
CREATE PROCEDURE Usp_OfficerExpensesFixedOthers_Expence @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear
AS
INSERT INTO OBLELIN_Branch_Expense_Request (ExpenseType, XML1, XML2, BRCD, UserName, FinYear) VALUES (15, @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear);
SELECT 'Done' AS TranXaction, BillNo FROM OBLELIN_Branch_Expenses_EntryHDR WHERE ID = last_insert_rowid();
GO

-- The lines of a bill (Type = its expense type).
CREATE PROCEDURE USP_Get_BRCD_ACCT_HDR_Detail @Type, @NO, @BRCD
AS
SELECT d.BillNo, d.SrNo, h.ExpenseType, d.ChargeID, d.Particular, d.DocumentNo, d.EmpCode, d.EmpName, d.FromDate, d.ToDate, d.Qty, d.Rate, d.Amount, d.ApprovedAmount, d.Remarks
FROM OBLELIN_Branch_Expenses_EntryDET d
JOIN OBLELIN_Branch_Expenses_EntryHDR h ON h.BillNo = d.BillNo
WHERE d.BillNo = @NO AND h.ExpenseType = CAST(@Type AS INTEGER) AND h.BRCD = @BRCD
ORDER BY d.SrNo;
GO

-- Electricity lines booked for one premises address of the branch, latest first.
CREATE PROCEDURE USP_Get_Electricity_Expences @BRCD, @UserName, @Adress
AS
SELECT h.BillNo, h.BillDate, h.Bill_Status_ID, d.SrNo, d.Address, d.MeterNo, d.FromDate, d.ToDate, d.PreviousReading, d.CurrentReading,
    d.CurrentReading - d.PreviousReading AS Units, d.Rate, d.Amount, d.ApprovedAmount
FROM OBLELIN_Branch_Expenses_EntryDET d
JOIN OBLELIN_Branch_Expenses_EntryHDR h ON h.BillNo = d.BillNo
WHERE h.BRCD = @BRCD AND h.ExpenseType = 1 AND d.Address = @Adress
ORDER BY d.ToDate DESC, h.ID DESC;
GO

-- Conveyance and porter bills of one staff member and month waiting for approval.
CREATE PROCEDURE Get_BrancAcct_Aprroval_Conveyance @Location, @Staff, @Month, @SubmitType
AS
SELECT * FROM OBLELIN_Branch_Expenses_Bill
WHERE BRCD = @Location AND ExpenseType = 2 AND EmpCode = @Staff AND Month = CAST(@Month AS INTEGER) AND Bill_Status_ID = 1
ORDER BY ID;
GO

CREATE PROCEDURE Get_BrancAcct_Aprroval_Porter @Location, @Staff, @Month, @SubmitType
AS
SELECT * FROM OBLELIN_Branch_Expenses_Bill
WHERE BRCD = @Location AND ExpenseType = 4 AND EmpCode = @Staff AND Month = CAST(@Month AS INTEGER) AND Bill_Status_ID = 1
ORDER BY ID;
GO

-- The heads of the office masters (B5) that an office expense bill offers.
CREATE PROCEDURE USP_Get_Fixed_Charges @Location, @UserName
AS
SELECT ID AS ChargeID, ExpenseName AS ChargeName, Acccode, Amount
FROM OBLELIN_Master_Office_Fixed_Expenses
WHERE BRCD = @Location AND ActiveFlag = 'Y'
ORDER BY ID;
GO

CREATE PROCEDURE USP_Get_Other_Charges @BRCD, @UserName
AS
SELECT ID AS ChargeID, ExpenseName AS ChargeName, Acccode, MaxLimit
FROM OBLELIN_Master_Office_Other_Expenses
WHERE BRCD = @BRCD AND ActiveFlag = 'Y'
ORDER BY ID;
GO

-- The porter rate (B5) at a station.
CREATE PROCEDURE USP_Get_PorterData @Porter_Type, @NameOfStation, @UserName, @BRCD
AS
SELECT Porter_Type, NameOfStation, RateType, Rate
FROM OBLELIN_Porter_Expense
WHERE Location = @BRCD AND Porter_Type = @Porter_Type AND NameOfStation = @NameOfStation AND ActiveFlag = 'Y';
GO

-- Approval: each line gets the ApprovedAmount of the XML2 row with its SrNo (else its Amount), the bill their total and
-- status 2. Only a pending bill of that type is approved.
CREATE PROCEDURE Usp_Insert_Electricity_Expence_Approval @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear, @BillNo, @EXpenceType
AS
UPDATE OBLELIN_Branch_Expenses_EntryDET
SET ApprovedAmount = COALESCE(NULLIF(xml_value(@XML2, '/*/*[SrNo = ' || SrNo || ']/ApprovedAmount'), ''), Amount)
WHERE BillNo = (SELECT BillNo FROM OBLELIN_Branch_Expenses_EntryHDR WHERE BillNo = @BillNo AND ExpenseType = CAST(@EXpenceType AS INTEGER) AND Bill_Status_ID = 1);
UPDATE OBLELIN_Branch_Expenses_EntryHDR
SET ApprovedAmount = COALESCE((SELECT SUM(ApprovedAmount) FROM OBLELIN_Branch_Expenses_EntryDET d WHERE d.BillNo = @BillNo), TotalAmount),
    Bill_Status_ID = 2, ApprovedBy = @UserName, ApprovedDate = datetime('now', 'localtime')
WHERE BillNo = @BillNo AND ExpenseType = CAST(@EXpenceType AS INTEGER) AND Bill_Status_ID = 1;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill is not pending for approval' END AS TranXaction, @BillNo AS BillNo;
GO

CREATE PROCEDURE Usp_Insert_Conveyance_Expence_Approval @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear, @BillNo, @EXpenceType
AS
UPDATE OBLELIN_Branch_Expenses_EntryDET
SET ApprovedAmount = COALESCE(NULLIF(xml_value(@XML2, '/*/*[SrNo = ' || SrNo || ']/ApprovedAmount'), ''), Amount)
WHERE BillNo = (SELECT BillNo FROM OBLELIN_Branch_Expenses_EntryHDR WHERE BillNo = @BillNo AND ExpenseType = CAST(@EXpenceType AS INTEGER) AND Bill_Status_ID = 1);
UPDATE OBLELIN_Branch_Expenses_EntryHDR
SET ApprovedAmount = COALESCE((SELECT SUM(ApprovedAmount) FROM OBLELIN_Branch_Expenses_EntryDET d WHERE d.BillNo = @BillNo), TotalAmount),
    Bill_Status_ID = 2, ApprovedBy = @UserName, ApprovedDate = datetime('now', 'localtime')
WHERE BillNo = @BillNo AND ExpenseType = CAST(@EXpenceType AS INTEGER) AND Bill_Status_ID = 1;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill is not pending for approval' END AS TranXaction, @BillNo AS BillNo;
GO

CREATE PROCEDURE Usp_Insert_PortelExpence_Expence_Approval @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear, @BillNo, @EXpenceType
AS
UPDATE OBLELIN_Branch_Expenses_EntryDET
SET ApprovedAmount = COALESCE(NULLIF(xml_value(@XML2, '/*/*[SrNo = ' || SrNo || ']/ApprovedAmount'), ''), Amount)
WHERE BillNo = (SELECT BillNo FROM OBLELIN_Branch_Expenses_EntryHDR WHERE BillNo = @BillNo AND ExpenseType = CAST(@EXpenceType AS INTEGER) AND Bill_Status_ID = 1);
UPDATE OBLELIN_Branch_Expenses_EntryHDR
SET ApprovedAmount = COALESCE((SELECT SUM(ApprovedAmount) FROM OBLELIN_Branch_Expenses_EntryDET d WHERE d.BillNo = @BillNo), TotalAmount),
    Bill_Status_ID = 2, ApprovedBy = @UserName, ApprovedDate = datetime('now', 'localtime')
WHERE BillNo = @BillNo AND ExpenseType = CAST(@EXpenceType AS INTEGER) AND Bill_Status_ID = 1;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill is not pending for approval' END AS TranXaction, @BillNo AS BillNo;
GO

CREATE PROCEDURE Usp_Insert_Officer_Fixed_Expenses_Approval @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear, @BillNo, @EXpenceType
AS
UPDATE OBLELIN_Branch_Expenses_EntryDET
SET ApprovedAmount = COALESCE(NULLIF(xml_value(@XML2, '/*/*[SrNo = ' || SrNo || ']/ApprovedAmount'), ''), Amount)
WHERE BillNo = (SELECT BillNo FROM OBLELIN_Branch_Expenses_EntryHDR WHERE BillNo = @BillNo AND ExpenseType = CAST(@EXpenceType AS INTEGER) AND Bill_Status_ID = 1);
UPDATE OBLELIN_Branch_Expenses_EntryHDR
SET ApprovedAmount = COALESCE((SELECT SUM(ApprovedAmount) FROM OBLELIN_Branch_Expenses_EntryDET d WHERE d.BillNo = @BillNo), TotalAmount),
    Bill_Status_ID = 2, ApprovedBy = @UserName, ApprovedDate = datetime('now', 'localtime')
WHERE BillNo = @BillNo AND ExpenseType = CAST(@EXpenceType AS INTEGER) AND Bill_Status_ID = 1;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill is not pending for approval' END AS TranXaction, @BillNo AS BillNo;
GO

CREATE PROCEDURE Usp_Insert_Officer_Other_Expenses_Approval @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear, @BillNo, @EXpenceType
AS
UPDATE OBLELIN_Branch_Expenses_EntryDET
SET ApprovedAmount = COALESCE(NULLIF(xml_value(@XML2, '/*/*[SrNo = ' || SrNo || ']/ApprovedAmount'), ''), Amount)
WHERE BillNo = (SELECT BillNo FROM OBLELIN_Branch_Expenses_EntryHDR WHERE BillNo = @BillNo AND ExpenseType = CAST(@EXpenceType AS INTEGER) AND Bill_Status_ID = 1);
UPDATE OBLELIN_Branch_Expenses_EntryHDR
SET ApprovedAmount = COALESCE((SELECT SUM(ApprovedAmount) FROM OBLELIN_Branch_Expenses_EntryDET d WHERE d.BillNo = @BillNo), TotalAmount),
    Bill_Status_ID = 2, ApprovedBy = @UserName, ApprovedDate = datetime('now', 'localtime')
WHERE BillNo = @BillNo AND ExpenseType = CAST(@EXpenceType AS INTEGER) AND Bill_Status_ID = 1;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill is not pending for approval' END AS TranXaction, @BillNo AS BillNo;
GO

-- Rejection: a pending or approved bill of that type and branch gets status 3 and the XML's //Remarks.
CREATE PROCEDURE USP_Elec_Rejection @Brcd, @UserName, @BillNo, @ExpenceType, @XML
AS
UPDATE OBLELIN_Branch_Expenses_EntryHDR
SET Bill_Status_ID = 3, RejectedBy = @UserName, RejectedDate = datetime('now', 'localtime'), RejectRemarks = xml_value(@XML, '//Remarks')
WHERE BillNo = @BillNo AND BRCD = @Brcd AND ExpenseType = CAST(@ExpenceType AS INTEGER) AND Bill_Status_ID IN (1, 2);
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill cannot be rejected' END AS TranXaction, @BillNo AS BillNo;
GO

CREATE PROCEDURE USP_Conveyance_Local_Rejection @Brcd, @UserName, @BillNo, @ExpenceType, @XML
AS
UPDATE OBLELIN_Branch_Expenses_EntryHDR
SET Bill_Status_ID = 3, RejectedBy = @UserName, RejectedDate = datetime('now', 'localtime'), RejectRemarks = xml_value(@XML, '//Remarks')
WHERE BillNo = @BillNo AND BRCD = @Brcd AND ExpenseType = CAST(@ExpenceType AS INTEGER) AND Bill_Status_ID IN (1, 2);
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill cannot be rejected' END AS TranXaction, @BillNo AS BillNo;
GO

CREATE PROCEDURE USP_PortelExpence_Rejection @Brcd, @UserName, @BillNo, @ExpenceType, @XML
AS
UPDATE OBLELIN_Branch_Expenses_EntryHDR
SET Bill_Status_ID = 3, RejectedBy = @UserName, RejectedDate = datetime('now', 'localtime'), RejectRemarks = xml_value(@XML, '//Remarks')
WHERE BillNo = @BillNo AND BRCD = @Brcd AND ExpenseType = CAST(@ExpenceType AS INTEGER) AND Bill_Status_ID IN (1, 2);
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill cannot be rejected' END AS TranXaction, @BillNo AS BillNo;
GO

CREATE PROCEDURE Usp_Insert_Officer_Fixed_Expenses_Reject @Brcd, @UserName, @BillNo, @ExpenceType, @XML
AS
UPDATE OBLELIN_Branch_Expenses_EntryHDR
SET Bill_Status_ID = 3, RejectedBy = @UserName, RejectedDate = datetime('now', 'localtime'), RejectRemarks = xml_value(@XML, '//Remarks')
WHERE BillNo = @BillNo AND BRCD = @Brcd AND ExpenseType = CAST(@ExpenceType AS INTEGER) AND Bill_Status_ID IN (1, 2);
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill cannot be rejected' END AS TranXaction, @BillNo AS BillNo;
GO

CREATE PROCEDURE Usp_Insert_Officer_Other_Expenses_Reject @Brcd, @UserName, @BillNo, @ExpenceType, @XML
AS
UPDATE OBLELIN_Branch_Expenses_EntryHDR
SET Bill_Status_ID = 3, RejectedBy = @UserName, RejectedDate = datetime('now', 'localtime'), RejectRemarks = xml_value(@XML, '//Remarks')
WHERE BillNo = @BillNo AND BRCD = @Brcd AND ExpenseType = CAST(@ExpenceType AS INTEGER) AND Bill_Status_ID IN (1, 2);
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill cannot be rejected' END AS TranXaction, @BillNo AS BillNo;
GO

-- B4 Approval queue, accounting process, branch voucher.
CREATE PROCEDURE Get_BrancAcct_Aprroval_List @FromDate, @ToDate, @UserName, @ExpenceType, @Brcd, @BaseLocationCode
AS
SELECT * FROM OBLELIN_Branch_Expenses_Bill
WHERE BRCD = @Brcd AND ExpenseType = CAST(@ExpenceType AS INTEGER) AND Bill_Status_ID = 1
    AND date(BillDate) BETWEEN date(@FromDate) AND date(@ToDate)
ORDER BY ID;
GO

-- Approved bills of a branch and type (one when @No is given) with the ledger of the branch's head, then their lines.
CREATE PROCEDURE USP_Get_Acconting_Process_List @No, @Brcd, @UserName, @ExpenceType
AS
SELECT b.*, m.Acccode
FROM OBLELIN_Branch_Expenses_Bill b
LEFT JOIN OBLELIN_Branch_Accounting_Master m ON m.BRCD = b.BRCD AND m.ExpenseType = b.ExpenseType
WHERE b.BRCD = @Brcd AND b.ExpenseType = CAST(@ExpenceType AS INTEGER) AND b.Bill_Status_ID = 2 AND (COALESCE(@No, '') = '' OR b.BillNo = @No)
ORDER BY b.ID;
SELECT d.BillNo, d.SrNo, d.Particular, d.Amount, d.ApprovedAmount
FROM OBLELIN_Branch_Expenses_EntryDET d
JOIN OBLELIN_Branch_Expenses_EntryHDR h ON h.BillNo = d.BillNo
WHERE h.BRCD = @Brcd AND h.ExpenseType = CAST(@ExpenceType AS INTEGER) AND h.Bill_Status_ID = 2 AND (COALESCE(@No, '') = '' OR h.BillNo = @No)
ORDER BY h.ID, d.SrNo;
GO

-- Posts one voucher (a line per row of @Xml_Acccode_Details; //BRCD, //FinYear, //VoucherDate, //EntryBy of
-- @Xml_Other_Details) and marks the approved bills named in @IDS (comma-separated bill numbers) as accounted.
CREATE PROCEDURE usp_Generate_ManualAccountDetail_Ver4_BRCD_Accouting @Xml_Acccode_Details, @Xml_Other_Details, @IDS, @Type
AS
INSERT INTO OBLELIN_Branch_Voucher (VoucherNo, VoucherDate, BRCD, FinYear, ExpenseType, Acccode, Debit, Credit, Narration, EntryBy, EntryDate)
SELECT 'BV' || printf('%06d', (SELECT COUNT(DISTINCT VoucherNo) FROM OBLELIN_Branch_Voucher) + 1),
    COALESCE(datetime(NULLIF(xml_value(@Xml_Other_Details, '//VoucherDate'), '')), datetime('now', 'localtime')),
    xml_value(@Xml_Other_Details, '//BRCD'), xml_value(@Xml_Other_Details, '//FinYear'), CAST(@Type AS INTEGER),
    xml_value(@Xml_Acccode_Details, '/*/*[' || x.i || ']/Acccode'),
    COALESCE(NULLIF(xml_value(@Xml_Acccode_Details, '/*/*[' || x.i || ']/Debit'), ''), 0),
    COALESCE(NULLIF(xml_value(@Xml_Acccode_Details, '/*/*[' || x.i || ']/Credit'), ''), 0),
    xml_value(@Xml_Acccode_Details, '/*/*[' || x.i || ']/Narration'),
    xml_value(@Xml_Other_Details, '//EntryBy'), datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml_Acccode_Details, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Xml_Acccode_Details, '/*/*');
UPDATE OBLELIN_Branch_Expenses_EntryHDR
SET Bill_Status_ID = 4, VoucherNo = (SELECT MAX(VoucherNo) FROM OBLELIN_Branch_Voucher)
WHERE Bill_Status_ID = 2 AND instr(',' || replace(@IDS, ' ', '') || ',', ',' || BillNo || ',') > 0;
SELECT MAX(VoucherNo) AS VoucherNo FROM OBLELIN_Branch_Voucher;
GO

-- A bill with its status and the lines of the voucher it was posted in.
CREATE PROCEDURE USP_Get_BillStatusDetails @No
AS
SELECT b.BillNo, b.BillDate, b.ExpenseName, b.TotalAmount, b.ApprovedAmount, b.Bill_Status, b.VoucherNo, v.Acccode, v.Debit, v.Credit, v.Narration
FROM OBLELIN_Branch_Expenses_Bill b
LEFT JOIN OBLELIN_Branch_Voucher v ON v.VoucherNo = b.VoucherNo
WHERE b.BillNo = @No
ORDER BY v.ID;
GO

-- B5 Expense-type masters: a row with ID 0 (or none) is added, another replaces that ID.
CREATE PROCEDURE Usp_Insert_Update_Conveyance_Master @XML, @BaseLocationCode, @UserName
AS
INSERT OR REPLACE INTO OBLELIN_Conveyance_Expance_Master (ID, BRCD, Mode, RatePerKM, MonthlyLimit, ActiveFlag, EntryBy, EntryDate)
SELECT NULLIF(CAST(xml_value(@XML, '/*/*[' || x.i || ']/ID') AS INTEGER), 0), @BaseLocationCode,
    xml_value(@XML, '/*/*[' || x.i || ']/Mode'),
    NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/RatePerKM'), ''),
    NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/MonthlyLimit'), ''),
    COALESCE(NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/ActiveFlag'), ''), 'Y'),
    @UserName, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_Get_Conveyance_Expance @BRCD, @UserName
AS
SELECT ID, BRCD, Mode, RatePerKM, MonthlyLimit, ActiveFlag, EntryBy
FROM OBLELIN_Conveyance_Expance_Master
WHERE BRCD = @BRCD
ORDER BY ID;
GO

CREATE PROCEDURE Usp_InsertUpdate_Office_Other_Expense @XML, @BaseLocationCode, @UserName
AS
INSERT OR REPLACE INTO OBLELIN_Master_Office_Other_Expenses (ID, BRCD, ExpenseName, Acccode, MaxLimit, ActiveFlag, EntryBy, EntryDate)
SELECT NULLIF(CAST(xml_value(@XML, '/*/*[' || x.i || ']/ID') AS INTEGER), 0), @BaseLocationCode,
    xml_value(@XML, '/*/*[' || x.i || ']/ExpenseName'),
    xml_value(@XML, '/*/*[' || x.i || ']/Acccode'),
    NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/MaxLimit'), ''),
    COALESCE(NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/ActiveFlag'), ''), 'Y'),
    @UserName, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_Get_Office_Expence_Data @Location, @UserName
AS
SELECT ID, BRCD, ExpenseName, Acccode, MaxLimit, ActiveFlag, EntryBy
FROM OBLELIN_Master_Office_Other_Expenses
WHERE BRCD = @Location
ORDER BY ID;
GO

CREATE PROCEDURE Usp_InsertUpdate_Office_Fixed_Expense @XML, @BaseLocationCode, @UserName
AS
INSERT OR REPLACE INTO OBLELIN_Master_Office_Fixed_Expenses (ID, BRCD, ExpenseName, Acccode, Amount, ActiveFlag, EntryBy, EntryDate)
SELECT NULLIF(CAST(xml_value(@XML, '/*/*[' || x.i || ']/ID') AS INTEGER), 0), @BaseLocationCode,
    xml_value(@XML, '/*/*[' || x.i || ']/ExpenseName'),
    xml_value(@XML, '/*/*[' || x.i || ']/Acccode'),
    NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/Amount'), ''),
    COALESCE(NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/ActiveFlag'), ''), 'Y'),
    @UserName, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_Get_Fixed_Office_Expence_Data @Location, @UserName
AS
SELECT ID, BRCD, ExpenseName, Acccode, Amount, ActiveFlag, EntryBy
FROM OBLELIN_Master_Office_Fixed_Expenses
WHERE BRCD = @Location
ORDER BY ID;
GO

-- Tea: the users of @XML_Mapped (UserId, Name) get @Amount in every branch of @XML_BRCD, replacing that branch's list.
CREATE PROCEDURE Usp_Insert_Tea_Expense @XML, @BaseLocationCode, @UserName, @XML_BRCD, @XML_Mapped, @Amount
AS
DELETE FROM OBLELIN_Tea_Expense_Master WHERE xml_count(@XML_BRCD, '//BRCD[. = "' || BRCD || '"]') > 0;
INSERT INTO OBLELIN_Tea_Expense_Master (BRCD, UserId, Name, Amount, EntryBy, EntryDate)
SELECT xml_value(@XML_BRCD, '(//BRCD)[' || b.i || ']'),
    xml_value(@XML_Mapped, '/*/*[' || x.i || ']/UserId'),
    xml_value(@XML_Mapped, '/*/*[' || x.i || ']/Name'),
    @Amount, @UserName, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML_BRCD, '//BRCD')) SELECT i FROM n) b,
    (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML_Mapped, '/*/*')) SELECT i FROM n) x
WHERE b.i <= xml_count(@XML_BRCD, '//BRCD') AND x.i <= xml_count(@XML_Mapped, '/*/*');
SELECT 'Done' AS TranXaction;
GO

-- The users of a branch, marked when they are on its tea list.
CREATE PROCEDURE USP_Get_Branch_Wise_User @BRCD
AS
SELECT u.UserId, u.Name, u.BranchCode AS BRCD, t.Amount, t.ID IS NOT NULL AS IsMapped
FROM LanneDor_Master_Users u
LEFT JOIN OBLELIN_Tea_Expense_Master t ON t.BRCD = u.BranchCode AND t.UserId = u.UserId
WHERE u.BranchCode = @BRCD
ORDER BY u.UserId;
GO

CREATE PROCEDURE USP_Get_Branch_Wise_User_Edit @BRCD
AS
SELECT ID, BRCD, UserId, Name, Amount
FROM OBLELIN_Tea_Expense_Master
WHERE BRCD = @BRCD
ORDER BY ID;
GO

-- Porter rates: entered by branch @BaseLocationCode for the stations of @Location.
CREATE PROCEDURE Usp_OBLELIN_Porter_Expense_Submit @XML1, @BaseUserName, @BaseLocationCode, @Location
AS
INSERT OR REPLACE INTO OBLELIN_Porter_Expense (ID, BRCD, Location, Porter_Type, NameOfStation, RateType, Rate, ActiveFlag, EntryBy, EntryDate)
SELECT NULLIF(CAST(xml_value(@XML1, '/*/*[' || x.i || ']/ID') AS INTEGER), 0), @BaseLocationCode, @Location,
    xml_value(@XML1, '/*/*[' || x.i || ']/Porter_Type'),
    xml_value(@XML1, '/*/*[' || x.i || ']/NameOfStation'),
    xml_value(@XML1, '/*/*[' || x.i || ']/RateType'),
    NULLIF(xml_value(@XML1, '/*/*[' || x.i || ']/Rate'), ''),
    COALESCE(NULLIF(xml_value(@XML1, '/*/*[' || x.i || ']/ActiveFlag'), ''), 'Y'),
    @BaseUserName, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML1, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML1, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_AddEDITDriverIncentiveTSP_Expense @InnerXml, @BRCD, @BaseUserName
AS
INSERT OR REPLACE INTO OBLELIN_DriverIncentiveTSP_Expense (ID, BRCD, Particular, Amount, ActiveFlag, EntryBy, EntryDate)
SELECT NULLIF(CAST(xml_value(@InnerXml, '/*/*[' || x.i || ']/ID') AS INTEGER), 0), @BRCD,
    xml_value(@InnerXml, '/*/*[' || x.i || ']/Particular'),
    NULLIF(xml_value(@InnerXml, '/*/*[' || x.i || ']/Amount'), ''),
    COALESCE(NULLIF(xml_value(@InnerXml, '/*/*[' || x.i || ']/ActiveFlag'), ''), 'Y'),
    @BaseUserName, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@InnerXml, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@InnerXml, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_GET_DriverIncentiveTSP
AS
SELECT ID, BRCD, Particular, Amount, ActiveFlag
FROM OBLELIN_DriverIncentiveTSP_Expense
ORDER BY ID;
GO

-- B6 Rent: premises master (a row with ID 0 is added, another replaces that ID).
CREATE PROCEDURE Usp_InsertCodeForRentExpenseDetails @XML, @Entry_EditFlag, @Finyear, @BaseLocationCode, @BaseUserName
AS
INSERT OR REPLACE INTO OBLELIN_Rent_Expense_Master (ID, BRCD, VendorCode, VendorName, Address, MonthlyRent, AgreementFrom, AgreementTo, ActiveFlag, FinYear, EntryBy, EntryDate)
SELECT NULLIF(CAST(xml_value(@XML, '/*/*[' || x.i || ']/ID') AS INTEGER), 0), @BaseLocationCode,
    xml_value(@XML, '/*/*[' || x.i || ']/VendorCode'),
    (SELECT VENDORNAME FROM lannedor_VENDOR_HDR WHERE VENDORCODE = xml_value(@XML, '/*/*[' || x.i || ']/VendorCode')),
    xml_value(@XML, '/*/*[' || x.i || ']/Address'),
    NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/MonthlyRent'), ''),
    datetime(NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/AgreementFrom'), '')),
    datetime(NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/AgreementTo'), '')),
    COALESCE(NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/ActiveFlag'), ''), 'Y'),
    @Finyear, @BaseUserName, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE GetRent_Expense_Details @BRCD
AS
SELECT ID, BRCD, VendorCode, VendorName, Address, MonthlyRent, AgreementFrom, AgreementTo, ActiveFlag
FROM OBLELIN_Rent_Expense_Master
WHERE BRCD = @BRCD
ORDER BY ID;
GO

-- Monthly rent expense: a row (VendorCode, RentDate, Amount, Remarks) per month booked; returns the numbers given.
CREATE PROCEDURE Usp_Insert_Rent_Expence @MstDetails, @BaseLocationCode, @UserName, @FinYear
AS
INSERT INTO OBLELIN_Rent_Expense_HDR (BRCD, VendorCode, VendorName, RentDate, Amount, Remarks, FinYear, EntryBy, EntryDate)
SELECT @BaseLocationCode,
    xml_value(@MstDetails, '/*/*[' || x.i || ']/VendorCode'),
    (SELECT VENDORNAME FROM lannedor_VENDOR_HDR WHERE VENDORCODE = xml_value(@MstDetails, '/*/*[' || x.i || ']/VendorCode')),
    datetime(NULLIF(xml_value(@MstDetails, '/*/*[' || x.i || ']/RentDate'), '')),
    NULLIF(xml_value(@MstDetails, '/*/*[' || x.i || ']/Amount'), ''),
    xml_value(@MstDetails, '/*/*[' || x.i || ']/Remarks'),
    @FinYear, @UserName, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@MstDetails, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@MstDetails, '/*/*');
UPDATE OBLELIN_Rent_Expense_HDR SET RentNo = 'RE' || printf('%06d', ID) WHERE RentNo IS NULL;
SELECT 'Done' AS TranXaction, RentNo FROM OBLELIN_Rent_Expense_HDR ORDER BY ID DESC LIMIT xml_count(@MstDetails, '/*/*');
GO

CREATE PROCEDURE USP_RentList @FromDate, @ToDate, @VendorCode, @Location
AS
SELECT ID, RentNo, BRCD, VendorCode, VendorName, RentDate, Amount, Remarks, BillNo
FROM OBLELIN_Rent_Expense_HDR
WHERE date(RentDate) BETWEEN date(@FromDate) AND date(@ToDate)
    AND (COALESCE(@VendorCode, '') = '' OR VendorCode = @VendorCode) AND (COALESCE(@Location, '') = '' OR BRCD = @Location)
ORDER BY ID;
GO

-- The landlord's bill for the rent rows of @Xml_PAY_Det (RentNo, Amount); //VendorCode, //VendorBillNo, //BillDate,
-- //TDSAmount of @Xml_PAY_Mst.
CREATE PROCEDURE Usp_RENT_BillEntry @Xml_PAY_Mst, @Xml_PAY_Det, @Location, @FinYear, @CurrentEmployeeID
AS
INSERT INTO OBLELIN_Rent_BillMST (BillDate, BRCD, VendorCode, VendorName, VendorBillNo, BillAmount, TDSAmount, NetAmount, FinYear, EntryBy, EntryDate)
SELECT COALESCE(datetime(NULLIF(xml_value(@Xml_PAY_Mst, '//BillDate'), '')), datetime('now', 'localtime')), @Location, v.VENDORCODE, v.VENDORNAME,
    xml_value(@Xml_PAY_Mst, '//VendorBillNo'), a.Amount, a.TDS, a.Amount - a.TDS, @FinYear, @CurrentEmployeeID, datetime('now', 'localtime')
FROM (SELECT xml_value(@Xml_PAY_Det, 'sum(/*/*/Amount)') AS Amount, COALESCE(NULLIF(xml_value(@Xml_PAY_Mst, '//TDSAmount'), ''), 0) AS TDS) a
LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = xml_value(@Xml_PAY_Mst, '//VendorCode');
UPDATE OBLELIN_Rent_BillMST SET BillNo = 'RB' || printf('%06d', ID) WHERE BillNo IS NULL;
UPDATE OBLELIN_Rent_Expense_HDR SET BillNo = (SELECT BillNo FROM OBLELIN_Rent_BillMST WHERE ID = last_insert_rowid())
WHERE xml_count(@Xml_PAY_Det, '/*/*[RentNo = "' || RentNo || '"]') > 0;
SELECT 'Done' AS TranXaction, BillNo FROM OBLELIN_Rent_BillMST WHERE ID = last_insert_rowid();
GO

CREATE PROCEDURE usp_RENT_Bill_Listing @Fromdate, @Todate
AS
SELECT b.BillNo, b.BillDate, b.VendorCode, b.VendorName, b.NetAmount AS NetAmt, COALESCE(SUM(p.PayAmount), 0) AS PaidAmt,
    b.NetAmount - COALESCE(SUM(p.PayAmount), 0) AS PendingAmt
FROM OBLELIN_Rent_BillMST b
LEFT JOIN OBLELIN_Rent_Bill_Payment p ON p.BillNo = b.BillNo
WHERE date(b.BillDate) BETWEEN date(@Fromdate) AND date(@Todate)
GROUP BY b.ID
ORDER BY b.ID;
GO

-- One payment voucher for the bills of @Xml_PAY_Det (BillNo, PayAmount); //VoucherDate, //PayMode, //ChequeNo of @Xml_PAY_MST.
CREATE PROCEDURE Usp_RENTBillEntry_PaymentGST @BaseLocationCode, @Xml_PAY_Det, @Xml_PAY_MST, @FinYear, @UserName
AS
INSERT INTO OBLELIN_Rent_Bill_Payment (VoucherNo, VoucherDate, BillNo, PayAmount, PayMode, ChequeNo, BRCD, FinYear, EntryBy, EntryDate)
SELECT 'RP' || printf('%06d', (SELECT COUNT(DISTINCT VoucherNo) FROM OBLELIN_Rent_Bill_Payment) + 1),
    COALESCE(datetime(NULLIF(xml_value(@Xml_PAY_MST, '//VoucherDate'), '')), datetime('now', 'localtime')),
    xml_value(@Xml_PAY_Det, '/*/*[' || x.i || ']/BillNo'),
    NULLIF(xml_value(@Xml_PAY_Det, '/*/*[' || x.i || ']/PayAmount'), ''),
    xml_value(@Xml_PAY_MST, '//PayMode'), xml_value(@Xml_PAY_MST, '//ChequeNo'),
    @BaseLocationCode, @FinYear, @UserName, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml_PAY_Det, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Xml_PAY_Det, '/*/*');
SELECT 'Done' AS TranXaction, MAX(VoucherNo) AS VoucherNo FROM OBLELIN_Rent_Bill_Payment;
GO

-- B7 Reports and dashboard over the bills.
CREATE PROCEDURE USP_BR_Summary_Branch @ExpenseType, @BRCD, @FromDate, @ToDate
AS
SELECT s.Bill_Status_ID, s.Bill_Status, COUNT(h.ID) AS BillCount, COALESCE(SUM(h.TotalAmount), 0) AS TotalAmount, COALESCE(SUM(h.ApprovedAmount), 0) AS ApprovedAmount
FROM OBLELIN_Branch_Bill_Status s
LEFT JOIN OBLELIN_Branch_Expenses_EntryHDR h ON h.Bill_Status_ID = s.Bill_Status_ID AND h.BRCD = @BRCD
    AND (CAST(@ExpenseType AS INTEGER) = 0 OR h.ExpenseType = CAST(@ExpenseType AS INTEGER))
    AND date(h.BillDate) BETWEEN date(@FromDate) AND date(@ToDate)
GROUP BY s.Bill_Status_ID
ORDER BY s.Bill_Status_ID;
GO

-- One bill when @Bill is given, else the bills of the type in the date range.
CREATE PROCEDURE usp_BR_ViewPrint @Bill, @FromDate, @ToDate, @Type
AS
SELECT BillNo, BillDate, BRCD, ExpenseType, ExpenseName, EmpName, TotalAmount, ApprovedAmount, Bill_Status_ID, Bill_Status
FROM OBLELIN_Branch_Expenses_Bill
WHERE ExpenseType = CAST(@Type AS INTEGER)
    AND (BillNo = @Bill OR COALESCE(@Bill, '') = '' AND date(BillDate) BETWEEN date(@FromDate) AND date(@ToDate))
ORDER BY ID;
GO

-- Bills of a branch waiting for approval, by expense type.
CREATE PROCEDURE USP_BR_Dashbord_Report_Approval @BRCD
AS
SELECT t.ExpenseType, t.ExpenseName, COUNT(*) AS BillCount, SUM(h.TotalAmount) AS TotalAmount
FROM OBLELIN_Branch_Expenses_EntryHDR h
JOIN OBLELIN_Branch_Expense_Type t ON t.ExpenseType = h.ExpenseType
WHERE h.BRCD = @BRCD AND h.Bill_Status_ID = 1
GROUP BY t.ExpenseType
ORDER BY t.ExpenseType;
GO

-- B8 Pickers and look-ups.
CREATE PROCEDURE USP_Get_BranchWise_Active_Vendor_List @Serach, @Location, @UserName, @Type
AS
SELECT VENDORCODE, VENDORNAME
FROM lannedor_VENDOR_HDR
WHERE ActiveFlag = 'Y' AND VENDORBRCD = @Location AND (COALESCE(@Type, '') = '' OR Vendor_Type = @Type)
    AND VENDORCODE || ' ' || VENDORNAME LIKE '%' || COALESCE(@Serach, '') || '%'
ORDER BY VENDORNAME;
GO

CREATE PROCEDURE USP_Get_Vendor_Branch_Wise @BRCD
AS
SELECT VENDORCODE, VENDORNAME
FROM lannedor_VENDOR_HDR
WHERE ActiveFlag = 'Y' AND VENDORBRCD = @BRCD
ORDER BY VENDORNAME;
GO

-- Type Driver: the branch's drivers; Vendor: its vendors; otherwise its employees (users).
CREATE PROCEDURE USP_GetEmployeeUserDriverVehicleList_New_Portal_BranchWise @Serach, @Flag, @Type, @BRCD
AS
SELECT CUSTCD, CUSTNM FROM (
    SELECT Manual_Driver_Code AS CUSTCD, Driver_Name AS CUSTNM FROM LANNEDOR_FLEET_DRIVERMST WHERE @Type = 'Driver' AND Driver_Location = @BRCD AND ActiveFlag = 'Y'
    UNION ALL
    SELECT VENDORCODE, VENDORNAME FROM lannedor_VENDOR_HDR WHERE @Type = 'Vendor' AND VENDORBRCD = @BRCD AND ActiveFlag = 'Y'
    UNION ALL
    SELECT UserId, Name FROM LanneDor_Master_Users WHERE @Type NOT IN ('Driver', 'Vendor') AND BranchCode = @BRCD)
WHERE CUSTCD || ' ' || CUSTNM LIKE '%' || COALESCE(@Serach, '') || '%'
ORDER BY CUSTNM;
GO

CREATE PROCEDURE USP_CustomerList_TypeWise @Serach, @Flag, @Type, @BRCD, @SubType
AS
SELECT CUSTCD, CUSTNM, custcat
FROM lannedor_CUSTHDR
WHERE CUSTLOC = @BRCD AND (COALESCE(@SubType, '') = '' OR custcat = @SubType) AND CUSTCD || ' ' || CUSTNM LIKE '%' || COALESCE(@Serach, '') || '%'
ORDER BY CUSTNM;
GO

CREATE PROCEDURE USP_Get_BranchWise_Active_Driver_List @Serach, @Location, @UserName, @Type
AS
SELECT Driver_Id, Driver_Name, Manual_Driver_Code, Driver_Location, ActiveFlag
FROM LANNEDOR_FLEET_DRIVERMST
WHERE ActiveFlag = 'Y' AND Driver_Location = @Location AND Manual_Driver_Code || ' ' || Driver_Name LIKE '%' || COALESCE(@Serach, '') || '%'
ORDER BY Driver_Name;
GO

-- DllType 2: the branch's vendors; otherwise its staff.
CREATE PROCEDURE USP_Get_Staff_Vendor_List @ExpenseType, @Branch, @DllType
AS
SELECT UserId AS Code, Name FROM LanneDor_Master_Users WHERE CAST(@DllType AS INTEGER) <> 2 AND BranchCode = @Branch
UNION ALL
SELECT VENDORCODE, VENDORNAME FROM lannedor_VENDOR_HDR WHERE CAST(@DllType AS INTEGER) = 2 AND VENDORBRCD = @Branch AND ActiveFlag = 'Y'
ORDER BY Name;
GO

-- The months of @year (CodeType the year, CodeId the month number), with the year before or after when asked.
CREATE PROCEDURE USP_GetMonth @Location, @UserName, @year, @IsPastYear, @IsFutureYear, @IsPastYear_Month, @IsFutureYear_Month, @IsEdit
AS
WITH RECURSIVE m(n) AS (SELECT 1 UNION ALL SELECT n + 1 FROM m WHERE n < 12),
    y(v) AS (SELECT CAST(@year AS INTEGER) - (CAST(@IsPastYear AS INTEGER) = 1) UNION ALL SELECT v + 1 FROM y WHERE v < CAST(@year AS INTEGER) + (CAST(@IsFutureYear AS INTEGER) = 1))
SELECT y.v AS CodeType, m.n AS CodeId, substr('JanFebMarAprMayJunJulAugSepOctNovDec', m.n * 3 - 2, 3) || ' ' || y.v AS CodeDesc
FROM y, m
ORDER BY y.v, m.n;
GO

CREATE PROCEDURE USP_Get_Location @searchTerm
AS
SELECT LocCode, LocName FROM lannedor_location
WHERE LocCode || ' ' || LocName LIKE '%' || COALESCE(@searchTerm, '') || '%'
ORDER BY LocCode;
GO

CREATE PROCEDURE USP_Route @searchTerm
AS
SELECT RUTCD, RUTNM FROM lannedor_rutmas
WHERE RUTCD || ' ' || RUTNM LIKE '%' || COALESCE(@searchTerm, '') || '%'
ORDER BY RUTCD;
GO

CREATE PROCEDURE USP_GETEXPENSETYPE
AS
SELECT ExpenseType, ExpenseName FROM OBLELIN_Branch_Expense_Type ORDER BY ExpenseType;
GO

CREATE PROCEDURE USP_GETBR_Status @searchTerm
AS
SELECT Bill_Status_ID, Bill_Status FROM OBLELIN_Branch_Bill_Status
WHERE Bill_Status LIKE '%' || COALESCE(@searchTerm, '') || '%'
ORDER BY Bill_Status_ID;
GO

-- The office fixed-expense heads (B5) by name.
CREATE PROCEDURE USP_GetFixedExpense @searchTerm
AS
SELECT ID, ExpenseName FROM OBLELIN_Master_Office_Fixed_Expenses
WHERE ActiveFlag = 'Y' AND ExpenseName LIKE '%' || COALESCE(@searchTerm, '') || '%'
ORDER BY ExpenseName;
GO

-- Approval of the expense types below: an OBLELIN_Branch_Expense_Approval row for a pending bill of that type (Bill_Status_ID:
-- the status it takes); this trigger gives each line the ApprovedAmount of the XML2 row with its SrNo (else what it had, else its
-- Amount), the bill their total, the status and who approved it.
CREATE TRIGGER OBLELIN_Branch_Expense_Approve AFTER INSERT ON OBLELIN_Branch_Expense_Approval
BEGIN
UPDATE OBLELIN_Branch_Expenses_EntryDET
SET ApprovedAmount = COALESCE(NULLIF(xml_value(NEW.XML2, '/*/*[SrNo = ' || SrNo || ']/ApprovedAmount'), ''), ApprovedAmount, Amount)
WHERE BillNo = NEW.BillNo;
UPDATE OBLELIN_Branch_Expenses_EntryHDR
SET ApprovedAmount = COALESCE((SELECT SUM(ApprovedAmount) FROM OBLELIN_Branch_Expenses_EntryDET d WHERE d.BillNo = NEW.BillNo), TotalAmount), Bill_Status_ID = NEW.Bill_Status_ID,
    ApprovedBy = CASE WHEN NEW.Bill_Status_ID = 2 THEN NEW.UserName ELSE ApprovedBy END, ApprovedDate = CASE WHEN NEW.Bill_Status_ID = 2 THEN datetime('now', 'localtime') ELSE ApprovedDate END,
    BranchApprovedBy = CASE WHEN NEW.Bill_Status_ID = 1 THEN NEW.UserName ELSE BranchApprovedBy END, BranchApprovedDate = CASE WHEN NEW.Bill_Status_ID = 1 THEN datetime('now', 'localtime') ELSE BranchApprovedDate END
WHERE BillNo = NEW.BillNo;
END;
GO

CREATE PROCEDURE Usp_Insert_Travelling_Tour_Approval @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear, @BillNo, @EXpenceType
AS
INSERT INTO OBLELIN_Branch_Expense_Approval (BillNo, XML2, UserName, Bill_Status_ID)
SELECT BillNo, @XML2, @UserName, 2 FROM OBLELIN_Branch_Expenses_EntryHDR WHERE BillNo = @BillNo AND ExpenseType = CAST(@EXpenceType AS INTEGER) AND Bill_Status_ID = 1;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill is not pending for approval' END AS TranXaction, @BillNo AS BillNo;
GO

CREATE PROCEDURE Usp_Insert_Food_Expence_Approval @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear, @BillNo, @EXpenceType
AS
INSERT INTO OBLELIN_Branch_Expense_Approval (BillNo, XML2, UserName, Bill_Status_ID)
SELECT BillNo, @XML2, @UserName, 2 FROM OBLELIN_Branch_Expenses_EntryHDR WHERE BillNo = @BillNo AND ExpenseType = CAST(@EXpenceType AS INTEGER) AND Bill_Status_ID = 1;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill is not pending for approval' END AS TranXaction, @BillNo AS BillNo;
GO

CREATE PROCEDURE Usp_Insert_Detension_Expence_Approval @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear, @BillNo, @EXpenceType
AS
INSERT INTO OBLELIN_Branch_Expense_Approval (BillNo, XML2, UserName, Bill_Status_ID)
SELECT BillNo, @XML2, @UserName, 2 FROM OBLELIN_Branch_Expenses_EntryHDR WHERE BillNo = @BillNo AND ExpenseType = CAST(@EXpenceType AS INTEGER) AND Bill_Status_ID = 1;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill is not pending for approval' END AS TranXaction, @BillNo AS BillNo;
GO

CREATE PROCEDURE Usp_Insert_MarketVehicleCharges_Approval @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear, @BillNo, @EXpenceType
AS
INSERT INTO OBLELIN_Branch_Expense_Approval (BillNo, XML2, UserName, Bill_Status_ID)
SELECT BillNo, @XML2, @UserName, 2 FROM OBLELIN_Branch_Expenses_EntryHDR WHERE BillNo = @BillNo AND ExpenseType = CAST(@EXpenceType AS INTEGER) AND Bill_Status_ID = 1;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill is not pending for approval' END AS TranXaction, @BillNo AS BillNo;
GO

CREATE PROCEDURE Usp_TripsheetDisputedAmount_Approval @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear, @BillNo, @EXpenceType
AS
INSERT INTO OBLELIN_Branch_Expense_Approval (BillNo, XML2, UserName, Bill_Status_ID)
SELECT BillNo, @XML2, @UserName, 2 FROM OBLELIN_Branch_Expenses_EntryHDR WHERE BillNo = @BillNo AND ExpenseType = CAST(@EXpenceType AS INTEGER) AND Bill_Status_ID = 1;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill is not pending for approval' END AS TranXaction, @BillNo AS BillNo;
GO

CREATE PROCEDURE Usp_Insert_HandlingLoading_Unloading_Expence_Approval @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear, @BillNo, @EXpenceType
AS
INSERT INTO OBLELIN_Branch_Expense_Approval (BillNo, XML2, UserName, Bill_Status_ID)
SELECT BillNo, @XML2, @UserName, 2 FROM OBLELIN_Branch_Expenses_EntryHDR WHERE BillNo = @BillNo AND ExpenseType = CAST(@EXpenceType AS INTEGER) AND Bill_Status_ID = 1;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill is not pending for approval' END AS TranXaction, @BillNo AS BillNo;
GO

-- Driver incentive: the branch approves a pending bill (it stays pending, BranchApprovedBy set), then its expense approval follows.
CREATE PROCEDURE Usp_Insert_DriverIncentiveTSP_Branch_Approval @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear, @BillNo, @EXpenceType
AS
INSERT INTO OBLELIN_Branch_Expense_Approval (BillNo, XML2, UserName, Bill_Status_ID)
SELECT BillNo, @XML2, @UserName, 1 FROM OBLELIN_Branch_Expenses_EntryHDR
WHERE BillNo = @BillNo AND ExpenseType = CAST(@EXpenceType AS INTEGER) AND Bill_Status_ID = 1 AND BranchApprovedBy IS NULL;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill is not pending for branch approval' END AS TranXaction, @BillNo AS BillNo;
GO

CREATE PROCEDURE Usp_Insert_DriverIncentiveTSP_Expence_Approval @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear, @BillNo, @EXpenceType
AS
INSERT INTO OBLELIN_Branch_Expense_Approval (BillNo, XML2, UserName, Bill_Status_ID)
SELECT BillNo, @XML2, @UserName, 2 FROM OBLELIN_Branch_Expenses_EntryHDR
WHERE BillNo = @BillNo AND ExpenseType = CAST(@EXpenceType AS INTEGER) AND Bill_Status_ID = 1 AND BranchApprovedBy IS NOT NULL;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill is not approved by its branch' END AS TranXaction, @BillNo AS BillNo;
GO

CREATE PROCEDURE Usp_Insert_DriverIncentiveTSP_Branch_Rejection @XML1, @XML2, @BaseLocationCode, @UserName, @FinYear, @BillNo, @EXpenceType
AS
UPDATE OBLELIN_Branch_Expenses_EntryHDR
SET Bill_Status_ID = 3, RejectedBy = @UserName, RejectedDate = datetime('now', 'localtime'), RejectRemarks = xml_value(@XML1, '//Remarks')
WHERE BillNo = @BillNo AND BRCD = @BaseLocationCode AND ExpenseType = CAST(@EXpenceType AS INTEGER) AND Bill_Status_ID = 1 AND BranchApprovedBy IS NULL;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill cannot be rejected' END AS TranXaction, @BillNo AS BillNo;
GO

CREATE PROCEDURE Usp_Insert_DriverIncentiveTSP_Expence_Rejection @Brcd, @UserName, @BillNo, @ExpenceType, @XML
AS
UPDATE OBLELIN_Branch_Expenses_EntryHDR
SET Bill_Status_ID = 3, RejectedBy = @UserName, RejectedDate = datetime('now', 'localtime'), RejectRemarks = xml_value(@XML, '//Remarks')
WHERE BillNo = @BillNo AND BRCD = @Brcd AND ExpenseType = CAST(@ExpenceType AS INTEGER) AND Bill_Status_ID IN (1, 2);
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill cannot be rejected' END AS TranXaction, @BillNo AS BillNo;
GO

CREATE PROCEDURE Usp_Insert_Travelling_Tour_Rejection @Brcd, @UserName, @BillNo, @ExpenceType, @XML
AS
UPDATE OBLELIN_Branch_Expenses_EntryHDR
SET Bill_Status_ID = 3, RejectedBy = @UserName, RejectedDate = datetime('now', 'localtime'), RejectRemarks = xml_value(@XML, '//Remarks')
WHERE BillNo = @BillNo AND BRCD = @Brcd AND ExpenseType = CAST(@ExpenceType AS INTEGER) AND Bill_Status_ID IN (1, 2);
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill cannot be rejected' END AS TranXaction, @BillNo AS BillNo;
GO

CREATE PROCEDURE Usp_Insert_Food_Expenses_Reject @Brcd, @UserName, @BillNo, @ExpenceType, @XML
AS
UPDATE OBLELIN_Branch_Expenses_EntryHDR
SET Bill_Status_ID = 3, RejectedBy = @UserName, RejectedDate = datetime('now', 'localtime'), RejectRemarks = xml_value(@XML, '//Remarks')
WHERE BillNo = @BillNo AND BRCD = @Brcd AND ExpenseType = CAST(@ExpenceType AS INTEGER) AND Bill_Status_ID IN (1, 2);
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill cannot be rejected' END AS TranXaction, @BillNo AS BillNo;
GO

CREATE PROCEDURE Usp_Insert_Detension_Expenses_Reject @Brcd, @UserName, @BillNo, @ExpenceType, @XML
AS
UPDATE OBLELIN_Branch_Expenses_EntryHDR
SET Bill_Status_ID = 3, RejectedBy = @UserName, RejectedDate = datetime('now', 'localtime'), RejectRemarks = xml_value(@XML, '//Remarks')
WHERE BillNo = @BillNo AND BRCD = @Brcd AND ExpenseType = CAST(@ExpenceType AS INTEGER) AND Bill_Status_ID IN (1, 2);
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill cannot be rejected' END AS TranXaction, @BillNo AS BillNo;
GO

CREATE PROCEDURE USP_MarketVehicleCharges_Rejection @Brcd, @UserName, @BillNo, @ExpenceType, @XML
AS
UPDATE OBLELIN_Branch_Expenses_EntryHDR
SET Bill_Status_ID = 3, RejectedBy = @UserName, RejectedDate = datetime('now', 'localtime'), RejectRemarks = xml_value(@XML, '//Remarks')
WHERE BillNo = @BillNo AND BRCD = @Brcd AND ExpenseType = CAST(@ExpenceType AS INTEGER) AND Bill_Status_ID IN (1, 2);
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill cannot be rejected' END AS TranXaction, @BillNo AS BillNo;
GO

CREATE PROCEDURE Usp_Insert_Tripsheet_Disputed_Amount_Expenses_Reject @Brcd, @UserName, @BillNo, @ExpenceType, @XML
AS
UPDATE OBLELIN_Branch_Expenses_EntryHDR
SET Bill_Status_ID = 3, RejectedBy = @UserName, RejectedDate = datetime('now', 'localtime'), RejectRemarks = xml_value(@XML, '//Remarks')
WHERE BillNo = @BillNo AND BRCD = @Brcd AND ExpenseType = CAST(@ExpenceType AS INTEGER) AND Bill_Status_ID IN (1, 2);
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill cannot be rejected' END AS TranXaction, @BillNo AS BillNo;
GO

-- Any type's bill rejected from the approval queue (no remarks).
CREATE PROCEDURE USP_Branch_Reject @No, @Brcd, @UserName, @ExpenceType
AS
UPDATE OBLELIN_Branch_Expenses_EntryHDR SET Bill_Status_ID = 3, RejectedBy = @UserName, RejectedDate = datetime('now', 'localtime')
WHERE BillNo = @No AND BRCD = @Brcd AND ExpenseType = CAST(@ExpenceType AS INTEGER) AND Bill_Status_ID IN (1, 2);
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill cannot be rejected' END AS TranXaction, @No AS BillNo;
GO

-- Queues: pending bills (one when @No is given) of a branch, then their lines; by type and status for the conveyance and porter screens.
CREATE PROCEDURE USP_Get_Approv_List @No, @Brcd, @UserName
AS
SELECT * FROM OBLELIN_Branch_Expenses_Bill WHERE BRCD = @Brcd AND Bill_Status_ID = 1 AND (IFNULL(@No, '') = '' OR BillNo = @No) ORDER BY ID;
SELECT * FROM OBLELIN_Branch_Expenses_Line WHERE BRCD = @Brcd AND Bill_Status_ID = 1 AND (IFNULL(@No, '') = '' OR BillNo = @No) ORDER BY BillNo, SrNo;
GO

CREATE PROCEDURE USP_Get_Approv_Reject_List @No, @Brcd, @UserName, @ExpenseType
AS
SELECT * FROM OBLELIN_Branch_Expenses_Bill
WHERE BRCD = @Brcd AND ExpenseType = CAST(@ExpenseType AS INTEGER) AND Bill_Status_ID = 1 AND (IFNULL(@No, '') = '' OR BillNo = @No) ORDER BY ID;
SELECT * FROM OBLELIN_Branch_Expenses_Line
WHERE BRCD = @Brcd AND ExpenseType = CAST(@ExpenseType AS INTEGER) AND Bill_Status_ID = 1 AND (IFNULL(@No, '') = '' OR BillNo = @No) ORDER BY BillNo, SrNo;
GO

CREATE PROCEDURE USP_Get_Approv_Reject_List_Conveyance @No, @Bill_Status_ID
AS
SELECT * FROM OBLELIN_Branch_Expenses_Bill WHERE ExpenseType = 2 AND BillNo = @No AND Bill_Status_ID = CAST(@Bill_Status_ID AS INTEGER);
SELECT * FROM OBLELIN_Branch_Expenses_Line WHERE ExpenseType = 2 AND BillNo = @No AND Bill_Status_ID = CAST(@Bill_Status_ID AS INTEGER) ORDER BY SrNo;
GO

CREATE PROCEDURE USP_Get_Approv_Reject_List_Porter @No, @Bill_Status_ID
AS
SELECT * FROM OBLELIN_Branch_Expenses_Bill WHERE ExpenseType = 4 AND BillNo = @No AND Bill_Status_ID = CAST(@Bill_Status_ID AS INTEGER);
SELECT * FROM OBLELIN_Branch_Expenses_Line WHERE ExpenseType = 4 AND BillNo = @No AND Bill_Status_ID = CAST(@Bill_Status_ID AS INTEGER) ORDER BY SrNo;
GO

-- Approved bills of a type and branch in the dates; driver incentive bills approved by their branch, waiting for the expense approval.
CREATE PROCEDURE USP_BrancAcct_Aprroval_List @ExpenceType, @Brcd, @FromDate, @ToDate, @BaseLocationCode
AS
SELECT * FROM OBLELIN_Branch_Expenses_Bill
WHERE BRCD = @Brcd AND ExpenseType = CAST(@ExpenceType AS INTEGER) AND Bill_Status_ID = 2 AND date(BillDate) BETWEEN date(@FromDate) AND date(@ToDate)
ORDER BY ID;
GO

CREATE PROCEDURE Get_BrancAcct_DriverIncetive_List @FromDate, @ToDate, @UserName, @ExpenceType, @Brcd, @BaseLocationCode
AS
SELECT b.* FROM OBLELIN_Branch_Expenses_Bill b JOIN OBLELIN_Branch_Expenses_EntryHDR h ON h.ID = b.ID
WHERE b.BRCD = @Brcd AND b.ExpenseType = CAST(@ExpenceType AS INTEGER) AND b.Bill_Status_ID = 1 AND h.BranchApprovedBy IS NOT NULL
    AND date(b.BillDate) BETWEEN date(@FromDate) AND date(@ToDate)
ORDER BY b.ID;
GO

-- Staff with conveyance / porter bills pending at the branch, and the months of those bills (Code the month, Name 'Mon yyyy').
CREATE PROCEDURE USP_Get_Staff_Conveyance @Branch, @SubmitType
AS
SELECT DISTINCT EmpCode AS Code, EmpName AS Name FROM OBLELIN_Branch_Expenses_EntryHDR WHERE BRCD = @Branch AND ExpenseType = 2 AND Bill_Status_ID = 1 ORDER BY EmpName;
GO

CREATE PROCEDURE USP_Get_Month_Conveyance @Branch, @SubmitType
AS
SELECT DISTINCT Month AS Code, substr('JanFebMarAprMayJunJulAugSepOctNovDec', Month * 3 - 2, 3) || ' ' || Year AS Name
FROM OBLELIN_Branch_Expenses_EntryHDR WHERE BRCD = @Branch AND ExpenseType = 2 AND Bill_Status_ID = 1 ORDER BY Year, Month;
GO

CREATE PROCEDURE USP_Get_Staff_PoretrExpense @Branch, @SubmitType
AS
SELECT DISTINCT EmpCode AS Code, EmpName AS Name FROM OBLELIN_Branch_Expenses_EntryHDR WHERE BRCD = @Branch AND ExpenseType = 4 AND Bill_Status_ID = 1 ORDER BY EmpName;
GO

CREATE PROCEDURE USP_Get_Month_Porter @Branch, @SubmitType
AS
SELECT DISTINCT Month AS Code, substr('JanFebMarAprMayJunJulAugSepOctNovDec', Month * 3 - 2, 3) || ' ' || Year AS Name
FROM OBLELIN_Branch_Expenses_EntryHDR WHERE BRCD = @Branch AND ExpenseType = 4 AND Bill_Status_ID = 1 ORDER BY Year, Month;
GO

-- Checks answering from the bills: how many bills (not rejected) hold the document / the employee's monthly pass / the vehicle in the month,
-- the office expense head in the month (@id: the bill being edited, not counted); the bill of that type and branch.
CREATE PROCEDURE USP_CheckDocumentNoStatusDetails @DocumentNo, @Type, @OppNonOpp_Type, @BaseLocationCode, @BaseUserName
AS
SELECT COUNT(*) AS BillCount, MAX(BillNo) AS BillNo FROM OBLELIN_Branch_Expenses_Line
WHERE DocumentNo = @DocumentNo AND Bill_Status_ID <> 3 AND (IFNULL(@Type, '') = '' OR ExpenseType = CAST(@Type AS INTEGER));
GO

CREATE PROCEDURE USP_MonthlyPassValidation @EmpCode, @Month
AS
SELECT COUNT(*) AS BillCount FROM OBLELIN_Branch_Expenses_EntryHDR WHERE ExpenseType = 2 AND EmpCode = @EmpCode AND Month = CAST(@Month AS INTEGER) AND Bill_Status_ID <> 3;
GO

CREATE PROCEDURE USP_Vehicle_No_Details @DocumentNo, @For_The_Month_Of
AS
SELECT COUNT(*) AS BillCount, MAX(BillNo) AS BillNo FROM OBLELIN_Branch_Expenses_Line
WHERE ExpenseType = 9 AND DocumentNo = @DocumentNo AND Month = CAST(@For_The_Month_Of AS INTEGER) AND Bill_Status_ID <> 3;
GO

CREATE PROCEDURE USP_Is_Office_Exepance_Available @Type, @Month, @Year, @BRCD, @Name, @ExpenseType, @id, @EMPCode
AS
SELECT COUNT(DISTINCT l.BillNo) AS BillCount FROM OBLELIN_Branch_Expenses_Line l JOIN OBLELIN_Branch_Expenses_EntryHDR h ON h.BillNo = l.BillNo
WHERE l.BRCD = @BRCD AND l.ExpenseType = CAST(@Type AS INTEGER) AND l.Month = CAST(@Month AS INTEGER) AND l.Year = CAST(@Year AS INTEGER) AND l.Bill_Status_ID <> 3
    AND h.ID <> CAST(@id AS INTEGER) AND (IFNULL(@Name, '') = '' OR l.Particular = @Name) AND (IFNULL(@EMPCode, '') = '' OR h.EmpCode = @EMPCode);
GO

CREATE PROCEDURE USP_Check_ValidNo @Type, @NO, @Location
AS
SELECT BillNo, Bill_Status_ID, Bill_Status FROM OBLELIN_Branch_Expenses_Bill WHERE BillNo = @NO AND ExpenseType = CAST(@Type AS INTEGER) AND BRCD = @Location;
GO

-- A tripsheet (LANNEDOR_FLEET_VEHICLE_ISSUE) with the disputed-amount bill already holding it.
CREATE PROCEDURE USP_Check_Tripsheet_No_Details @DocumentNo, @BaseLocationCode, @BaseUserName
AS
SELECT v.VSlipNo, v.VehicleNo, v.Status, v.BRCD,
    (SELECT MAX(l.BillNo) FROM OBLELIN_Branch_Expenses_Line l WHERE l.DocumentNo = v.VSlipNo AND l.ExpenseType = 10 AND l.Bill_Status_ID <> 3) AS BillNo
FROM LANNEDOR_FLEET_VEHICLE_ISSUE v WHERE v.VSlipNo = @DocumentNo;
GO

-- The particulars of a disputed amount are the trip expense heads.
CREATE PROCEDURE GET_PARTICULAR_TripsheetDisputedAmount
AS
SELECT ID AS ChargeID, Trip_Exp_Header AS Particular FROM Lannedor_Trip_Expense_Master WHERE ActiveFlag = 'Y' ORDER BY ID;
GO

CREATE PROCEDURE USP_GET_DRIVER_LIST @Prefix
AS
SELECT Driver_Id, Driver_Name, Manual_Driver_Code, Driver_Location FROM LANNEDOR_FLEET_DRIVERMST
WHERE ActiveFlag = 'Y' AND Manual_Driver_Code || ' ' || Driver_Name LIKE '%' || IFNULL(@Prefix, '') || '%' ORDER BY Driver_Name;
GO

-- Premises look-ups: landlords of a branch's premises; how many premises / equipment rows / porter rates a branch has.
CREATE PROCEDURE USP_Get_landLoardDetails_Branch_wise @BRCD, @Category
AS
SELECT ID, BRCD, Category, Address, MeterNo, LandLordName, LandLordMobile, ActiveFlag FROM OBLELIN_Elect_Office_Godown_Details
WHERE BRCD = @BRCD AND Category = @Category AND IFNULL(LandLordName, '') <> '' ORDER BY ID;
GO

CREATE PROCEDURE CheckBaseLocationCodeForOfficeGodownDetails @BRCD
AS
SELECT COUNT(*) AS Cnt FROM OBLELIN_Elect_Office_Godown_Details WHERE BRCD = @BRCD;
GO

CREATE PROCEDURE CheckBaseLocationCodeForEquipment @BRCD
AS
SELECT COUNT(*) AS Cnt FROM OBLELIN_Electric_Equipments_Gadgets WHERE BRCD = @BRCD;
GO

CREATE PROCEDURE USP_CHEAKPorterExpenseRateCharged @BRCD
AS
SELECT COUNT(*) AS Cnt FROM OBLELIN_Porter_Expense WHERE Location = @BRCD AND ActiveFlag = 'Y';
GO

-- Travelling: open advances (type 13 bills without lines) by bill, or of a branch, staff and dates (the C# sends DateTime.ToString(),
-- MM/dd/yyyy HH:mm:ss); closed travelling bills (with lines).
CREATE PROCEDURE USP_Get_Travelling_Expense_Advance_List @BillNo
AS
SELECT BillNo, BillDate, BRCD, EmpCode, EmpName, Remarks, TotalAmount, Bill_Status_ID FROM OBLELIN_Branch_Expenses_EntryHDR h
WHERE BillNo = @BillNo AND ExpenseType = 13 AND NOT EXISTS (SELECT 1 FROM OBLELIN_Branch_Expenses_EntryDET d WHERE d.BillNo = h.BillNo);
GO

CREATE PROCEDURE USP_Get_Travelling_Expense_Advance_BillList @BRCD, @BillNo, @FromDate, @ToDate, @Staff
AS
SELECT BillNo, BillDate, BRCD, EmpCode, EmpName, Remarks, TotalAmount, Bill_Status_ID FROM OBLELIN_Branch_Expenses_EntryHDR h
WHERE BRCD = @BRCD AND ExpenseType = 13 AND NOT EXISTS (SELECT 1 FROM OBLELIN_Branch_Expenses_EntryDET d WHERE d.BillNo = h.BillNo)
    AND (IFNULL(@BillNo, '') = '' OR BillNo = @BillNo) AND (IFNULL(@Staff, '') = '' OR EmpCode = @Staff)
    AND date(BillDate) BETWEEN COALESCE(date(@FromDate), substr(@FromDate, 7, 4) || '-' || substr(@FromDate, 1, 2) || '-' || substr(@FromDate, 4, 2))
        AND COALESCE(date(@ToDate), substr(@ToDate, 7, 4) || '-' || substr(@ToDate, 1, 2) || '-' || substr(@ToDate, 4, 2))
ORDER BY ID;
GO

CREATE PROCEDURE Get_Travelling_Expenses_Close_List @BillNo, @FromDate, @ToDate, @Branch, @Staff
AS
SELECT * FROM OBLELIN_Branch_Expenses_Bill b
WHERE ExpenseType = 13 AND EXISTS (SELECT 1 FROM OBLELIN_Branch_Expenses_EntryDET d WHERE d.BillNo = b.BillNo) AND (IFNULL(@BillNo, '') = '' OR BillNo = @BillNo)
    AND (IFNULL(@Branch, '') = '' OR BRCD = @Branch) AND (IFNULL(@Staff, '') = '' OR EmpCode = @Staff)
    AND (IFNULL(@FromDate, '') = '' OR date(BillDate) >= date(@FromDate)) AND (IFNULL(@ToDate, '') = '' OR date(BillDate) <= date(@ToDate))
ORDER BY ID;
GO

-- Branch advance lines of a type (and bill) at a branch.
CREATE PROCEDURE USP_BR_Advance_List @DocumentNo, @ExpanceType, @BRCD, @UserName
AS
SELECT BillNo, BillDate, BRCD, Bill_Status_ID, SrNo, EmpCode, EmpName, Amount, Remarks FROM OBLELIN_Branch_Expenses_Line
WHERE ExpenseType = CAST(@ExpanceType AS INTEGER) AND BRCD = @BRCD AND (IFNULL(@DocumentNo, '') = '' OR BillNo = @DocumentNo)
ORDER BY BillNo, SrNo;
GO

-- Payment of an approved travelling tour bill (//BillNo of @Xml_Other_Details) and the advances it adjusts (//BillNo of
-- @Advance_XML): one voucher as usp_Generate_ManualAccountDetail_Ver4_BRCD_Accouting posts it; all become accounted.
CREATE PROCEDURE usp_TravellingTour_Exp_payments @Xml_Acccode_Details, @Xml_Other_Details, @Advance_XML
AS
INSERT INTO OBLELIN_Branch_Voucher (VoucherNo, VoucherDate, BRCD, FinYear, ExpenseType, Acccode, Debit, Credit, Narration, EntryBy, EntryDate)
SELECT 'BV' || printf('%06d', (SELECT COUNT(DISTINCT VoucherNo) FROM OBLELIN_Branch_Voucher) + 1),
    COALESCE(datetime(NULLIF(xml_value(@Xml_Other_Details, '//VoucherDate'), '')), datetime('now', 'localtime')),
    xml_value(@Xml_Other_Details, '//BRCD'), xml_value(@Xml_Other_Details, '//FinYear'), 3,
    xml_value(@Xml_Acccode_Details, '/*/*[' || x.i || ']/Acccode'),
    COALESCE(NULLIF(xml_value(@Xml_Acccode_Details, '/*/*[' || x.i || ']/Debit'), ''), 0),
    COALESCE(NULLIF(xml_value(@Xml_Acccode_Details, '/*/*[' || x.i || ']/Credit'), ''), 0),
    xml_value(@Xml_Acccode_Details, '/*/*[' || x.i || ']/Narration'), xml_value(@Xml_Other_Details, '//EntryBy'), datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml_Acccode_Details, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Xml_Acccode_Details, '/*/*') AND EXISTS (SELECT 1 FROM OBLELIN_Branch_Expenses_EntryHDR WHERE BillNo = xml_value(@Xml_Other_Details, '//BillNo') AND ExpenseType = 3 AND Bill_Status_ID = 2);
UPDATE OBLELIN_Branch_Expenses_EntryHDR SET Bill_Status_ID = 4, VoucherNo = (SELECT MAX(VoucherNo) FROM OBLELIN_Branch_Voucher)
WHERE ExpenseType = 13 AND xml_count(@Advance_XML, '//BillNo[. = "' || BillNo || '"]') > 0
    AND EXISTS (SELECT 1 FROM OBLELIN_Branch_Expenses_EntryHDR t WHERE t.BillNo = xml_value(@Xml_Other_Details, '//BillNo') AND t.ExpenseType = 3 AND t.Bill_Status_ID = 2);
UPDATE OBLELIN_Branch_Expenses_EntryHDR SET Bill_Status_ID = 4, VoucherNo = (SELECT MAX(VoucherNo) FROM OBLELIN_Branch_Voucher)
WHERE BillNo = xml_value(@Xml_Other_Details, '//BillNo') AND ExpenseType = 3 AND Bill_Status_ID = 2;
SELECT CASE WHEN changes() > 0 THEN (SELECT MAX(VoucherNo) FROM OBLELIN_Branch_Voucher) ELSE 'Bill is not approved' END AS VoucherNo;
GO

-- The head (B1) of a bill's type at its branch; the expense ledgers; a screen's title (type, branch, limit).
CREATE PROCEDURE USP_GetBRCDAcc_FormBill @BillNo, @Type, @BRCD
AS
SELECT m.ID, m.BRCD, m.ExpenseType, t.ExpenseName, m.MaxLimit, m.Acccode, m.ActiveFlag
FROM OBLELIN_Branch_Expenses_EntryHDR h
JOIN OBLELIN_Branch_Accounting_Master m ON m.BRCD = h.BRCD AND m.ExpenseType = h.ExpenseType
JOIN OBLELIN_Branch_Expense_Type t ON t.ExpenseType = m.ExpenseType
WHERE h.BillNo = @BillNo AND h.ExpenseType = CAST(@Type AS INTEGER) AND h.BRCD = @BRCD;
GO

CREATE PROCEDURE USP_GetAccountCodeList_Expence @Search, @Flag
AS
SELECT Acccode, Accdesc, Acccategory FROM lannedor_acctinfo
WHERE upper(Acccategory) = 'EXPENSE' AND IFNULL(ActiveFlag, 'Y') = 'Y' AND Acccode || ' ' || Accdesc LIKE '%' || IFNULL(@Search, '') || '%' ORDER BY Accdesc;
GO

CREATE PROCEDURE USP_Get_BranchAccounting_Title @BRCD, @UserName, @ExpanceType, @Type, @FinYear
AS
SELECT t.ExpenseType, t.ExpenseName, l.LocCode, l.LocName, m.MaxLimit, m.Acccode, @FinYear AS FinYear
FROM OBLELIN_Branch_Expense_Type t
LEFT JOIN lannedor_location l ON l.LocCode = @BRCD
LEFT JOIN OBLELIN_Branch_Accounting_Master m ON m.BRCD = @BRCD AND m.ExpenseType = t.ExpenseType
WHERE t.ExpenseType = CAST(@ExpanceType AS INTEGER);
GO

-- A bill with its line count; the office expense bills of a branch and type.
CREATE PROCEDURE USP_Get_BRCD_ACCT_TotalCount @NO
AS
SELECT b.*, (SELECT COUNT(*) FROM OBLELIN_Branch_Expenses_EntryDET d WHERE d.BillNo = b.BillNo) AS TotalCount FROM OBLELIN_Branch_Expenses_Bill b WHERE b.BillNo = @NO;
GO

CREATE PROCEDURE USP_Get_OfficeExpance_HDR_Details @Location, @UserName, @ExpanceType
AS
SELECT * FROM OBLELIN_Branch_Expenses_Bill WHERE BRCD = @Location AND ExpenseType = CAST(@ExpanceType AS INTEGER) ORDER BY ID;
GO

-- Bank details: is there an account for the payee (staff, vendor or driver code); the payee of a bill; a vendor's.
CREATE PROCEDURE USP_ISBank_Details_Available @BRCD, @UserName, @ExpanceType, @Empcode
AS
SELECT COUNT(*) AS IsAvailable FROM OBLELIN_Branch_Payee_Bank WHERE Code = @Empcode AND IFNULL(Bank_AC_Number, '') <> '';
GO

CREATE PROCEDURE USP_Get_BankDetails @No, @Location, @UserName, @Type
AS
SELECT h.BillNo, p.Code, p.Name, p.Name_Of_bank, p.Bank_AC_Number, p.IFSC_Code
FROM OBLELIN_Branch_Expenses_EntryHDR h JOIN OBLELIN_Branch_Payee_Bank p ON p.Code = h.EmpCode
WHERE h.BillNo = @No AND (IFNULL(@Location, '') = '' OR h.BRCD = @Location);
GO

CREATE PROCEDURE USP_Get_Vendor_BankDetails @No
AS
SELECT VENDORCODE, VENDORNAME, Name_Of_bank, Bank_AC_Number, IFSC_Code FROM lannedor_VENDOR_HDR WHERE VENDORCODE = @No;
GO

-- The landlords (vendors) of a branch's active rent premises.
CREATE PROCEDURE USP_GetRent_Expense_Vendor @BRCD, @Blank
AS
SELECT ID, BRCD, VendorCode, VendorName, Address, MonthlyRent FROM OBLELIN_Rent_Expense_Master WHERE BRCD = @BRCD AND ActiveFlag = 'Y' ORDER BY VendorName;
GO

-- The report file of an expense type's view/print (@Name: a bill, which must be of that type and branch @Location).
CREATE PROCEDURE Usp_BranchAccounting_ViewPrint @Name, @Location, @Type
AS
SELECT t.ReportName FROM OBLELIN_Branch_Expense_Type t
WHERE t.ExpenseType = CAST(@Type AS INTEGER) AND (IFNULL(@Name, '') = '' OR EXISTS (SELECT 1 FROM OBLELIN_Branch_Expenses_EntryHDR h
    WHERE h.BillNo = @Name AND h.ExpenseType = t.ExpenseType AND (IFNULL(@Location, '') = '' OR h.BRCD = @Location)));
GO

-- OperationService
-- XML arguments: rows are the children of the root element, whatever their names, read as '/*/*[i]/FIELD';
-- header fields are read as '//FIELD'. New document numbers are type + branch + a running number.

-- Docket booking: quick docket entry (it also closes the pickup request it was booked against).
CREATE PROCEDURE USP_QUICK_DOCKET_ENTRY_NewPortal @XML, @FinYear, @UserName, @CompanyCode, @BRCD, @Type
AS
INSERT INTO lannedor_master_docket (DOCKNO, DOCKDT, PARTY_CODE, PAYBAS, ORGNCD, DESTCD, TRN_MOD, PKGSNO, ACTUWT, CHRGWT, CSGNNM, CSGENM, cdeldt, fincmplbr, stax_paidby, codamt, EWayBillNo, PRQNo, Entryby, EntryDate)
SELECT xml_value(@XML, '/*/*[' || x.i || ']/DOCKNO'), COALESCE(datetime(NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/DOCKDT'), '')), datetime('now', 'localtime')), xml_value(@XML, '/*/*[' || x.i || ']/PARTY_CODE'), xml_value(@XML, '/*/*[' || x.i || ']/PAYBAS'), @BRCD,
    xml_value(@XML, '/*/*[' || x.i || ']/DESTCD'), xml_value(@XML, '/*/*[' || x.i || ']/TRN_MOD'), NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/PKGSNO'), ''), NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/ACTUWT'), ''), NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/CHRGWT'), ''), xml_value(@XML, '/*/*[' || x.i || ']/CSGNNM'), xml_value(@XML, '/*/*[' || x.i || ']/CSGENM'),
    datetime(NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/EDD'), '')), @BRCD, 'T', COALESCE(NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/CODAmt'), ''), 0), xml_value(@XML, '/*/*[' || x.i || ']/EWayBillNo'), xml_value(@XML, '/*/*[' || x.i || ']/PRQNo'), @UserName, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
INSERT INTO lannedor_master_docket_charges (DOCKNO, FREIGHT, FOV, SubTotal, SVCTAX, KKCessRate, KKCess, DKTTOT)
SELECT xml_value(@XML, '/*/*[' || x.i || ']/DOCKNO'), COALESCE(NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/FREIGHT'), ''), 0), 0, COALESCE(NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/FREIGHT'), ''), 0), 0, 0, 0, COALESCE(NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/FREIGHT'), ''), 0)
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
INSERT INTO LANNEDOR_TRANS_DOCKET_STATUS (DOCKNO, Curr_loc, Op_Status)
SELECT xml_value(@XML, '/*/*[' || x.i || ']/DOCKNO'), @BRCD, 'Booked'
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
UPDATE OBLELIN_PickupRequest SET Status = 'Docket Booked'
WHERE PRQNo IN (SELECT xml_value(@XML, '/*/*[' || x.i || ']/PRQNo') FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*'));
SELECT 'Done' AS TranXaction, xml_value(@XML, '/*/*[' || x.i || ']/DOCKNO') AS DOCKNO
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
GO

CREATE PROCEDURE Usp_Submit_Pickup_Request_FromPortal @xmlDoc, @BRCD, @UserName, @FinYear, @Type
AS
INSERT INTO OBLELIN_PickupRequest (PRQNo, PRQDate, BRCD, CustCode, PickupAddress, PKGS, Weight, Status, EntryBy, FinYear)
SELECT 'PRQ' || @BRCD || printf('%06d', (SELECT COUNT(*) FROM OBLELIN_PickupRequest WHERE PRQNo LIKE 'PRQ' || @BRCD || '%') + x.i),
    COALESCE(datetime(NULLIF(xml_value(@xmlDoc, '/*/*[' || x.i || ']/PRQDate'), '')), datetime('now', 'localtime')), @BRCD, xml_value(@xmlDoc, '/*/*[' || x.i || ']/CustCode'), xml_value(@xmlDoc, '/*/*[' || x.i || ']/PickupAddress'),
    NULLIF(xml_value(@xmlDoc, '/*/*[' || x.i || ']/PKGS'), ''), NULLIF(xml_value(@xmlDoc, '/*/*[' || x.i || ']/Weight'), ''), 'Open', @UserName, @FinYear
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@xmlDoc, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@xmlDoc, '/*/*');
SELECT 'Done' AS TranXaction, PRQNo FROM OBLELIN_PickupRequest ORDER BY rowid DESC LIMIT xml_count(@xmlDoc, '/*/*');
GO

CREATE PROCEDURE USP_GetStatusList @FromDate, @ToDate, @PRQNo, @CustCode, @Driver, @Super, @LocCode, @Status, @CompanyCode, @Type
AS
SELECT p.PRQNo, p.PRQDate, p.BRCD, p.CustCode, p.PickupAddress, p.PKGS, p.Weight, p.Status,
    (SELECT group_concat(DOCKNO) FROM lannedor_master_docket d WHERE d.PRQNo = p.PRQNo) AS DOCKNO
FROM OBLELIN_PickupRequest p
WHERE (date(@FromDate) IS NULL OR date(p.PRQDate) >= date(@FromDate)) AND (date(@ToDate) IS NULL OR date(p.PRQDate) <= date(@ToDate))
    AND (IFNULL(@PRQNo, '') = '' OR p.PRQNo = @PRQNo) AND (IFNULL(@CustCode, '') = '' OR p.CustCode = @CustCode)
    AND (IFNULL(@LocCode, '') = '' OR p.BRCD = @LocCode) AND (IFNULL(@Status, '') IN ('', 'All') OR p.Status = @Status)
ORDER BY p.PRQNo;
GO

-- Held docket series: one pickup request and its dockets, booked and held at the branch.
CREATE PROCEDURE Usp_Submit_Hold_Docket_Series_FromPortal @PRQXML, @QuickDocketXML, @BRCD, @UserName, @FinYear, @CompanyCode, @Type
AS
INSERT INTO OBLELIN_PickupRequest (PRQNo, PRQDate, BRCD, CustCode, PickupAddress, PKGS, Weight, Status, EntryBy, FinYear)
SELECT 'PRQ' || @BRCD || printf('%06d', (SELECT COUNT(*) + 1 FROM OBLELIN_PickupRequest WHERE PRQNo LIKE 'PRQ' || @BRCD || '%')), datetime('now', 'localtime'), @BRCD,
    xml_value(@PRQXML, '//CustCode'), xml_value(@PRQXML, '//PickupAddress'), NULLIF(xml_value(@PRQXML, '//PKGS'), ''), NULLIF(xml_value(@PRQXML, '//Weight'), ''),
    'Docket Booked', @UserName, @FinYear;
INSERT INTO lannedor_master_docket (DOCKNO, DOCKDT, PARTY_CODE, PAYBAS, ORGNCD, DESTCD, PKGSNO, ACTUWT, CSGNNM, CSGENM, fincmplbr, stax_paidby, PRQNo, Entryby, EntryDate)
SELECT xml_value(@QuickDocketXML, '/*/*[' || x.i || ']/DOCKNO'), datetime('now', 'localtime'), xml_value(@PRQXML, '//CustCode'), xml_value(@QuickDocketXML, '/*/*[' || x.i || ']/PAYBAS'), @BRCD, xml_value(@QuickDocketXML, '/*/*[' || x.i || ']/DESTCD'),
    NULLIF(xml_value(@QuickDocketXML, '/*/*[' || x.i || ']/PKGSNO'), ''), NULLIF(xml_value(@QuickDocketXML, '/*/*[' || x.i || ']/ACTUWT'), ''), xml_value(@QuickDocketXML, '/*/*[' || x.i || ']/CSGNNM'), xml_value(@QuickDocketXML, '/*/*[' || x.i || ']/CSGENM'), @BRCD, 'T',
    (SELECT PRQNo FROM OBLELIN_PickupRequest ORDER BY rowid DESC LIMIT 1), @UserName, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@QuickDocketXML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@QuickDocketXML, '/*/*');
INSERT INTO LANNEDOR_TRANS_DOCKET_STATUS (DOCKNO, Curr_loc, Op_Status)
SELECT xml_value(@QuickDocketXML, '/*/*[' || x.i || ']/DOCKNO'), @BRCD, 'Held'
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@QuickDocketXML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@QuickDocketXML, '/*/*');
SELECT 'Done' AS TranXaction, PRQNo FROM OBLELIN_PickupRequest ORDER BY rowid DESC LIMIT 1;
SELECT DOCKNO FROM lannedor_master_docket WHERE PRQNo = (SELECT PRQNo FROM OBLELIN_PickupRequest ORDER BY rowid DESC LIMIT 1) ORDER BY DOCKNO;
GO

-- Docket booking validation and rating
CREATE PROCEDURE USP_VALIDATE_DOCKET_ENTRY @DocketNo, @LocCode
AS
SELECT CASE WHEN EXISTS (SELECT 1 FROM lannedor_master_docket WHERE DOCKNO = @DocketNo) THEN 0 ELSE 1 END AS Available;
GO

CREATE PROCEDURE USP_GET_CONTRACT_FREIGHT @strXMLCriteria, @strXMLOutPut
AS
SELECT '<root><FreightCharge>' || COALESCE(CASE f.ratetype WHEN 'W' THEN f.frtrate * k.wt WHEN 'F' THEN f.frtrate END, 0)
    || '</FreightCharge><FreightRate>' || COALESCE(f.frtrate, 0) || '</FreightRate><RateType>' || COALESCE(f.ratetype, '')
    || '</RateType><TRDays>' || COALESCE(f.trdays, 0) || '</TRDays><InvoiceRateApplay>N</InvoiceRateApplay><InvoiceRate>0</InvoiceRate><ChargesWight>' || k.wt
    || '</ChargesWight><MinFreightCharges>' || COALESCE(c.minfreightrate, 0) || '</MinFreightCharges></root>' AS strXMLOutPut
FROM (SELECT xml_value(@strXMLCriteria, '//ContractID') AS cid, xml_value(@strXMLCriteria, '//TransMode') AS tm,
        COALESCE(0 + xml_value(@strXMLCriteria, '//ItemChargedWeight'), 0) AS wt) k
LEFT JOIN lannedor_custcontract_frtmatrix f ON f.contractid = k.cid AND f.trans_type = k.tm
LEFT JOIN lannedor_custcontract_servicecharges c ON c.contractid = k.cid AND c.trans_type = k.tm;
GO

CREATE PROCEDURE USP_GET_MINIMUM_FREIGHT @contractid, @transmode
AS
SELECT minfreighttype, minfreightbas, minfreightbasrate, minfreightrate, freightratelowerlimit, freightrateupperlimit, minsubtotal,
    subtotallowerlimit, subtotalupperlimit, flag_freight, flag_subtotal, IsNextRoundToZero
FROM lannedor_custcontract_servicecharges
WHERE contractid = @contractid AND trans_type = @transmode;
GO

-- Docket financial edit and re-book
CREATE PROCEDURE USP_DOCKET_EDIT_ELIGIBLE @XMLDocket, @XmlUA
AS
SELECT d.DOCKNO, CASE WHEN s.Delivered = 'N' THEN 'Y' ELSE 'N' END AS Eligible
FROM lannedor_master_docket d
JOIN LANNEDOR_TRANS_DOCKET_STATUS s ON s.DOCKNO = d.DOCKNO AND s.DOCKSF = d.DOCKSF
WHERE d.DOCKNO = xml_value(@XMLDocket, '//DOCKNO');
GO

CREATE PROCEDURE GetListReBookCNote @Cnote, @Branch
AS
SELECT d.DOCKNO
FROM lannedor_master_docket d
JOIN LANNEDOR_TRANS_DOCKET_STATUS s ON s.DOCKNO = d.DOCKNO AND s.DOCKSF = d.DOCKSF
WHERE d.DOCKNO = @Cnote AND s.Curr_loc = @Branch AND s.Delivered = 'N' AND s.MF IS NULL AND s.DRS IS NULL;
GO

CREATE PROCEDURE USP_GetRebookDocketDetails @DockNo, @BranchType
AS
SELECT d.DOCKNO, d.DOCKSF, d.DOCKDT, d.PARTY_CODE, d.PAYBAS, d.ORGNCD, d.DESTCD, d.TRN_MOD, d.PKGSNO, d.ACTUWT, d.CHRGWT, d.CSGNNM, d.CSGENM, s.Curr_loc, s.Op_Status
FROM lannedor_master_docket d
JOIN LANNEDOR_TRANS_DOCKET_STATUS s ON s.DOCKNO = d.DOCKNO AND s.DOCKSF = d.DOCKSF
WHERE d.DOCKNO = @DockNo;
SELECT DOCKNO, FREIGHT, FOV, SubTotal, SVCTAX, DKTTOT FROM lannedor_master_docket_charges WHERE DOCKNO = @DockNo;
GO

-- E-docket approval (A approves, anything else cancels with the comment); an approved e-docket is booked at its origin.
CREATE PROCEDURE USP_EDocketApprovedList @FromDate, @ToDate, @DOCKNO, @PARTY_CODE, @Location, @UserName
AS
SELECT DOCKNO, strftime('%d/%m/%Y', DOCKDT) AS DOCKDate, ORGNCD, DESTCD, CSGNNM AS Consinor, CSGENM AS Consinee, PARTY_CODE, IsApproved, CancelReason
FROM lannedor_master_docket
WHERE IsEDocket = 1 AND date(DOCKDT) BETWEEN date(@FromDate) AND date(@ToDate)
    AND (IFNULL(@DOCKNO, '') = '' OR DOCKNO = @DOCKNO) AND (IFNULL(@PARTY_CODE, '') = '' OR PARTY_CODE = @PARTY_CODE)
    AND (IFNULL(@Location, '') IN ('', 'HQTR') OR ORGNCD = @Location)
ORDER BY DOCKNO;
GO

CREATE PROCEDURE USP_Update_EDocketApproved @dockno, @Username, @CancelComment, @type
AS
INSERT INTO LANNEDOR_TRANS_DOCKET_STATUS (DOCKNO, Curr_loc, Op_Status)
SELECT DOCKNO, ORGNCD, 'Booked' FROM lannedor_master_docket
WHERE DOCKNO = @dockno AND IsEDocket = 1 AND IsApproved = 0 AND CancelReason IS NULL AND @type = 'A';
UPDATE lannedor_master_docket SET IsApproved = (@type = 'A'), CancelReason = CASE WHEN @type = 'A' THEN NULL ELSE @CancelComment END, ApprovedBy = @Username
WHERE DOCKNO = @dockno AND IsEDocket = 1 AND IsApproved = 0 AND CancelReason IS NULL;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'E-Docket is not pending' END AS Result;
GO

-- Docket HO verification (dates come as 'dd MMM yyyy')
CREATE PROCEDURE USP_GetCustomerWiseDocketForVerification @FromDate, @ToDate, @BillingParty, @DocketNo
AS
SELECT DOCKNO, DOCKDT, PARTY_CODE, PAYBAS, ORGNCD, DESTCD, PKGSNO, ACTUWT, CHRGWT, CSGNNM, CSGENM
FROM lannedor_master_docket
WHERE (IsEDocket = 0 OR IsApproved = 1) AND HOVerified = 'N'
    AND (IFNULL(@BillingParty, '') = '' OR PARTY_CODE = @BillingParty) AND (IFNULL(@DocketNo, '') = '' OR DOCKNO = @DocketNo)
    AND date(DOCKDT) BETWEEN date(substr(@FromDate, 8, 4) || '-' || printf('%02d', (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@FromDate, 4, 3)) + 2) / 3) || '-' || substr(@FromDate, 1, 2)) AND date(substr(@ToDate, 8, 4) || '-' || printf('%02d', (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@ToDate, 4, 3)) + 2) / 3) || '-' || substr(@ToDate, 1, 2))
ORDER BY DOCKNO;
GO

CREATE PROCEDURE USP_DocketHOVerify @DocumentNo, @BaseUserName
AS
UPDATE lannedor_master_docket SET HOVerified = 'Y', HOVerifiedBy = @BaseUserName
WHERE HOVerified = 'N' AND ',' || @DocumentNo || ',' LIKE '%,' || DOCKNO || ',%';
SELECT 'Done' AS TranXaction, changes() AS Verified;
GO

-- Loading sheets and manifests
CREATE PROCEDURE usp_DocketList_For_MF_Generation_ver4 @BaseLocationCode, @NextStop, @TransferMode, @DateFrom, @DateTo, @DestinationList, @p7, @FromCity, @ToCity, @DocketList, @MFDate, @p12, @LoadingBy, @RateType, @p15, @p16, @PartyCode
AS
SELECT d.DOCKNO, d.DOCKSF, d.DOCKDT, d.ORGNCD, d.DESTCD, d.PAYBAS, d.PKGSNO, d.ACTUWT
FROM lannedor_master_docket d
JOIN LANNEDOR_TRANS_DOCKET_STATUS s ON s.DOCKNO = d.DOCKNO AND s.DOCKSF = d.DOCKSF
WHERE s.Curr_loc = @BaseLocationCode AND s.LS IS NULL AND s.MF IS NULL AND s.DRS IS NULL AND s.Delivered = 'N' AND d.DESTCD <> @BaseLocationCode
    AND (IFNULL(@DestinationList, '') = '' OR ',' || @DestinationList || ',' LIKE '%,' || d.DESTCD || ',%')
    AND (IFNULL(@DocketList, '') = '' OR ',' || @DocketList || ',' LIKE '%,' || d.DOCKNO || ',%')
    AND (IFNULL(@PartyCode, '') = '' OR d.PARTY_CODE = @PartyCode)
ORDER BY d.DOCKNO;
GO

CREATE PROCEDURE usp_LoadingSheet_Generate @BaseLocationCode, @LsDate, @xmlTCHDR, @xmlTCTRN, @xmlWTDS, @BaseFinYear
AS
INSERT INTO lannedor_TCHDR (TCNO, TCTYPE, TCDT, TCBR, TOBH_CODE, FinYear)
SELECT 'LS' || @BaseLocationCode || printf('%06d', (SELECT COUNT(*) + 1 FROM lannedor_TCHDR WHERE TCTYPE = 'LS')), 'LS',
    COALESCE(datetime(@LsDate), datetime('now', 'localtime')), @BaseLocationCode, xml_value(@xmlTCHDR, '//TOBH_CODE'), @BaseFinYear;
INSERT INTO lannedor_TCTRN (TCNO, DOCKNO, DOCKSF)
SELECT (SELECT TCNO FROM lannedor_TCHDR ORDER BY rowid DESC LIMIT 1), xml_value(@xmlTCTRN, '/*/*[' || x.i || ']/DOCKNO'), COALESCE(NULLIF(xml_value(@xmlTCTRN, '/*/*[' || x.i || ']/DOCKSF'), ''), '.')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@xmlTCTRN, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@xmlTCTRN, '/*/*');
UPDATE LANNEDOR_TRANS_DOCKET_STATUS SET LS = (SELECT TCNO FROM lannedor_TCHDR ORDER BY rowid DESC LIMIT 1), Op_Status = 'Loading Sheet'
WHERE DOCKNO || DOCKSF IN (SELECT DOCKNO || DOCKSF FROM lannedor_TCTRN WHERE TCNO = (SELECT TCNO FROM lannedor_TCHDR ORDER BY rowid DESC LIMIT 1));
SELECT 'Done' AS TranXaction, (SELECT TCNO FROM lannedor_TCHDR ORDER BY rowid DESC LIMIT 1) AS TCNO;
GO

CREATE PROCEDURE LannedorNet_List_LS_For_MF @BaseLocationCode, @Flag
AS
SELECT h.TCNO, h.TCDT, h.TOBH_CODE, COUNT(*) AS Dockets
FROM lannedor_TCHDR h
JOIN LANNEDOR_TRANS_DOCKET_STATUS s ON s.LS = h.TCNO AND s.MF IS NULL
WHERE h.TCTYPE = 'LS' AND h.TCBR = @BaseLocationCode
GROUP BY h.TCNO, h.TCDT, h.TOBH_CODE
ORDER BY h.TCNO;
GO

CREATE PROCEDURE LannedorNet_DocketList_LS_For_MF @TCNO
AS
SELECT d.DOCKNO, d.DOCKSF, d.DOCKDT, d.ORGNCD, d.DESTCD, d.PAYBAS, d.PKGSNO, d.ACTUWT
FROM lannedor_master_docket d
JOIN LANNEDOR_TRANS_DOCKET_STATUS s ON s.DOCKNO = d.DOCKNO AND s.DOCKSF = d.DOCKSF
WHERE s.LS = @TCNO AND s.MF IS NULL
ORDER BY d.DOCKNO;
GO

CREATE PROCEDURE usp_Manifest_Generate_NewPortal @BaseLocationCode, @LsDate, @xmlTCHDR, @xmlTCTRN, @xmlWTDS, @xmlTCTRNIM, @BaseFinYear, @BaseCompanyCode
AS
INSERT INTO lannedor_TCHDR (TCNO, TCTYPE, TCDT, TCBR, TOBH_CODE, FinYear)
SELECT 'MF' || @BaseLocationCode || printf('%06d', (SELECT COUNT(*) + 1 FROM lannedor_TCHDR WHERE TCTYPE = 'MF')), 'MF',
    COALESCE(datetime(@LsDate), datetime('now', 'localtime')), @BaseLocationCode, xml_value(@xmlTCHDR, '//TOBH_CODE'), @BaseFinYear;
INSERT INTO lannedor_TCTRN (TCNO, DOCKNO, DOCKSF)
SELECT (SELECT TCNO FROM lannedor_TCHDR ORDER BY rowid DESC LIMIT 1), xml_value(@xmlTCTRN, '/*/*[' || x.i || ']/DOCKNO'), COALESCE(NULLIF(xml_value(@xmlTCTRN, '/*/*[' || x.i || ']/DOCKSF'), ''), '.')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@xmlTCTRN, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@xmlTCTRN, '/*/*');
UPDATE LANNEDOR_TRANS_DOCKET_STATUS SET MF = (SELECT TCNO FROM lannedor_TCHDR ORDER BY rowid DESC LIMIT 1), Next_loc = (SELECT TOBH_CODE FROM lannedor_TCHDR WHERE TCNO = (SELECT TCNO FROM lannedor_TCHDR ORDER BY rowid DESC LIMIT 1)), Op_Status = 'Manifested'
WHERE DOCKNO || DOCKSF IN (SELECT DOCKNO || DOCKSF FROM lannedor_TCTRN WHERE TCNO = (SELECT TCNO FROM lannedor_TCHDR ORDER BY rowid DESC LIMIT 1));
UPDATE OBLELIN_Internal_Movement SET MFNo = (SELECT TCNO FROM lannedor_TCHDR ORDER BY rowid DESC LIMIT 1)
WHERE MFNo IS NULL AND IMNo IN (SELECT xml_value(@xmlTCTRNIM, '/*/*[' || x.i || ']/IMNo') FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@xmlTCTRNIM, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@xmlTCTRNIM, '/*/*'));
SELECT 'Done' AS TranXaction, (SELECT TCNO FROM lannedor_TCHDR ORDER BY rowid DESC LIMIT 1) AS TCNO;
GO

-- Challans: THC (of manifests, header TOBH_CODE = next stop), PRS and DRS (of dockets)
CREATE PROCEDURE Webxnet_THC_PRS_DRS_InsertDATA_NewPortal @HDR_DETAILS, @DET_DETAILS, @findetval, @BaseLocationCode, @BaseFinYear, @DOCTYP, @BaseCompanyCode, @IsFTLChallan
AS
INSERT INTO lannedor_THC_SUMMARY (THCNO, THCDT, THCBR, TOBH_CODE, routecd, vehno, VendorCode, pcamt, CONTTYP)
SELECT 'THC' || @BaseLocationCode || printf('%06d', (SELECT COUNT(*) + 1 FROM lannedor_THC_SUMMARY)), datetime('now', 'localtime'), @BaseLocationCode,
    xml_value(@HDR_DETAILS, '//TOBH_CODE'), xml_value(@HDR_DETAILS, '//ROUTECD'), xml_value(@HDR_DETAILS, '//VEHNO'), xml_value(@HDR_DETAILS, '//VENDORCODE'),
    NULLIF(xml_value(@HDR_DETAILS, '//CONTAMT'), ''), xml_value(@HDR_DETAILS, '//CONTTYP')
WHERE @DOCTYP = 'THC';
UPDATE lannedor_TCHDR SET THCNO = (SELECT THCNO FROM lannedor_THC_SUMMARY ORDER BY rowid DESC LIMIT 1)
WHERE @DOCTYP = 'THC' AND TCTYPE = 'MF' AND THCNO IS NULL AND TCBR = @BaseLocationCode AND TCNO IN (SELECT xml_value(@DET_DETAILS, '/*/*[' || x.i || ']/TCNO') FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@DET_DETAILS, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@DET_DETAILS, '/*/*'));
UPDATE LANNEDOR_TRANS_DOCKET_STATUS SET THC = (SELECT THCNO FROM lannedor_THC_SUMMARY ORDER BY rowid DESC LIMIT 1), Op_Status = 'THC Generated'
WHERE @DOCTYP = 'THC' AND MF IN (SELECT TCNO FROM lannedor_TCHDR WHERE THCNO = (SELECT THCNO FROM lannedor_THC_SUMMARY ORDER BY rowid DESC LIMIT 1));
INSERT INTO lannedor_PDCHDR (PDCNO, PDCTY, PDCDT, PDCBR, vehno, VendorCode, PDC_AMT, Manualpdcno, CONTTYP)
SELECT @DOCTYP || @BaseLocationCode || printf('%06d', (SELECT COUNT(*) + 1 FROM lannedor_PDCHDR WHERE PDCTY = @DOCTYP)), @DOCTYP, datetime('now', 'localtime'),
    @BaseLocationCode, xml_value(@HDR_DETAILS, '//VEHNO'), xml_value(@HDR_DETAILS, '//VENDORCODE'), NULLIF(xml_value(@HDR_DETAILS, '//CONTAMT'), ''),
    xml_value(@HDR_DETAILS, '//MANUALNO'), xml_value(@HDR_DETAILS, '//CONTTYP')
WHERE @DOCTYP IN ('PRS', 'DRS');
INSERT INTO lannedor_PDCTRN (PDCNO, DOCKNO, DOCKSF, PKGSNO)
SELECT (SELECT PDCNO FROM lannedor_PDCHDR ORDER BY rowid DESC LIMIT 1), d.DOCKNO, d.DOCKSF, d.PKGSNO
FROM lannedor_master_docket d
WHERE @DOCTYP IN ('PRS', 'DRS') AND d.DOCKNO IN (SELECT xml_value(@DET_DETAILS, '/*/*[' || x.i || ']/DOCKNO') FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@DET_DETAILS, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@DET_DETAILS, '/*/*'));
UPDATE LANNEDOR_TRANS_DOCKET_STATUS SET PRS = CASE WHEN @DOCTYP = 'PRS' THEN (SELECT PDCNO FROM lannedor_PDCHDR ORDER BY rowid DESC LIMIT 1) ELSE PRS END,
    DRS = CASE WHEN @DOCTYP = 'DRS' THEN (SELECT PDCNO FROM lannedor_PDCHDR ORDER BY rowid DESC LIMIT 1) ELSE DRS END, DRS_DT = CASE WHEN @DOCTYP = 'DRS' THEN datetime('now', 'localtime') ELSE DRS_DT END,
    Op_Status = CASE WHEN @DOCTYP = 'DRS' THEN 'Out for Delivery' ELSE 'PRS Generated' END
WHERE @DOCTYP IN ('PRS', 'DRS') AND DOCKNO || DOCKSF IN (SELECT DOCKNO || DOCKSF FROM lannedor_PDCTRN WHERE PDCNO = (SELECT PDCNO FROM lannedor_PDCHDR ORDER BY rowid DESC LIMIT 1));
SELECT 'Done' AS TranXaction, CASE WHEN @DOCTYP = 'THC' THEN (SELECT THCNO FROM lannedor_THC_SUMMARY ORDER BY rowid DESC LIMIT 1) ELSE (SELECT PDCNO FROM lannedor_PDCHDR ORDER BY rowid DESC LIMIT 1) END AS DocNo;
GO

CREATE PROCEDURE LanneDor_Docketlist_for_PRSDRS_Generation_NewPortal @FromDate, @ToDate, @DATETYPE, @PAYBAS, @TRNMOD, @BUSTYPE, @BookedByType, @DOCTYP, @Location, @GCNO, @BookedBy, @LoadingBy, @ChargeType
AS
SELECT d.DOCKNO, d.DOCKSF, d.DOCKDT, d.ORGNCD, d.DESTCD, d.PAYBAS, d.PKGSNO, d.ACTUWT
FROM lannedor_master_docket d
JOIN LANNEDOR_TRANS_DOCKET_STATUS s ON s.DOCKNO = d.DOCKNO AND s.DOCKSF = d.DOCKSF
WHERE s.Curr_loc = @Location AND s.Delivered = 'N'
    AND ((@DOCTYP = 'PRS' AND s.PRS IS NULL AND s.LS IS NULL AND s.MF IS NULL AND d.ORGNCD = @Location) OR (@DOCTYP = 'DRS' AND s.DRS IS NULL AND d.DESTCD = @Location))
    AND (@PAYBAS = 'All' OR d.PAYBAS = @PAYBAS) AND (@TRNMOD = 'All' OR d.TRN_MOD = @TRNMOD)
    AND (IFNULL(@GCNO, '') = '' OR ',' || @GCNO || ',' LIKE '%,' || d.DOCKNO || ',%')
ORDER BY d.DOCKNO;
GO

-- Outgoing THC departure, incoming THC arrival and stock update
CREATE PROCEDURE usp_THC_For_Departure @BaseLocationCode, @THCNo, @MFNo, @DockNo, @FromDate, @ToDate
AS
SELECT THCNO, THCDT, TOBH_CODE, routecd, vehno
FROM lannedor_THC_SUMMARY
WHERE THCBR = @BaseLocationCode AND DEPT_DT IS NULL AND (IFNULL(@THCNo, '') = '' OR THCNO = @THCNo)
ORDER BY THCNO;
GO

CREATE PROCEDURE usp_do_THC_Departure_NewPortal @thcno, @deptdt, @depttm, @sealno, @outremark, @empcd, @brcd, @xmlTC
AS
UPDATE LANNEDOR_TRANS_DOCKET_STATUS SET Op_Status = 'In Transit'
WHERE THC = @thcno AND EXISTS (SELECT 1 FROM lannedor_THC_SUMMARY WHERE THCNO = @thcno AND THCBR = @brcd AND DEPT_DT IS NULL);
UPDATE lannedor_THC_SUMMARY SET DEPT_DT = TRIM(@deptdt || ' ' || IFNULL(@depttm, '')), Sealno_out = @sealno, DeptRemark = @outremark
WHERE THCNO = @thcno AND THCBR = @brcd AND DEPT_DT IS NULL;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'THC is not pending departure' END AS TranXaction;
GO

CREATE PROCEDURE usp_Incoming_THC_Ver1 @incomingat, @fromdt, @todt, @thcno, @departedfrom, @vehno, @Dockno, @TransportMode
AS
SELECT THCNO, THCDT, THCBR AS DepartedFrom, vehno, Sealno_out, DEPT_DT
FROM lannedor_THC_SUMMARY
WHERE TOBH_CODE = @incomingat AND DEPT_DT IS NOT NULL AND ARRV_DT IS NULL
    AND (IFNULL(@thcno, '') = '' OR THCNO = @thcno) AND (IFNULL(@departedfrom, '') IN ('', 'All') OR THCBR = @departedfrom) AND (IFNULL(@vehno, '') = '' OR vehno = @vehno)
ORDER BY THCNO;
GO

CREATE PROCEDURE usp_Update_Incoming_THC_NewPortal @thcno, @brcd, @arrvdt, @arrvtm, @seal, @sealstatus, @inremark, @empcd, @latearrival, @openkm, @closekm, @Seal_in_Reason, @Charge, @Rate, @LoadingBy, @ChargeType, @VendorCode, @VendorName, @IsMathadi, @SlipNo, @Amt, @date
AS
UPDATE LANNEDOR_TRANS_DOCKET_STATUS SET Op_Status = 'Arrived'
WHERE THC = @thcno AND EXISTS (SELECT 1 FROM lannedor_THC_SUMMARY WHERE THCNO = @thcno AND TOBH_CODE = @brcd AND DEPT_DT IS NOT NULL AND ARRV_DT IS NULL);
UPDATE lannedor_THC_SUMMARY SET ARRV_DT = TRIM(@arrvdt || ' ' || IFNULL(@arrvtm, '')), ArrivedAt = @brcd, Sealno_in = @seal, Seal_Status = @sealstatus, ArrvRemark = @inremark, CloseKm = @closekm
WHERE THCNO = @thcno AND TOBH_CODE = @brcd AND DEPT_DT IS NOT NULL AND ARRV_DT IS NULL;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'THC is not pending arrival' END AS TranXaction;
GO

CREATE PROCEDURE usp_Stock_For_Update @incomingat, @thcno, @departedfrom, @Dockno, @vehno, @fromdt, @todt
AS
SELECT t.THCNO, s.MF AS TCNO, d.DOCKNO, d.DOCKSF, d.ORGNCD, d.DESTCD, d.PKGSNO, d.ACTUWT
FROM LANNEDOR_TRANS_DOCKET_STATUS s
JOIN lannedor_THC_SUMMARY t ON t.THCNO = s.THC
JOIN lannedor_master_docket d ON d.DOCKNO = s.DOCKNO AND d.DOCKSF = s.DOCKSF
WHERE t.ArrivedAt = @incomingat AND s.Curr_loc <> @incomingat
    AND (IFNULL(@thcno, '') = '' OR t.THCNO = @thcno) AND (IFNULL(@Dockno, '') = '' OR d.DOCKNO = @Dockno)
ORDER BY t.THCNO, d.DOCKNO;
GO

CREATE PROCEDURE usp_XML_Stock_Update_NewPortal @thcno, @brcd, @Xml
AS
UPDATE LANNEDOR_TRANS_DOCKET_STATUS SET Curr_loc = @brcd, Next_loc = NULL, LS = NULL, MF = NULL, THC = NULL,
    Op_Status = CASE WHEN (SELECT DESTCD FROM lannedor_master_docket d WHERE d.DOCKNO = LANNEDOR_TRANS_DOCKET_STATUS.DOCKNO) = @brcd THEN 'At Destination' ELSE 'In Stock' END
WHERE THC = @thcno AND EXISTS (SELECT 1 FROM lannedor_THC_SUMMARY WHERE THCNO = @thcno AND ArrivedAt = @brcd)
    AND DOCKNO IN (SELECT xml_value(@Xml, '/*/*[' || x.i || ']/DOCKNO') FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Xml, '/*/*'));
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'No docket of the THC was updated' END AS TranXaction;
GO

-- DRS update: bulk and single docket (a docket not delivered leaves its DRS)
CREATE PROCEDURE usp_dockets_for_drs_updation_NewPortal @DRSNo, @UnloadBy, @Ratetype, @Brcd
AS
SELECT vw.*, l.Delivery_Control_Loc
FROM vw_dockets_for_drs_updation_New vw
LEFT JOIN lannedor_location l ON l.LocCode = vw.destcd
WHERE vw.dlypdcno = @DRSNo
ORDER BY vw.dockno;
GO

CREATE PROCEDURE usp_XML_DRS_Update @empcd, @XML
AS
UPDATE LANNEDOR_TRANS_DOCKET_STATUS AS s SET Delivered = r.Delivered, DRSUpdated = r.Delivered, DRSUP_DT = datetime('now', 'localtime'),
    DELYPERSON = r.DELYPERSON, DELYREASON = r.DELYREASON, CODCollected = r.CODCollected, DRS = CASE WHEN r.Delivered = 'Y' THEN s.DRS END,
    Op_Status = CASE WHEN r.Delivered = 'Y' THEN 'Delivered' ELSE 'Undelivered' END
FROM (SELECT xml_value(@XML, '/*/*[' || x.i || ']/DOCKNO') AS DOCKNO, xml_value(@XML, '/*/*[' || x.i || ']/DRSNO') AS DRSNO, CASE WHEN xml_value(@XML, '/*/*[' || x.i || ']/Delivered') = 'Y' THEN 'Y' ELSE 'N' END AS Delivered,
        xml_value(@XML, '/*/*[' || x.i || ']/DELYPERSON') AS DELYPERSON, xml_value(@XML, '/*/*[' || x.i || ']/DELYREASON') AS DELYREASON, NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/CODCollected'), '') AS CODCollected
    FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*')) r
WHERE s.DOCKNO = r.DOCKNO AND s.DRS = r.DRSNO AND s.DRSUpdated = 'N';
SELECT CASE WHEN changes() > 0 THEN '1' ELSE '0' END AS Status;
GO

CREATE PROCEDURE usp_XML_DRS_Update_Single_NewPortal @empcd, @XML
AS
UPDATE LANNEDOR_TRANS_DOCKET_STATUS AS s SET Delivered = r.Delivered, DRSUpdated = r.Delivered, DRSUP_DT = datetime('now', 'localtime'),
    DELYPERSON = r.DELYPERSON, DELYREASON = r.DELYREASON, CODCollected = r.CODCollected, DRS = CASE WHEN r.Delivered = 'Y' THEN s.DRS END,
    Op_Status = CASE WHEN r.Delivered = 'Y' THEN 'Delivered' ELSE 'Undelivered' END
FROM (SELECT xml_value(@XML, '/*/*[' || x.i || ']/DOCKNO') AS DOCKNO, xml_value(@XML, '/*/*[' || x.i || ']/DRSNO') AS DRSNO, CASE WHEN xml_value(@XML, '/*/*[' || x.i || ']/Delivered') = 'Y' THEN 'Y' ELSE 'N' END AS Delivered,
        xml_value(@XML, '/*/*[' || x.i || ']/DELYPERSON') AS DELYPERSON, xml_value(@XML, '/*/*[' || x.i || ']/DELYREASON') AS DELYREASON, NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/CODCollected'), '') AS CODCollected
    FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*')) r
WHERE s.DOCKNO = r.DOCKNO AND s.DRS = r.DRSNO AND s.DRSUpdated = 'N';
SELECT xml_value(@XML, '//DOCKNO') AS DOCKNO, CASE WHEN changes() > 0 THEN '1' ELSE '0' END AS Status;
GO

-- PRS arrival
CREATE PROCEDURE Usp_Get_PRSArrivalList @DocNo, @fromdt, @todt, @UnloadBy, @RateType, @BaseLocationCode
AS
SELECT h.PDCNO, h.PDCDT, h.vehno AS VEHNO, h.VendorCode, COUNT(t.DOCKNO) AS Dockets, SUM(t.PKGSNO) AS PKGSNO
FROM lannedor_PDCHDR h
LEFT JOIN lannedor_PDCTRN t ON t.PDCNO = h.PDCNO
WHERE h.PDCTY = 'PRS' AND h.PDCBR = @BaseLocationCode AND h.ArrivalDT IS NULL AND (IFNULL(@DocNo, '') = '' OR h.PDCNO = @DocNo)
GROUP BY h.PDCNO, h.PDCDT, h.vehno, h.VendorCode
ORDER BY h.PDCNO;
GO

CREATE PROCEDURE USP_GetPDC_Details @PDCNO, @RateType, @UnloadBy, @BaseLocationCode
AS
SELECT h.PDCNO, h.PDCDT, h.vehno AS VEHNO, SUM(d.PKGSNO) AS PKGSNO, SUM(d.ACTUWT) AS ACTUWT, COALESCE(h.RateType, @RateType) AS RateType, h.Rate,
    COALESCE(h.UnloadBy, @UnloadBy) AS UnloadBy, h.LoadingCharge, h.VendorCode_new, h.VendorName_new
FROM lannedor_PDCHDR h
LEFT JOIN lannedor_PDCTRN t ON t.PDCNO = h.PDCNO
LEFT JOIN lannedor_master_docket d ON d.DOCKNO = t.DOCKNO AND d.DOCKSF = t.DOCKSF
WHERE h.PDCNO = @PDCNO
GROUP BY h.PDCNO;
GO

CREATE PROCEDURE USP_UpdatePDC_Details @PRS_DETAILS, @PDCNO, @RateType, @UnloadBy, @LoadingCharge, @Rate, @ArrivalDT, @UserId, @VendorCode_new, @VendorName_new
AS
UPDATE LANNEDOR_TRANS_DOCKET_STATUS SET Op_Status = 'Picked Up'
WHERE PRS = @PDCNO AND EXISTS (SELECT 1 FROM lannedor_PDCHDR WHERE PDCNO = @PDCNO AND ArrivalDT IS NULL);
UPDATE lannedor_PDCHDR SET ArrivalDT = @ArrivalDT, RateType = @RateType, UnloadBy = @UnloadBy, LoadingCharge = @LoadingCharge, Rate = @Rate, ArrivedBy = @UserId,
    VendorCode_new = @VendorCode_new, VendorName_new = @VendorName_new
WHERE PDCNO = @PDCNO AND PDCTY = 'PRS' AND ArrivalDT IS NULL;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'PRS is not pending arrival' END AS TranXaction;
GO

-- Internal (operational) movement documents
CREATE PROCEDURE Usp_Internal_Movement_Insert @XML1, @BRCD, @UserName, @basefinyear, @BaseCompanyCode
AS
INSERT INTO OBLELIN_Internal_Movement (IMNo, IMDate, FromLoc, ToLoc, Description, EntryBy, CompanyCode)
SELECT 'IM' || @BRCD || printf('%06d', (SELECT COUNT(*) FROM OBLELIN_Internal_Movement WHERE FromLoc = @BRCD) + x.i),
    COALESCE(datetime(NULLIF(xml_value(@XML1, '/*/*[' || x.i || ']/IMDate'), '')), datetime('now', 'localtime')), @BRCD, xml_value(@XML1, '/*/*[' || x.i || ']/ToLoc'), xml_value(@XML1, '/*/*[' || x.i || ']/Description'), @UserName, @BaseCompanyCode
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML1, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML1, '/*/*');
SELECT 'Done' AS TranXaction, IMNo FROM OBLELIN_Internal_Movement ORDER BY rowid DESC LIMIT xml_count(@XML1, '/*/*');
GO

CREATE PROCEDURE USP_InternalMovement_List @BaseLocationCode
AS
SELECT IMNo, IMDate, FromLoc, ToLoc, Description, MFNo, CASE WHEN FromLoc = @BaseLocationCode THEN 'OUT' ELSE 'IN' END AS Movement
FROM OBLELIN_Internal_Movement
WHERE FromLoc = @BaseLocationCode OR ToLoc = @BaseLocationCode
ORDER BY IMNo;
GO

CREATE PROCEDURE USP_GetInternalDocument_For_MF_Generation @BaseLocationCode, @NextStop, @DateFrom, @DateTo
AS
SELECT IMNo, IMDate, FromLoc, ToLoc, Description, MFNo, 'OUT' AS Movement
FROM OBLELIN_Internal_Movement
WHERE FromLoc = @BaseLocationCode AND ToLoc = @NextStop AND MFNo IS NULL
ORDER BY IMNo;
GO

-- E-way bill Part-B: dockets with an e-way bill on a THC/PRS/DRS (TCNo) not yet updated, and the update results
CREATE PROCEDURE Usp_GetDocNoForEwaybillPartBUpdateForTHC_PRS_DRS @DocNo, @TCNo
AS
SELECT ROW_NUMBER() OVER (ORDER BY d.DOCKNO) AS RNo, d.EWayBillNo, COALESCE(t.vehno, p.vehno) AS VehicleNo, d.DOCKDT,
    CASE WHEN t.THCNO IS NOT NULL THEN 'THC' ELSE p.PDCTY END AS DocType, COALESCE(t.THCBR, p.PDCBR) AS from_loc, d.DOCKNO, COALESCE(t.THCDT, p.PDCDT) AS DDate
FROM lannedor_master_docket d
JOIN LANNEDOR_TRANS_DOCKET_STATUS s ON s.DOCKNO = d.DOCKNO AND s.DOCKSF = d.DOCKSF
LEFT JOIN lannedor_THC_SUMMARY t ON t.THCNO = @TCNo AND s.THC = t.THCNO
LEFT JOIN lannedor_PDCHDR p ON p.PDCNO = @TCNo AND (s.PRS = p.PDCNO OR s.DRS = p.PDCNO)
WHERE (t.THCNO IS NOT NULL OR p.PDCNO IS NOT NULL) AND IFNULL(d.EWayBillNo, '') <> '' AND (IFNULL(@DocNo, '') = '' OR d.DOCKNO = @DocNo)
    AND NOT EXISTS (SELECT 1 FROM Oblelin_EWayBill_Response r WHERE r.TCNo = @TCNo AND r.EwayBillNo = d.EWayBillNo AND r.status = 1);
GO

CREATE PROCEDURE InsertPartBOutput @Xml, @DocNo, @tcno
AS
INSERT INTO Oblelin_EWayBill_Response (TCNo, DOCKNO, EwayBillNo, VehicleNo, status, Response, ErrorMsg, EntryDate)
SELECT @tcno, COALESCE(NULLIF(xml_value(@Xml, '/*/*[' || x.i || ']/DOCKNO'), ''), @DocNo), xml_value(@Xml, '/*/*[' || x.i || ']/EwayBillNo'), xml_value(@Xml, '/*/*[' || x.i || ']/VehicleNo'), CAST(xml_value(@Xml, '/*/*[' || x.i || ']/status') AS INTEGER), xml_value(@Xml, '/*/*[' || x.i || ']/Response'), xml_value(@Xml, '/*/*[' || x.i || ']/ErrorMsg'),
    datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Xml, '/*/*');
SELECT 'Done' AS TranXaction;
GO

-- AndroidServices
CREATE PROCEDURE USP_Check_ImeiValidation @UserName, @IMEINumber
AS
SELECT COUNT(*) AS Flag FROM LanneDor_User_IMEI WHERE UserId = TRIM(@UserName) AND IMEINo = @IMEINumber;
GO

-- columns read by position: 0 BrachName, 1 UserId, 2 User_Type, 4 BranchCode, 5 Name, 8 EmpId, 10 EmailId, 11 PhoneNo
CREATE PROCEDURE USP_LoginUser @UserId, @Password
AS
SELECT l.LocName AS BrachName, u.UserId, u.User_Type, u.CompanyCode, u.BranchCode, u.Name, u.Menu_1, u.Menu_2, u.EmpId, u.ActiveFlag, u.EmailId, u.PhoneNo
FROM LanneDor_Master_Users u
LEFT JOIN lannedor_location l ON l.LocCode = u.BranchCode
WHERE u.UserId = @UserId AND u.userpwd = @Password AND u.ActiveFlag = 'Y';
GO

CREATE PROCEDURE USP_User_Update_Password @UserName, @NewPass
AS
UPDATE lannedor_CUSTHDR SET CUSTPASS = @NewPass, FirstTimeLogin = 0 WHERE CUSTCD = @UserName;
SELECT CUSTCD, CUSTNM, custcat, FirstTimeLogin FROM lannedor_CUSTHDR WHERE CUSTCD = @UserName;
GO

CREATE PROCEDURE USP_User_Details @UserName, @Pass
AS
SELECT CUSTCD, CUSTNM, custcat, FirstTimeLogin FROM lannedor_CUSTHDR WHERE CUSTCD = @UserName AND CUSTPASS = @Pass;
GO

CREATE PROCEDURE USP_Change_CustPass @CUSTCD, @CUSTPASS, @UserName, @Location, @Company, @IMEINo
AS
UPDATE lannedor_CUSTHDR SET CUSTPASS = @CUSTPASS, FirstTimeLogin = 0 WHERE CUSTCD = @CUSTCD AND COALESCE(@CUSTPASS, '') <> '';
SELECT CASE WHEN EXISTS (SELECT 1 FROM lannedor_CUSTHDR WHERE CUSTCD = @CUSTCD AND CUSTPASS = @CUSTPASS) THEN '1' ELSE '0' END AS Status,
    CASE WHEN EXISTS (SELECT 1 FROM lannedor_CUSTHDR WHERE CUSTCD = @CUSTCD AND CUSTPASS = @CUSTPASS) THEN 'Password Changed Successfully' ELSE 'Customer Not Found' END AS Message;
GO

CREATE PROCEDURE USP_CustAPKVersion
AS
SELECT CodeType, CodeId, CodeDesc FROM Lannedor_Master_General WHERE CodeType = 'APKVersion';
GO

CREATE PROCEDURE Lannedor_SP_FM_ScanDocuments_new_Android @Mode, @DocumentNo, @DOCKNO, @Flag, @ImagePath, @Remarks, @RefNo, @DocType
AS
INSERT INTO Lannedor_FM_Scan_Documents (DocumentNo, DOCKNO, DocumentPath, RefNo, DocType, EntryDate)
VALUES (@DocumentNo, @DOCKNO, @ImagePath, @RefNo, @DocType, datetime('now', 'localtime'));
SELECT 'Done' AS Status;
GO

CREATE PROCEDURE USP_Get_Document @DOCKNO
AS
SELECT DOCKNO, (SELECT CodeDesc FROM Lannedor_Master_General WHERE CodeType = 'PODLink') || DocumentPath AS PODLink
FROM Lannedor_FM_Scan_Documents WHERE DOCKNO = @DOCKNO ORDER BY ID DESC LIMIT 1;
GO

CREATE PROCEDURE USP_Get_Android_PodList @BRCD, @UserName, @CompanyCode, @FromDate, @ToDate, @GCNo
AS
SELECT DOCKNO, (SELECT CodeDesc FROM Lannedor_Master_General WHERE CodeType = 'PODLink') || DocumentPath AS PODLink
FROM Lannedor_FM_Scan_Documents
WHERE (COALESCE(@GCNo, '') = '' OR DOCKNO = @GCNo)
  AND (COALESCE(@FromDate, '') = '' OR date(EntryDate) >= @FromDate)
  AND (COALESCE(@ToDate, '') = '' OR date(EntryDate) <= @ToDate)
ORDER BY ID;
GO

CREATE PROCEDURE USP_Tracking_Details @DOCKNO
AS
SELECT t.DOCKNO, t.sourcehb, t.ACTIVITY, t.ASDTDate, t.ASDTTime, t.tobh_code, t.TRACK_CODE,
    (SELECT (SELECT CodeDesc FROM Lannedor_Master_General WHERE CodeType = 'PODLink') || s.DocumentPath FROM Lannedor_FM_Scan_Documents s WHERE s.DOCKNO = t.DOCKNO ORDER BY s.ID DESC LIMIT 1) AS PODLink
FROM lannedor_docket_tracking t WHERE t.DOCKNO = @DOCKNO ORDER BY t.ID;
GO

CREATE PROCEDURE USP_GetTracking @DOCKNO
AS
SELECT d.DOCKNO, d.DOCKDT AS PICKUP_DATE, '' AS ORDER_NO, t.ACTIVITY AS CURRENT_STATUS, t.TRACK_CODE AS CURRENT_STATUS_CODE, t.sourcehb AS CURRENT_LOCATION,
    '' AS DELIVERED_ON, '' AS DELIVERED_TIME, '' AS DELIVERED_TO, '' AS REMARKS, '' AS CSGE_NAME, '' AS CONTACT_NO, '' AS CSGE_ADDR, '' AS CITY, '' AS PINCODE,
    '' AS PAYMENT, '' AS VALUE_OF_SHIPMENT, '' AS SAID_TO_CONTAIN, d.ORGNCD AS ORIGIN, d.DESTCD AS DESTINATION, d.PKGSNO AS NO_OF_PIECES, d.ACTUWT AS WEIGHT,
    '' AS RTO_ON, '' AS RTO_REASON, '' AS NDR_REASON, '' AS NDR_DATE, '' AS RELATION, d.EntryBy AS CLIENTCODE, c.CUSTNM AS CLIENTNAME
FROM vw_Docket d
LEFT JOIN lannedor_docket_tracking t ON t.ID = (SELECT MAX(ID) FROM lannedor_docket_tracking WHERE DOCKNO = d.DOCKNO)
LEFT JOIN lannedor_CUSTHDR c ON c.CUSTCD = d.EntryBy
WHERE d.DOCKNO = @DOCKNO;
GO

-- the label columns by position: 0 date, 1-2 docket and suffix, 4 origin, 6 destination, 16 pieces, 17 label image, 18 barcode text
CREATE PROCEDURE USP_WebSiteTracking_Details @Dockno, @id
AS
SELECT d.DOCKDT AS PICKUP_DATE, d.DOCKNO, d.DOCKSF, '' AS ORDER_NO, d.ORGNCD AS ORIGIN, '' AS CSGE_NAME, d.DESTCD AS DESTINATION, '' AS CITY, '' AS PINCODE,
    t.ACTIVITY AS CURRENT_STATUS, t.sourcehb AS CURRENT_LOCATION, '' AS DELIVERED_ON, '' AS DELIVERED_TO, '' AS PAYMENT, d.ACTUWT AS WEIGHT,
    c.CUSTNM AS CLIENTNAME, d.PKGSNO AS NO_OF_PIECES, '' AS LABEL, d.DOCKNO AS BARCODE
FROM vw_Docket d
LEFT JOIN lannedor_docket_tracking t ON t.ID = (SELECT MAX(ID) FROM lannedor_docket_tracking WHERE DOCKNO = d.DOCKNO)
LEFT JOIN lannedor_CUSTHDR c ON c.CUSTCD = d.EntryBy
WHERE d.DOCKNO = @Dockno;
GO

CREATE PROCEDURE Usp_GetQuickDocketDestinationLocation
AS
SELECT LocCode, LocName FROM lannedor_location WHERE ActiveFlag = 'Y' ORDER BY LocCode;
GO

-- books a docket from <quick><docket>: docket number, one barcode serial a package, the booking event
CREATE PROCEDURE USP_ANDROID_QUICK_DOCKET_ENTRY @Xml, @EntryBy, @CompanyCode, @Brcd
AS
INSERT INTO lannedor_docket (DOCKNO, DOCKSF, DOCKDT, StationCode, ORGNCD, DESTCD, PKGSNO, ACTUWT, EntryBy, CompanyCode)
SELECT 'Q' || printf('%07d', (SELECT COUNT(*) FROM lannedor_docket) + 1), '.', datetime('now', 'localtime'),
    xml_value(@Xml, '/quick/docket/StationCode'), xml_value(@Xml, '/quick/docket/orgncd'), xml_value(@Xml, '/quick/docket/destcd'),
    CAST(xml_value(@Xml, '/quick/docket/pkgsno') AS INTEGER), CAST(xml_value(@Xml, '/quick/docket/actuwt') AS REAL), @EntryBy, @CompanyCode
WHERE CAST(xml_value(@Xml, '/quick/docket/pkgsno') AS INTEGER) > 0;
INSERT INTO lannedor_docket_barcode (DockNo, BCSerialNo, StationCode, PkgSrNo, ORGNCD, REASSIGN_DESTCD, PKGSNO)
SELECT d.DOCKNO, d.DOCKNO || printf('%03d', n.i), d.StationCode, n.i, d.ORGNCD, d.DESTCD, d.PKGSNO
FROM (SELECT * FROM lannedor_docket ORDER BY rowid DESC LIMIT 1) d
JOIN (WITH RECURSIVE k(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM k WHERE i < CAST(xml_value(@Xml, '/quick/docket/pkgsno') AS INTEGER)) SELECT i FROM k) n ON n.i <= d.PKGSNO
WHERE CAST(xml_value(@Xml, '/quick/docket/pkgsno') AS INTEGER) > 0 AND NOT EXISTS (SELECT 1 FROM lannedor_docket_barcode b WHERE b.DockNo = d.DOCKNO);
INSERT INTO lannedor_docket_tracking (DOCKNO, sourcehb, ACTIVITY, ASDTDate, ASDTTime, tobh_code, TRACK_CODE)
SELECT d.DOCKNO, d.ORGNCD, 'DOCKET BOOKED', date(d.DOCKDT), time(d.DOCKDT), d.DESTCD, 'BKG'
FROM (SELECT * FROM lannedor_docket ORDER BY rowid DESC LIMIT 1) d
WHERE CAST(xml_value(@Xml, '/quick/docket/pkgsno') AS INTEGER) > 0 AND NOT EXISTS (SELECT 1 FROM lannedor_docket_tracking t WHERE t.DOCKNO = d.DOCKNO);
SELECT CASE WHEN CAST(xml_value(@Xml, '/quick/docket/pkgsno') AS INTEGER) > 0 THEN '1' ELSE '0' END AS Success,
    CASE WHEN CAST(xml_value(@Xml, '/quick/docket/pkgsno') AS INTEGER) > 0 THEN 'Docket Generated Successfully' ELSE 'Please Enter No Of Packages' END AS Message,
    CASE WHEN CAST(xml_value(@Xml, '/quick/docket/pkgsno') AS INTEGER) > 0 THEN (SELECT DOCKNO FROM lannedor_docket ORDER BY rowid DESC LIMIT 1) END AS DockNo;
SELECT DockNo, BCSerialNo, StationCode, PkgSrNo, ORGNCD, REASSIGN_DESTCD, PKGSNO FROM lannedor_docket_barcode
WHERE CAST(xml_value(@Xml, '/quick/docket/pkgsno') AS INTEGER) > 0 AND DockNo = (SELECT DOCKNO FROM lannedor_docket ORDER BY rowid DESC LIMIT 1)
ORDER BY PkgSrNo;
GO

-- dashboard: dockets booked from a branch, by destination
CREATE PROCEDURE USP_Dashboard_DocketCount @BRCD, @Group
AS
SELECT DESTCD, COUNT(*) AS Dockets, SUM(PKGSNO) AS Packages FROM lannedor_docket WHERE ORGNCD = @BRCD GROUP BY DESTCD ORDER BY DESTCD;
GO

CREATE PROCEDURE USP_GetCustomerPincodeMapping @CustomerCode, @Pincode
AS
SELECT pincode AS Pincode, cityname, statecode FROM lannedor_pincode_master WHERE pincode = @Pincode AND ActiveFlag = 'Y';
SELECT CustomerCode, Pincode FROM OBLELIN_Customer_Pincode_Mapping WHERE CustomerCode = @CustomerCode AND Pincode = @Pincode;
GO

CREATE PROCEDURE Usp_Submit_Pickup_Request @Xml, @BRCD, @EntryBy, @FinYear
AS
INSERT INTO OBLELIN_PickupRequest (PRQNo, CustomerCode, BRCD, EntryBy, OriginLat, OriginLong, Status, EntryDate)
SELECT 'PRQ' || @BRCD || printf('%05d', (SELECT COUNT(*) FROM OBLELIN_PickupRequest) + 1),
    COALESCE(NULLIF(xml_value(@Xml, '/OBLELINPickupRequest/CustomerCode'), ''), @EntryBy), @BRCD, @EntryBy,
    xml_value(@Xml, '/OBLELINPickupRequest/OriginLat'), xml_value(@Xml, '/OBLELINPickupRequest/OriginLong'), 'OPEN', datetime('now', 'localtime')
WHERE xml_count(@Xml, '/OBLELINPickupRequest') > 0;
SELECT CASE WHEN xml_count(@Xml, '/OBLELINPickupRequest') > 0 THEN 1 ELSE 0 END AS STATUS,
    CASE WHEN xml_count(@Xml, '/OBLELINPickupRequest') > 0 THEN 'DONE' ELSE 'Pickup Request Not Found' END AS MESSAGE,
    CASE WHEN xml_count(@Xml, '/OBLELINPickupRequest') > 0 THEN (SELECT PRQNo FROM OBLELIN_PickupRequest ORDER BY rowid DESC LIMIT 1) END AS PRQNO;
SELECT PRQNo, CustomerCode, BRCD, EntryBy, OriginLat, OriginLong, Status, VehicleNo, DriverID, DriverName
FROM OBLELIN_PickupRequest WHERE xml_count(@Xml, '/OBLELINPickupRequest') > 0 AND rowid = (SELECT MAX(rowid) FROM OBLELIN_PickupRequest);
GO

CREATE PROCEDURE USP_Get_PRQ_List @FromDate, @ToDate, @PRQNo, @CustomerCode, @Driver, @SuperVisor, @BRCD, @UserName, @CompanyCode, @IMEINo, @Status, @CustType
AS
SELECT PRQNo, CustomerCode, BRCD, EntryBy, OriginLat, OriginLong, Status, VehicleNo, DriverID, DriverName
FROM OBLELIN_PickupRequest
WHERE (COALESCE(@PRQNo, '') = '' OR PRQNo = @PRQNo)
  AND (COALESCE(@CustomerCode, '') = '' OR CustomerCode = @CustomerCode)
  AND (COALESCE(@Driver, '') = '' OR DriverID = @Driver)
  AND (COALESCE(@Status, '') = '' OR Status = @Status)
  AND (COALESCE(@BRCD, '') = '' OR BRCD = @BRCD)
  AND (COALESCE(@FromDate, '') = '' OR date(EntryDate) >= @FromDate)
  AND (COALESCE(@ToDate, '') = '' OR date(EntryDate) <= @ToDate)
ORDER BY rowid DESC;
GO

CREATE PROCEDURE Usp_Submit_Notification_Token @Xml, @EntryBy
AS
INSERT INTO OBLELIN_Notification_Token (EntryBy, TokenNo, EntryDate)
SELECT @EntryBy, xml_value(@Xml, '/NotiFication/Obj_NotiFication/TokenNo'), datetime('now', 'localtime')
WHERE COALESCE(xml_value(@Xml, '/NotiFication/Obj_NotiFication/TokenNo'), '') <> ''
  AND NOT EXISTS (SELECT 1 FROM OBLELIN_Notification_Token WHERE EntryBy = @EntryBy AND TokenNo = xml_value(@Xml, '/NotiFication/Obj_NotiFication/TokenNo'));
SELECT CASE WHEN COALESCE(xml_value(@Xml, '/NotiFication/Obj_NotiFication/TokenNo'), '') <> '' THEN '1' ELSE '0' END AS STATUS,
    CASE WHEN COALESCE(xml_value(@Xml, '/NotiFication/Obj_NotiFication/TokenNo'), '') <> '' THEN 'DONE' ELSE 'Token Not Found' END AS MESSAGE;
GO

-- the tokens of a user, comma separated in one row
CREATE PROCEDURE USP_Get_Notification_Token_List @UserID
AS
SELECT group_concat(TokenNo, ',') AS TokenNo FROM (SELECT TokenNo FROM OBLELIN_Notification_Token WHERE EntryBy = @UserID ORDER BY ID);
GO

-- the vehicles of the GPS status list (nearest first, as the service sends them)
CREATE PROCEDURE USP_Get_Vehicle_Driver_List @UserName, @PrqNo, @Vehicle, @XML
AS
SELECT xml_value(@XML, '//vehicleStatuslist[' || x.i || ']/Veh_reg') AS VEHNO,
    xml_value(@XML, '//vehicleStatuslist[' || x.i || ']/Latitude') AS Latitude,
    xml_value(@XML, '//vehicleStatuslist[' || x.i || ']/Longitude') AS Longitude
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '//vehicleStatuslist')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '//vehicleStatuslist')
ORDER BY x.i;
GO

CREATE PROCEDURE USP_Vehicle_Driver_Assign_PRQ @VehicleNo, @AssignBy, @DriverID, @DriverName, @PRQNo
AS
UPDATE OBLELIN_PickupRequest SET VehicleNo = @VehicleNo, DriverID = @DriverID, DriverName = @DriverName, AssignBy = @AssignBy, Status = 'ASSIGNED'
WHERE PRQNo = @PRQNo;
SELECT CASE WHEN EXISTS (SELECT 1 FROM OBLELIN_PickupRequest WHERE PRQNo = @PRQNo) THEN 'Vehicle And Driver Assigned' ELSE 'PRQ Not Found' END AS Message,
    CASE WHEN EXISTS (SELECT 1 FROM OBLELIN_PickupRequest WHERE PRQNo = @PRQNo) THEN '1' ELSE '0' END AS Statuss;
GO

CREATE PROCEDURE USP_GetDriver_AssignPRQList @DriverID, @UserName, @BRCD, @PRQNo
AS
SELECT PRQNo, CustomerCode, BRCD, EntryBy, OriginLat, OriginLong, Status, VehicleNo, DriverID, DriverName
FROM OBLELIN_PickupRequest
WHERE DriverID = @DriverID AND Status = 'ASSIGNED' AND (COALESCE(@PRQNo, '') = '' OR PRQNo = @PRQNo)
ORDER BY PRQNo;
GO

CREATE PROCEDURE Usp_LPNBarcodeSubmit @Xml, @BRCD, @UserName, @CompanyCode
AS
INSERT INTO OBLELIN_LPN_Document (LPNNo, DocumentNo, BRCD, EntryBy, CompanyCode, EntryDate)
SELECT xml_value(@Xml, '/quick/LPNNo[' || x.i || ']/lpnno'), xml_value(@Xml, '/quick/LPNNo[' || x.i || ']/Document'), @BRCD, @UserName, @CompanyCode, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml, '/quick/LPNNo')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Xml, '/quick/LPNNo') AND xml_count(@Xml, '/quick/LPNNo') > 0;
SELECT '1' AS Status,
    (SELECT COUNT(*) FROM OBLELIN_LPN_Document WHERE LPNNo = xml_value(@Xml, '/quick/LPNNo[1]/lpnno')) || ' Document(s) Scanned For LPN ' || xml_value(@Xml, '/quick/LPNNo[1]/lpnno') AS Message;
GO

CREATE PROCEDURE USP_Get_DRS_Docket_Detais @DRSNO, @BRCD, @UserName, @CompanyCode, @FromDate, @ToDate, @IMEINo
AS
SELECT DOCKNO, DOCKSF, DRS FROM LanneDor_Trans_Docket_Status WHERE DRS = @DRSNO AND Delivered = 'N' ORDER BY DOCKNO;
GO

-- <root><DRS>: marks the docket delivered on its DRS; the second column is '1' when it is
CREATE PROCEDURE usp_XML_DRS_Update_Single_NewPortal_Tab @DELYPERSON, @Xml
AS
UPDATE LanneDor_Trans_Docket_Status
SET Delivered = 'Y', DRSUpdated = 'Y',
    DelPkgQty = CAST(xml_value(@Xml, '/root/DRS/PKGSDELIVERED') AS INTEGER),
    PendPkgQty = CAST(xml_value(@Xml, '/root/DRS/PKGSWASPENDING') AS INTEGER) - CAST(xml_value(@Xml, '/root/DRS/PKGSDELIVERED') AS INTEGER),
    DELYDATE = xml_value(@Xml, '/root/DRS/DELYDATE'), DELYTIME = xml_value(@Xml, '/root/DRS/DELYTIME'), DELYPERSON = xml_value(@Xml, '/root/DRS/DELYPERSON')
WHERE DOCKNO = xml_value(@Xml, '/root/DRS/DOCKET') AND DOCKSF = xml_value(@Xml, '/root/DRS/DOCKETSF') AND DRS = xml_value(@Xml, '/root/DRS/DRSCode') AND Delivered = 'N';
SELECT 'Done' AS TranXaction,
    CASE WHEN EXISTS (SELECT 1 FROM LanneDor_Trans_Docket_Status WHERE DOCKNO = xml_value(@Xml, '/root/DRS/DOCKET') AND DRS = xml_value(@Xml, '/root/DRS/DRSCode') AND Delivered = 'Y') THEN '1' ELSE '0' END AS Status;
GO

-- FleetService
-- Numbers (trip sheets, job orders, routes, bills, vouchers, document codes) come from FLEET_DOCUMENT_COUNTER, one row a series.
-- Dates the C# concatenates from a DateTime arrive as 'MM/dd/yyyy HH:mm:ss' (invariant culture) and are read as SQL Server reads them.

-- J1 trip-sheet opening
CREATE PROCEDURE USP_VALID_Driver @driverName, @BranCode, @Flag, @VechicalNo
AS
SELECT d.Driver_Id, d.Driver_Name, d.Manual_Driver_Code, d.License_No, d.Valdity_dt, d.VEHNO, d.Driver_Location, d.Mobileno, d.ActiveFlag
FROM LANNEDOR_FLEET_DRIVERMST d
WHERE d.ActiveFlag = 'Y' AND d.Driver_Name LIKE '%' || COALESCE(@driverName, '') || '%'
  AND (COALESCE(@BranCode, '') IN ('', 'ALL') OR d.Driver_Location = @BranCode)
  AND NOT EXISTS (SELECT 1 FROM LANNEDOR_FLEET_VEHICLE_ISSUE v WHERE v.Driver1 = d.Driver_Id AND v.Status = 'Open')
ORDER BY d.Driver_Name;
GO

CREATE PROCEDURE USP_VALID_VEHICLE @Search, @BranCode, @VendorType
AS
SELECT VEH_INTERNAL_NO, VEHNO, TyreSize, Tyre_Attached, Current_KM_Read, ACTIVEFLAG
FROM lannedor_VEHICLE_HDR
WHERE ACTIVEFLAG = 'Y' AND VEHNO LIKE '%' || COALESCE(@Search, '') || '%'
  AND (COALESCE(@BranCode, '') IN ('', 'ALL') OR ControlBranch = @BranCode)
  AND (COALESCE(@VendorType, '') = '' OR Vendor_Type = @VendorType)
ORDER BY VEHNO;
GO

CREATE PROCEDURE Usp_GetDriverDetails_New_TS @Driver_Id
AS
SELECT Driver_Id, Driver_Name, Manual_Driver_Code, License_No, Valdity_dt, Mobileno FROM LANNEDOR_FLEET_DRIVERMST WHERE Driver_Id = CAST(@Driver_Id AS INT);
GO

CREATE PROCEDURE USP_GetFreeDriverForTrip @BRCD, @UserName
AS
SELECT d.Driver_Id, d.Driver_Name, d.Manual_Driver_Code, d.License_No, d.Valdity_dt, d.Driver_Location
FROM LANNEDOR_FLEET_DRIVERMST d
WHERE d.ActiveFlag = 'Y' AND (COALESCE(@BRCD, '') IN ('', 'ALL') OR d.Driver_Location = @BRCD)
  AND NOT EXISTS (SELECT 1 FROM LANNEDOR_FLEET_VEHICLE_ISSUE v WHERE v.Driver1 = d.Driver_Id AND v.Status = 'Open')
ORDER BY d.Driver_Name;
GO

-- XML: the vehicle issue (LANNEDOR_FLEET_VEHICLE_ISSUE), XML1: the advance (LANNEDOR_TRIPSHEET_ADVEXP); the others are not kept here.
CREATE PROCEDURE Usp_Operationally_TripOpen_NewPortal @username, @XML, @XML1, @XML2, @XML3, @XML4, @XML5, @BaseLocationCode
AS
INSERT OR IGNORE INTO FLEET_DOCUMENT_COUNTER (Series, LastNo) VALUES ('TS/' || @BaseLocationCode, 0);
UPDATE FLEET_DOCUMENT_COUNTER SET LastNo = LastNo + 1 WHERE Series = 'TS/' || @BaseLocationCode;
INSERT INTO LANNEDOR_FLEET_VEHICLE_ISSUE (VSlipNo, VSlipDt, VehicleNo, Driver1, f_issue_startkm, f_issue_fill, Custcode, Category, Market_Own, TripSheet_StartLoc, TripSheet_EndLoc, BRCD, Status, EntryBy)
SELECT 'TS/' || @BaseLocationCode || '/' || printf('%06d', c.LastNo),
    COALESCE(datetime(NULLIF(xml_value(@XML, '/*/Vslipdate'), '')), datetime('now', 'localtime')),
    xml_value(@XML, '/*/vehno'), CAST(NULLIF(xml_value(@XML, '/*/Driver1'), '') AS INT),
    CAST(NULLIF(xml_value(@XML, '/*/f_issue_startkm'), '') AS REAL), CAST(NULLIF(xml_value(@XML, '/*/f_issue_fill'), '') AS REAL),
    xml_value(@XML, '/*/Custcode'), xml_value(@XML, '/*/Category'), xml_value(@XML, '/*/Market_Own'),
    xml_value(@XML, '/*/TripSheet_StartLoc'), xml_value(@XML, '/*/TripSheet_EndLoc'), @BaseLocationCode, 'Open', @username
FROM FLEET_DOCUMENT_COUNTER c WHERE c.Series = 'TS/' || @BaseLocationCode;
INSERT INTO LANNEDOR_TRIPSHEET_ADVEXP (TripSheetNo, AdvDate, adv_acccode, AdvAmt, EntryBy, EntryDt)
SELECT (SELECT VSlipNo FROM LANNEDOR_FLEET_VEHICLE_ISSUE WHERE rowid = (SELECT MAX(rowid) FROM LANNEDOR_FLEET_VEHICLE_ISSUE)),
    COALESCE(datetime(NULLIF(xml_value(@XML1, '/*/AdvDate'), '')), datetime('now', 'localtime')), xml_value(@XML1, '/*/adv_acccode'),
    CAST(xml_value(@XML1, '/*/AdvAmt') AS REAL), @username, datetime('now', 'localtime')
WHERE CAST(xml_value(@XML1, '/*/AdvAmt') AS REAL) > 0;
SELECT 'Done' AS TranXaction, VSlipNo FROM LANNEDOR_FLEET_VEHICLE_ISSUE WHERE rowid = (SELECT MAX(rowid) FROM LANNEDOR_FLEET_VEHICLE_ISSUE);
GO

CREATE PROCEDURE Usp_Insert_Lannedor_Fleet_Drivermst_Attached @Driver_Id, @Driver_Name, @License_No, @Valdity_dt, @Manual_Driver_Code, @ActiveFlag, @EntryBy
AS
INSERT INTO LANNEDOR_FLEET_DRIVERMST (Driver_Id, Driver_Name, License_No, Valdity_dt, Manual_Driver_Code, ActiveFlag, EntryBy, EntryDt)
SELECT (SELECT COALESCE(MAX(Driver_Id), 0) + 1 FROM LANNEDOR_FLEET_DRIVERMST), @Driver_Name, @License_No,
    CASE WHEN @Valdity_dt LIKE '__/__/____%' THEN substr(@Valdity_dt, 7, 4) || '-' || substr(@Valdity_dt, 1, 2) || '-' || substr(@Valdity_dt, 4, 2) || substr(@Valdity_dt, 11) ELSE @Valdity_dt END,
    @Manual_Driver_Code, @ActiveFlag, @EntryBy, datetime('now', 'localtime');
SELECT 'Done' AS TranXaction, MAX(Driver_Id) AS Driver_Id FROM LANNEDOR_FLEET_DRIVERMST;
GO

-- J2 trip-sheet close: CloseType 'F' lists the operationally closed sheets (for the financial close), else the open ones
CREATE PROCEDURE usp_VehicleIssueList_NewPortal @IssueID, @FromDate, @ToDate, @Action, @BaseLocationCode, @TripsheetFlag, @BaseCompanyCode, @CloseType
AS
SELECT * FROM vw_TripSheetClose_Newportal
WHERE (COALESCE(@IssueID, '') = '' OR VSlipNo = @IssueID)
  AND (COALESCE(@BaseLocationCode, '') IN ('', 'ALL') OR BRCD = @BaseLocationCode)
  AND (COALESCE(@FromDate, '') = '' OR date(Vslipdate) >= date(@FromDate))
  AND (COALESCE(@ToDate, '') = '' OR date(Vslipdate) <= date(@ToDate))
  AND Status = CASE WHEN @CloseType = 'F' THEN 'Operationally Closed' ELSE 'Open' END
ORDER BY VSlipNo;
GO

-- XML: the closure (LANNEDOR_FLEET_VEHICLE_ISSUE with f_closure_closekm, END_DT_TM); the close km becomes the vehicle's reading
CREATE PROCEDURE Usp_Operationally_TripClose @XML, @XML1, @XML2, @XML3, @XML4, @TripsheetNo, @Location, @Company
AS
UPDATE lannedor_VEHICLE_HDR SET Current_KM_Read = CAST(xml_value(@XML, '/*/f_closure_closekm') AS REAL)
WHERE VEHNO = (SELECT VehicleNo FROM LANNEDOR_FLEET_VEHICLE_ISSUE WHERE VSlipNo = @TripsheetNo AND Status = 'Open')
  AND NULLIF(xml_value(@XML, '/*/f_closure_closekm'), '') IS NOT NULL;
UPDATE LANNEDOR_FLEET_VEHICLE_ISSUE
SET f_closure_closekm = CAST(NULLIF(xml_value(@XML, '/*/f_closure_closekm'), '') AS REAL),
    END_DT_TM = COALESCE(datetime(NULLIF(xml_value(@XML, '/*/END_DT_TM'), '')), datetime('now', 'localtime')),
    Status = 'Operationally Closed'
WHERE VSlipNo = @TripsheetNo AND Status = 'Open';
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Trip sheet is not open' END AS TranXaction, @TripsheetNo AS TripsheetNo;
GO

CREATE PROCEDURE Usp_Operationally_Financial_Close_TripClose @XML, @XML1, @XML2, @XML3, @TripsheetNo
AS
UPDATE LANNEDOR_FLEET_VEHICLE_ISSUE SET Status = 'Financially Closed', Fin_Close_Dt = datetime('now', 'localtime')
WHERE VSlipNo = @TripsheetNo AND Status = 'Operationally Closed';
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Trip sheet is not operationally closed' END AS TranXaction, @TripsheetNo AS TripsheetNo;
GO

CREATE PROCEDURE Usp_Bind_Advance_against_TripSheet @TripSheetNo
AS
SELECT TripSheetNo, AdvDate, adv_acccode, AdvAmt, EntryDt FROM LANNEDOR_TRIPSHEET_ADVEXP WHERE TripSheetNo = @TripSheetNo ORDER BY EntryDt;
GO

CREATE PROCEDURE USP_Is_DriverSetllementDone @TripsheetNo
AS
SELECT CASE WHEN Status = 'Financially Closed' THEN 'Y' ELSE 'N' END AS IsDone FROM LANNEDOR_FLEET_VEHICLE_ISSUE WHERE VSlipNo = @TripsheetNo;
GO

-- J3 en-route expenses
CREATE PROCEDURE usp_fulExp_New_Portal
AS
SELECT ID, Trip_Exp_Header, Polarity FROM Lannedor_Trip_Expense_Master WHERE ActiveFlag = 'Y' ORDER BY ID;
GO

CREATE PROCEDURE USP_FUELEXP
AS
SELECT ID, Trip_Exp_Header, Polarity FROM Lannedor_Trip_Expense_Master WHERE ActiveFlag = 'Y' ORDER BY ID;
GO

-- XML: the lines (LANNEDOR_FLEET_ENROUTE_EXP: id = expense head, Amount_Spent, BillNo, Dt, Remarks)
CREATE PROCEDURE USP_Insert_EnroutExpance @XML, @mBranchCode, @mTripSheetNo, @mFinYear, @mYearVal, @BaseCompanyCode, @Username
AS
INSERT INTO LANNEDOR_FLEET_ENROUTE_EXP (TripsheetNo, id, Amount_Spent, BillNo, Dt, Remarks, Approve_Status, BRCD, EntryBy)
SELECT @mTripSheetNo, CAST(xml_value(@XML, '/*/*[' || x.i || ']/id') AS INT), CAST(xml_value(@XML, '/*/*[' || x.i || ']/Amount_Spent') AS REAL),
    xml_value(@XML, '/*/*[' || x.i || ']/BillNo'), datetime(NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/Dt'), '')),
    xml_value(@XML, '/*/*[' || x.i || ']/Remarks'), 'Pending', @mBranchCode, @Username
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction, @mTripSheetNo AS TripsheetNo;
GO

CREATE PROCEDURE USP_Get_Other_EnrouteExp_Details @id
AS
SELECT g.Trip_Exp_Header || ' (' || g.Polarity || ')' AS CodeDesc, g.Polarity, e.TripsheetNo, e.id, e.Amount_Spent, e.BillNo, e.Dt, e.Exe_Appr_Amt, e.Remarks, e.Approve_Status
FROM LANNEDOR_FLEET_ENROUTE_EXP e JOIN Lannedor_Trip_Expense_Master g ON g.ID = e.id
WHERE e.TripsheetNo = @id ORDER BY g.ID;
GO

-- approves (the approved amount is the amount spent) or rejects the pending lines of a trip sheet
CREATE PROCEDURE USP_Trip_Other_Approve_Reject @TripsheetNo, @IsApprove, @IsReject
AS
UPDATE LANNEDOR_FLEET_ENROUTE_EXP
SET Approve_Status = CASE WHEN lower(@IsApprove) IN ('1', 'y', 'true') THEN 'Approved' ELSE 'Rejected' END,
    Exe_Appr_Amt = CASE WHEN lower(@IsApprove) IN ('1', 'y', 'true') THEN Amount_Spent ELSE 0 END
WHERE TripsheetNo = @TripsheetNo AND Approve_Status = 'Pending'
  AND (lower(@IsApprove) IN ('1', 'y', 'true') OR lower(@IsReject) IN ('1', 'y', 'true'));
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Nothing pending' END AS TranXaction;
GO

-- J4 fuel / oil slips
CREATE PROCEDURE USP_FLEET_INSERT_FUELSLIP_DETAILS @VSlipNo, @FUELSLIPNO, @FUELVENDOR, @QUANTITYINLITER, @RATE, @AMOUNT, @BaseUserName, @BaseLocationCode, @VehicleNo, @SLIPTYPE, @BaseCompanyCode, @BaseFinYear, @yearSuffix
AS
INSERT INTO LANNEDOR_FLEET_TRIPSHEET_FUEL_SLIPNO (TRIPSHEETNO, SLIPTYPE, FUELSLIPNO, FUELVENDOR, QUANTITYINLITER, RATE, AMOUNT, BRCD, VEHICLENO, COMPANYCODE, FINYEAR, ENTRYBY, ENTRYDT)
VALUES (@VSlipNo, CAST(@SLIPTYPE AS INT), @FUELSLIPNO, @FUELVENDOR, CAST(@QUANTITYINLITER AS REAL), CAST(@RATE AS REAL), CAST(@AMOUNT AS REAL),
    @BaseLocationCode, @VehicleNo, @BaseCompanyCode, @BaseFinYear, @BaseUserName, datetime('now', 'localtime'));
SELECT 'Done' AS TranXaction, last_insert_rowid() AS SRNO;
GO

CREATE PROCEDURE USP_FLEET_UPDATE_FUELSLIP_DETAILS @VSlipNo, @FUELSLIPNO, @FUELVENDOR, @QUANTITYINLITER, @RATE, @AMOUNT, @BaseUserName, @BaseLocationCode, @VehicleNo, @SRNO
AS
UPDATE LANNEDOR_FLEET_TRIPSHEET_FUEL_SLIPNO
SET FUELSLIPNO = @FUELSLIPNO, FUELVENDOR = @FUELVENDOR, QUANTITYINLITER = CAST(@QUANTITYINLITER AS REAL), RATE = CAST(@RATE AS REAL), AMOUNT = CAST(@AMOUNT AS REAL),
    VEHICLENO = @VehicleNo, UPDATEBY = @BaseUserName, UPDATEDT = datetime('now', 'localtime')
WHERE SRNO = CAST(@SRNO AS INT) AND TRIPSHEETNO = @VSlipNo AND CANCELDT IS NULL AND BILLNO IS NULL;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Slip not found' END AS TranXaction;
GO

CREATE PROCEDURE usp_New_Trip_VehicleIssueList_ver2 @TripSheetNo, @FromDate, @ToDate, @TripActionType, @BaseLocationCode, @TripFTType, @BaseCompanyCode
AS
SELECT VSlipNo, Vslipdate, vehno, DriverName, TripSheet_StartLoc, TripSheet_EndLoc, Status FROM vw_TripSheetClose_Newportal
WHERE Status = 'Open' AND (COALESCE(@TripSheetNo, '') = '' OR VSlipNo = @TripSheetNo)
  AND (COALESCE(@BaseLocationCode, '') IN ('', 'ALL') OR BRCD = @BaseLocationCode)
  AND (COALESCE(@FromDate, '') = '' OR date(Vslipdate) >= date(@FromDate))
  AND (COALESCE(@ToDate, '') = '' OR date(Vslipdate) <= date(@ToDate))
ORDER BY VSlipNo;
GO

-- J5 trip-sheet view / print
CREATE PROCEDURE USP_VEHICLEISSUEVIEWPRINT_Query_NewPortal @TreepId, @FromDate, @ToDate, @TripSheetStatus, @Type, @Branch, @Driverwise, @Vehiclewise
AS
SELECT * FROM vw_TripSheetClose_Newportal
WHERE (COALESCE(@TreepId, '') = '' OR VSlipNo = @TreepId)
  AND (COALESCE(@FromDate, '') = '' OR date(Vslipdate) >= date(@FromDate))
  AND (COALESCE(@ToDate, '') = '' OR date(Vslipdate) <= date(@ToDate))
  AND (COALESCE(@TripSheetStatus, '') IN ('', 'All') OR Status = @TripSheetStatus)
  AND (COALESCE(@Branch, '') IN ('', 'All') OR BRCD = @Branch)
  AND (COALESCE(@Driverwise, '') = '' OR CAST(Driver1 AS TEXT) = @Driverwise OR DriverName = @Driverwise)
  AND (COALESCE(@Vehiclewise, '') = '' OR vehno = @Vehiclewise)
ORDER BY VSlipNo;
GO

-- J6 workshop job orders. Hdr: the header (LANNEDOR_FLEET_PM_JOBORDER_HDR), Det: the task lines (LANNEDOR_FLEET_PM_JOBORDER_DET),
-- EstSpare: the spare estimate (LANNEDOR_FLEET_PM_JOBORDER_SPARE_EST_DET), XML: the advances (OBLELIN_Job_Order_AdvanceEntry).
CREATE PROCEDURE Usp_JobOrder_New @Hdr, @Det, @Det1, @SMDet, @EstSpare, @BRCD, @FIN_YEAR, @XML, @CompanyCode, @YearValFirst
AS
INSERT OR IGNORE INTO FLEET_DOCUMENT_COUNTER (Series, LastNo) VALUES ('JO/' || @BRCD || '/' || @YearValFirst, 0);
UPDATE FLEET_DOCUMENT_COUNTER SET LastNo = LastNo + 1 WHERE Series = 'JO/' || @BRCD || '/' || @YearValFirst;
INSERT INTO LANNEDOR_FLEET_PM_JOBORDER_HDR (JOB_ORDER_NO, JOB_ORDER_DT, VEHNO, JOB_CARD_TYPE, ORDER_STATUS, SERVICE_CENTER_TYPE, VENDOR_CODE, WS_LOCCODE, KM_READING, BRCD, COMPANY_CODE, FIN_YEAR, ENTRY_BY)
SELECT 'JO/' || @BRCD || '/' || @YearValFirst || '/' || printf('%05d', c.LastNo),
    COALESCE(datetime(NULLIF(xml_value(@Hdr, '/*/JOB_ORDER_DT'), '')), datetime('now', 'localtime')),
    xml_value(@Hdr, '/*/VEHNO'), xml_value(@Hdr, '/*/JOB_CARD_TYPE'), 'Open', xml_value(@Hdr, '/*/SERVICE_CENTER_TYPE'),
    xml_value(@Hdr, '/*/VENDOR_CODE'), xml_value(@Hdr, '/*/WS_LOCCODE'), CAST(NULLIF(xml_value(@Hdr, '/*/KM_READING'), '') AS REAL),
    @BRCD, @CompanyCode, @FIN_YEAR, xml_value(@Hdr, '/*/ENTRY_BY')
FROM FLEET_DOCUMENT_COUNTER c WHERE c.Series = 'JO/' || @BRCD || '/' || @YearValFirst;
INSERT INTO LANNEDOR_FLEET_PM_JOBORDER_DET (JOB_ORDER_NO, W_GRPCD, TASKCD, TASKDESC, T_REMARKS, EST_COST)
SELECT (SELECT JOB_ORDER_NO FROM LANNEDOR_FLEET_PM_JOBORDER_HDR WHERE rowid = (SELECT MAX(rowid) FROM LANNEDOR_FLEET_PM_JOBORDER_HDR)),
    xml_value(@Det, '/*/*[' || x.i || ']/W_GRPCD'), xml_value(@Det, '/*/*[' || x.i || ']/TASKCD'), xml_value(@Det, '/*/*[' || x.i || ']/TASKDESC'),
    xml_value(@Det, '/*/*[' || x.i || ']/T_REMARKS'), CAST(NULLIF(xml_value(@Det, '/*/*[' || x.i || ']/EST_COST'), '') AS REAL)
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Det, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Det, '/*/*');
INSERT INTO LANNEDOR_FLEET_PM_JOBORDER_SPARE_EST_DET (JOB_ORDER_NO, PART_CODE, QTY, COST_UNIT, EST_COST)
SELECT (SELECT JOB_ORDER_NO FROM LANNEDOR_FLEET_PM_JOBORDER_HDR WHERE rowid = (SELECT MAX(rowid) FROM LANNEDOR_FLEET_PM_JOBORDER_HDR)),
    xml_value(@EstSpare, '/*/*[' || x.i || ']/PART_CODE'), CAST(NULLIF(xml_value(@EstSpare, '/*/*[' || x.i || ']/QTY'), '') AS REAL),
    CAST(NULLIF(xml_value(@EstSpare, '/*/*[' || x.i || ']/COST_UNIT'), '') AS REAL), CAST(NULLIF(xml_value(@EstSpare, '/*/*[' || x.i || ']/EST_COST'), '') AS REAL)
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@EstSpare, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@EstSpare, '/*/*');
INSERT INTO OBLELIN_Job_Order_AdvanceEntry (JOB_ORDER_NO, Adv_Date, Adv_Amt, Adv_Acccode)
SELECT (SELECT JOB_ORDER_NO FROM LANNEDOR_FLEET_PM_JOBORDER_HDR WHERE rowid = (SELECT MAX(rowid) FROM LANNEDOR_FLEET_PM_JOBORDER_HDR)),
    COALESCE(datetime(NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/Adv_Date'), '')), datetime('now', 'localtime')),
    CAST(xml_value(@XML, '/*/*[' || x.i || ']/Adv_Amt') AS REAL), xml_value(@XML, '/*/*[' || x.i || ']/Adv_Acccode')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction, JOB_ORDER_NO FROM LANNEDOR_FLEET_PM_JOBORDER_HDR WHERE rowid = (SELECT MAX(rowid) FROM LANNEDOR_FLEET_PM_JOBORDER_HDR);
GO

CREATE PROCEDURE USP_JOBORDER_HDRList @No
AS
SELECT JOB_ORDER_NO, JOB_ORDER_DT, VEHNO, JOB_CARD_TYPE, ORDER_STATUS, SERVICE_CENTER_TYPE, VENDOR_CODE, WS_LOCCODE, KM_READING, BRCD, CLOSE_DT, CLOSE_KM, APPROVE_STATUS
FROM LANNEDOR_FLEET_PM_JOBORDER_HDR WHERE JOB_ORDER_NO = @No;
GO

CREATE PROCEDURE USP_JOBORDER_DETList @No
AS
SELECT JOB_ORDER_NO, W_GRPCD, TASKCD, TASKDESC, T_REMARKS, EST_COST, ACT_COST FROM LANNEDOR_FLEET_PM_JOBORDER_DET WHERE JOB_ORDER_NO = @No ORDER BY rowid;
GO

CREATE PROCEDURE USP_SPARE_EST_DETList @No
AS
SELECT JOB_ORDER_NO, PART_CODE, QTY, COST_UNIT, EST_COST, ACT_QTY, ACT_COST FROM LANNEDOR_FLEET_PM_JOBORDER_SPARE_EST_DET WHERE JOB_ORDER_NO = @No ORDER BY rowid;
GO

CREATE PROCEDURE USP_JOBORDER_AdvanceList @No
AS
SELECT JOB_ORDER_NO, Adv_Date, Adv_Amt, Adv_Acccode FROM OBLELIN_Job_Order_AdvanceEntry WHERE JOB_ORDER_NO = @No ORDER BY rowid;
GO

CREATE PROCEDURE usp_JobOrderCloseList_NewPortal @JobOrderNo, @FromDt, @ToDt, @CardType, @BRCD, @CompanyCode
AS
SELECT JOB_ORDER_NO, JOB_ORDER_DT, VEHNO, JOB_CARD_TYPE, ORDER_STATUS, KM_READING, BRCD FROM LANNEDOR_FLEET_PM_JOBORDER_HDR
WHERE ORDER_STATUS = 'Open' AND (COALESCE(@JobOrderNo, '') = '' OR JOB_ORDER_NO = @JobOrderNo)
  AND (COALESCE(@FromDt, '') = '' OR date(JOB_ORDER_DT) >= date(@FromDt)) AND (COALESCE(@ToDt, '') = '' OR date(JOB_ORDER_DT) <= date(@ToDt))
  AND (COALESCE(@CardType, '') IN ('', 'All') OR JOB_CARD_TYPE = @CardType) AND (COALESCE(@BRCD, '') IN ('', 'ALL') OR BRCD = @BRCD)
ORDER BY JOB_ORDER_NO;
GO

-- closes an open job order: the header close (UJHdrCXML: CLOSE_DT, CLOSE_KM), the actual task costs (UJTIUXML: TASKCD, ACT_COST)
-- and the spares used (UJActSPXML: PART_CODE, ACT_QTY, ACT_COST); the close then waits for approval
CREATE PROCEDURE Usp_JobOrder_Close @JOB_ORDER_NO, @UJHdrCXML, @UJTIUXML, @UJActSPXML, @UserName, @BRCD, @FIN_YEAR
AS
UPDATE LANNEDOR_FLEET_PM_JOBORDER_DET
SET ACT_COST = COALESCE(CAST(NULLIF(xml_value(@UJTIUXML, '/*/*[TASKCD=''' || TASKCD || ''']/ACT_COST'), '') AS REAL), ACT_COST)
WHERE JOB_ORDER_NO = @JOB_ORDER_NO AND EXISTS (SELECT 1 FROM LANNEDOR_FLEET_PM_JOBORDER_HDR WHERE JOB_ORDER_NO = @JOB_ORDER_NO AND ORDER_STATUS = 'Open');
UPDATE LANNEDOR_FLEET_PM_JOBORDER_SPARE_EST_DET
SET ACT_QTY = COALESCE(CAST(NULLIF(xml_value(@UJActSPXML, '/*/*[PART_CODE=''' || PART_CODE || ''']/ACT_QTY'), '') AS REAL), ACT_QTY),
    ACT_COST = COALESCE(CAST(NULLIF(xml_value(@UJActSPXML, '/*/*[PART_CODE=''' || PART_CODE || ''']/ACT_COST'), '') AS REAL), ACT_COST)
WHERE JOB_ORDER_NO = @JOB_ORDER_NO AND EXISTS (SELECT 1 FROM LANNEDOR_FLEET_PM_JOBORDER_HDR WHERE JOB_ORDER_NO = @JOB_ORDER_NO AND ORDER_STATUS = 'Open');
UPDATE LANNEDOR_FLEET_PM_JOBORDER_HDR
SET ORDER_STATUS = 'Closed', APPROVE_STATUS = 'Pending', CLOSE_BY = @UserName,
    CLOSE_DT = COALESCE(datetime(NULLIF(xml_value(@UJHdrCXML, '/*/CLOSE_DT'), '')), datetime('now', 'localtime')),
    CLOSE_KM = CAST(NULLIF(xml_value(@UJHdrCXML, '/*/CLOSE_KM'), '') AS REAL)
WHERE JOB_ORDER_NO = @JOB_ORDER_NO AND ORDER_STATUS = 'Open';
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Job order is not open' END AS TranXaction, @JOB_ORDER_NO AS JOB_ORDER_NO;
GO

-- J7 close approval list and cancel
CREATE PROCEDURE usp_JobOrderCloseApproveList_NewPortal @JobNo, @FromDate, @ToDate, @JobCardType, @BaseLocationCode, @BaseCompanyCode
AS
SELECT h.JOB_ORDER_NO, h.JOB_ORDER_DT, h.VEHNO, h.JOB_CARD_TYPE, h.CLOSE_DT, h.CLOSE_KM, h.APPROVE_STATUS, h.BRCD,
    COALESCE((SELECT SUM(ACT_COST) FROM LANNEDOR_FLEET_PM_JOBORDER_DET d WHERE d.JOB_ORDER_NO = h.JOB_ORDER_NO), 0)
  + COALESCE((SELECT SUM(ACT_COST) FROM LANNEDOR_FLEET_PM_JOBORDER_SPARE_EST_DET s WHERE s.JOB_ORDER_NO = h.JOB_ORDER_NO), 0) AS ACTUAL_COST
FROM LANNEDOR_FLEET_PM_JOBORDER_HDR h
WHERE h.ORDER_STATUS = 'Closed' AND h.APPROVE_STATUS = 'Pending' AND (COALESCE(@JobNo, '') = '' OR h.JOB_ORDER_NO = @JobNo)
  AND (COALESCE(@FromDate, '') = '' OR date(h.CLOSE_DT) >= date(@FromDate)) AND (COALESCE(@ToDate, '') = '' OR date(h.CLOSE_DT) <= date(@ToDate))
  AND (COALESCE(@JobCardType, '') IN ('', 'All') OR h.JOB_CARD_TYPE = @JobCardType)
  AND (COALESCE(@BaseLocationCode, '') IN ('', 'ALL') OR h.BRCD = @BaseLocationCode) AND (COALESCE(@BaseCompanyCode, '') = '' OR h.COMPANY_CODE = @BaseCompanyCode)
ORDER BY h.JOB_ORDER_NO;
GO

CREATE PROCEDURE USP_GET_JOB_ORDER_NO_NewPortal @JOB_ORDER_NO, @Company_Code
AS
SELECT JOB_ORDER_NO, JOB_ORDER_DT, VEHNO, ORDER_STATUS FROM LANNEDOR_FLEET_PM_JOBORDER_HDR
WHERE ORDER_STATUS = 'Open' AND JOB_ORDER_NO LIKE '%' || COALESCE(@JOB_ORDER_NO, '') || '%' ORDER BY JOB_ORDER_NO;
GO

-- XML: the job orders to cancel (JOB_ORDER_NO); only open ones are cancelled
CREATE PROCEDURE Usp_JobOrder_Cancle @XML, @UserName, @CompanyCode, @BaseLocationCode
AS
UPDATE LANNEDOR_FLEET_PM_JOBORDER_HDR SET ORDER_STATUS = 'Cancelled', CANCEL_BY = @UserName, CANCEL_DT = datetime('now', 'localtime')
WHERE ORDER_STATUS = 'Open' AND xml_count(@XML, '/*/*[JOB_ORDER_NO=''' || JOB_ORDER_NO || ''']') > 0;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'No open job order to cancel' END AS TranXaction, changes() AS Cancelled;
GO

-- J8 view/print and balance location change
CREATE PROCEDURE Usp_GetJobOrderViewList @JobOrderNo, @FromDate, @ToDate, @OrderStatus, @CompanyCode
AS
SELECT JOB_ORDER_NO, JOB_ORDER_DT, VEHNO, JOB_CARD_TYPE, ORDER_STATUS, APPROVE_STATUS, BRCD FROM LANNEDOR_FLEET_PM_JOBORDER_HDR
WHERE (COALESCE(@JobOrderNo, '') = '' OR JOB_ORDER_NO = @JobOrderNo)
  AND (COALESCE(@FromDate, '') = '' OR date(JOB_ORDER_DT) >= date(@FromDate)) AND (COALESCE(@ToDate, '') = '' OR date(JOB_ORDER_DT) <= date(@ToDate))
  AND (COALESCE(@OrderStatus, '') IN ('', 'All') OR ORDER_STATUS = @OrderStatus) AND (COALESCE(@CompanyCode, '') = '' OR COMPANY_CODE = @CompanyCode)
ORDER BY JOB_ORDER_NO;
GO

CREATE PROCEDURE usp_JobOrderViewPrintList @TripSheetNo, @FromDate, @ToDate, @Status, @BaseCompanyCode
AS
SELECT JOB_ORDER_NO, JOB_ORDER_DT, VEHNO, ORDER_STATUS, BRCD FROM LANNEDOR_FLEET_PM_JOBORDER_HDR
WHERE (COALESCE(@TripSheetNo, '') = '' OR JOB_ORDER_NO = @TripSheetNo)
  AND (COALESCE(@FromDate, '') = '' OR date(JOB_ORDER_DT) >= date(@FromDate)) AND (COALESCE(@ToDate, '') = '' OR date(JOB_ORDER_DT) <= date(@ToDate))
  AND (COALESCE(@Status, '') IN ('', 'All') OR ORDER_STATUS = @Status) AND (COALESCE(@BaseCompanyCode, '') = '' OR COMPANY_CODE = @BaseCompanyCode)
ORDER BY JOB_ORDER_NO;
GO

-- the spare quantity still to be issued on an open job order (no row when the job order is not open)
CREATE PROCEDURE USP_CheckJoborderbalnaceLocationchange @JobOrderNo
AS
SELECT SUM(s.QTY - COALESCE(s.ACT_QTY, 0)) AS BalanceQty
FROM LANNEDOR_FLEET_PM_JOBORDER_SPARE_EST_DET s JOIN LANNEDOR_FLEET_PM_JOBORDER_HDR h ON h.JOB_ORDER_NO = s.JOB_ORDER_NO
WHERE s.JOB_ORDER_NO = @JobOrderNo AND h.ORDER_STATUS = 'Open'
GROUP BY s.JOB_ORDER_NO;
GO

-- XML: the open job orders (JOB_ORDER_NO) with the location (BRCD) that takes over their balance
CREATE PROCEDURE USP_JoborderbalnaceLocationchangeSubmit @XML_DocketNo
AS
UPDATE LANNEDOR_FLEET_PM_JOBORDER_HDR SET BRCD = xml_value(@XML_DocketNo, '/*/*[JOB_ORDER_NO=''' || JOB_ORDER_NO || ''']/BRCD')
WHERE ORDER_STATUS = 'Open' AND NULLIF(xml_value(@XML_DocketNo, '/*/*[JOB_ORDER_NO=''' || JOB_ORDER_NO || ''']/BRCD'), '') IS NOT NULL;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'No open job order' END AS TranXaction;
GO

-- J9 trip routes. HdrXML: the route (lannedor_trip_rutmas), XML: its stops (lannedor_trip_ruttran). Entry_EditFlag 'Edit' (or 'U')
-- saves over the route RUTCD names, anything else adds a route with a new code. Tables 1 and 2 are the whole masters (the caches).
CREATE PROCEDURE usp_InsertUpdate_lannedor_Trip_Rut @HdrXML, @XML, @Entry_EditFlag, @Finyear
AS
INSERT OR IGNORE INTO FLEET_DOCUMENT_COUNTER (Series, LastNo) VALUES ('RUT', 0);
UPDATE FLEET_DOCUMENT_COUNTER SET LastNo = LastNo + 1 WHERE Series = 'RUT' AND lower(@Entry_EditFlag) NOT IN ('edit', 'u');
INSERT OR REPLACE INTO lannedor_trip_rutmas (RUTCD, RUTNM, RUTKM, RUTSTBR, RUTENDBR, ACTIVEFLAG)
SELECT k.Code, xml_value(@HdrXML, '/*/RUTNM'), CAST(NULLIF(xml_value(@HdrXML, '/*/RUTKM'), '') AS REAL), xml_value(@HdrXML, '/*/RUTSTBR'),
    xml_value(@HdrXML, '/*/RUTENDBR'), COALESCE(NULLIF(xml_value(@HdrXML, '/*/ACTIVEFLAG'), ''), 'Y')
FROM (SELECT CASE WHEN lower(@Entry_EditFlag) IN ('edit', 'u') THEN xml_value(@HdrXML, '/*/RUTCD')
                  ELSE (SELECT 'R' || printf('%04d', LastNo) FROM FLEET_DOCUMENT_COUNTER WHERE Series = 'RUT') END AS Code) k
WHERE lower(@Entry_EditFlag) NOT IN ('edit', 'u') OR EXISTS (SELECT 1 FROM lannedor_trip_rutmas WHERE RUTCD = k.Code);
DELETE FROM lannedor_trip_ruttran WHERE lower(@Entry_EditFlag) IN ('edit', 'u') AND RUTCD = xml_value(@HdrXML, '/*/RUTCD');
INSERT INTO lannedor_trip_ruttran (RUTCD, RUTSR, LOCCD, DIST_KM)
SELECT k.Code, COALESCE(CAST(NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/RUTSR'), '') AS INT), x.i), xml_value(@XML, '/*/*[' || x.i || ']/LOCCD'),
    CAST(NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/DIST_KM'), '') AS REAL)
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x,
     (SELECT CASE WHEN lower(@Entry_EditFlag) IN ('edit', 'u') THEN xml_value(@HdrXML, '/*/RUTCD')
                  ELSE (SELECT 'R' || printf('%04d', LastNo) FROM FLEET_DOCUMENT_COUNTER WHERE Series = 'RUT') END AS Code) k
WHERE x.i <= xml_count(@XML, '/*/*') AND EXISTS (SELECT 1 FROM lannedor_trip_rutmas WHERE RUTCD = k.Code);
SELECT CASE WHEN EXISTS (SELECT 1 FROM lannedor_trip_rutmas WHERE RUTCD = k.Code) THEN 'Done' ELSE 'Route not found' END AS TranXaction, k.Code AS RUTCD
FROM (SELECT CASE WHEN lower(@Entry_EditFlag) IN ('edit', 'u') THEN xml_value(@HdrXML, '/*/RUTCD')
                  ELSE (SELECT 'R' || printf('%04d', LastNo) FROM FLEET_DOCUMENT_COUNTER WHERE Series = 'RUT') END AS Code) k;
SELECT * FROM lannedor_trip_rutmas ORDER BY RUTCD;
SELECT * FROM lannedor_trip_ruttran ORDER BY RUTCD, RUTSR;
GO

-- J10 route expenses (Flag 'U' updates row ID, else adds), fuel norms and the average diesel rate of a route
CREATE PROCEDURE USP_TripRouteExp_InsUp @ID, @RutExpCD, @RutCD, @Blank1, @VT, @FEC, @STDRate, @Flag, @Username, @Blank2
AS
INSERT INTO LANNEDOR_TRIP_ROUTE_EXP (ID, RutExpCD, RutCD, VT, FEC, STDRate, EntryBy)
SELECT CASE WHEN @Flag = 'U' THEN CAST(@ID AS INT) END, @RutExpCD, @RutCD, @VT, @FEC, CAST(@STDRate AS REAL), @Username
WHERE COALESCE(@Flag, '') <> 'U' OR EXISTS (SELECT 1 FROM LANNEDOR_TRIP_ROUTE_EXP WHERE ID = CAST(@ID AS INT))
ON CONFLICT (ID) DO UPDATE SET RutExpCD = excluded.RutExpCD, RutCD = excluded.RutCD, VT = excluded.VT, FEC = excluded.FEC, STDRate = excluded.STDRate, UpdateBy = @Username;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Route expense not found' END AS TranXaction;
GO

CREATE PROCEDURE usp_TRIPROUTEEXP_VIEW @Id, @RutCD
AS
SELECT e.ID, e.RutExpCD, m.Trip_Exp_Header, e.RutCD, r.RUTNM, e.VT, e.FEC, e.STDRate
FROM LANNEDOR_TRIP_ROUTE_EXP e LEFT JOIN Lannedor_Trip_Expense_Master m ON m.ID = e.RutExpCD LEFT JOIN lannedor_trip_rutmas r ON r.RUTCD = e.RutCD
WHERE (COALESCE(@Id, '') IN ('', '0') OR e.ID = CAST(@Id AS INT)) AND (COALESCE(@RutCD, '') = '' OR e.RutCD = @RutCD)
ORDER BY e.ID;
GO

CREATE PROCEDURE usp_Check_FuelType_Code @Blank, @RutCD, @VT, @FEC
AS
SELECT COUNT(*) AS Cnt FROM LANNEDOR_TRIP_ROUTE_EXP WHERE RutCD = trim(@RutCD) AND VT = trim(@VT) AND FEC = trim(@FEC);
GO

CREATE PROCEDURE Usp_Insert_Lannedor_Fleet_AvgDieselRate @RutCharge, @UserName, @route_code
AS
INSERT INTO Lannedor_Fleet_AvgDieselRate (AvgDieselRate, ROUTE_CODE, EntryBy, EntryDt) VALUES (CAST(@RutCharge AS REAL), @route_code, @UserName, datetime('now', 'localtime'));
SELECT 'Done' AS TranXaction, last_insert_rowid() AS AvgDieselRateId;
GO

CREATE PROCEDURE Usp_Update_Lannedor_Fleet_AvgDieselRate @RateId, @RutCharge, @UserName
AS
UPDATE Lannedor_Fleet_AvgDieselRate SET AvgDieselRate = CAST(@RutCharge AS REAL), UpdateBy = @UserName, UpdateDt = datetime('now', 'localtime')
WHERE AvgDieselRateId = CAST(@RateId AS INT);
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Rate not found' END AS TranXaction, CAST(@RateId AS INT) AS AvgDieselRateId;
GO

CREATE PROCEDURE USP_TripRouteFuelExp_InsUp @ID, @RutExpCD, @RutCD, @VT, @KMPL, @Flag, @Username
AS
INSERT INTO LANNEDOR_TRIP_ROUTE_FUEL_EXP (ID, RutExpCD, RutCD, VT, KMPL, EntryBy)
SELECT CASE WHEN @Flag = 'U' THEN CAST(@ID AS INT) END, @RutExpCD, @RutCD, @VT, CAST(@KMPL AS REAL), @Username
WHERE COALESCE(@Flag, '') <> 'U' OR EXISTS (SELECT 1 FROM LANNEDOR_TRIP_ROUTE_FUEL_EXP WHERE ID = CAST(@ID AS INT))
ON CONFLICT (ID) DO UPDATE SET RutExpCD = excluded.RutExpCD, RutCD = excluded.RutCD, VT = excluded.VT, KMPL = excluded.KMPL, UpdateBy = @Username;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Fuel norm not found' END AS TranXaction;
GO

CREATE PROCEDURE usp_TRIPROUTEFuelEXP_VIEW @Id, @RutCD
AS
SELECT e.ID, e.RutExpCD, e.RutCD, r.RUTNM, e.VT, e.KMPL
FROM LANNEDOR_TRIP_ROUTE_FUEL_EXP e LEFT JOIN lannedor_trip_rutmas r ON r.RUTCD = e.RutCD
WHERE (COALESCE(@Id, '') IN ('', '0') OR e.ID = CAST(@Id AS INT)) AND (COALESCE(@RutCD, '') = '' OR e.RutCD = @RutCD)
ORDER BY e.ID;
GO

CREATE PROCEDURE usp_Check_VehicleType_Code_Fuel_Exp @Id, @RutCD, @VT
AS
SELECT COUNT(*) AS Cnt FROM LANNEDOR_TRIP_ROUTE_FUEL_EXP WHERE RutCD = trim(@RutCD) AND VT = trim(@VT) AND ID <> CAST(COALESCE(NULLIF(@Id, ''), '0') AS INT);
GO

-- J11 odometer: a reading (Tran_No 0 adds one, else corrects that one) becomes the vehicle's current reading
CREATE PROCEDURE USP_GetVEHICLEL
AS
SELECT VEH_INTERNAL_NO, VEHNO, Current_KM_Read FROM lannedor_VEHICLE_HDR WHERE ACTIVEFLAG = 'Y' ORDER BY VEHNO;
GO

CREATE PROCEDURE usp_Tyre_Odometer_List @VehNo
AS
SELECT VEH_INTERNAL_NO, VEHNO, TyreSize, Tyre_Attached, Current_KM_Read, Tmp_Current_KM_Read, PRS_DRS_THC_KM, ACTIVEFLAG
FROM lannedor_VEHICLE_HDR WHERE COALESCE(@VehNo, '') = '' OR VEHNO = @VehNo ORDER BY VEHNO;
GO

CREATE PROCEDURE USP_GetVEHOKM @VehNo
AS
SELECT VEH_INTERNAL_NO, VEHNO, Current_KM_Read FROM lannedor_VEHICLE_HDR WHERE VEHNO = @VehNo;
GO

CREATE PROCEDURE USP_INS_UP_TYREODOMETER @Tran_No, @VEH_INTERNAL_NO, @Last_Km_Reading, @Odometer_Reading, @Odometer_Reading_Dt, @Odometer_Reason
AS
UPDATE LANNEDOR_FLEET_TYRE_ODOMETER SET Last_Km_Reading = CAST(@Last_Km_Reading AS REAL), Odometer_Reading = CAST(@Odometer_Reading AS REAL),
    Odometer_Reading_Dt = datetime(@Odometer_Reading_Dt), Odometer_Reason = @Odometer_Reason
WHERE Tran_No = CAST(@Tran_No AS INT);
INSERT INTO LANNEDOR_FLEET_TYRE_ODOMETER (VEH_INTERNAL_NO, Last_Km_Reading, Odometer_Reading, Odometer_Reading_Dt, Odometer_Reason)
SELECT CAST(@VEH_INTERNAL_NO AS INT), CAST(@Last_Km_Reading AS REAL), CAST(@Odometer_Reading AS REAL), datetime(@Odometer_Reading_Dt), @Odometer_Reason
WHERE CAST(@Tran_No AS INT) = 0;
UPDATE lannedor_VEHICLE_HDR SET Current_KM_Read = CAST(@Odometer_Reading AS REAL) WHERE VEH_INTERNAL_NO = CAST(@VEH_INTERNAL_NO AS INT);
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Vehicle not found' END AS TranXaction;
GO

-- J13 fuel brands and fuel cards: '1' when saved, '0' when the name / card number is taken
CREATE PROCEDURE sp_Fleet_Fuel_Get_FuelBrand
AS
SELECT b.Fuel_Brand_ID, b.Fuel_Brand_Name, b.VendorCode, v.VENDORNAME, b.Fuel_Type_ID, g.CodeDesc AS Fuel_Type, b.Active_Flag
FROM LANNEDOR_FLEET_FUELBRAND b LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = b.VendorCode
LEFT JOIN lannedor_master_General g ON g.CodeType = 'FUELTY' AND g.CodeId = b.Fuel_Type_ID
ORDER BY b.Fuel_Brand_Name;
GO

CREATE PROCEDURE sp_Fleet_Fuel_Get_Fuel_Types
AS
SELECT CodeId, CodeDesc FROM lannedor_master_General WHERE CodeType = 'FUELTY' ORDER BY CodeDesc;
GO

CREATE PROCEDURE sp_Fleet_Fuel_Insert_LANNEDOR_FLEET_FUELBRAND @Fuel_Brand_ID, @Fuel_Brand_Name, @VendorCode, @Fuel_Type_ID, @Active_Flag
AS
INSERT INTO LANNEDOR_FLEET_FUELBRAND (Fuel_Brand_Name, VendorCode, Fuel_Type_ID, Active_Flag)
SELECT @Fuel_Brand_Name, @VendorCode, @Fuel_Type_ID, @Active_Flag WHERE NOT EXISTS (SELECT 1 FROM LANNEDOR_FLEET_FUELBRAND WHERE Fuel_Brand_Name = @Fuel_Brand_Name);
SELECT CASE WHEN changes() > 0 THEN '1' ELSE '0' END AS Result;
GO

CREATE PROCEDURE sp_Fleet_Fuel_Update_LANNEDOR_FLEET_FUELBRAND @Fuel_Brand_ID, @Fuel_Brand_Name, @VendorCode, @Fuel_Type_ID, @Active_Flag
AS
UPDATE LANNEDOR_FLEET_FUELBRAND SET Fuel_Brand_Name = @Fuel_Brand_Name, VendorCode = @VendorCode, Fuel_Type_ID = @Fuel_Type_ID, Active_Flag = @Active_Flag
WHERE Fuel_Brand_ID = CAST(@Fuel_Brand_ID AS INT)
  AND NOT EXISTS (SELECT 1 FROM LANNEDOR_FLEET_FUELBRAND WHERE Fuel_Brand_Name = @Fuel_Brand_Name AND Fuel_Brand_ID <> CAST(@Fuel_Brand_ID AS INT));
SELECT CASE WHEN changes() > 0 THEN '1' ELSE '0' END AS Result;
GO

CREATE PROCEDURE sp_Fleet_Fuel_Get_FuelCard
AS
SELECT c.Fuel_Card_ID, c.Manual_Fuel_Card_No, c.VendorCode, c.Issue_Date, c.Expiry_Date, c.Vehicle_No, c.Fuel_Type_ID, c.Fuel_Brand_ID, b.Fuel_Brand_Name, c.Active_Flag, c.acccode
FROM LANNEDOR_FLEET_FUELCARD c LEFT JOIN LANNEDOR_FLEET_FUELBRAND b ON b.Fuel_Brand_ID = c.Fuel_Brand_ID
ORDER BY c.Fuel_Card_ID;
GO

CREATE PROCEDURE sp_Fleet_Fuel_Get_Fuel_Ledger
AS
SELECT Acccode, Accdesc FROM lannedor_acctinfo WHERE groupcode = 'ASS029' AND ActiveFlag = 'Y' ORDER BY Accdesc;
GO

CREATE PROCEDURE sp_Fleet_Fuel_Insert_LANNEDOR_FLEET_FUELCARD_NewPortal @Fuel_Card_ID, @Manual_Fuel_Card_No, @VendorCode, @Issue_Date, @Expiry_Date, @Vehicle_No, @Fuel_Type_ID, @Fuel_Brand_ID, @Active_Flag, @acccode
AS
INSERT INTO LANNEDOR_FLEET_FUELCARD (Manual_Fuel_Card_No, VendorCode, Issue_Date, Expiry_Date, Vehicle_No, Fuel_Type_ID, Fuel_Brand_ID, Active_Flag, acccode)
SELECT @Manual_Fuel_Card_No, @VendorCode, datetime(@Issue_Date), datetime(@Expiry_Date), @Vehicle_No, @Fuel_Type_ID, CAST(@Fuel_Brand_ID AS INT), @Active_Flag, @acccode
WHERE NOT EXISTS (SELECT 1 FROM LANNEDOR_FLEET_FUELCARD WHERE Manual_Fuel_Card_No = @Manual_Fuel_Card_No);
SELECT CASE WHEN changes() > 0 THEN '1' ELSE '0' END AS Result;
GO

CREATE PROCEDURE sp_Fleet_Fuel_Update_LANNEDOR_FLEET_FUELCARD @Fuel_Card_ID, @Manual_Fuel_Card_No, @VendorCode, @Issue_Date, @Expiry_Date, @Vehicle_No, @Fuel_Type_ID, @Fuel_Brand_ID, @Active_Flag, @acccode
AS
UPDATE LANNEDOR_FLEET_FUELCARD SET Manual_Fuel_Card_No = @Manual_Fuel_Card_No, VendorCode = @VendorCode, Issue_Date = datetime(@Issue_Date), Expiry_Date = datetime(@Expiry_Date),
    Vehicle_No = @Vehicle_No, Fuel_Type_ID = @Fuel_Type_ID, Fuel_Brand_ID = CAST(@Fuel_Brand_ID AS INT), Active_Flag = @Active_Flag, acccode = @acccode
WHERE Fuel_Card_ID = CAST(@Fuel_Card_ID AS INT)
  AND NOT EXISTS (SELECT 1 FROM LANNEDOR_FLEET_FUELCARD WHERE Manual_Fuel_Card_No = @Manual_Fuel_Card_No AND Fuel_Card_ID <> CAST(@Fuel_Card_ID AS INT));
SELECT CASE WHEN changes() > 0 THEN '1' ELSE '0' END AS Result;
GO

-- J14 checklist master
CREATE PROCEDURE Usp_Fleet_CheckList_Master @Chk_Id
AS
SELECT c.Chk_Id, c.Chk_Cat, g.CodeDesc AS Category, c.Chk_Desc, c.Chk_Document_Shown, c.ActiveFlag
FROM LANNEDOR_FLEET_CHECKLIST_MST c LEFT JOIN lannedor_master_General g ON g.CodeType = 'CHKCAT' AND g.CodeId = c.Chk_Cat
WHERE COALESCE(@Chk_Id, '') IN ('', '0') OR c.Chk_Id = CAST(@Chk_Id AS INT)
ORDER BY c.Chk_Id;
GO

CREATE PROCEDURE usp_CheckList_Category
AS
SELECT CodeId, CodeDesc FROM lannedor_master_General WHERE CodeType = 'CHKCAT' ORDER BY CodeId;
GO

CREATE PROCEDURE USP_FLEET_INSERT_CHECKLIST_MST @chk_cat, @Chk_Desc, @Chk_Document_Shown, @ActiveFlag, @BaseUserName, @BaseLocationCode
AS
INSERT INTO LANNEDOR_FLEET_CHECKLIST_MST (Chk_Cat, Chk_Desc, Chk_Document_Shown, ActiveFlag, BRCD, EntryBy, EntryDt)
VALUES (@chk_cat, @Chk_Desc, @Chk_Document_Shown, @ActiveFlag, @BaseLocationCode, @BaseUserName, datetime('now', 'localtime'));
SELECT 'Done' AS TranXaction, last_insert_rowid() AS Chk_Id;
GO

CREATE PROCEDURE USP_FLEET_EDIT_CHECKLIST_MST @chk_id, @chk_cat, @Chk_Desc, @Chk_Document_Shown, @ActiveFlag, @BaseUserName, @UpdateDt, @BaseCompanyCode
AS
UPDATE LANNEDOR_FLEET_CHECKLIST_MST SET Chk_Cat = @chk_cat, Chk_Desc = @Chk_Desc, Chk_Document_Shown = @Chk_Document_Shown, ActiveFlag = @ActiveFlag,
    CompanyCode = @BaseCompanyCode, UpdateBy = @BaseUserName, UpdateDt = datetime('now', 'localtime')
WHERE Chk_Id = CAST(@chk_id AS INT);
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Checklist item not found' END AS TranXaction;
GO

-- J15 document types
CREATE PROCEDURE usp_document_type_list @DOCU_TYPE_ID, @DOCU_TYPE
AS
SELECT t.DOCU_TYPE_ID, t.DOCU_TYPE, t.DECS, t.APPLICABLE_STATE, t.RENEW_AUTH_ID, g.CodeDesc AS RENEW_AUTH, t.COST_CAPTURED, t.ACTIVE_FLAG
FROM LANNEDOR_FLEET_DOCU_TYPE_MST t LEFT JOIN lannedor_master_General g ON g.CodeType = 'RENEWAU' AND g.CodeId = CAST(t.RENEW_AUTH_ID AS TEXT)
WHERE (COALESCE(@DOCU_TYPE_ID, '') IN ('', '0') OR t.DOCU_TYPE_ID = CAST(@DOCU_TYPE_ID AS INT))
  AND (COALESCE(@DOCU_TYPE, '') = '' OR t.DOCU_TYPE LIKE '%' || @DOCU_TYPE || '%')
ORDER BY t.DOCU_TYPE_ID;
GO

CREATE PROCEDURE USP_RENEWAUCODE
AS
SELECT CodeId, CodeDesc FROM lannedor_master_General WHERE CodeType = 'RENEWAU' ORDER BY CodeId;
GO

CREATE PROCEDURE usp_Insert_Docu_Type @DOCU_TYPE_ID, @DOCU_TYPE, @DECS, @APPLICABLE_STATE, @RENEW_AUTH_ID, @COST_CAPTURED, @ACTIVE_FLAG
AS
INSERT INTO LANNEDOR_FLEET_DOCU_TYPE_MST (DOCU_TYPE, DECS, APPLICABLE_STATE, RENEW_AUTH_ID, COST_CAPTURED, ACTIVE_FLAG)
VALUES (@DOCU_TYPE, @DECS, @APPLICABLE_STATE, CAST(@RENEW_AUTH_ID AS INT), @COST_CAPTURED, @ACTIVE_FLAG);
SELECT 'Done' AS TranXaction, last_insert_rowid() AS DOCU_TYPE_ID;
GO

-- J16 vehicle documents: Flag 'U' saves over DOCU_ID, else adds
CREATE PROCEDURE USP_DOCUTYPE_LIST
AS
SELECT DOCU_TYPE_ID, DOCU_TYPE FROM LANNEDOR_FLEET_DOCU_TYPE_MST WHERE ACTIVE_FLAG = 'Y' ORDER BY DOCU_TYPE;
GO

CREATE PROCEDURE USP_Vehicle_Active
AS
SELECT VEH_INTERNAL_NO, VEHNO FROM lannedor_VEHICLE_HDR WHERE ACTIVEFLAG = 'Y' ORDER BY VEHNO;
GO

CREATE PROCEDURE USP_Vehicle_InActive
AS
SELECT VEH_INTERNAL_NO, VEHNO FROM lannedor_VEHICLE_HDR WHERE COALESCE(ACTIVEFLAG, 'N') <> 'Y' ORDER BY VEHNO;
GO

CREATE PROCEDURE usp_LANNEDOR_FLEET_DOCUMENT_DET_Insert_NewPortal @RENEWAL_AUTU_NAME, @DOCUMENT_NO, @START_DT, @EXPRITY_DT, @REMINDER_IN_DAYS, @APPLICABLE_STATE, @DOCU_COST, @REMARKS, @FILENAME, @BaseUserName, @ENTER_BY, @vehicleno, @Flag, @DOCU_TYPE_ID, @DOCU_ID
AS
INSERT INTO LANNEDOR_FLEET_DOCUMENT_DET (DOCU_ID, VEH_INTERNAL_NO, DOCU_TYPE_ID, RENEWAL_AUTU_NAME, DOCUMENT_NO, START_DT, EXPRITY_DT, REMINDER_IN_DAYS, APPLICABLE_STATE, DOCU_COST, REMARKS, FILENAME, ENTER_BY, EntryBy, EntryDt)
SELECT CASE WHEN @Flag = 'U' THEN CAST(@DOCU_ID AS INT) END, CAST(@vehicleno AS INT), CAST(@DOCU_TYPE_ID AS INT), @RENEWAL_AUTU_NAME, @DOCUMENT_NO,
    CASE WHEN @START_DT LIKE '__/__/____%' THEN substr(@START_DT, 7, 4) || '-' || substr(@START_DT, 1, 2) || '-' || substr(@START_DT, 4, 2) || substr(@START_DT, 11) ELSE @START_DT END,
    CASE WHEN @EXPRITY_DT LIKE '__/__/____%' THEN substr(@EXPRITY_DT, 7, 4) || '-' || substr(@EXPRITY_DT, 1, 2) || '-' || substr(@EXPRITY_DT, 4, 2) || substr(@EXPRITY_DT, 11) ELSE @EXPRITY_DT END,
    CAST(@REMINDER_IN_DAYS AS REAL), @APPLICABLE_STATE, @DOCU_COST, @REMARKS, @FILENAME, @ENTER_BY, @BaseUserName, datetime('now', 'localtime')
WHERE COALESCE(@Flag, '') <> 'U' OR EXISTS (SELECT 1 FROM LANNEDOR_FLEET_DOCUMENT_DET WHERE DOCU_ID = CAST(@DOCU_ID AS INT))
ON CONFLICT (DOCU_ID) DO UPDATE SET VEH_INTERNAL_NO = excluded.VEH_INTERNAL_NO, DOCU_TYPE_ID = excluded.DOCU_TYPE_ID, RENEWAL_AUTU_NAME = excluded.RENEWAL_AUTU_NAME,
    DOCUMENT_NO = excluded.DOCUMENT_NO, START_DT = excluded.START_DT, EXPRITY_DT = excluded.EXPRITY_DT, REMINDER_IN_DAYS = excluded.REMINDER_IN_DAYS,
    APPLICABLE_STATE = excluded.APPLICABLE_STATE, DOCU_COST = excluded.DOCU_COST, REMARKS = excluded.REMARKS, FILENAME = excluded.FILENAME, ENTER_BY = excluded.ENTER_BY;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Document not found' END AS TranXaction;
GO

CREATE PROCEDURE USP_VEHICLE_WISE_DOC_bkp @VEHNO, @TypeId
AS
SELECT d.DOCU_ID, d.VEH_INTERNAL_NO, v.VEHNO, d.DOCU_TYPE_ID, t.DOCU_TYPE, d.RENEWAL_AUTU_NAME, d.DOCUMENT_NO, d.START_DT, d.EXPRITY_DT, d.REMINDER_IN_DAYS,
    d.APPLICABLE_STATE, d.DOCU_COST, d.REMARKS, d.FILENAME
FROM LANNEDOR_FLEET_DOCUMENT_DET d LEFT JOIN lannedor_VEHICLE_HDR v ON v.VEH_INTERNAL_NO = d.VEH_INTERNAL_NO
LEFT JOIN LANNEDOR_FLEET_DOCU_TYPE_MST t ON t.DOCU_TYPE_ID = d.DOCU_TYPE_ID
WHERE d.VEH_INTERNAL_NO = CAST(@VEHNO AS INT) AND (COALESCE(@TypeId, '') IN ('', '0') OR d.DOCU_TYPE_ID = CAST(@TypeId AS INT))
ORDER BY d.DOCU_ID;
GO

-- J17 driver master: Flag 'I' adds a driver (the next Driver_Id), 'U' saves over Driver_Id; the document row goes with it
CREATE PROCEDURE usp_Driver_InsertUpdate @Driver_Id, @Flag, @Driver_Name, @Manual_Driver_Code, @DFather_Name, @VEHNO, @License_No, @Valdity_dt, @ActiveFlag, @Issue_By_RTO,
    @Name_Of_bank, @Bank_AC_Number, @IFSC_Code, @Driver_Location, @Mobileno, @P_Address, @P_City, @P_Pincode, @C_Address, @C_City, @C_Pincode, @D_category, @D_DOB,
    @D_Ethnicity_Id, @D_Lic_Initial_Issuance_Date, @D_Lic_Current_Issuance_Date, @License_Verified, @Address_Verified, @License_Verified_Dt, @License_Verified_File,
    @Electricity_Bill_YN, @Electricity_Bill_File, @Telephone_Bill_YN, @Telephone_Bill_File, @BankAcc_YN, @BankAcc_File, @Passport_YN, @Passport_File,
    @Rationcard_YN, @Rationcard_File, @ID_Passport_YN, @ID_Passport_File, @Driving_lic_YN, @Driving_lic_File, @VoterId_YN, @VoterId_File, @PAN_YN, @PAN_File,
    @Guarantor_Name, @Thumb_Impression_YN, @Thumb_Impression_File, @Driver_Registration_Form_YN, @Driver_Registration_Form_File, @EntryBy, @UpdatedBy, @Blank
AS
INSERT INTO LANNEDOR_FLEET_DRIVERMST (Driver_Id, Driver_Name, Manual_Driver_Code, DFather_Name, VEHNO, License_No, Valdity_dt, ActiveFlag, Issue_By_RTO, Name_Of_bank,
    Bank_AC_Number, IFSC_Code, Driver_Location, Mobileno, P_Address, P_City, P_Pincode, C_Address, C_City, C_Pincode, D_category, D_DOB, D_Ethnicity_Id,
    D_Lic_Initial_Issuance_Date, D_Lic_Current_Issuance_Date, Guarantor_Name, EntryBy, EntryDt)
SELECT (SELECT COALESCE(MAX(Driver_Id), 0) + 1 FROM LANNEDOR_FLEET_DRIVERMST), @Driver_Name, @Manual_Driver_Code, @DFather_Name, @VEHNO, @License_No, @Valdity_dt, @ActiveFlag,
    @Issue_By_RTO, @Name_Of_bank, @Bank_AC_Number, @IFSC_Code, @Driver_Location, @Mobileno, @P_Address, @P_City, @P_Pincode, @C_Address, @C_City, @C_Pincode, @D_category,
    @D_DOB, @D_Ethnicity_Id, @D_Lic_Initial_Issuance_Date, @D_Lic_Current_Issuance_Date, @Guarantor_Name, @EntryBy, datetime('now', 'localtime')
WHERE @Flag = 'I';
UPDATE LANNEDOR_FLEET_DRIVERMST SET Driver_Name = @Driver_Name, Manual_Driver_Code = @Manual_Driver_Code, DFather_Name = @DFather_Name, VEHNO = @VEHNO, License_No = @License_No,
    Valdity_dt = @Valdity_dt, ActiveFlag = @ActiveFlag, Issue_By_RTO = @Issue_By_RTO, Name_Of_bank = @Name_Of_bank, Bank_AC_Number = @Bank_AC_Number, IFSC_Code = @IFSC_Code,
    Driver_Location = @Driver_Location, Mobileno = @Mobileno, P_Address = @P_Address, P_City = @P_City, P_Pincode = @P_Pincode, C_Address = @C_Address, C_City = @C_City,
    C_Pincode = @C_Pincode, D_category = @D_category, D_DOB = @D_DOB, D_Ethnicity_Id = @D_Ethnicity_Id, D_Lic_Initial_Issuance_Date = @D_Lic_Initial_Issuance_Date,
    D_Lic_Current_Issuance_Date = @D_Lic_Current_Issuance_Date, Guarantor_Name = @Guarantor_Name, UpdatedBy = @UpdatedBy, UpdatedDt = datetime('now', 'localtime')
WHERE @Flag = 'U' AND Driver_Id = CAST(@Driver_Id AS INT);
INSERT OR REPLACE INTO LANNEDOR_FLEET_DRIVER_DOCDET (Driver_Id, License_Verified, Address_Verified, License_Verified_Dt, License_Verified_File, Electricity_Bill_YN,
    Electricity_Bill_File, Telephone_Bill_YN, Telephone_Bill_File, BankAcc_YN, BankAcc_File, Passport_YN, Passport_File, Rationcard_YN, Rationcard_File, ID_Passport_YN,
    ID_Passport_File, Driving_lic_YN, Driving_lic_File, VoterId_YN, VoterId_File, PAN_YN, PAN_File, Thumb_Impression_YN, Thumb_Impression_File,
    Driver_Registration_Form_YN, Driver_Registration_Form_File)
SELECT k.Id, @License_Verified, @Address_Verified, @License_Verified_Dt, @License_Verified_File, @Electricity_Bill_YN, @Electricity_Bill_File, @Telephone_Bill_YN,
    @Telephone_Bill_File, @BankAcc_YN, @BankAcc_File, @Passport_YN, @Passport_File, @Rationcard_YN, @Rationcard_File, @ID_Passport_YN, @ID_Passport_File,
    @Driving_lic_YN, @Driving_lic_File, @VoterId_YN, @VoterId_File, @PAN_YN, @PAN_File, @Thumb_Impression_YN, @Thumb_Impression_File,
    @Driver_Registration_Form_YN, @Driver_Registration_Form_File
FROM (SELECT CASE WHEN @Flag = 'U' THEN CAST(@Driver_Id AS INT) ELSE (SELECT MAX(Driver_Id) FROM LANNEDOR_FLEET_DRIVERMST) END AS Id) k
WHERE EXISTS (SELECT 1 FROM LANNEDOR_FLEET_DRIVERMST WHERE Driver_Id = k.Id);
SELECT CASE WHEN EXISTS (SELECT 1 FROM LANNEDOR_FLEET_DRIVERMST WHERE Driver_Id = k.Id) THEN 'Done' ELSE 'Driver not found' END AS TranXaction, k.Id AS Driver_Id
FROM (SELECT CASE WHEN @Flag = 'U' THEN CAST(@Driver_Id AS INT) ELSE (SELECT MAX(Driver_Id) FROM LANNEDOR_FLEET_DRIVERMST) END AS Id) k;
GO

CREATE PROCEDURE usp_Get_FileName @Id, @FileName
AS
SELECT Driver_Id, License_Verified_File, Electricity_Bill_File, Telephone_Bill_File, BankAcc_File, Passport_File, Rationcard_File, ID_Passport_File, Driving_lic_File,
    VoterId_File, PAN_File, Thumb_Impression_File, Driver_Registration_Form_File
FROM LANNEDOR_FLEET_DRIVER_DOCDET WHERE Driver_Id = CAST(@Id AS INT);
GO

-- J18 tyres: a stock tyre is fitted on a vehicle, a fitted one removed (it becomes an old tyre, status 'Removed');
-- every action is kept in LANNEDOR_FLEET_TYREMST_HISTORY
CREATE PROCEDURE USP_UpdateTyreDtl_NewPortal @CheckVhNo, @ChkDate, @RemovalKM, @TYRE_ID, @BaseUserName, @BaseLocationCode, @LifeOfTyre
AS
INSERT INTO LANNEDOR_FLEET_TYREMST_HISTORY (TYRE_ID, VEHNO, ACTIONS, STATUS, ACTION_DT, KM, BRCD, ENTRY_BY, ENTRY_DT)
SELECT TYRE_ID, @CheckVhNo, 'FITMENT', 'Fitted', COALESCE(datetime(@ChkDate), datetime('now', 'localtime')), CAST(@RemovalKM AS REAL), @BaseLocationCode, @BaseUserName, datetime('now', 'localtime')
FROM LANNEDOR_FLEET_TYREMST WHERE TYRE_ID = @TYRE_ID AND TYRE_STATUS = 'Stock' AND EXISTS (SELECT 1 FROM lannedor_VEHICLE_HDR WHERE VEHNO = @CheckVhNo);
UPDATE lannedor_VEHICLE_HDR SET Tyre_Attached = CAST(COALESCE(Tyre_Attached, '0') AS INT) + 1
WHERE VEHNO = @CheckVhNo AND EXISTS (SELECT 1 FROM LANNEDOR_FLEET_TYREMST WHERE TYRE_ID = @TYRE_ID AND TYRE_STATUS = 'Stock');
UPDATE LANNEDOR_FLEET_TYREMST SET VEHNO = @CheckVhNo, TYRE_STATUS = 'Fitted', FITMENT_KM = CAST(@RemovalKM AS REAL),
    FITMENT_DT = COALESCE(datetime(@ChkDate), datetime('now', 'localtime')), LIFE_OF_TYRE = CAST(@LifeOfTyre AS REAL), BRCD = @BaseLocationCode
WHERE TYRE_ID = @TYRE_ID AND TYRE_STATUS = 'Stock' AND EXISTS (SELECT 1 FROM lannedor_VEHICLE_HDR WHERE VEHNO = @CheckVhNo);
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Tyre is not in stock' END AS TranXaction;
GO

CREATE PROCEDURE USP_UpdateDismountTyreDtl_New_NewPortal @TrucNo, @Removal_KM, @TYRE_ID, @UserName, @Distance, @Per_KM_Cost, @LocCode, @RemovalDt, @LifeOfTyre
AS
INSERT INTO LANNEDOR_FLEET_TYREMST_HISTORY (TYRE_ID, VEHNO, ACTIONS, STATUS, ACTION_DT, KM, DIST_COVERED, BRCD, ENTRY_BY, ENTRY_DT)
SELECT TYRE_ID, @TrucNo, 'REMOVAL', 'Removed',
    COALESCE(datetime(CASE WHEN @RemovalDt LIKE '__/__/____%' THEN substr(@RemovalDt, 7, 4) || '-' || substr(@RemovalDt, 1, 2) || '-' || substr(@RemovalDt, 4, 2) || substr(@RemovalDt, 11) ELSE @RemovalDt END), datetime('now', 'localtime')),
    CAST(@Removal_KM AS REAL), CAST(@Distance AS REAL), @LocCode, @UserName, datetime('now', 'localtime')
FROM LANNEDOR_FLEET_TYREMST WHERE TYRE_ID = @TYRE_ID AND VEHNO = @TrucNo AND TYRE_STATUS = 'Fitted';
UPDATE lannedor_VEHICLE_HDR SET Tyre_Attached = CAST(COALESCE(Tyre_Attached, '0') AS INT) - 1
WHERE VEHNO = @TrucNo AND EXISTS (SELECT 1 FROM LANNEDOR_FLEET_TYREMST WHERE TYRE_ID = @TYRE_ID AND VEHNO = @TrucNo AND TYRE_STATUS = 'Fitted');
UPDATE LANNEDOR_FLEET_TYREMST SET VEHNO = NULL, TYRE_STATUS = 'Removed', REMOVAL_KM = CAST(@Removal_KM AS REAL),
    REMOVAL_DT = COALESCE(datetime(CASE WHEN @RemovalDt LIKE '__/__/____%' THEN substr(@RemovalDt, 7, 4) || '-' || substr(@RemovalDt, 1, 2) || '-' || substr(@RemovalDt, 4, 2) || substr(@RemovalDt, 11) ELSE @RemovalDt END), datetime('now', 'localtime')),
    DIST_COVERED = COALESCE(DIST_COVERED, 0) + CAST(@Distance AS REAL), PER_KM_COST = CAST(@Per_KM_Cost AS REAL), LIFE_OF_TYRE = CAST(@LifeOfTyre AS REAL), BRCD = @LocCode
WHERE TYRE_ID = @TYRE_ID AND VEHNO = @TrucNo AND TYRE_STATUS = 'Fitted';
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Tyre is not fitted on this vehicle' END AS TranXaction;
GO

CREATE PROCEDURE USP_Get_TyreDetail_VehicleWIse_New @VehNo
AS
SELECT TYRE_ID, TYRE_NO, TYRE_SIZE, VEHNO, TYRE_STATUS, FITMENT_KM, FITMENT_DT, LIFE_OF_TYRE, BRCD FROM LANNEDOR_FLEET_TYREMST
WHERE VEHNO = @VehNo AND TYRE_STATUS = 'Fitted' ORDER BY TYRE_ID;
GO

CREATE PROCEDURE USP_Get_TyreDetail_VehicleWIse_New_bkp @VehNo
AS
SELECT TYRE_ID, TYRE_NO, TYRE_SIZE, VEHNO, TYRE_STATUS, FITMENT_KM, FITMENT_DT, LIFE_OF_TYRE, BRCD FROM LANNEDOR_FLEET_TYREMST
WHERE VEHNO = @VehNo AND TYRE_STATUS = 'Fitted' ORDER BY TYRE_ID;
GO

CREATE PROCEDURE USP_Get_TyreDetail_VehicleWIse_New_bkp_ForHome @VehNo
AS
SELECT TYRE_ID, TYRE_NO, TYRE_SIZE, VEHNO, TYRE_STATUS, FITMENT_KM, FITMENT_DT, LIFE_OF_TYRE, BRCD FROM LANNEDOR_FLEET_TYREMST
WHERE VEHNO = @VehNo AND TYRE_STATUS = 'Fitted' ORDER BY TYRE_ID;
GO

CREATE PROCEDURE USP_Get_TyreDetail_BranchWIse_NEW_NewPortal @BaseLocation
AS
SELECT TYRE_ID, TYRE_NO, TYRE_SIZE, VEHNO, TYRE_STATUS, FITMENT_KM, FITMENT_DT, LIFE_OF_TYRE, BRCD FROM LANNEDOR_FLEET_TYREMST
WHERE TYRE_STATUS = 'Stock' AND BRCD = @BaseLocation ORDER BY TYRE_ID;
GO

CREATE PROCEDURE USP_Get_TyreDetail_BranchWIse_BasedonVehicle_NEW_NewPortal @BaseLocation, @VehicelNo
AS
SELECT TYRE_ID, TYRE_NO, TYRE_SIZE, VEHNO, TYRE_STATUS, FITMENT_KM, FITMENT_DT, LIFE_OF_TYRE, BRCD FROM LANNEDOR_FLEET_TYREMST
WHERE TYRE_STATUS = 'Stock' AND BRCD = @BaseLocation AND TYRE_SIZE = (SELECT TyreSize FROM lannedor_VEHICLE_HDR WHERE VEHNO = @VehicelNo) ORDER BY TYRE_ID;
GO

-- J19 tyre interchange: a fitted tyre moves to another vehicle at the odometer reading given
CREATE PROCEDURE USP_GetTyreModel_VH_Wise_NewPortal @VehNo
AS
SELECT TYRE_ID, TYRE_NO, TYRE_SIZE, VEHNO, FITMENT_KM FROM LANNEDOR_FLEET_TYREMST WHERE VEHNO = @VehNo AND TYRE_STATUS = 'Fitted' ORDER BY TYRE_ID;
GO

CREATE PROCEDURE USP_INTERCHANGE_TYRE_NewPortal @TyreId, @VEHNO, @NEWVEHNO, @ODO, @CmpCode, @UserName
AS
INSERT INTO LANNEDOR_FLEET_TYREMST_HISTORY (TYRE_ID, VEHNO, ACTIONS, STATUS, ACTION_DT, KM, REMARK, BRCD, ENTRY_BY, ENTRY_DT)
SELECT TYRE_ID, @NEWVEHNO, 'INTERCHANGE', 'Fitted', datetime('now', 'localtime'), CAST(@ODO AS REAL), 'From ' || @VEHNO, BRCD, @UserName, datetime('now', 'localtime')
FROM LANNEDOR_FLEET_TYREMST WHERE TYRE_ID = @TyreId AND VEHNO = @VEHNO AND TYRE_STATUS = 'Fitted' AND EXISTS (SELECT 1 FROM lannedor_VEHICLE_HDR WHERE VEHNO = @NEWVEHNO);
UPDATE lannedor_VEHICLE_HDR SET Tyre_Attached = CAST(COALESCE(Tyre_Attached, '0') AS INT) + CASE WHEN VEHNO = @NEWVEHNO THEN 1 ELSE -1 END
WHERE VEHNO IN (@VEHNO, @NEWVEHNO) AND @VEHNO <> @NEWVEHNO
  AND EXISTS (SELECT 1 FROM LANNEDOR_FLEET_TYREMST WHERE TYRE_ID = @TyreId AND VEHNO = @VEHNO AND TYRE_STATUS = 'Fitted')
  AND EXISTS (SELECT 1 FROM lannedor_VEHICLE_HDR WHERE VEHNO = @NEWVEHNO);
UPDATE LANNEDOR_FLEET_TYREMST SET VEHNO = @NEWVEHNO, FITMENT_KM = CAST(@ODO AS REAL), FITMENT_DT = datetime('now', 'localtime')
WHERE TYRE_ID = @TyreId AND VEHNO = @VEHNO AND TYRE_STATUS = 'Fitted' AND EXISTS (SELECT 1 FROM lannedor_VEHICLE_HDR WHERE VEHNO = @NEWVEHNO);
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Tyre is not fitted on this vehicle' END AS TranXaction;
GO

-- J20 old (removed) tyres: back to stock for internal use, or sent for claim or remold, or sold
CREATE PROCEDURE USP_OldTyre_List_NEW_NewPortal
AS
SELECT TYRE_ID, TYRE_NO, TYRE_SIZE, TYRE_STATUS, BRCD, DIST_COVERED, LIFE_OF_TYRE FROM LANNEDOR_FLEET_TYREMST WHERE TYRE_STATUS = 'Removed' ORDER BY TYRE_ID;
GO

CREATE PROCEDURE USP_TyresList_Claim_NewPortal @TYRE_ID
AS
SELECT TYRE_ID, TYRE_NO, TYRE_SIZE, TYRE_STATUS, BRCD, DIST_COVERED, LIFE_OF_TYRE FROM LANNEDOR_FLEET_TYREMST
WHERE TYRE_STATUS = 'Removed' AND (COALESCE(@TYRE_ID, '') = '' OR TYRE_ID = @TYRE_ID) ORDER BY TYRE_ID;
GO

CREATE PROCEDURE USP_TyresList_Remold_NewPortal @TYRE_ID
AS
SELECT TYRE_ID, TYRE_NO, TYRE_SIZE, TYRE_STATUS, BRCD, DIST_COVERED, LIFE_OF_TYRE FROM LANNEDOR_FLEET_TYREMST
WHERE TYRE_STATUS = 'Removed' AND (COALESCE(@TYRE_ID, '') = '' OR TYRE_ID = @TYRE_ID) ORDER BY TYRE_ID;
GO

CREATE PROCEDURE USP_TyresList_Sale_NewPortal @TYRE_ID
AS
SELECT TYRE_ID, TYRE_NO, TYRE_SIZE, TYRE_STATUS, BRCD, DIST_COVERED, LIFE_OF_TYRE FROM LANNEDOR_FLEET_TYREMST
WHERE TYRE_STATUS = 'Removed' AND (COALESCE(@TYRE_ID, '') = '' OR TYRE_ID = @TYRE_ID) ORDER BY TYRE_ID;
GO

CREATE PROCEDURE USP_UpdateOldTyreDtl_New_NewPortal @TYRE_ID, @Suffix, @Actions, @UserName, @BaseLocation, @LifeofTyreRemaining
AS
INSERT INTO LANNEDOR_FLEET_TYREMST_HISTORY (TYRE_ID, ACTIONS, STATUS, ACTION_DT, BRCD, ENTRY_BY, ENTRY_DT)
SELECT TYRE_ID, @Actions, 'Stock', datetime('now', 'localtime'), @BaseLocation, @UserName, datetime('now', 'localtime')
FROM LANNEDOR_FLEET_TYREMST WHERE TYRE_ID = @TYRE_ID AND TYRE_STATUS = 'Removed';
UPDATE LANNEDOR_FLEET_TYREMST SET TYRE_STATUS = 'Stock', SUFFIX = @Suffix, LIFE_OF_TYRE = CAST(@LifeofTyreRemaining AS REAL), BRCD = @BaseLocation
WHERE TYRE_ID = @TYRE_ID AND TYRE_STATUS = 'Removed';
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Tyre is not an old tyre' END AS TranXaction;
GO

CREATE PROCEDURE USP_TYRE_CLAIM_UPDATE_NewPortal @TYRE_ID, @CLAIM_REMOLD_SALE_ID, @ClaimDT, @BaseLocationCode, @VENDORCODE, @TYRE_STATUS, @ACTIONS, @CLAIM_AMT, @Remark, @TYRE_ACTIVEFLAG, @Suffix, @Dist_Covered, @BaseUserName
AS
INSERT INTO LANNEDOR_FLEET_TYREMST_HISTORY (TYRE_ID, ACTIONS, STATUS, CLAIM_REMOLD_SALE_ID, VENDORCODE, ACTION_DT, DIST_COVERED, AMOUNT, REMARK, BRCD, ENTRY_BY, ENTRY_DT)
SELECT TYRE_ID, @ACTIONS, @TYRE_STATUS, @CLAIM_REMOLD_SALE_ID, @VENDORCODE, COALESCE(datetime(@ClaimDT), datetime('now', 'localtime')), CAST(@Dist_Covered AS REAL),
    CAST(@CLAIM_AMT AS REAL), @Remark, @BaseLocationCode, @BaseUserName, datetime('now', 'localtime')
FROM LANNEDOR_FLEET_TYREMST WHERE TYRE_ID = @TYRE_ID AND TYRE_STATUS = 'Removed';
UPDATE LANNEDOR_FLEET_TYREMST SET TYRE_STATUS = @ACTIONS, ACTIVEFLAG = @TYRE_ACTIVEFLAG, SUFFIX = @Suffix WHERE TYRE_ID = @TYRE_ID AND TYRE_STATUS = 'Removed';
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Tyre is not an old tyre' END AS TranXaction;
GO

CREATE PROCEDURE USP_TYRE_REMOLD_UPDATE_NewPortal @TYRE_ID, @CLAIM_REMOLD_SALE_ID, @ClaimDT, @BaseLocationCode, @VENDORCODE, @TYRE_STATUS, @ACTIONS, @Suffix, @Dist_Covered, @BaseUserName
AS
INSERT INTO LANNEDOR_FLEET_TYREMST_HISTORY (TYRE_ID, ACTIONS, STATUS, CLAIM_REMOLD_SALE_ID, VENDORCODE, ACTION_DT, DIST_COVERED, BRCD, ENTRY_BY, ENTRY_DT)
SELECT TYRE_ID, @ACTIONS, @TYRE_STATUS, @CLAIM_REMOLD_SALE_ID, @VENDORCODE, COALESCE(datetime(@ClaimDT), datetime('now', 'localtime')), CAST(@Dist_Covered AS REAL),
    @BaseLocationCode, @BaseUserName, datetime('now', 'localtime')
FROM LANNEDOR_FLEET_TYREMST WHERE TYRE_ID = @TYRE_ID AND TYRE_STATUS = 'Removed';
UPDATE LANNEDOR_FLEET_TYREMST SET TYRE_STATUS = @ACTIONS, SUFFIX = @Suffix WHERE TYRE_ID = @TYRE_ID AND TYRE_STATUS = 'Removed';
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Tyre is not an old tyre' END AS TranXaction;
GO

CREATE PROCEDURE USP_TyreSale_Payment_NewPortal @TYRE_ID, @CLAIM_REMOLD_SALE_ID, @VENDORCODE, @ACTIONS, @SALE_AMT, @MobileNo, @BaseLocationCode, @PaymentMode, @CashLedger,
    @ChequeNo, @ChequeDate, @ChequeAmount, @CashAmount, @Accode, @BankLedger, @PayAmount, @BaseUserName
AS
INSERT INTO LANNEDOR_FLEET_TYREMST_HISTORY (TYRE_ID, ACTIONS, STATUS, CLAIM_REMOLD_SALE_ID, VENDORCODE, ACTION_DT, AMOUNT, PAYMENT_MODE, CHEQUE_NO, BRCD, ENTRY_BY, ENTRY_DT)
SELECT TYRE_ID, @ACTIONS, 'Sold', @CLAIM_REMOLD_SALE_ID, @VENDORCODE, datetime('now', 'localtime'), CAST(@SALE_AMT AS REAL), @PaymentMode, NULLIF(@ChequeNo, ''),
    @BaseLocationCode, @BaseUserName, datetime('now', 'localtime')
FROM LANNEDOR_FLEET_TYREMST WHERE TYRE_ID = @TYRE_ID AND TYRE_STATUS = 'Removed';
UPDATE LANNEDOR_FLEET_TYREMST SET TYRE_STATUS = @ACTIONS, ACTIVEFLAG = 'N' WHERE TYRE_ID = @TYRE_ID AND TYRE_STATUS = 'Removed';
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Tyre is not an old tyre' END AS TranXaction;
GO

-- J21 remold bills: a remold bill (LANNEDOR_vendorbill_hdr/_det, BILL_TYPE 'REMOLD') is built tyre by tyre, then its GST total is booked;
-- claim settlement records the amount received on a pending claim
CREATE PROCEDURE USP_RemoldList_NewPortal @FromDate, @ToDate, @VendorCode, @BillNo
AS
SELECT h.SR_NO, h.TYRE_ID, t.TYRE_NO, h.CLAIM_REMOLD_SALE_ID, h.VENDORCODE, v.VENDORNAME, h.ACTION_DT, h.STATUS, h.BILL_NO, h.AMOUNT AS REMOLD_AMT
FROM LANNEDOR_FLEET_TYREMST_HISTORY h JOIN LANNEDOR_FLEET_TYREMST t ON t.TYRE_ID = h.TYRE_ID LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = h.VENDORCODE
WHERE h.ACTIONS = 'REMOLD' AND (COALESCE(@VendorCode, '') = '' OR h.VENDORCODE = @VendorCode)
  AND CASE WHEN COALESCE(@BillNo, '') = '' THEN h.BILL_NO IS NULL ELSE h.BILL_NO = @BillNo END
  AND (COALESCE(@FromDate, '') = '' OR date(h.ACTION_DT) >= date(@FromDate)) AND (COALESCE(@ToDate, '') = '' OR date(h.ACTION_DT) <= date(@ToDate))
ORDER BY h.SR_NO;
GO

CREATE PROCEDURE USP_RemoldList_Dtls_NewPortal @id
AS
SELECT h.SR_NO, h.TYRE_ID, t.TYRE_NO, h.CLAIM_REMOLD_SALE_ID, h.VENDORCODE, v.VENDORNAME, h.ACTION_DT, h.STATUS, h.BILL_NO, h.AMOUNT AS REMOLD_AMT
FROM LANNEDOR_FLEET_TYREMST_HISTORY h JOIN LANNEDOR_FLEET_TYREMST t ON t.TYRE_ID = h.TYRE_ID LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = h.VENDORCODE
WHERE h.ACTIONS = 'REMOLD' AND h.CLAIM_REMOLD_SALE_ID = @id ORDER BY h.SR_NO;
GO

CREATE PROCEDURE USP_GEN_REMOLD_BILLNO_NewPortal @Brcd, @Finyear
AS
INSERT OR IGNORE INTO FLEET_DOCUMENT_COUNTER (Series, LastNo) VALUES ('RB/' || @Brcd || '/' || @Finyear, 0);
UPDATE FLEET_DOCUMENT_COUNTER SET LastNo = LastNo + 1 WHERE Series = 'RB/' || @Brcd || '/' || @Finyear;
SELECT 'RB/' || @Brcd || '/' || @Finyear || '/' || printf('%05d', LastNo) AS BILLNO FROM FLEET_DOCUMENT_COUNTER WHERE Series = 'RB/' || @Brcd || '/' || @Finyear;
GO

CREATE PROCEDURE usp_next_VoucherNo @Brcd, @Finyear, @voucherNo
AS
INSERT OR IGNORE INTO FLEET_DOCUMENT_COUNTER (Series, LastNo) VALUES ('VR/' || @Brcd || '/' || @Finyear, 0);
UPDATE FLEET_DOCUMENT_COUNTER SET LastNo = LastNo + 1 WHERE Series = 'VR/' || @Brcd || '/' || @Finyear;
SELECT 'VR/' || @Brcd || '/' || @Finyear || '/' || printf('%06d', LastNo) AS voucherNo FROM FLEET_DOCUMENT_COUNTER WHERE Series = 'VR/' || @Brcd || '/' || @Finyear;
GO

CREATE PROCEDURE usp_next_VoucherNo_Wo_Output_NewPortal @Brcd, @Finyear, @voucherNo
AS
INSERT OR IGNORE INTO FLEET_DOCUMENT_COUNTER (Series, LastNo) VALUES ('VR/' || @Brcd || '/' || @Finyear, 0);
UPDATE FLEET_DOCUMENT_COUNTER SET LastNo = LastNo + 1 WHERE Series = 'VR/' || @Brcd || '/' || @Finyear;
SELECT 'VR/' || @Brcd || '/' || @Finyear || '/' || printf('%06d', LastNo) AS voucherNo FROM FLEET_DOCUMENT_COUNTER WHERE Series = 'VR/' || @Brcd || '/' || @Finyear;
GO

-- one remolded tyre (history row SR_NO, still unbilled) onto bill BILL_NO: REMOLD_YN 'Y' puts the tyre back in stock, else it is rejected
CREATE PROCEDURE USP_TyreRemold_Payment_NewPortal @SR_NO, @TYRE_ID, @BILL_NO, @CLAIM_REMOLD_SALE_ID, @STATUS, @VendorCode, @REMOLD_AMT, @Rejection, @REMOLD_YN, @BaseLocationCode,
    @StaxOnAmount, @GSTType, @GSTPercentage, @NETAMT, @StateCode, @StaxRate, @TDSRate, @TDSAmount, @TDSAcccode, @TDSAccdesc, @PANNO, @BaseUserName, @BaseCompanyCode,
    @BaseFinYear, @Voucher_NO, @VENDORBILLNO
AS
INSERT OR IGNORE INTO LANNEDOR_vendorbill_hdr (BILLNO, BILLSF, BRCD, BILLDT, VENDORCODE, VENDORNAME, VENDORBILLDT, VENDORBILLNO, DUEDT, NETAMT, pendamt, voucherNo, BILL_TYPE, COMPANY_CODE, FINYEAR, ENTRYBY)
SELECT @BILL_NO, '.', @BaseLocationCode, datetime('now', 'localtime'), @VendorCode, (SELECT VENDORNAME FROM lannedor_VENDOR_HDR WHERE VENDORCODE = @VendorCode),
    datetime('now', 'localtime'), @VENDORBILLNO, datetime('now', 'localtime'), 0, 0, @Voucher_NO, 'REMOLD', @BaseCompanyCode, @BaseFinYear, @BaseUserName
WHERE EXISTS (SELECT 1 FROM LANNEDOR_FLEET_TYREMST_HISTORY WHERE SR_NO = CAST(@SR_NO AS INT) AND TYRE_ID = @TYRE_ID AND ACTIONS = 'REMOLD' AND BILL_NO IS NULL);
INSERT INTO LANNEDOR_vendorbill_det (BILLNO, TYRE_ID, AMOUNT)
SELECT @BILL_NO, @TYRE_ID, CAST(@REMOLD_AMT AS REAL)
WHERE EXISTS (SELECT 1 FROM LANNEDOR_FLEET_TYREMST_HISTORY WHERE SR_NO = CAST(@SR_NO AS INT) AND TYRE_ID = @TYRE_ID AND ACTIONS = 'REMOLD' AND BILL_NO IS NULL);
UPDATE LANNEDOR_vendorbill_hdr SET NETAMT = (SELECT SUM(AMOUNT) FROM LANNEDOR_vendorbill_det WHERE BILLNO = @BILL_NO),
    pendamt = (SELECT SUM(AMOUNT) FROM LANNEDOR_vendorbill_det WHERE BILLNO = @BILL_NO)
WHERE BILLNO = @BILL_NO;
UPDATE LANNEDOR_FLEET_TYREMST SET TYRE_STATUS = CASE WHEN @REMOLD_YN = 'Y' THEN 'Stock' ELSE 'Rejected' END, BRCD = @BaseLocationCode
WHERE TYRE_ID = @TYRE_ID AND EXISTS (SELECT 1 FROM LANNEDOR_FLEET_TYREMST_HISTORY WHERE SR_NO = CAST(@SR_NO AS INT) AND TYRE_ID = @TYRE_ID AND ACTIONS = 'REMOLD' AND BILL_NO IS NULL);
UPDATE LANNEDOR_FLEET_TYREMST_HISTORY SET BILL_NO = @BILL_NO, AMOUNT = CAST(@REMOLD_AMT AS REAL), STATUS = @STATUS, REMARK = NULLIF(@Rejection, '')
WHERE SR_NO = CAST(@SR_NO AS INT) AND TYRE_ID = @TYRE_ID AND ACTIONS = 'REMOLD' AND BILL_NO IS NULL;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Tyre is not waiting for a remold bill' END AS TranXaction, @BILL_NO AS BILLNO;
GO

CREATE PROCEDURE usp_Vendor_RemoldTyre_Billentry_transaction_Ver1GST @BILL_NO, @BaseLocationCode, @BaseFinYear, @BaseUserName, @BaseCompanyCode, @VoucherNo, @NETAMT
AS
UPDATE LANNEDOR_vendorbill_hdr SET NETAMT = CAST(@NETAMT AS REAL), pendamt = CAST(@NETAMT AS REAL), voucherNo = @VoucherNo WHERE BILLNO = @BILL_NO AND BILL_TYPE = 'REMOLD';
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill not found' END AS TranXaction, @BILL_NO AS BILLNO;
GO

CREATE PROCEDURE USP_ClaimList_NewPortal @FromDate, @ToDate, @VendorCode, @BillNo
AS
SELECT h.SR_NO, h.TYRE_ID, t.TYRE_NO, h.CLAIM_REMOLD_SALE_ID, h.VENDORCODE, v.VENDORNAME, h.ACTION_DT, h.STATUS, h.BILL_NO, h.AMOUNT AS REMOLD_AMT
FROM LANNEDOR_FLEET_TYREMST_HISTORY h JOIN LANNEDOR_FLEET_TYREMST t ON t.TYRE_ID = h.TYRE_ID LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = h.VENDORCODE
WHERE h.ACTIONS = 'CLAIM' AND (COALESCE(@VendorCode, '') = '' OR h.VENDORCODE = @VendorCode)
  AND (COALESCE(@BillNo, '') = '' OR h.CLAIM_REMOLD_SALE_ID = @BillNo)
  AND (COALESCE(@FromDate, '') = '' OR date(h.ACTION_DT) >= date(@FromDate)) AND (COALESCE(@ToDate, '') = '' OR date(h.ACTION_DT) <= date(@ToDate))
ORDER BY h.SR_NO;
GO

CREATE PROCEDURE USP_TyreClaim_Payment_NewPortal @SR_NO, @TYRE_ID, @CLAIM_REMOLD_SALE_ID, @VendorCode, @STATUS, @REMOLD_AMT, @Rejection, @REMOLD_YN, @BaseLocationCode,
    @PaymentMode, @Blank, @ChequeNo, @ChequeDate, @ChequeAmount, @CashAmount, @CashLedger, @BankLedgerName, @NetPay, @BaseUserName
AS
UPDATE LANNEDOR_FLEET_TYREMST_HISTORY SET STATUS = @STATUS, AMOUNT = CAST(@REMOLD_AMT AS REAL), PAYMENT_MODE = @PaymentMode, CHEQUE_NO = NULLIF(@ChequeNo, ''),
    REMARK = COALESCE(NULLIF(@Rejection, ''), REMARK)
WHERE SR_NO = CAST(@SR_NO AS INT) AND TYRE_ID = @TYRE_ID AND ACTIONS = 'CLAIM' AND STATUS = 'Pending';
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Claim is not pending' END AS TranXaction;
GO

-- J22 remold bill payments. Xml: the bills paid, one element each (BILLNO, VOUCHERNO, PAYDT, CURRAMT = amount paid now)
CREATE PROCEDURE USP_RemoldBillList_NewPortal @FromDate, @ToDate, @VendorCode, @BillNo
AS
SELECT BILLNO, BILLDT, VENDORCODE, VENDORNAME, VENDORBILLNO, NETAMT, pendamt FROM LANNEDOR_vendorbill_hdr
WHERE BILL_TYPE = 'REMOLD' AND (COALESCE(@VendorCode, '') = '' OR VENDORCODE = @VendorCode)
  AND CASE WHEN COALESCE(@BillNo, '') = '' THEN pendamt > 0 ELSE BILLNO = @BillNo END
  AND (COALESCE(@FromDate, '') = '' OR date(BILLDT) >= date(@FromDate)) AND (COALESCE(@ToDate, '') = '' OR date(BILLDT) <= date(@ToDate))
ORDER BY BILLNO;
GO

CREATE PROCEDURE USP_RemoldTyreBill_payments @Xml
AS
INSERT INTO LANNEDOR_VENDORBILL_PAYDET (BILLNO, BILLSF, BRCD, BILLDT, VENDORCODE, VENDORNAME, VENDORBILLDT, VENDORBILLNO, DUEDT, PAYDT, VOUCHERNO, NETAMT, CURRAMT, PENDAMT)
SELECT BILLNO, BILLSF, BRCD, BILLDT, VENDORCODE, VENDORNAME, VENDORBILLDT, VENDORBILLNO, DUEDT,
    COALESCE(datetime(NULLIF(xml_value(@Xml, '/*/*[BILLNO=''' || BILLNO || ''']/PAYDT'), '')), datetime('now', 'localtime')),
    xml_value(@Xml, '/*/*[BILLNO=''' || BILLNO || ''']/VOUCHERNO'), NETAMT, CAST(xml_value(@Xml, '/*/*[BILLNO=''' || BILLNO || ''']/CURRAMT') AS REAL),
    COALESCE(pendamt, 0) - CAST(xml_value(@Xml, '/*/*[BILLNO=''' || BILLNO || ''']/CURRAMT') AS REAL)
FROM LANNEDOR_vendorbill_hdr WHERE BILL_TYPE = 'REMOLD' AND CAST(xml_value(@Xml, '/*/*[BILLNO=''' || BILLNO || ''']/CURRAMT') AS REAL) > 0;
UPDATE LANNEDOR_vendorbill_hdr
SET pendamt = COALESCE(pendamt, 0) - CAST(xml_value(@Xml, '/*/*[BILLNO=''' || BILLNO || ''']/CURRAMT') AS REAL),
    voucherNo = xml_value(@Xml, '/*/*[BILLNO=''' || BILLNO || ''']/VOUCHERNO'),
    PAYDT = COALESCE(datetime(NULLIF(xml_value(@Xml, '/*/*[BILLNO=''' || BILLNO || ''']/PAYDT'), '')), datetime('now', 'localtime')),
    finclosedt = datetime('now', 'localtime')
WHERE BILL_TYPE = 'REMOLD' AND CAST(xml_value(@Xml, '/*/*[BILLNO=''' || BILLNO || ''']/CURRAMT') AS REAL) > 0;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'No bill paid' END AS TranXaction;
GO

-- J23 tyre document report: the claim, remold and sale documents (BillType: the action, '' or 'All' for every one)
CREATE PROCEDURE USP_Get_TyreDocumentNo_Details @Document, @VendorCode, @FromDate, @ToDate, @BaseLocationCode, @BillType
AS
SELECT h.CLAIM_REMOLD_SALE_ID, h.ACTIONS, h.TYRE_ID, t.TYRE_NO, h.VENDORCODE, v.VENDORNAME, h.ACTION_DT, h.AMOUNT, h.BILL_NO, h.BRCD
FROM LANNEDOR_FLEET_TYREMST_HISTORY h JOIN LANNEDOR_FLEET_TYREMST t ON t.TYRE_ID = h.TYRE_ID LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = h.VENDORCODE
WHERE h.ACTIONS IN ('CLAIM', 'REMOLD', 'SALE') AND (COALESCE(@Document, '') = '' OR h.CLAIM_REMOLD_SALE_ID = @Document)
  AND (COALESCE(@VendorCode, '') = '' OR h.VENDORCODE = @VendorCode) AND (COALESCE(@BillType, '') IN ('', 'All') OR h.ACTIONS = @BillType)
  AND (COALESCE(@BaseLocationCode, '') IN ('', 'ALL') OR h.BRCD = @BaseLocationCode)
  AND (COALESCE(@FromDate, '') = '' OR date(h.ACTION_DT) >= date(@FromDate)) AND (COALESCE(@ToDate, '') = '' OR date(h.ACTION_DT) <= date(@ToDate))
ORDER BY h.SR_NO;
GO

-- J24 shared look-ups
CREATE PROCEDURE USP_Get_Cash_Bank_Account @Type, @Location
AS
SELECT Acccode, Accdesc FROM lannedor_acctinfo
WHERE ActiveFlag = 'Y' AND upper(Acccategory) = upper(@Type) AND (brcd = 'ALL' OR ',' || brcd || ',' LIKE '%,' || @Location || ',%')
ORDER BY Accdesc;
GO

CREATE PROCEDURE LanneDor_SP_GetNextDocumentCode @LocCode, @FinYear, @Document, @BaseCompanyCode
AS
INSERT OR IGNORE INTO FLEET_DOCUMENT_COUNTER (Series, LastNo) VALUES (@Document || '/' || @LocCode || '/' || @FinYear, 0);
UPDATE FLEET_DOCUMENT_COUNTER SET LastNo = LastNo + 1 WHERE Series = @Document || '/' || @LocCode || '/' || @FinYear;
SELECT @Document || '/' || @LocCode || '/' || @FinYear || '/' || printf('%06d', LastNo) AS DocumentCode FROM FLEET_DOCUMENT_COUNTER WHERE Series = @Document || '/' || @LocCode || '/' || @FinYear;
GO

-- J2 trip-sheet close reads: the issue slip and the advances of a trip sheet (ADate dd/mm/yyyy)
CREATE PROCEDURE USP_Get_IssueslipData @TripSheetNo
AS
SELECT * FROM vw_TripSheetClose_Newportal WHERE VSlipNo = @TripSheetNo;
GO

CREATE PROCEDURE USP_VehicleAdvance @TripSheetNo
AS
SELECT strftime('%d/%m/%Y', AdvDate) AS ADate, TripSheetNo, AdvDate, adv_acccode, AdvAmt, EntryDt FROM LANNEDOR_TRIPSHEET_ADVEXP WHERE TripSheetNo = @TripSheetNo ORDER BY EntryDt;
GO

-- J4 the fuel (SLIPTYPE 1) and oil (SLIPTYPE 2) slips of a trip sheet; the fuel query: slips by trip sheet, entry date, branch and company
CREATE PROCEDURE USP_Get_FuelSlipData @NO, @Blank1, @Blank2
AS
SELECT f.SRNO, f.TRIPSHEETNO, f.FUELSLIPNO, f.FUELVENDOR, v.VENDORNAME, f.QUANTITYINLITER, f.RATE, f.AMOUNT, f.VEHICLENO, f.BILLNO, f.ENTRYDT
FROM LANNEDOR_FLEET_TRIPSHEET_FUEL_SLIPNO f LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = f.FUELVENDOR
WHERE f.TRIPSHEETNO = @NO AND f.SLIPTYPE = 1 AND f.CANCELDT IS NULL ORDER BY f.SRNO;
GO

CREATE PROCEDURE USP_Get_Oil_SlipData @NO, @Blank1, @Blank2
AS
SELECT f.SRNO, f.TRIPSHEETNO, f.FUELSLIPNO, f.FUELVENDOR, v.VENDORNAME, f.QUANTITYINLITER, f.RATE, f.AMOUNT, f.VEHICLENO, f.BILLNO, f.ENTRYDT
FROM LANNEDOR_FLEET_TRIPSHEET_FUEL_SLIPNO f LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = f.FUELVENDOR
WHERE f.TRIPSHEETNO = @NO AND f.SLIPTYPE = 2 AND f.CANCELDT IS NULL ORDER BY f.SRNO;
GO

CREATE PROCEDURE USP_FLEET_THC_FUEL_QUERY @THCNO, @FromDate, @ToDate, @BaseLocationCode, @BaseCompanyCode
AS
SELECT f.SRNO, f.TRIPSHEETNO, f.SLIPTYPE, f.FUELSLIPNO, f.FUELVENDOR, v.VENDORNAME, f.QUANTITYINLITER, f.RATE, f.AMOUNT, f.VEHICLENO, f.BILLNO, f.ENTRYDT
FROM LANNEDOR_FLEET_TRIPSHEET_FUEL_SLIPNO f LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = f.FUELVENDOR
WHERE f.CANCELDT IS NULL AND (COALESCE(@THCNO, '') = '' OR f.TRIPSHEETNO = @THCNO)
  AND (COALESCE(@BaseLocationCode, '') IN ('', 'ALL') OR f.BRCD = @BaseLocationCode) AND (COALESCE(@BaseCompanyCode, '') = '' OR f.COMPANYCODE = @BaseCompanyCode)
  AND (COALESCE(@FromDate, '') = '' OR date(f.ENTRYDT) >= date(@FromDate)) AND (COALESCE(@ToDate, '') = '' OR date(f.ENTRYDT) <= date(@ToDate))
ORDER BY f.SRNO;
GO

-- J6 job-order look-ups over the fleet masters (work groups of an asset type, task types, a group's tasks, SKUs, spare parts),
-- the vendors serving a branch, vehicles, the job sheet summary, the number checks and the service centre change of an open job order
CREATE PROCEDURE usp_Job_AllWorkGroupList_NewPortal @Type
AS
SELECT w.W_GRPCD, w.W_GRPDESC, w.ENTRY_BY, trim(w.Asset_Type) AS Asset_Type, g.CodeDesc AS Asset_Type_desc, w.ACTIVE_FLAG
FROM LANNEDOR_FLEET_WORKGROUPMST w LEFT JOIN lannedor_master_General g ON g.CodeType = 'VEHASSTYP' AND g.CodeId = trim(w.Asset_Type)
WHERE w.ACTIVE_FLAG = 'Y' AND (COALESCE(@Type, '') IN ('', 'All') OR trim(w.Asset_Type) = @Type) ORDER BY w.W_GRPDESC;
GO

CREATE PROCEDURE USP_Get_TaskTypeList
AS
SELECT t.TaskTypeID, t.TaskType, t.AccCode, (SELECT a.Acccode || ' :' || a.Accdesc FROM lannedor_acctinfo a WHERE a.Acccategory = 'EXPENSE' AND a.Company_Acccode = t.AccCode) AS AccDesc,
    t.ActiveFlag, t.EntryBy, t.EntryDt
FROM LANNEDOR_FLEET_TASKTYPEMST t WHERE t.ActiveFlag = 'Y' ORDER BY t.TaskType;
GO

CREATE PROCEDURE usp_Job_TaskList_NewPortal @GRPCD, @TASKCD
AS
SELECT g.W_GRPCD, g.TASKCD, g.TASKDESC, g.LABOUR_HRS, g.ACTIVE_FLAG, g.TASKTYP, t.TaskType AS TASKTYPDesc
FROM LANNEDOR_FLEET_GENERALTASKMST g LEFT JOIN LANNEDOR_FLEET_TASKTYPEMST t ON t.TaskTypeID = CAST(g.TASKTYP AS INT)
WHERE g.W_GRPCD = CAST(@GRPCD AS INT) AND g.ACTIVE_FLAG = 'Y' AND (COALESCE(@TASKCD, '') IN ('', '0') OR g.TASKCD = CAST(@TASKCD AS INT))
ORDER BY g.TASKCD;
GO

CREATE PROCEDURE usp_Job_AllWorkGroupList_SKU
AS
SELECT SKU_ID, MatCat_Id, SKU_Desc, Mfg_Desc, SKU_Type, SKU_Size, UOM_ID, SKU_UOM, Sku_Prefix, SKU_Remark, ActiveFlag, SKU_UDF1, SKU_UDF2, SKU_UDF3, SKU_UDF4, SKU_UDF5
FROM Lannedor_PO_SKU_Master WHERE ActiveFlag = 'Y' ORDER BY SKU_Desc;
GO

CREATE PROCEDURE USP_Get_SpareParthdrList @W_GRPDC
AS
SELECT Part_Id, Part_Type, Part_Category, Selling_Price, Avg_Cost, Description, Unit_Of_Inventory, Reorder_Point, Reorder_Qty, ExpDt, ExpKms, W_GRPDC, SKU_GRPDC, TaskTypeId
FROM LANNEDOR_FLEET_SPAREPARTHDR WHERE COALESCE(@W_GRPDC, '') = '' OR W_GRPDC = CAST(@W_GRPDC AS INT) ORDER BY Part_Id;
GO

-- Type: the part type ('' or 'All': every part); Part_Id '0': every part of it
CREATE PROCEDURE USP_FLEET_Job_SparePart_NewPortal @Type, @Part_Id
AS
SELECT Part_Id, Part_Type, Part_Category, Description, Unit_Of_Inventory, Avg_Cost, Selling_Price, W_GRPDC FROM LANNEDOR_FLEET_SPAREPARTHDR
WHERE (COALESCE(@Type, '') IN ('', 'All') OR Part_Type = @Type) AND (COALESCE(@Part_Id, '') IN ('', '0') OR Part_Id = @Part_Id) ORDER BY Part_Id;
GO

CREATE PROCEDURE USP_Get_VendorList @BaseLocation
AS
SELECT DISTINCT h.VENDORCODE, h.VENDORNAME FROM lannedor_VENDOR_HDR h JOIN lannedor_VENDOR_det d ON d.VENDORCODE = h.VENDORCODE
WHERE COALESCE(h.ActiveFlag, 'Y') = 'Y' AND ',' || d.VENDORBRCD || ',' LIKE '%,' || @BaseLocation || ',%' ORDER BY h.VENDORNAME;
GO

CREATE PROCEDURE USP_Get_VehicleWithStatus @searchTerm
AS
SELECT VEH_INTERNAL_NO, VEHNO, TyreSize, Tyre_Attached, Current_KM_Read, ACTIVEFLAG FROM lannedor_VEHICLE_HDR
WHERE VEHNO LIKE '%' || COALESCE(@searchTerm, '') || '%' ORDER BY VEHNO;
GO

CREATE PROCEDURE USP_Get_VehicleDetails @Vehicle_NO
AS
SELECT VEH_INTERNAL_NO, VEHNO, Vendor_Type, ControlBranch, TyreSize, Current_KM_Read FROM lannedor_VEHICLE_HDR WHERE VEHNO = trim(@Vehicle_NO) AND ACTIVEFLAG = 'Y';
GO

CREATE PROCEDURE USP_JOBSHEET_SUMMARY @NO
AS
SELECT h.JOB_ORDER_NO, h.JOB_ORDER_DT, h.VEHNO, h.JOB_CARD_TYPE, h.ORDER_STATUS, h.KM_READING, h.CLOSE_KM,
    (SELECT COALESCE(SUM(EST_COST), 0) FROM LANNEDOR_FLEET_PM_JOBORDER_DET d WHERE d.JOB_ORDER_NO = h.JOB_ORDER_NO) AS LABOUR_EST_COST,
    (SELECT COALESCE(SUM(ACT_COST), 0) FROM LANNEDOR_FLEET_PM_JOBORDER_DET d WHERE d.JOB_ORDER_NO = h.JOB_ORDER_NO) AS LABOUR_ACT_COST,
    (SELECT COALESCE(SUM(EST_COST), 0) FROM LANNEDOR_FLEET_PM_JOBORDER_SPARE_EST_DET s WHERE s.JOB_ORDER_NO = h.JOB_ORDER_NO) AS SPARE_EST_COST,
    (SELECT COALESCE(SUM(ACT_COST), 0) FROM LANNEDOR_FLEET_PM_JOBORDER_SPARE_EST_DET s WHERE s.JOB_ORDER_NO = h.JOB_ORDER_NO) AS SPARE_ACT_COST,
    (SELECT COALESCE(SUM(Adv_Amt), 0) FROM OBLELIN_Job_Order_AdvanceEntry a WHERE a.JOB_ORDER_NO = h.JOB_ORDER_NO) AS ADVANCE_AMT
FROM LANNEDOR_FLEET_PM_JOBORDER_HDR h WHERE h.JOB_ORDER_NO = @NO;
GO

CREATE PROCEDURE USP_ValidJobOrderNo @NO
AS
SELECT COUNT(*) AS Cnt FROM LANNEDOR_FLEET_PM_JOBORDER_HDR WHERE JOB_ORDER_NO = trim(@NO);
GO

CREATE PROCEDURE USP_Get_JobOrder_NO @No
AS
SELECT JOB_ORDER_NO, JOB_ORDER_DT, VEHNO, JOB_CARD_TYPE, ORDER_STATUS, SERVICE_CENTER_TYPE, VENDOR_CODE, WS_LOCCODE, BRCD
FROM LANNEDOR_FLEET_PM_JOBORDER_HDR WHERE JOB_ORDER_NO = trim(@No) AND ORDER_STATUS = 'Open';
GO

CREATE PROCEDURE USP_Update_ServiceType @No, @SERVICE_CENTER_TYPE, @VENDOR_CODE, @WS_LOCCODE
AS
UPDATE LANNEDOR_FLEET_PM_JOBORDER_HDR SET SERVICE_CENTER_TYPE = @SERVICE_CENTER_TYPE, VENDOR_CODE = @VENDOR_CODE, WS_LOCCODE = @WS_LOCCODE
WHERE JOB_ORDER_NO = @No AND ORDER_STATUS = 'Open';
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Job order is not open' END AS TranXaction, @No AS JOB_ORDER_NO;
GO

-- J7 open job orders with their estimate (waiting for approval of the generated job order); the approval check: the job order's
-- actual cost against the amount the user's location level may approve for its service centre type (JS_TYPE, the last amount set);
-- the login user with his location level; mail recipients: Flag '1' the users at locations of that level, '0' those of the job order's branch
CREATE PROCEDURE usp_JobOrderGenerateApproveList_NewPortal @JobNo, @FromDate, @ToDate, @JobCardType, @BaseLocationCode, @BaseCompanyCode
AS
SELECT h.JOB_ORDER_NO, h.JOB_ORDER_DT, h.VEHNO, h.JOB_CARD_TYPE, h.SERVICE_CENTER_TYPE, h.KM_READING, h.BRCD,
    COALESCE((SELECT SUM(EST_COST) FROM LANNEDOR_FLEET_PM_JOBORDER_DET d WHERE d.JOB_ORDER_NO = h.JOB_ORDER_NO), 0)
  + COALESCE((SELECT SUM(EST_COST) FROM LANNEDOR_FLEET_PM_JOBORDER_SPARE_EST_DET s WHERE s.JOB_ORDER_NO = h.JOB_ORDER_NO), 0) AS ESTIMATED_COST
FROM LANNEDOR_FLEET_PM_JOBORDER_HDR h
WHERE h.ORDER_STATUS = 'Open' AND (COALESCE(@JobNo, '') = '' OR h.JOB_ORDER_NO = @JobNo)
  AND (COALESCE(@FromDate, '') = '' OR date(h.JOB_ORDER_DT) >= date(@FromDate)) AND (COALESCE(@ToDate, '') = '' OR date(h.JOB_ORDER_DT) <= date(@ToDate))
  AND (COALESCE(@JobCardType, '') IN ('', 'All') OR h.JOB_CARD_TYPE = @JobCardType)
  AND (COALESCE(@BaseLocationCode, '') IN ('', 'ALL') OR h.BRCD = @BaseLocationCode) AND (COALESCE(@BaseCompanyCode, '') = '' OR h.COMPANY_CODE = @BaseCompanyCode)
ORDER BY h.JOB_ORDER_NO;
GO

CREATE PROCEDURE USP_dtCheckAmt @JobNo, @UserName
AS
SELECT c.JOB_ORDER_NO, c.ACTUAL_COST, c.LOC_APPROVE_AMT, CASE WHEN c.ACTUAL_COST <= COALESCE(c.LOC_APPROVE_AMT, 0) THEN 'Y' ELSE 'N' END AS CanApprove
FROM (SELECT h.JOB_ORDER_NO,
        COALESCE((SELECT SUM(ACT_COST) FROM LANNEDOR_FLEET_PM_JOBORDER_DET d WHERE d.JOB_ORDER_NO = h.JOB_ORDER_NO), 0)
      + COALESCE((SELECT SUM(ACT_COST) FROM LANNEDOR_FLEET_PM_JOBORDER_SPARE_EST_DET s WHERE s.JOB_ORDER_NO = h.JOB_ORDER_NO), 0) AS ACTUAL_COST,
        (SELECT a.LOC_APPROVE_AMT FROM Lannedor_Fleet_JS_Approval_Hrchy_Amt a JOIN lannedor_location l ON CAST(a.LOC_HRCHY_CODE AS INT) = l.LOC_LEVEL
         JOIN LanneDor_Master_Users u ON u.BranchCode = l.LocCode WHERE u.UserId = @UserName AND a.JS_TYPE = h.SERVICE_CENTER_TYPE ORDER BY a.ID DESC LIMIT 1) AS LOC_APPROVE_AMT
      FROM LANNEDOR_FLEET_PM_JOBORDER_HDR h WHERE h.JOB_ORDER_NO = @JobNo) c;
GO

CREATE PROCEDURE USP_dtLoginUsesDet @UserName
AS
SELECT u.UserId, u.Name, u.BranchCode, u.EmailId, l.LOC_LEVEL AS Loc_Level FROM LanneDor_Master_Users u LEFT JOIN lannedor_location l ON l.LocCode = u.BranchCode
WHERE u.UserId = @UserName;
GO

CREATE PROCEDURE USP_dtEmails @JobNo, @Loc_Level, @Flag
AS
SELECT u.UserId, u.Name, u.EmailId FROM LanneDor_Master_Users u JOIN lannedor_location l ON l.LocCode = u.BranchCode
JOIN LANNEDOR_FLEET_PM_JOBORDER_HDR h ON h.JOB_ORDER_NO = @JobNo
WHERE COALESCE(u.EmailId, '') <> '' AND COALESCE(u.ActiveFlag, 'Y') = 'Y'
  AND CASE WHEN @Flag = '1' THEN l.LOC_LEVEL = CAST(@Loc_Level AS INT) ELSE u.BranchCode = h.BRCD END
ORDER BY u.UserId;
GO

-- J11 odometer reasons (general master ODORSN)
CREATE PROCEDURE USP_TYRE_ODOMETER_REASON
AS
SELECT CodeDesc AS Odometer_Reason FROM lannedor_master_General WHERE CodeType = 'ODORSN' AND StatusCode = 'Y' ORDER BY CodeId;
GO

-- J14 the documents a checklist item can show: the active document types
CREATE PROCEDURE usp_DocumentNameCode
AS
SELECT DOCU_TYPE_ID AS CodeId, DOCU_TYPE AS CodeDesc FROM LANNEDOR_FLEET_DOCU_TYPE_MST WHERE ACTIVE_FLAG = 'Y' ORDER BY DOCU_TYPE;
GO

-- J16 the states a document applies to, and the documents of every vehicle
CREATE PROCEDURE USP_DOCMGT_STATE
AS
SELECT StateCode AS APPLICABLE_STATE FROM Lannedor_State ORDER BY StateCode;
GO

CREATE PROCEDURE USP_GetVEHNOALL_LIST
AS
SELECT d.DOCU_ID, d.VEH_INTERNAL_NO, v.VEHNO, d.DOCU_TYPE_ID, t.DOCU_TYPE, d.RENEWAL_AUTU_NAME, d.DOCUMENT_NO, d.START_DT, d.EXPRITY_DT, d.REMINDER_IN_DAYS,
    d.APPLICABLE_STATE, d.DOCU_COST, d.REMARKS, d.FILENAME
FROM LANNEDOR_FLEET_DOCUMENT_DET d LEFT JOIN lannedor_VEHICLE_HDR v ON v.VEH_INTERNAL_NO = d.VEH_INTERNAL_NO
LEFT JOIN LANNEDOR_FLEET_DOCU_TYPE_MST t ON t.DOCU_TYPE_ID = d.DOCU_TYPE_ID
ORDER BY v.VEHNO, d.DOCU_ID;
GO

-- J18 fitment check: the truck's reading, its fitted tyres and the last fitment time (a new fitment cannot be earlier)
CREATE PROCEDURE USP_CHEAKFITMENTTIME @TruckNo
AS
SELECT v.VEHNO, v.Current_KM_Read, COUNT(t.TYRE_ID) AS Tyres_Fitted, MAX(t.FITMENT_DT) AS Last_Fitment_Dt
FROM lannedor_VEHICLE_HDR v LEFT JOIN LANNEDOR_FLEET_TYREMST t ON t.VEHNO = v.VEHNO AND t.TYRE_STATUS = 'Fitted'
WHERE v.VEHNO = @TruckNo GROUP BY v.VEHNO, v.Current_KM_Read;
GO

-- MasterService (MasterService.svc.cs, MasterService.CustomersAndVendors.cs, MasterService.MappingsAndEmployees.cs)
-- XML arguments: a header is one element under the root (/*: its fields), rows are the elements under the root (/*/*[i]).
CREATE PROCEDURE USP_GetUserEducationalDetails @UserId
AS
SELECT UserId, Qualification, University, PassingYear FROM OBLELIN_User_EducationalDetails WHERE UserId = @UserId ORDER BY PassingYear;
GO

-- J3: an employee moves to another location
CREATE PROCEDURE USP_Employe_Loction_Chnage_Submit @Userid, @Tolocation, @BaseUserName
AS
UPDATE LanneDor_Master_Users SET BranchCode = @Tolocation WHERE UserId = @Userid;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'User not found' END AS TranXaction;
GO

-- J4: zones are general master codes of type ZONE (rows /*/*[i]: CodeId, CodeDesc)
CREATE PROCEDURE USP_Insert_Zone_Details @XML_Det, @BaseUserName
AS
INSERT OR REPLACE INTO Lannedor_Master_General (CodeType, CodeId, CodeDesc, StatusCode)
SELECT 'ZONE', xml_value(@XML_Det, '/*/*[' || x.i || ']/CodeId'), xml_value(@XML_Det, '/*/*[' || x.i || ']/CodeDesc'), 'Y'
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML_Det, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML_Det, '/*/*');
SELECT 'Done' AS TranXaction;
GO

-- J13: customer header (/*: CUSTCD, CUSTNM, custcat, GRPCD, CUSTLOC), its state-wise GST numbers (/*/*[i]: StateCode, GSTNo)
-- and bill cycles (/*/*[i]: CycleType, FromDay, ToDay)
CREATE PROCEDURE usp_Lannedor_CUSTHDR_Insert_NewPortal @XML, @GSTDetailsXML, @AutoBillGenerationDetailsXML, @Username
AS
INSERT INTO lannedor_custhdr (CUSTCD, CUSTNM, custcat, GRPCD, CUSTLOC)
VALUES (xml_value(@XML, '/*/CUSTCD'), xml_value(@XML, '/*/CUSTNM'), xml_value(@XML, '/*/custcat'), xml_value(@XML, '/*/GRPCD'), xml_value(@XML, '/*/CUSTLOC'))
ON CONFLICT (CUSTCD) DO UPDATE SET CUSTNM = excluded.CUSTNM, custcat = excluded.custcat, GRPCD = excluded.GRPCD, CUSTLOC = excluded.CUSTLOC;
DELETE FROM OblelinCustomerGSTDetails WHERE CustCode = xml_value(@XML, '/*/CUSTCD');
INSERT INTO OblelinCustomerGSTDetails (CustCode, StateCode, GSTNo)
SELECT xml_value(@XML, '/*/CUSTCD'), xml_value(@GSTDetailsXML, '/*/*[' || x.i || ']/StateCode'), xml_value(@GSTDetailsXML, '/*/*[' || x.i || ']/GSTNo')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@GSTDetailsXML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@GSTDetailsXML, '/*/*');
DELETE FROM Oblelin_CustomerBillCycleSetting WHERE CustomerCode = xml_value(@XML, '/*/CUSTCD');
INSERT INTO Oblelin_CustomerBillCycleSetting (CustomerCode, CycleType, FromDay, ToDay)
SELECT xml_value(@XML, '/*/CUSTCD'), xml_value(@AutoBillGenerationDetailsXML, '/*/*[' || x.i || ']/CycleType'),
    xml_value(@AutoBillGenerationDetailsXML, '/*/*[' || x.i || ']/FromDay'), xml_value(@AutoBillGenerationDetailsXML, '/*/*[' || x.i || ']/ToDay')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@AutoBillGenerationDetailsXML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@AutoBillGenerationDetailsXML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_CustomerMaster_List @CustCode
AS
SELECT CUSTCD, CUSTNM, custcat FROM lannedor_custhdr WHERE COALESCE(@CustCode, '') = '' OR CUSTCD = @CustCode ORDER BY CUSTCD;
GO

CREATE PROCEDURE USP_Get_GSTWise_StateDetails @GSTNo, @CustCode
AS
SELECT StateCode, GSTNo FROM OblelinCustomerGSTDetails WHERE GSTNo = @GSTNo AND CustCode = @CustCode;
GO

-- J14: customer addresses (/*: AddID, CustCode, Address, Pincode) and their mapping to customers (/*/*[i]: CustCode, AddID)
CREATE PROCEDURE usp_InsertUpdate_lannedor_master_CustAddresses @XML, @Entry_EditFlag, @Finyear
AS
INSERT OR REPLACE INTO lannedor_master_CustAddresses (AddID, CustCode, Address, Pincode)
VALUES (xml_value(@XML, '/*/AddID'), xml_value(@XML, '/*/CustCode'), xml_value(@XML, '/*/Address'), xml_value(@XML, '/*/Pincode'));
SELECT 'Done' AS TranXaction;
SELECT AddID, CustCode, Address, Pincode FROM lannedor_master_CustAddresses ORDER BY AddID;
GO

CREATE PROCEDURE Get_lannedor_master_CustAddresses
AS
SELECT AddID, CustCode, Address, Pincode FROM lannedor_master_CustAddresses ORDER BY AddID;
GO

CREATE PROCEDURE CheckDuplicateAddress @AddID
AS
SELECT COUNT(*) AS Cnt FROM lannedor_master_CustAddresses WHERE AddID = @AddID;
GO

CREATE PROCEDURE usp_InsertUpdate_lannedor_master_CustAddresses_Mapping @XML, @Entry_EditFlag, @Finyear
AS
INSERT OR REPLACE INTO lannedor_master_CustAddr_Mapping (CustCode, AddID)
SELECT xml_value(@XML, '/*/*[' || x.i || ']/CustCode'), xml_value(@XML, '/*/*[' || x.i || ']/AddID')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
SELECT CustCode, AddID FROM lannedor_master_CustAddr_Mapping ORDER BY CustCode, AddID;
GO

CREATE PROCEDURE Get_lannedor_master_CustAddr_Mapping
AS
SELECT CustCode, AddID FROM lannedor_master_CustAddr_Mapping ORDER BY CustCode, AddID;
GO

-- J15: vendor header (/*: VENDORCODE, VENDORNAME, Vendor_Type, ActiveFlag, Blacklisted), detail (/*: VENDORBRCD, the branches comma separated),
-- GST numbers (/*/*[i]: StateCode, GSTNo) and documents (/*/*[i]: DocumentName, DocumentNo)
CREATE PROCEDURE Usp_InsertVendor_NewPortal @XML, @DetXML, @GSTXML, @VendorDocXML, @EditFlag, @EntryBy
AS
INSERT INTO lannedor_VENDOR_HDR (VENDORCODE, VENDORNAME, Vendor_Type, ActiveFlag, Blacklisted)
VALUES (xml_value(@XML, '/*/VENDORCODE'), xml_value(@XML, '/*/VENDORNAME'), xml_value(@XML, '/*/Vendor_Type'), COALESCE(xml_value(@XML, '/*/ActiveFlag'), 'Y'), COALESCE(xml_value(@XML, '/*/Blacklisted'), 'N'))
ON CONFLICT (VENDORCODE) DO UPDATE SET VENDORNAME = excluded.VENDORNAME, Vendor_Type = excluded.Vendor_Type, ActiveFlag = excluded.ActiveFlag, Blacklisted = excluded.Blacklisted;
DELETE FROM lannedor_VENDOR_det WHERE VENDORCODE = xml_value(@XML, '/*/VENDORCODE');
INSERT INTO lannedor_VENDOR_det (VENDORCODE, VENDORBRCD) SELECT xml_value(@XML, '/*/VENDORCODE'), xml_value(@DetXML, '/*/VENDORBRCD') WHERE xml_count(@DetXML, '/*/VENDORBRCD') > 0;
DELETE FROM Oblelin_Vendor_Document WHERE VendorCode = xml_value(@XML, '/*/VENDORCODE');
INSERT INTO Oblelin_Vendor_Document (VendorCode, DocumentName, DocumentNo)
SELECT xml_value(@XML, '/*/VENDORCODE'), xml_value(@VendorDocXML, '/*/*[' || x.i || ']/DocumentName'), xml_value(@VendorDocXML, '/*/*[' || x.i || ']/DocumentNo')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@VendorDocXML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@VendorDocXML, '/*/*');
DELETE FROM Oblelin_Vendor_GSTDetails WHERE VendorCode = xml_value(@XML, '/*/VENDORCODE');
INSERT INTO Oblelin_Vendor_GSTDetails (VendorCode, StateCode, GSTNo)
SELECT xml_value(@XML, '/*/VENDORCODE'), xml_value(@GSTXML, '/*/*[' || x.i || ']/StateCode'), xml_value(@GSTXML, '/*/*[' || x.i || ']/GSTNo')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@GSTXML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@GSTXML, '/*/*');
SELECT '1' AS Status;
SELECT VENDORCODE, VENDORNAME, RateType, RateID FROM lannedor_VENDOR_HDR ORDER BY VENDORCODE;
SELECT VENDORCODE, VENDORBRCD FROM lannedor_VENDOR_det ORDER BY VENDORCODE;
GO

-- active vendors of a branch that are not blacklisted
CREATE PROCEDURE Sp_GetVendorObjectWithoutBlacklisted @BaseLocationCode
AS
SELECT h.VENDORCODE, h.VENDORNAME, h.RateType, h.RateID
FROM lannedor_VENDOR_HDR h JOIN lannedor_VENDOR_det d ON d.VENDORCODE = h.VENDORCODE
WHERE ',' || d.VENDORBRCD || ',' LIKE '%,' || @BaseLocationCode || ',%' AND COALESCE(h.Blacklisted, 'N') = 'N' AND COALESCE(h.ActiveFlag, 'Y') = 'Y'
ORDER BY h.VENDORCODE;
GO

CREATE PROCEDURE Sp_GetVendorDetObject
AS
SELECT VENDORCODE, VENDORBRCD FROM lannedor_VENDOR_det ORDER BY VENDORCODE;
GO

CREATE PROCEDURE Sp_GetVendorDocument @VendorId
AS
SELECT VendorCode, DocumentName, DocumentNo FROM Oblelin_Vendor_Document WHERE VendorCode = @VendorId ORDER BY DocumentName;
GO

-- J16: optimum route (/*: RouteCode, FromLoc, ToLoc, Distance) and location connections (/*/*[i]: LocCode, ConnectedLoc, Distance);
-- after the status: the list and the locations it covers
CREATE PROCEDURE Usp_InsertOptimumRoute_NewPortal @XML, @EditFlag, @EntryBy
AS
INSERT OR REPLACE INTO Lannedor_master_OptimumRouteMaster (RouteCode, FromLoc, ToLoc, Distance, EntryBy)
VALUES (xml_value(@XML, '/*/RouteCode'), xml_value(@XML, '/*/FromLoc'), xml_value(@XML, '/*/ToLoc'), xml_value(@XML, '/*/Distance'), @EntryBy);
SELECT '1' AS Status;
SELECT RouteCode, FromLoc, ToLoc, Distance FROM Lannedor_master_OptimumRouteMaster ORDER BY RouteCode;
SELECT LocCode, LocName FROM lannedor_location WHERE LocCode IN (SELECT FromLoc FROM Lannedor_master_OptimumRouteMaster UNION SELECT ToLoc FROM Lannedor_master_OptimumRouteMaster) ORDER BY LocCode;
GO

CREATE PROCEDURE Sp_GetOptimumRouteObject
AS
SELECT RouteCode, FromLoc, ToLoc, Distance FROM Lannedor_master_OptimumRouteMaster ORDER BY RouteCode;
GO

CREATE PROCEDURE Usp_InsertLocationConnection_NewPortal @XML, @EditFlag, @EntryBy
AS
INSERT OR REPLACE INTO Lannedor_master_LocationConnection (LocCode, ConnectedLoc, Distance, EntryBy)
SELECT xml_value(@XML, '/*/*[' || x.i || ']/LocCode'), xml_value(@XML, '/*/*[' || x.i || ']/ConnectedLoc'), xml_value(@XML, '/*/*[' || x.i || ']/Distance'), @EntryBy
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT '1' AS Status;
SELECT LocCode, ConnectedLoc, Distance FROM Lannedor_master_LocationConnection ORDER BY LocCode, ConnectedLoc;
SELECT LocCode, LocName FROM lannedor_location WHERE LocCode IN (SELECT LocCode FROM Lannedor_master_LocationConnection UNION SELECT ConnectedLoc FROM Lannedor_master_LocationConnection) ORDER BY LocCode;
GO

CREATE PROCEDURE Sp_GetLocationConnectionObject
AS
SELECT LocCode, ConnectedLoc, Distance FROM Lannedor_master_LocationConnection ORDER BY LocCode, ConnectedLoc;
GO

-- J17: vehicle type (/*: Type_Code, Type_Name, ActiveFlag)
CREATE PROCEDURE usp_InsertUpdate_lannedor_Vehicle_Type @XML, @Entry_EditFlag, @Finyear
AS
INSERT OR REPLACE INTO lannedor_Vehicle_Type (Type_Code, Type_Name, ActiveFlag)
VALUES (xml_value(@XML, '/*/Type_Code'), xml_value(@XML, '/*/Type_Name'), COALESCE(xml_value(@XML, '/*/ActiveFlag'), 'Y'));
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE Usp_GetVehicleTypeList
AS
SELECT Type_Code, Type_Name, ActiveFlag FROM lannedor_Vehicle_Type ORDER BY Type_Code;
GO

-- J18: delivery zone of a location (/*: Zoneid, 0 for a new one, ZoneName, Location)
CREATE PROCEDURE usp_InsertUpdate_lannedor_Delivery_Zone @XML, @Entry_EditFlag, @Finyear
AS
INSERT OR REPLACE INTO lannedor_Delivery_Zone (Zoneid, ZoneName, Location)
VALUES (NULLIF(CAST(xml_value(@XML, '/*/Zoneid') AS INTEGER), 0), xml_value(@XML, '/*/ZoneName'), xml_value(@XML, '/*/Location'));
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_Delivery_Zone_List
AS
SELECT Zoneid, ZoneName, Location FROM lannedor_Delivery_Zone ORDER BY Zoneid;
GO

-- J19: airport (/*: Airportcode, Airportname, City, activeflag); flight schedule header (/*: Flightcode, Flightnumber, Airlinecode,
-- fromAirportcode, activeflag) with its airport stops (/*/*[i]: Airportcode, dep_time), which replace the flight's earlier stops
CREATE PROCEDURE usp_InsertUpdate_lannedor_Master_Airport @XML, @Entry_EditFlag, @Finyear
AS
INSERT OR REPLACE INTO lannedor_Master_Airport (Airportcode, Airportname, City, activeflag)
VALUES (xml_value(@XML, '/*/Airportcode'), xml_value(@XML, '/*/Airportname'), xml_value(@XML, '/*/City'), COALESCE(xml_value(@XML, '/*/activeflag'), 'Y'));
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE Usp_Get_lannedor_Master_Airport_Detail
AS
SELECT Airportcode, Airportname, City, activeflag FROM lannedor_Master_Airport ORDER BY Airportcode;
GO

CREATE PROCEDURE usp_InsertUpdate_lannedor_Master_Flight_Schedule_Det @HdrXML, @XML, @Entry_EditFlag, @Finyear
AS
INSERT OR REPLACE INTO lannedor_Master_Flight_Schedule_Hdr (Flightcode, Flightnumber, Airlinecode, fromAirportcode, activeflag)
VALUES (xml_value(@HdrXML, '/*/Flightcode'), xml_value(@HdrXML, '/*/Flightnumber'), xml_value(@HdrXML, '/*/Airlinecode'), xml_value(@HdrXML, '/*/fromAirportcode'), COALESCE(xml_value(@HdrXML, '/*/activeflag'), 'Y'));
DELETE FROM lannedor_Master_Flight_Schedule_Det WHERE Flightcode = xml_value(@HdrXML, '/*/Flightcode');
INSERT INTO lannedor_Master_Flight_Schedule_Det (Flightcode, Airportcode, dep_time)
SELECT xml_value(@HdrXML, '/*/Flightcode'), xml_value(@XML, '/*/*[' || x.i || ']/Airportcode'), xml_value(@XML, '/*/*[' || x.i || ']/dep_time')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
SELECT Flightcode, Airportcode, dep_time FROM lannedor_Master_Flight_Schedule_Det ORDER BY Flightcode, dep_time;
SELECT Flightcode, Flightnumber, Airlinecode, fromAirportcode, activeflag FROM lannedor_Master_Flight_Schedule_Hdr ORDER BY Flightcode;
GO

CREATE PROCEDURE USP_Flight_Schedule_List_Det
AS
SELECT Flightcode, Airportcode, dep_time FROM lannedor_Master_Flight_Schedule_Det ORDER BY Flightcode, dep_time;
GO

CREATE PROCEDURE USP_Flight_Schedule_Hdr_List
AS
SELECT Flightcode, Flightnumber, Airlinecode, fromAirportcode, activeflag FROM lannedor_Master_Flight_Schedule_Hdr ORDER BY Flightcode;
GO

-- J20: fleet work groups and task types (code 0: a new one numbered after the last); the description check ignores the spaces around it
CREATE PROCEDURE USP_INSERT_WORKGROUP @GROUPCODE, @GROUPDESC, @FLAG, @ENTRY_BY, @Asset_Type
AS
INSERT OR REPLACE INTO LANNEDOR_FLEET_WORKGROUPMST (W_GRPCD, W_GRPDESC, ENTRY_BY, ENTRY_DT, Asset_Type, ACTIVE_FLAG)
VALUES (COALESCE(NULLIF(CAST(@GROUPCODE AS INTEGER), 0), (SELECT COALESCE(MAX(W_GRPCD), 0) + 1 FROM LANNEDOR_FLEET_WORKGROUPMST)), @GROUPDESC, @ENTRY_BY, datetime('now', 'localtime'), @Asset_Type, @FLAG);
SELECT 'Done' AS TranXaction, COALESCE(NULLIF(CAST(@GROUPCODE AS INTEGER), 0), (SELECT MAX(W_GRPCD) FROM LANNEDOR_FLEET_WORKGROUPMST)) AS W_GRPCD;
SELECT W_GRPCD, W_GRPDESC, ENTRY_BY, Asset_Type, ACTIVE_FLAG FROM LANNEDOR_FLEET_WORKGROUPMST ORDER BY W_GRPCD;
GO

CREATE PROCEDURE CheckDuplicateWorkGroup @GRPDESC
AS
SELECT COUNT(*) AS Cnt FROM LANNEDOR_FLEET_WORKGROUPMST WHERE upper(W_GRPDESC) = upper(trim(@GRPDESC));
GO

CREATE PROCEDURE USP_INSERTUPDATE_LANNEDOR_FLEET_TASKTYPEMST @TaskTypeId, @TaskType, @AccCode, @ActiveFlag, @EntryBy
AS
INSERT OR REPLACE INTO LANNEDOR_FLEET_TASKTYPEMST (TaskTypeID, TaskType, AccCode, ActiveFlag, EntryBy, EntryDt)
VALUES (COALESCE(NULLIF(CAST(@TaskTypeId AS INTEGER), 0), (SELECT COALESCE(MAX(TaskTypeID), 0) + 1 FROM LANNEDOR_FLEET_TASKTYPEMST)), @TaskType, @AccCode, @ActiveFlag, @EntryBy, datetime('now', 'localtime'));
SELECT 'Done' AS TranXaction, COALESCE(NULLIF(CAST(@TaskTypeId AS INTEGER), 0), (SELECT MAX(TaskTypeID) FROM LANNEDOR_FLEET_TASKTYPEMST)) AS TaskTypeID;
SELECT t.TaskTypeID, t.TaskType, t.AccCode, (SELECT a.Acccode || ' :' || a.Accdesc FROM lannedor_acctinfo a WHERE a.Acccategory = 'EXPENSE' AND a.Company_Acccode = t.AccCode) AS AccDesc,
    t.ActiveFlag, t.EntryBy, t.EntryDt
FROM LANNEDOR_FLEET_TASKTYPEMST t ORDER BY t.TaskTypeID;
GO

-- J21: general task of a work group (task code 0: a new one)
CREATE PROCEDURE usp_Insert_LANNEDOR_FLEET_GENERALTASKMST @W_GRPCD, @TASKCD, @TASKDESC, @LABOUR_HRS, @ACTIVE_FLAG, @ENTRY_BY, @TASKTYP
AS
INSERT OR REPLACE INTO LANNEDOR_FLEET_GENERALTASKMST (W_GRPCD, TASKCD, TASKDESC, LABOUR_HRS, ACTIVE_FLAG, ENTRY_BY, TASKTYP)
VALUES (CAST(@W_GRPCD AS INTEGER), NULLIF(CAST(@TASKCD AS INTEGER), 0), @TASKDESC, @LABOUR_HRS, @ACTIVE_FLAG, @ENTRY_BY, @TASKTYP);
SELECT 'Done' AS TranXaction;
GO

-- J22: spare parts; the new code follows the number of parts
CREATE PROCEDURE usp_CreateSparePartCode
AS
SELECT 'SP' || printf('%05d', (SELECT COUNT(*) FROM LANNEDOR_FLEET_SPAREPARTHDR) + 1) AS Part_Id;
GO

CREATE PROCEDURE usp_SparePartHdrInsertUpdate @AddEdit, @Part_Id, @Part_Type, @Part_Category, @Selling_Price, @Avg_Cost, @Description, @Unit_Of_Inventory, @Reorder_Point, @Reorder_Qty, @ExpDt, @ExpKms, @W_GRPDC, @SKU_GRPDC, @TaskTypeId
AS
INSERT OR REPLACE INTO LANNEDOR_FLEET_SPAREPARTHDR (Part_Id, Part_Type, Part_Category, Selling_Price, Avg_Cost, Description, Unit_Of_Inventory, Reorder_Point, Reorder_Qty,
    ExpDt, ExpKms, W_GRPDC, SKU_GRPDC, TaskTypeId, EntryDate)
VALUES (@Part_Id, @Part_Type, @Part_Category, @Selling_Price, @Avg_Cost, @Description, @Unit_Of_Inventory, @Reorder_Point, @Reorder_Qty, @ExpDt, @ExpKms, @W_GRPDC, @SKU_GRPDC, @TaskTypeId,
    COALESCE((SELECT EntryDate FROM LANNEDOR_FLEET_SPAREPARTHDR WHERE Part_Id = @Part_Id), datetime('now', 'localtime')));
SELECT 'Done' AS TranXaction, @Part_Id AS Part_Id;
GO

CREATE PROCEDURE usp_SparePartHdr_List @Fromdate, @Todate, @PartID
AS
SELECT Part_Id, Part_Type, Part_Category, Selling_Price, Avg_Cost, Description, Unit_Of_Inventory, Reorder_Point, Reorder_Qty, ExpDt, ExpKms, W_GRPDC, SKU_GRPDC, TaskTypeId
FROM LANNEDOR_FLEET_SPAREPARTHDR
WHERE (COALESCE(@PartID, '') = '' OR Part_Id = @PartID) AND (COALESCE(@Fromdate, '') = '' OR date(EntryDate) BETWEEN date(@Fromdate) AND date(@Todate))
ORDER BY Part_Id;
GO

CREATE PROCEDURE usp_SparePartDetInsertUpdate @AddEdit, @Part_ID, @Vendorcode, @Vendor_Part_No, @Manufacturer, @Cost, @Leadtime
AS
DELETE FROM LANNEDOR_FLEET_SPAREPARTDET WHERE Part_ID = @Part_ID AND Vendorcode = @Vendorcode;
INSERT INTO LANNEDOR_FLEET_SPAREPARTDET (Part_ID, Vendorcode, Vendor_Part_No, Manufacturer, Cost, Leadtime) VALUES (@Part_ID, @Vendorcode, @Vendor_Part_No, @Manufacturer, @Cost, @Leadtime);
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE usp_SparePartDet_List @PartID
AS
SELECT Part_ID, Vendorcode, Vendor_Part_No, Manufacturer, Cost, Leadtime FROM LANNEDOR_FLEET_SPAREPARTDET WHERE Part_ID = @PartID ORDER BY Vendorcode;
GO

-- J23: scheduled-maintenance task template: header (the vehicle type codes, comma separated) and its task lines
CREATE PROCEDURE USP_Insert_Lannedor_Fleet_SM_Task_Hdr @VEH_TYPE_CODE, @Entry_By
AS
INSERT INTO Lannedor_Fleet_SM_Task_Hdr (VEH_TYPE_CODE, Entry_By, Entry_Date) VALUES (@VEH_TYPE_CODE, @Entry_By, datetime('now', 'localtime'));
SELECT 'Done' AS TranXaction, last_insert_rowid() AS SMTask_Id;
GO

CREATE PROCEDURE USP_Update_Lannedor_Fleet_SM_Task_Hdr @SMTask_Id, @VEH_TYPE_CODE, @Entry_By
AS
UPDATE Lannedor_Fleet_SM_Task_Hdr SET VEH_TYPE_CODE = @VEH_TYPE_CODE, Entry_By = @Entry_By WHERE SMTask_Id = CAST(@SMTask_Id AS INTEGER);
SELECT 'Done' AS TranXaction, @SMTask_Id AS SMTask_Id;
GO

CREATE PROCEDURE Usp_Insert_Lannedor_Fleet_SM_Task_Det @W_GRPCD, @TASKDESC, @TASKTYP, @T_UOM, @SERVICE_INTERVALS_DAY, @SERVICE_INTERVALS_KMS, @ADV_NOTIFICATION_DAY, @ADV_NOTIFACATION_KMS, @ACTIVE_FLAG, @ENTRY_BY, @UPDATE_BY, @SMTask_Id, @Task_Id, @Estimated_Hrs
AS
INSERT INTO Lannedor_Fleet_SM_Task_Det (SMTask_Id, Task_Id, W_GRPCD, TASKDESC, TASKTYP, T_UOM, SERVICE_INTERVALS_DAY, SERVICE_INTERVALS_KMS, ADV_NOTIFICATION_DAY, ADV_NOTIFACATION_KMS,
    ACTIVE_FLAG, ENTRY_BY, Estimated_Hrs)
VALUES (CAST(@SMTask_Id AS INTEGER), CAST(@Task_Id AS INTEGER), @W_GRPCD, @TASKDESC, @TASKTYP, @T_UOM, @SERVICE_INTERVALS_DAY, @SERVICE_INTERVALS_KMS, @ADV_NOTIFICATION_DAY, @ADV_NOTIFACATION_KMS,
    @ACTIVE_FLAG, @ENTRY_BY, @Estimated_Hrs);
SELECT 'Done' AS TranXaction;
GO

-- J24: jobsheet approval amount of a hierarchy level (Id 0: a new row; the bank amount comes before JS_TYPE) and the approval mail settings (one row)
CREATE PROCEDURE Usp_Update_Lannedor_Fleet_JS_Approval_Hrchy_Amt_NewPortal @Id, @LOC_HRCHY_CODE, @LOC_APPROVE_AMT, @LOC_APPROVE_AMT_BANK, @JS_TYPE, @UPDATE_BY
AS
INSERT OR REPLACE INTO Lannedor_Fleet_JS_Approval_Hrchy_Amt (ID, LOC_HRCHY_CODE, JS_TYPE, LOC_APPROVE_AMT, UPDATE_BY, LOC_APPROVE_AMT_BANK)
VALUES (NULLIF(CAST(@Id AS INTEGER), 0), @LOC_HRCHY_CODE, @JS_TYPE, @LOC_APPROVE_AMT, @UPDATE_BY, @LOC_APPROVE_AMT_BANK);
SELECT 'Done' AS TranXaction;
SELECT ID, LOC_HRCHY_CODE, JS_TYPE, LOC_APPROVE_AMT, UPDATE_BY, LOC_APPROVE_AMT_BANK FROM Lannedor_Fleet_JS_Approval_Hrchy_Amt ORDER BY ID;
GO

CREATE PROCEDURE Usp_Update_Lannedor_Fleet_JobApprovalMailSettings @SMTP_Server, @From_Address, @From_To, @Update_By
AS
DELETE FROM Lannedor_Fleet_JobApprovalMailSettings;
INSERT INTO Lannedor_Fleet_JobApprovalMailSettings (SMTP_Server, From_Address, From_To, Update_By) VALUES (@SMTP_Server, @From_Address, @From_To, @Update_By);
SELECT 'Done' AS TranXaction;
GO

-- J26: opening balances (/*/*[i]: Acccode, Brcd, OpenDebit, OpenCredit); the list gives the accounts of a category (all when
-- empty) or one account, with their opening balance at the branch
CREATE PROCEDURE usp_SetOpeningBalance @XML
AS
INSERT OR REPLACE INTO lannedor_acct_opening (Acccode, Brcd, OpenDebit, OpenCredit)
SELECT xml_value(@XML, '/*/*[' || x.i || ']/Acccode'), xml_value(@XML, '/*/*[' || x.i || ']/Brcd'), COALESCE(xml_value(@XML, '/*/*[' || x.i || ']/OpenDebit'), 0), COALESCE(xml_value(@XML, '/*/*[' || x.i || ']/OpenCredit'), 0)
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE Usp_Account_Data_Opnening_Balance @AccountCode, @Accountcat, @Location, @Branch
AS
SELECT a.Acccode, a.Accdesc, a.Acccategory, a.Company_Acccode, a.groupcode, @Branch AS brcd, a.ActiveFlag, COALESCE(o.OpenDebit, 0) AS OpenDebit, COALESCE(o.OpenCredit, 0) AS OpenCredit
FROM lannedor_acctinfo a LEFT JOIN lannedor_acct_opening o ON o.Acccode = a.Acccode AND o.Brcd = @Branch
WHERE (COALESCE(@AccountCode, '') = '' OR a.Acccode = @AccountCode) AND (COALESCE(@Accountcat, '') = '' OR a.Acccategory = @Accountcat)
ORDER BY a.Acccode;
GO

-- J27: cheques of the vendor bill payments (one a voucher) issued between the dates
CREATE PROCEDURE Usp_Chq_PrintList @CHQNO, @DATEFROM, @DATETO
AS
SELECT p.ChqNo AS Chqno, p.ChqDate AS Chqdt, SUM(p.PayAmt) AS Chqamt, p.BRCD AS COLBRCD
FROM lannedor_VENDORBILL_PAYMENT p
WHERE COALESCE(p.ChqNo, '') <> '' AND (COALESCE(@CHQNO, '') = '' OR p.ChqNo = @CHQNO) AND date(p.ChqDate) BETWEEN date(@DATEFROM) AND date(@DATETO)
GROUP BY p.VoucherNo, p.ChqNo, p.ChqDate, p.BRCD
ORDER BY p.ChqDate, p.ChqNo;
GO

-- J28: a service of a vendor
CREATE PROCEDURE usp_InsertVendorServiceMapping @VenCode, @Code
AS
INSERT INTO Lannedor_Vendor_Service_Mapping_master (vendorcode, vendor_service_code) SELECT @VenCode, @Code
WHERE NOT EXISTS (SELECT 1 FROM Lannedor_Vendor_Service_Mapping_master WHERE vendorcode = @VenCode AND vendor_service_code = @Code);
SELECT 'Done' AS TranXaction;
GO

-- J30: vendor types for loading/unloading (/*/*[i]: Loadingtype, DocumentType, VendorType) at the branch
CREATE PROCEDURE USP_InsertLoadingUnLoading_VendorType_Mapping @XML, @branch
AS
INSERT INTO OBLELIN_LoadingUnLoading_VendorType_Mapping (Loadingtype, Location, DocumentType, VendorType)
SELECT xml_value(@XML, '/*/*[' || x.i || ']/Loadingtype'), @branch, xml_value(@XML, '/*/*[' || x.i || ']/DocumentType'), xml_value(@XML, '/*/*[' || x.i || ']/VendorType')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT '1' AS STATUS;
GO

CREATE PROCEDURE USP_GetLoadingUnLoadingVendorTypeMappingList @Loadingtype, @Location, @DocumentType
AS
SELECT Loadingtype, Location, DocumentType, VendorType FROM OBLELIN_LoadingUnLoading_VendorType_Mapping
WHERE Loadingtype = @Loadingtype AND Location = @Location AND (COALESCE(@DocumentType, '') = '' OR DocumentType = @DocumentType)
ORDER BY VendorType;
GO

-- J31: vendors mapped to employees (/*/*[i]: VendorCode, UserId)
CREATE PROCEDURE USP_InsertVendor_Employee_Mapping @XML, @UserName
AS
INSERT INTO Oblelin_VendorEmployeeMapping (VendorCode, UserId, EntryBy)
SELECT xml_value(@XML, '/*/*[' || x.i || ']/VendorCode'), xml_value(@XML, '/*/*[' || x.i || ']/UserId'), @UserName
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT '1' AS STATUS;
GO

-- J32: PRS/DRS limit per vehicle type of a branch (/*/*[i]: Type_Code, MaxLimit); the rows replace that branch's earlier ones
CREATE PROCEDURE USP_AddPRSDRSMaxLimit @InnerXml, @PDCType, @BRCD, @BaseUserName
AS
DELETE FROM OBLELIN_PRSDRS_MaxLimit WHERE PDCType = @PDCType AND BRCD = @BRCD;
INSERT INTO OBLELIN_PRSDRS_MaxLimit (PDCType, BRCD, Type_Code, MaxLimit, EntryBy)
SELECT @PDCType, @BRCD, xml_value(@InnerXml, '/*/*[' || x.i || ']/Type_Code'), xml_value(@InnerXml, '/*/*[' || x.i || ']/MaxLimit'), @BaseUserName
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@InnerXml, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@InnerXml, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_GET_PRDDRSMaxLimitList @PDCType, @BRANCH
AS
SELECT m.Type_Code, v.Type_Name, m.MaxLimit FROM OBLELIN_PRSDRS_MaxLimit m LEFT JOIN lannedor_Vehicle_Type v ON v.Type_Code = m.Type_Code
WHERE m.PDCType = @PDCType AND m.BRCD = @BRANCH ORDER BY m.Type_Code;
GO

-- J33: attached vendor of a location (/*: VendorCode, RateType), mode 1 PDC with its weight-slab rates (/*/*[i]: FromKg, ToKg, Rate),
-- mode 2 contractual
CREATE PROCEDURE USP_AddEditPDCattachedvendor @MstDetails, @BaseUserName, @BaseLocationCode, @Mode, @Xml_Mst
AS
INSERT INTO PDC_attached_vendor_master (VendorCode, RateType, BRCD, Mode, EntryBy)
VALUES (xml_value(@MstDetails, '/*/VendorCode'), xml_value(@MstDetails, '/*/RateType'), @BaseLocationCode, @Mode, @BaseUserName);
INSERT INTO CYGNYS_PDC_Attached_Vendor_Kg_Rate (Id, FromKg, ToKg, Rate)
SELECT (SELECT MAX(Id) FROM PDC_attached_vendor_master), xml_value(@Xml_Mst, '/*/*[' || x.i || ']/FromKg'), xml_value(@Xml_Mst, '/*/*[' || x.i || ']/ToKg'), xml_value(@Xml_Mst, '/*/*[' || x.i || ']/Rate')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml_Mst, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Xml_Mst, '/*/*');
SELECT '1' AS Status;
GO

CREATE PROCEDURE USP_GetPDCAttachedvendorDetails
AS
SELECT p.Id, p.VendorCode, v.VENDORNAME AS VendorName, p.RateType, p.BRCD FROM PDC_attached_vendor_master p LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = p.VendorCode
WHERE p.Mode = '1' ORDER BY p.Id;
GO

CREATE PROCEDURE USP_GetContractualvendorDetails
AS
SELECT p.Id, p.VendorCode, v.VENDORNAME AS VendorName, p.RateType, p.BRCD FROM PDC_attached_vendor_master p LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = p.VendorCode
WHERE p.Mode = '2' ORDER BY p.Id;
GO

CREATE PROCEDURE USP_GET_PDCAttachedVendorDetails @id
AS
SELECT Id, FromKg, ToKg, Rate FROM CYGNYS_PDC_Attached_Vendor_Kg_Rate WHERE Id = CAST(@id AS INTEGER) ORDER BY FromKg;
GO

-- J34: docket series books of the location allotted to customers (/*/*[i]: BookCode, CustomerCode)
CREATE PROCEDURE USP_SeriasAddToCustomer @XML, @UserName, @Location, @CompnayCode
AS
INSERT INTO OBLELIN_Docket_CustSeries_HDR (BookCode, SrFrom, SrTo, CustomerCode, Location, EntryBy)
SELECT d.BookCode, d.SrFrom, d.SrTo, xml_value(@XML, '/*/*[' || x.i || ']/CustomerCode'), @Location, @UserName
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
JOIN lannedor_DCR_Header d ON d.BookCode = xml_value(@XML, '/*/*[' || x.i || ']/BookCode') AND d.Location = @Location
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_GetSeriasList @BookCode, @IsSuffix, @SuffixChar, @SrFrom, @Location, @UserName, @CompanyCode
AS
SELECT d.BookCode, d.SrFrom, d.SrTo, d.Location, c.CustomerCode
FROM lannedor_DCR_Header d LEFT JOIN OBLELIN_Docket_CustSeries_HDR c ON c.BookCode = d.BookCode
WHERE d.Location = @Location AND d.CompanyCode = @CompanyCode AND (COALESCE(@BookCode, '') = '' OR d.BookCode = @BookCode) AND (COALESCE(@SrFrom, '') = '' OR d.SrFrom = @SrFrom)
ORDER BY d.BookCode;
GO

-- J35: dockets added for counter delivery (at their destination) and not yet delivered; delivery rows (/*/*[i]: DOCKNO, DelPkgs, ReceivedBy)
CREATE PROCEDURE USP_CounterDeliveryList @FromDate, @ToDate, @DOCKNO, @Location
AS
SELECT c.DOCKNO, substr(c.EntryDate, 1, 10) AS DOCKDate, d.ORGNCD AS Origin, d.DESTCD AS Destination, COALESCE(d.PKGSNO, 0) AS Pen_DelPkgs, c.AddRemove, c.Reason
FROM OBLELIN_CounterDelivery c LEFT JOIN LanneDor_Master_Docket d ON d.DOCKNO = c.DOCKNO
WHERE c.AddRemove = 1 AND c.ReceivedBy IS NULL AND date(c.EntryDate) BETWEEN @FromDate AND @ToDate AND (COALESCE(@DOCKNO, '') = '' OR c.DOCKNO = @DOCKNO)
    AND COALESCE(d.DESTCD, @Location) = @Location
ORDER BY c.DOCKNO;
GO

CREATE PROCEDURE usp_XML_CounterDelivery_Update @XML_Det, @BaseUserName
AS
UPDATE OBLELIN_CounterDelivery SET DelPkgs = xml_value(@XML_Det, '/*/*[DOCKNO="' || DOCKNO || '"]/DelPkgs'),
    ReceivedBy = xml_value(@XML_Det, '/*/*[DOCKNO="' || DOCKNO || '"]/ReceivedBy'), DeliveredBy = @BaseUserName
WHERE xml_count(@XML_Det, '/*/*[DOCKNO="' || DOCKNO || '"]') > 0;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Docket not found' END AS TranXaction;
GO

-- J36: the branch of a pickup request
CREATE PROCEDURE USP_PRQ_BRCD_ChangeList @DocketNo
AS
SELECT PRQNo, BRCD FROM OBLELIN_PickupRequest WHERE PRQNo = @DocketNo;
GO

CREATE PROCEDURE USP_PRQ_BRCD_Chnage_Submit @ChangeBRCD, @PRQNo, @BaseUserName
AS
UPDATE OBLELIN_PickupRequest SET BRCD = @ChangeBRCD WHERE PRQNo = @PRQNo;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'PRQ not found' END AS TranXaction;
GO

-- J37: leave requests (/*: UserId, LeaveType, FromDate, ToDate, Reason), pending (P) until approved (A) or rejected (R)
CREATE PROCEDURE Usp_OBLELIN_LeaveDetail_Insert @Xml_Mst_Details
AS
INSERT INTO OBLELIN_Leave_Master (UserId, LeaveType, FromDate, ToDate, Reason, Status)
VALUES (xml_value(@Xml_Mst_Details, '/*/UserId'), xml_value(@Xml_Mst_Details, '/*/LeaveType'), xml_value(@Xml_Mst_Details, '/*/FromDate'), xml_value(@Xml_Mst_Details, '/*/ToDate'), xml_value(@Xml_Mst_Details, '/*/Reason'), 'P');
SELECT xml_value(@Xml_Mst_Details, '/*/UserId') AS UserId;
GO

CREATE PROCEDURE USP_LeaveDetail_List @userId, @type
AS
SELECT Id, UserId, LeaveType, FromDate, ToDate, Reason, Status, ApprovRejectBy FROM OBLELIN_Leave_Master
WHERE UserId = @userId AND (COALESCE(@type, '') = '' OR Status = @type) ORDER BY Id;
GO

CREATE PROCEDURE USP_ApprovOrRejectUserLeave @id, @userId, @type, @Approv_Reject_By
AS
UPDATE OBLELIN_Leave_Master SET Status = @type, ApprovRejectBy = @Approv_Reject_By WHERE Id = CAST(@id AS INTEGER) AND UserId = @userId AND Status = 'P';
SELECT CASE WHEN changes() > 0 THEN '1' ELSE '0' END AS STATUS;
GO

-- J38: feelings (/*: UserId, Feeling), pending (1) until shared (2) or rejected (3); news and bulletins (/*: NewsId, 0 for a new one, Title, Description)
CREATE PROCEDURE Usp_InsertFeelingMaster_NewPortal @XML, @EditFlag, @EntryBy
AS
INSERT INTO OBLELIN_User_Feelings (UserId, Feeling, Status, StatusCode, EntryBy, EntryDate)
VALUES (xml_value(@XML, '/*/UserId'), xml_value(@XML, '/*/Feeling'), '1', 1, @EntryBy, datetime('now', 'localtime'));
SELECT '1' AS Status;
SELECT FeelingId, UserId, Feeling, Status, StatusCode, EntryBy FROM OBLELIN_User_Feelings ORDER BY FeelingId;
GO

CREATE PROCEDURE USP_GetUserFeelingsDetails @UserId
AS
SELECT FeelingId, UserId, Feeling, Status, StatusCode, EntryBy FROM OBLELIN_User_Feelings WHERE UserId = @UserId ORDER BY FeelingId;
GO

CREATE PROCEDURE USP_PendingFeelingDetails
AS
SELECT FeelingId, UserId, Feeling, Status, StatusCode, EntryBy FROM OBLELIN_User_Feelings WHERE Status = '1' ORDER BY FeelingId;
GO

CREATE PROCEDURE USP_GetSharedFeelingDetails
AS
SELECT FeelingId, UserId, Feeling, Status, StatusCode, EntryBy FROM OBLELIN_User_Feelings WHERE Status = '2' AND StatusCode = 1 ORDER BY FeelingId;
GO

CREATE PROCEDURE Usp_ShareRejectFeeling @feelingId, @Status, @EntryBy
AS
UPDATE OBLELIN_User_Feelings SET Status = @Status WHERE FeelingId = CAST(@feelingId AS INTEGER);
SELECT CASE WHEN changes() > 0 THEN '1' ELSE '0' END AS Status;
GO

CREATE PROCEDURE Usp_ActiveInactiveFeeling @feelingId, @StatusCode, @EntryBy
AS
UPDATE OBLELIN_User_Feelings SET StatusCode = CASE WHEN @StatusCode = 'True' THEN 1 ELSE 0 END WHERE FeelingId = CAST(@feelingId AS INTEGER);
SELECT CASE WHEN changes() > 0 THEN '1' ELSE '0' END AS Status;
GO

CREATE PROCEDURE Usp_AddEdit_NewsAndBulletinDetails_NewPortal @XML, @EntryBy
AS
INSERT OR REPLACE INTO Oblelin_NewsAndBulletins (NewsId, Title, Description, EntryBy, EntryDate)
VALUES (NULLIF(CAST(xml_value(@XML, '/*/NewsId') AS INTEGER), 0), xml_value(@XML, '/*/Title'), xml_value(@XML, '/*/Description'), @EntryBy, datetime('now', 'localtime'));
SELECT '1' AS Status;
GO

CREATE PROCEDURE USP_GetNewsAndBulletinDetails
AS
SELECT NewsId, Title, Description, EntryBy FROM Oblelin_NewsAndBulletins ORDER BY NewsId DESC;
GO

-- J1: login context. A user's type; a password lasts 90 days from the user's entry ('1-0' expired, else '0-' and the days left);
-- the working locations are the main location and those reporting to it, at any depth
CREATE PROCEDURE USP_GetLoginUserType @VendorType, @Username
AS
SELECT User_Type FROM LanneDor_Master_Users WHERE UserId = @Username AND ActiveFlag = 'Y';
GO

CREATE PROCEDURE USP_CheckUserPasswordExpired @Username
AS
SELECT CASE WHEN d >= 90 THEN '1-0' ELSE '0-' || (90 - d) END AS Expired
FROM (SELECT CAST(julianday('now', 'localtime') - julianday(COALESCE(EntryDate, datetime('now', 'localtime'))) AS INTEGER) AS d
    FROM LanneDor_Master_Users WHERE UserId = @Username AND ActiveFlag = 'Y');
GO

CREATE PROCEDURE USP_GetComapanyDetails
AS
SELECT CompanyCode, CompanyName FROM LANNEDOR_COMPANY_MASTER ORDER BY CompanyCode;
GO

CREATE PROCEDURE usp_WorkingLocations @BaseLocationCode, @MainLocCode
AS
WITH RECURSIVE t(LocCode) AS (SELECT @MainLocCode UNION SELECT l.LocCode FROM lannedor_location l JOIN t ON l.Report_Loc = t.LocCode)
SELECT l.LocCode, l.LocCode || ' : ' || l.LocName AS Location FROM lannedor_location l JOIN t ON t.LocCode = l.LocCode WHERE l.ActiveFlag = 'Y' ORDER BY l.LocCode;
GO

-- the companies the employee is mapped to, and the user's own
CREATE PROCEDURE CompanyMappedToEmployee @UserId
AS
SELECT c.CompanyCode, c.CompanyName FROM LANNEDOR_COMPANY_MASTER c
WHERE c.CompanyCode IN (SELECT CompanyCode FROM Lannedor_Emp_Company WHERE EmpCode = @UserId UNION SELECT CompanyCode FROM LanneDor_Master_Users WHERE UserId = @UserId)
ORDER BY c.CompanyCode;
GO

-- J3: active users with their branch; managers are the users of a type (designation) at the location
CREATE PROCEDURE USP_GetUserDetailsforUserProfile
AS
SELECT u.UserId, u.Name, u.User_Type, u.BranchCode, l.LocName AS BrachName, u.EmpId, u.EmailId, u.PhoneNo, u.CompanyCode
FROM LanneDor_Master_Users u LEFT JOIN lannedor_location l ON l.LocCode = u.BranchCode WHERE u.ActiveFlag = 'Y' ORDER BY u.UserId;
GO

CREATE PROCEDURE USP_GetManagerFromDesignationandLocation @Category, @Location
AS
SELECT UserId, Name, User_Type, BranchCode FROM LanneDor_Master_Users WHERE User_Type = @Category AND BranchCode = @Location AND ActiveFlag = 'Y' ORDER BY Name;
GO

CREATE PROCEDURE Usp_Get_DesignationFromCategory @Category
AS
WITH RECURSIVE s(d, rest) AS (
    SELECT '', (SELECT Designation || ',' FROM OBLELIN_Designation_Mapping WHERE Category = @Category AND Active = 'Y')
    UNION ALL SELECT trim(substr(rest, 1, instr(rest, ',') - 1)), substr(rest, instr(rest, ',') + 1) FROM s WHERE rest <> '')
SELECT 'DESIGNATION' AS CodeType, d AS CodeId, d AS CodeDesc FROM s WHERE d <> '';
GO

-- J5: the rows (/*/*[i]: Category, Designation, Active) replace the categories' designations; '1' when saved
CREATE PROCEDURE USP_InsertDesignationMapping @Xml, @userName
AS
INSERT INTO OBLELIN_Designation_Mapping (Category, Designation, Active, Entryby, Entrydt)
SELECT xml_value(@Xml, '/*/*[' || x.i || ']/Category'), xml_value(@Xml, '/*/*[' || x.i || ']/Designation'), COALESCE(xml_value(@Xml, '/*/*[' || x.i || ']/Active'), 'Y'),
    @userName, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Xml, '/*/*')
ON CONFLICT (Category) DO UPDATE SET Designation = excluded.Designation, Active = excluded.Active, Updateby = @userName, UpdateDate = datetime('now', 'localtime');
SELECT CASE WHEN changes() > 0 THEN '1' ELSE '0' END AS Status;
GO

-- J4: general master look-ups: duplicate description of a type (the spaces around it ignored), code types, the codes of a type,
-- the GST type of a vendor in a state (CGST/SGST where the vendor is registered in that state, else IGST)
CREATE PROCEDURE CheckDuplicateGeneralMaster @CodeDesc, @CodeType
AS
SELECT COUNT(*) AS Cnt FROM Lannedor_Master_General WHERE CodeType = @CodeType AND upper(CodeDesc) = upper(trim(@CodeDesc));
GO

CREATE PROCEDURE Usp_GetCodeType_list_NewPortal
AS
SELECT CodeType AS Id, CodeType AS HeaderCode, MAX(COALESCE(StatusCode, 'N')) AS Activeflag_YN FROM Lannedor_Master_General
WHERE COALESCE(CodeType, '') <> '' GROUP BY CodeType ORDER BY CodeType;
GO

CREATE PROCEDURE Oblelin_Master_CommonSplitColumn @Type
AS
SELECT CodeType, CodeId, CodeDesc FROM Lannedor_Master_General WHERE CodeType = @Type AND StatusCode = 'Y' ORDER BY CodeId;
GO

CREATE PROCEDURE USP_GetGSTTypeFromStateandVendor @statePrefix, @VendorCode
AS
SELECT 'GSTTYPE' AS CodeType, t.CodeId, t.CodeId AS CodeDesc
FROM (SELECT 'CGST' AS CodeId, 1 AS Local UNION ALL SELECT 'SGST', 1 UNION ALL SELECT 'IGST', 0) t
WHERE t.Local = EXISTS (SELECT 1 FROM Oblelin_Vendor_GSTDetails WHERE VendorCode = @VendorCode AND (StateCode = @statePrefix OR GSTNo LIKE @statePrefix || '%'));
GO

-- J8: states: all at head office level (1), else those of the location's cities (city master, city-location mapping);
-- the ITC ones have an ITC set-up. GST numbers of a customer, or of a vendor (flag V)
CREATE PROCEDURE USP_GetStateListFromGSTType @LocLevel, @LocCode
AS
SELECT StateCode, StateName FROM Lannedor_State
WHERE @LocLevel = '1' OR StateCode IN (SELECT c.StateCode FROM lannedor_citymaster c JOIN Lannedor_master_CityLocationMapping m ON m.City = c.CityName WHERE m.LocCode = @LocCode)
ORDER BY StateName;
GO

CREATE PROCEDURE USP_GetITCStateListFromGSTType @LocLevel, @LocCode
AS
SELECT StateCode, StateName FROM Lannedor_State
WHERE StateCode IN (SELECT StateCode FROM OBLELIN_ITC_Setup) AND (@LocLevel = '1'
    OR StateCode IN (SELECT c.StateCode FROM lannedor_citymaster c JOIN Lannedor_master_CityLocationMapping m ON m.City = c.CityName WHERE m.LocCode = @LocCode))
ORDER BY StateName;
GO

CREATE PROCEDURE usp_GetStateWiseGSTDetails @flag, @Code
AS
SELECT g.CustCode, g.StateCode, s.StateName, g.GSTNo
FROM (SELECT CustCode, StateCode, GSTNo FROM OblelinCustomerGSTDetails WHERE @flag <> 'V' UNION ALL SELECT VendorCode, StateCode, GSTNo FROM Oblelin_Vendor_GSTDetails WHERE @flag = 'V') g
LEFT JOIN Lannedor_State s ON s.StateCode = g.StateCode WHERE g.CustCode = @Code ORDER BY g.StateCode;
GO

-- J9: the cities mapped to locations (the co-loader city picker)
CREATE PROCEDURE GetCityLocationMappingCoLoader
AS
SELECT City, LocCode FROM Lannedor_master_CityLocationMapping ORDER BY City;
GO

-- J10: locations of a state (their cities' state) matching the term; 'code : name'; under a region office (of a level);
-- destinations starting with the prefix, and the head office
CREATE PROCEDURE usp_GetLocationByState @StateCode, @searchTerm
AS
SELECT DISTINCT l.LocCode, l.LocName FROM lannedor_location l
JOIN Lannedor_master_CityLocationMapping m ON m.LocCode = l.LocCode JOIN lannedor_citymaster c ON c.CityName = m.City
WHERE c.StateCode = @StateCode AND l.ActiveFlag = 'Y' AND (l.LocCode LIKE @searchTerm || '%' OR l.LocName LIKE '%' || @searchTerm || '%')
ORDER BY l.LocCode;
GO

CREATE PROCEDURE USP_GetLocCodeLocationDetails
AS
SELECT LocCode, LocCode || ' : ' || LocName AS LocName FROM lannedor_location WHERE ActiveFlag = 'Y' ORDER BY LocCode;
GO

CREATE PROCEDURE USP_GetLocationFromRO @LocCode, @Type
AS
SELECT LocCode, LocCode || ' : ' || LocName AS LocName FROM lannedor_location
WHERE ActiveFlag = 'Y' AND (LocCode = @LocCode OR Report_Loc = @LocCode) AND (COALESCE(@Type, '') = '' OR Loc_Level = @Type)
ORDER BY LocCode;
GO

CREATE PROCEDURE USP_Get_GCDestination_with_HQTR @Prefix
AS
SELECT LocCode, LocName FROM lannedor_location
WHERE ActiveFlag = 'Y' AND (LocCode = 'HQTR' OR LocCode LIKE @Prefix || '%' OR LocName LIKE @Prefix || '%')
ORDER BY LocCode = 'HQTR' DESC, LocCode;
GO

-- J12: the business types (/*/*[i]: BusinessType) of a group (/*/*[i]: GRPCD) replace its earlier ones
CREATE PROCEDURE USP_INSERT_grpbus_mapping @strxml
AS
DELETE FROM lannedor_grpbus_mapping WHERE GRPCD IN (SELECT xml_value(@strxml, '/*/*[' || x.i || ']/GRPCD')
    FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@strxml, '/*/*')) SELECT i FROM n) x);
INSERT INTO lannedor_grpbus_mapping (GRPCD, BusinessType)
SELECT xml_value(@strxml, '/*/*[' || x.i || ']/GRPCD'), xml_value(@strxml, '/*/*[' || x.i || ']/BusinessType')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@strxml, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@strxml, '/*/*');
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Nothing to save' END AS TranXaction, changes() AS Mapped;
GO

-- J13: customers matching the term (code or name), of a group, registered for GST in a state (empty: any), at a location;
-- billing parties of a pay basis (custcat holds the customer's pay bases) at the location, for octroi bills those with octroi dockets;
-- the days a bill cycle of the customer covers
CREATE PROCEDURE USP_CustomerMaster_List_New @searchTerm, @GRPCD, @state
AS
SELECT CUSTCD, CUSTNM, custcat FROM lannedor_custhdr
WHERE (CUSTCD LIKE @searchTerm || '%' OR CUSTNM LIKE '%' || @searchTerm || '%') AND (COALESCE(@GRPCD, '') = '' OR GRPCD = @GRPCD)
    AND (COALESCE(@state, '') = '' OR CUSTCD IN (SELECT CustCode FROM OblelinCustomerGSTDetails WHERE StateCode = @state))
ORDER BY CUSTCD;
GO

CREATE PROCEDURE USP_CustomerMaster_List_New_NEW @searchTerm, @GRPCD, @state, @LocCode
AS
SELECT CUSTCD, CUSTNM, custcat FROM lannedor_custhdr
WHERE (CUSTCD LIKE @searchTerm || '%' OR CUSTNM LIKE '%' || @searchTerm || '%') AND (COALESCE(@GRPCD, '') = '' OR GRPCD = @GRPCD)
    AND (COALESCE(@state, '') = '' OR CUSTCD IN (SELECT CustCode FROM OblelinCustomerGSTDetails WHERE StateCode = @state))
    AND (COALESCE(@LocCode, '') = '' OR CUSTLOC = @LocCode)
ORDER BY CUSTCD;
GO

CREATE PROCEDURE USP_GetBillingParty @searchTerm, @Paybas, @Location
AS
SELECT CUSTCD, CUSTNM, custcat FROM lannedor_custhdr
WHERE (CUSTCD LIKE @searchTerm || '%' OR CUSTNM LIKE '%' || @searchTerm || '%') AND ',' || custcat || ',' LIKE '%,' || @Paybas || ',%'
    AND COALESCE(CUSTLOC, '') IN ('', @Location)
ORDER BY CUSTCD;
GO

CREATE PROCEDURE USP_GetBillingParty_OctroiBill @searchTerm, @Paybas, @Location
AS
SELECT CUSTCD, CUSTNM, custcat FROM lannedor_custhdr
WHERE (CUSTCD LIKE @searchTerm || '%' OR CUSTNM LIKE '%' || @searchTerm || '%') AND ',' || custcat || ',' LIKE '%,' || @Paybas || ',%'
    AND COALESCE(CUSTLOC, '') IN ('', @Location)
    AND CUSTCD IN (SELECT d.PARTY_CODE FROM LanneDor_Master_Docket d JOIN lannedor_trans_docket_status s ON s.DOCKNO = d.DOCKNO WHERE s.OCTROI = 'Y')
ORDER BY CUSTCD;
GO

CREATE PROCEDURE USP_GetDetailsFromCycleType @id, @CustomerCode
AS
SELECT CustomerCode, CycleType, FromDay, ToDay FROM Oblelin_CustomerBillCycleSetting WHERE CycleType = @id AND CustomerCode = @CustomerCode ORDER BY FromDay;
GO

-- J15: vendors registered for GST in a state, matching the term
CREATE PROCEDURE usp_GetVendorByState @searchTerm, @State
AS
SELECT DISTINCT h.VENDORCODE, h.VENDORNAME FROM lannedor_VENDOR_HDR h JOIN Oblelin_Vendor_GSTDetails g ON g.VendorCode = h.VENDORCODE
WHERE g.StateCode = @State AND (h.VENDORCODE LIKE @searchTerm || '%' OR h.VENDORNAME LIKE '%' || @searchTerm || '%') AND COALESCE(h.ActiveFlag, 'Y') = 'Y'
ORDER BY h.VENDORCODE;
GO

-- J21/J22: general tasks of a work group (0: all), with their task type; the active (Y) or inactive SKUs of a material category (0: all)
CREATE PROCEDURE usp_WorkGroupList @GroupCode
AS
SELECT g.W_GRPCD, g.TASKCD, g.TASKDESC, g.LABOUR_HRS, g.ACTIVE_FLAG, g.TASKTYP, t.TaskType AS TASKTYPDesc
FROM LANNEDOR_FLEET_GENERALTASKMST g LEFT JOIN LANNEDOR_FLEET_TASKTYPEMST t ON t.TaskTypeID = g.TASKTYP
WHERE CAST(@GroupCode AS INTEGER) = 0 OR g.W_GRPCD = CAST(@GroupCode AS INTEGER) ORDER BY g.W_GRPCD, g.TASKCD;
GO

CREATE PROCEDURE usp_WorkGroupList_SaprePart @GroupCode, @ActiveFlag
AS
SELECT SKU_ID, MatCat_Id, SKU_Desc, Mfg_Desc, SKU_Type, SKU_Size, UOM_ID, SKU_UOM, Sku_Prefix, SKU_Remark, ActiveFlag FROM Lannedor_PO_SKU_Master
WHERE (@GroupCode = '0' OR MatCat_Id = @GroupCode) AND ActiveFlag = @ActiveFlag ORDER BY SKU_ID;
GO

-- J23: active vehicle types no SM task template covers yet, and for editing a template its own types too; active task types
CREATE PROCEDURE USP_Fill_Vehicle_Model @Blank
AS
SELECT Type_Code AS TYPE_CODE, Type_Name AS TYPE_NAME FROM lannedor_Vehicle_Type v WHERE ActiveFlag = 'Y'
    AND NOT EXISTS (SELECT 1 FROM Lannedor_Fleet_SM_Task_Hdr h WHERE ',' || h.VEH_TYPE_CODE || ',' LIKE '%,' || v.Type_Code || ',%')
ORDER BY Type_Code;
GO

CREATE PROCEDURE USP_Get_Vehicle_Model_Edit @Id
AS
SELECT Type_Code AS TYPE_CODE, Type_Name AS TYPE_NAME FROM lannedor_Vehicle_Type v WHERE ActiveFlag = 'Y'
    AND NOT EXISTS (SELECT 1 FROM Lannedor_Fleet_SM_Task_Hdr h WHERE h.SMTask_Id <> CAST(@Id AS INTEGER) AND ',' || h.VEH_TYPE_CODE || ',' LIKE '%,' || v.Type_Code || ',%')
ORDER BY Type_Code;
GO

CREATE PROCEDURE usp_SMTaskTypeList @Active
AS
SELECT TaskTypeID, TaskType FROM LANNEDOR_FLEET_TASKTYPEMST WHERE ActiveFlag = CASE @Active WHEN '1' THEN 'Y' ELSE 'N' END ORDER BY TaskType;
GO

-- J24: approver and CC users of an approval amount
CREATE PROCEDURE Usp_Update_Fleet_JS_Approval_Matrix @Approved_Id, @Approver_UserId, @CC_UserId, @UPDATE_BY
AS
INSERT OR REPLACE INTO Lannedor_Fleet_JS_Approval_Matrix (Approved_Id, Approver_UserId, CC_UserId, UPDATE_BY, UPDATE_DT)
SELECT ID, @Approver_UserId, @CC_UserId, @UPDATE_BY, datetime('now', 'localtime') FROM Lannedor_Fleet_JS_Approval_Hrchy_Amt WHERE ID = CAST(@Approved_Id AS INTEGER);
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'No such approval amount' END AS TranXaction;
GO

-- J26: the active accounts of a category; the locations as 'code-name' (the criteria cut the code at the '-')
CREATE PROCEDURE USP_Account_Category @Category
AS
SELECT Acccode, Accdesc FROM lannedor_acctinfo WHERE Acccategory = @Category AND ActiveFlag = 'Y' ORDER BY Acccode;
GO

CREATE PROCEDURE USP_Location_setopnigBalance
AS
SELECT LocCode, LocCode || '-' || LocName AS LocName FROM lannedor_location WHERE ActiveFlag = 'Y' ORDER BY LocCode;
GO

-- J29: Mode 1: the services having mappings of the map type (USP_AddEditMappingService), else the active ones having none
CREATE PROCEDURE USP_GetMappingServiceList @MapType, @Mode
AS
SELECT ServiceCode, ServiceName FROM LanneDor_Master_Service s
WHERE (@Mode = '1') = EXISTS (SELECT 1 FROM Lannedor_Cust_Service_Mapping m WHERE m.MapType = @MapType AND m.ServiceCode = s.ServiceCode)
    AND (@Mode = '1' OR s.Active = 'Y')
ORDER BY ServiceName;
GO

-- J30: PRS/DRS of the branch (Type: PRS or DRS, empty: both) in the period, with their loading/unloading charge
CREATE PROCEDURE USP_LoadingUnloadingDataListForUpdatation @FromDate, @ToDate, @Branch, @Type, @DocumentNo
AS
SELECT PDCNO AS DocumentNo, PDCTY AS DocumentType, PDCDT AS DocumentDate, PDCBR AS Branch, UnloadBy, RateType, Rate, LoadingCharge,
    VendorCode_new AS VendorCode, VendorName_new AS VendorName
FROM lannedor_PDCHDR
WHERE PDCBR = @Branch AND date(PDCDT) BETWEEN @FromDate AND @ToDate AND (COALESCE(@Type, '') = '' OR PDCTY = @Type)
    AND (COALESCE(@DocumentNo, '') = '' OR PDCNO = @DocumentNo)
ORDER BY PDCDT, PDCNO;
GO

-- J31: employees (users) of the location matching the term, as code and name; the employees (/*/*[i]: CUSTCD) of a customer, by type
CREATE PROCEDURE USP_GetEmployeeForMapping @searchTerm, @Location
AS
SELECT UserId AS CUSTCD, Name AS CUSTNM FROM LanneDor_Master_Users
WHERE BranchCode = @Location AND ActiveFlag = 'Y' AND (UserId LIKE @searchTerm || '%' OR Name LIKE '%' || @searchTerm || '%') ORDER BY UserId;
GO

CREATE PROCEDURE usp_Map_Customer_To_Employee @CustCode, @XML, @BaseUserName, @CustEmpType
AS
DELETE FROM OBLELIN_Customer_Employee_Mapping WHERE CustCode = @CustCode AND CustEmpType = @CustEmpType;
INSERT INTO OBLELIN_Customer_Employee_Mapping (CustCode, UserId, CustEmpType, EntryBy)
SELECT @CustCode, xml_value(@XML, '/*/*[' || x.i || ']/CUSTCD'), @CustEmpType, @BaseUserName
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction, (SELECT COUNT(*) FROM OBLELIN_Customer_Employee_Mapping WHERE CustCode = @CustCode AND CustEmpType = @CustEmpType) AS Mapped;
GO

-- J33: the attached vendors (PDC mode 1, contractual mode 2) for the list screens, with their rate type's name
CREATE PROCEDURE USP_GetPDCAttachedvendorDetailsDatatables
AS
SELECT p.Id, p.VendorCode, v.VENDORNAME AS VendorName, COALESCE(g.CodeDesc, p.RateType) AS RateType, p.BRCD FROM PDC_attached_vendor_master p
LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = p.VendorCode LEFT JOIN Lannedor_Master_General g ON g.CodeType = 'PDCRATETYP' AND g.CodeId = p.RateType
WHERE p.Mode = '1' ORDER BY p.Id;
GO

CREATE PROCEDURE USP_GetContractualvendorDetailsDatatables
AS
SELECT p.Id, p.VendorCode, v.VENDORNAME AS VendorName, COALESCE(g.CodeDesc, p.RateType) AS RateType, p.BRCD FROM PDC_attached_vendor_master p
LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = p.VendorCode LEFT JOIN Lannedor_Master_General g ON g.CodeType = 'PDCRATETYP' AND g.CodeId = p.RateType
WHERE p.Mode = '2' ORDER BY p.Id;
GO

-- J34: customers holding docket series at the location; the books of a customer; books (/*/*[i]: BookCode, CustomerCode) of the
-- customer passed on to its sub-customers; sub-customers (/*/*[i]: SubCustCode) of a customer, replacing the earlier ones
CREATE PROCEDURE USP_GetMappedCustomerForSeries @Location, @UserName
AS
SELECT DISTINCT c.CUSTCD, c.CUSTNM FROM OBLELIN_Docket_CustSeries_HDR s JOIN lannedor_custhdr c ON c.CUSTCD = s.CustomerCode
WHERE s.Location = @Location ORDER BY c.CUSTCD;
GO

CREATE PROCEDURE USP_Get_SubCustomer_BookCode @Cust
AS
SELECT s.CustomerCode || ':' || c.CUSTNM AS CustCode, s.CustomerCode, s.BookCode, s.SrFrom, s.SrTo, c.CUSTNM
FROM OBLELIN_Docket_CustSeries_HDR s LEFT JOIN lannedor_custhdr c ON c.CUSTCD = s.CustomerCode WHERE s.CustomerCode = @Cust ORDER BY s.BookCode;
GO

CREATE PROCEDURE USP_AddEditdktseriessubcustomer @InnerXml, @BRCD, @CustCode, @BaseUserName
AS
INSERT INTO OBLELIN_Docket_CustSeries_HDR (BookCode, SrFrom, SrTo, CustomerCode, Location, EntryBy)
SELECT s.BookCode, s.SrFrom, s.SrTo, xml_value(@InnerXml, '/*/*[' || x.i || ']/CustomerCode'), @BRCD, @BaseUserName
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@InnerXml, '/*/*')) SELECT i FROM n) x
JOIN OBLELIN_Docket_CustSeries_HDR s ON s.CustomerCode = @CustCode AND s.BookCode = xml_value(@InnerXml, '/*/*[' || x.i || ']/BookCode')
WHERE x.i <= xml_count(@InnerXml, '/*/*')
    AND NOT EXISTS (SELECT 1 FROM OBLELIN_Docket_CustSeries_HDR o WHERE o.BookCode = s.BookCode AND o.CustomerCode = xml_value(@InnerXml, '/*/*[' || x.i || ']/CustomerCode'));
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Book not allotted to the customer' END AS TranXaction;
GO

CREATE PROCEDURE USP_AddEditCustToCustMapping @InnerXml, @BRCD, @CustCode, @BaseUserName
AS
DELETE FROM OBLELIN_CUST_To_CUST_Mapping WHERE CustCode = @CustCode;
INSERT OR IGNORE INTO OBLELIN_CUST_To_CUST_Mapping (CustCode, SubCustCode, BRCD, EntryBy)
SELECT @CustCode, xml_value(@InnerXml, '/*/*[' || x.i || ']/SubCustCode'), @BRCD, @BaseUserName
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@InnerXml, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@InnerXml, '/*/*');
SELECT 'Done' AS TranXaction;
GO

-- J36: a docket that is not booked (or is cancelled) is refused with an error, as the GC view check reads it
CREATE TRIGGER trg_Check_DocketNo INSTEAD OF INSERT ON vw_Check_DocketNo
BEGIN
    SELECT RAISE(ABORT, 'Invalid Docket No.') WHERE NOT EXISTS (SELECT 1 FROM LanneDor_Master_Docket WHERE DOCKNO = NEW.DOCKNO AND COALESCE(Cancelled, 'N') <> 'Y');
END;
GO

CREATE PROCEDURE USP_Check_DocketNo @DocketNo
AS
INSERT INTO vw_Check_DocketNo (DOCKNO) VALUES (@DocketNo);
SELECT DOCKNO, DOCKDT, ORGNCD, DESTCD FROM LanneDor_Master_Docket WHERE DOCKNO = @DocketNo;
GO

-- J38: a feeling (/*: FeelingId, Status 2 shared, 3 rejected) is shared or rejected; after the status the feelings
CREATE PROCEDURE Usp_ShareRejectFeelingMaster_NewPortal @XML, @EditFlag, @EntryBy
AS
UPDATE OBLELIN_User_Feelings SET Status = xml_value(@XML, '/*/Status') WHERE FeelingId = CAST(xml_value(@XML, '/*/FeelingId') AS INTEGER);
SELECT CASE WHEN changes() > 0 THEN '1' ELSE '0' END AS Status;
SELECT FeelingId, UserId, Feeling, Status, StatusCode, EntryBy FROM OBLELIN_User_Feelings ORDER BY FeelingId;
GO

-- MasterService (MasterService.RoutesAndVehicles.cs, MasterService.VendorContractsAndDcr.cs, MasterService.AccountsAndRights.cs)
-- Rows of a list XML are the children of its root (/*/*[i]); a one-row XML has its fields under the root (/*/Field).
-- City to location mapping: one location a city.
CREATE PROCEDURE usp_InsertUpdate_Lannedor_master_CityLocationMapping @XML, @Entry_EditFlag, @Finyear
AS
INSERT OR REPLACE INTO Lannedor_master_CityLocationMapping (City, LocCode, EntryDate)
SELECT xml_value(@XML, '/*/*[' || x.i || ']/City'), xml_value(@XML, '/*/*[' || x.i || ']/LocCode'), datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
SELECT City, LocCode FROM Lannedor_master_CityLocationMapping ORDER BY City;
GO

CREATE PROCEDURE GetCityLocationMapping
AS
SELECT City, LocCode FROM Lannedor_master_CityLocationMapping ORDER BY City;
GO

-- Routes: header (/*/RUTCD, RUTNM, RUTMOD: the mode, kept by an edit that gives none) and its stops in order (/*/*[i]/LocCode
-- or CityName); a save replaces the stops.
CREATE PROCEDURE usp_InsertUpdate_lannedor_Rut_Loc @HdrXML, @XML, @Entry_EditFlag, @Finyear
AS
INSERT INTO lannedor_rutmas (RUTCD, RUTNM, RUTMOD) VALUES (xml_value(@HdrXML, '/*/RUTCD'), xml_value(@HdrXML, '/*/RUTNM'), NULLIF(xml_value(@HdrXML, '/*/RUTMOD'), ''))
ON CONFLICT (RUTCD) DO UPDATE SET RUTNM = excluded.RUTNM, RUTMOD = COALESCE(excluded.RUTMOD, RUTMOD);
DELETE FROM lannedor_ruttran WHERE RUTCD = xml_value(@HdrXML, '/*/RUTCD');
INSERT INTO lannedor_ruttran (RUTCD, SrNo, LocCode)
SELECT xml_value(@HdrXML, '/*/RUTCD'), x.i, xml_value(@XML, '/*/*[' || x.i || ']/LocCode')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
SELECT RUTCD, RUTNM FROM lannedor_rutmas ORDER BY RUTCD;
SELECT RUTCD, SrNo, LocCode FROM lannedor_ruttran ORDER BY RUTCD, SrNo;
GO

CREATE PROCEDURE GetRutMst
AS
SELECT RUTCD, RUTNM FROM lannedor_rutmas ORDER BY RUTCD;
GO

CREATE PROCEDURE GetRutTran
AS
SELECT RUTCD, SrNo, LocCode FROM lannedor_ruttran ORDER BY RUTCD, SrNo;
GO

CREATE PROCEDURE usp_InsertUpdate_lannedor_Rut_City @HdrXML, @XML, @Entry_EditFlag, @Finyear
AS
INSERT OR REPLACE INTO lannedor_rutmas_City (RUTCD, RUTNM) VALUES (xml_value(@HdrXML, '/*/RUTCD'), xml_value(@HdrXML, '/*/RUTNM'));
DELETE FROM lannedor_ruttran_City WHERE RUTCD = xml_value(@HdrXML, '/*/RUTCD');
INSERT INTO lannedor_ruttran_City (RUTCD, SrNo, CityName)
SELECT xml_value(@HdrXML, '/*/RUTCD'), x.i, xml_value(@XML, '/*/*[' || x.i || ']/CityName')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
SELECT RUTCD, RUTNM FROM lannedor_rutmas_City ORDER BY RUTCD;
SELECT RUTCD, SrNo, CityName FROM lannedor_ruttran_City ORDER BY RUTCD, SrNo;
GO

CREATE PROCEDURE GetRutMstCity
AS
SELECT RUTCD, RUTNM FROM lannedor_rutmas_City ORDER BY RUTCD;
GO

CREATE PROCEDURE GetRutTranCity
AS
SELECT RUTCD, SrNo, CityName FROM lannedor_ruttran_City ORDER BY RUTCD, SrNo;
GO

-- Vehicle master: add or edit a vehicle by its number.
CREATE PROCEDURE Usp_InsertVehicle_NewPortal @XML, @EditFlag, @EntryBy
AS
UPDATE lannedor_VEHICLE_HDR SET TyreSize = xml_value(@XML, '/*/TyreSize'), Tyre_Attached = xml_value(@XML, '/*/Tyre_Attached'),
    Current_KM_Read = CAST(xml_value(@XML, '/*/Current_KM_Read') AS REAL), PRS_DRS_THC_KM = CAST(xml_value(@XML, '/*/PRS_DRS_THC_KM') AS REAL),
    ACTIVEFLAG = COALESCE(xml_value(@XML, '/*/ACTIVEFLAG'), 'Y')
WHERE VEHNO = xml_value(@XML, '/*/VEHNO');
INSERT INTO lannedor_VEHICLE_HDR (VEH_INTERNAL_NO, VEHNO, TyreSize, Tyre_Attached, Current_KM_Read, PRS_DRS_THC_KM, ACTIVEFLAG)
SELECT (SELECT COALESCE(MAX(VEH_INTERNAL_NO), 0) + 1 FROM lannedor_VEHICLE_HDR), xml_value(@XML, '/*/VEHNO'), xml_value(@XML, '/*/TyreSize'), xml_value(@XML, '/*/Tyre_Attached'),
    CAST(xml_value(@XML, '/*/Current_KM_Read') AS REAL), CAST(xml_value(@XML, '/*/PRS_DRS_THC_KM') AS REAL), COALESCE(xml_value(@XML, '/*/ACTIVEFLAG'), 'Y')
WHERE NOT EXISTS (SELECT 1 FROM lannedor_VEHICLE_HDR WHERE VEHNO = xml_value(@XML, '/*/VEHNO'));
SELECT '1' AS Status;
GO

CREATE PROCEDURE Sp_GetVehicleObject
AS
SELECT VEH_INTERNAL_NO, VEHNO, TyreSize, Tyre_Attached, Current_KM_Read, Tmp_Current_KM_Read, PRS_DRS_THC_KM, ACTIVEFLAG FROM lannedor_VEHICLE_HDR ORDER BY VEHNO;
GO

CREATE PROCEDURE Sp_GetVehicleTypeObject
AS
SELECT TYPE_CODE, TYPE_NAME FROM lannedor_Vehicle_Type WHERE ActiveFlag = 'Y' ORDER BY TYPE_CODE;
GO

-- Tyre masters: pattern, size, make, model and position (id 0 or a new make/position name adds one), and the tyres.
CREATE PROCEDURE Usp_InsertUpdateTyrePattern_NewPortal @XML, @TYRE_PATTERNID
AS
INSERT OR REPLACE INTO LANNEDOR_FLEET_TYREPATTERN (TYRE_PATTERNID, TYRE_PATTERN)
VALUES (COALESCE(NULLIF(CAST(@TYRE_PATTERNID AS INTEGER), 0), (SELECT COALESCE(MAX(TYRE_PATTERNID), 0) + 1 FROM LANNEDOR_FLEET_TYREPATTERN)), xml_value(@XML, '/*/TYRE_PATTERN'));
SELECT '1' AS Status;
GO

CREATE PROCEDURE USP_GetTyrePatternList
AS
SELECT TYRE_PATTERNID, TYRE_PATTERN FROM LANNEDOR_FLEET_TYREPATTERN ORDER BY TYRE_PATTERNID;
GO

CREATE PROCEDURE Usp_InsertUpdateTyreSize_NewPortal @XML, @TYRE_SIZEID
AS
INSERT OR REPLACE INTO LANNEDOR_FLEET_TYRESIZEMST (Tyre_SizeID, Tyre_SizeName)
VALUES (COALESCE(NULLIF(NULLIF(@TYRE_SIZEID, ''), '0'), 'TS' || printf('%03d', (SELECT COUNT(*) FROM LANNEDOR_FLEET_TYRESIZEMST) + 1)), xml_value(@XML, '/*/Tyre_SizeName'));
SELECT '1' AS Status;
GO

CREATE PROCEDURE USP_GetTyreSizeList
AS
SELECT Tyre_SizeID, Tyre_SizeName FROM LANNEDOR_FLEET_TYRESIZEMST ORDER BY Tyre_SizeID;
GO

CREATE PROCEDURE Usp_InsertUpdateTYREMFG_NewPortal @XML
AS
INSERT OR REPLACE INTO LANNEDOR_FLEET_TYREMFG (MFG_ID, MFG_Name)
VALUES (COALESCE(NULLIF(CAST(xml_value(@XML, '/*/MFG_ID') AS INTEGER), 0), (SELECT COALESCE(MAX(MFG_ID), 0) + 1 FROM LANNEDOR_FLEET_TYREMFG)), xml_value(@XML, '/*/MFG_Name'));
SELECT '1' AS Status;
GO

CREATE PROCEDURE USP_GetTYREMFGList
AS
SELECT MFG_ID, MFG_Name FROM LANNEDOR_FLEET_TYREMFG ORDER BY MFG_ID;
GO

CREATE PROCEDURE Usp_InsertUpdateTyreModel_NewPortal @XML, @TYRE_ModelID
AS
INSERT OR REPLACE INTO LANNEDOR_FLEET_TYREMODELMST (TYRE_MODEL_ID, MODEL_NO)
VALUES (COALESCE(NULLIF(CAST(@TYRE_ModelID AS INTEGER), 0), (SELECT COALESCE(MAX(TYRE_MODEL_ID), 0) + 1 FROM LANNEDOR_FLEET_TYREMODELMST)), xml_value(@XML, '/*/MODEL_NO'));
SELECT '1' AS Status;
GO

CREATE PROCEDURE USP_GetTyreModelList
AS
SELECT TYRE_MODEL_ID, MODEL_NO FROM LANNEDOR_FLEET_TYREMODELMST ORDER BY TYRE_MODEL_ID;
GO

CREATE PROCEDURE Usp_InsertUpdateTYREPOS_NewPortal @XML
AS
INSERT OR REPLACE INTO LANNEDOR_FLEET_TYREPOS (TYRE_POSID, TYRE_POS)
VALUES (COALESCE(NULLIF(CAST(xml_value(@XML, '/*/TYRE_POSID') AS INTEGER), 0), (SELECT COALESCE(MAX(TYRE_POSID), 0) + 1 FROM LANNEDOR_FLEET_TYREPOS)), xml_value(@XML, '/*/TYRE_POS'));
SELECT '1' AS Status;
GO

CREATE PROCEDURE USP_GetTYREPOSList
AS
SELECT TYRE_POSID, TYRE_POS FROM LANNEDOR_FLEET_TYREPOS ORDER BY TYRE_POSID;
GO

CREATE PROCEDURE usp_Insert_TyreMaster_NewPortal @XML, @EditFlag, @EntryBy
AS
-- a new tyre gets an id and enters the stock of the user's branch, with the name of its size (as the fleet's stock lists read them)
INSERT INTO LANNEDOR_FLEET_TYREMST (TYRE_ID, TYRE_NO, MFG_ID, TYRE_MODEL_ID, Tyre_SizeID, TYRE_SIZE, TYRE_PATTERNID, TYRE_STATUS, BRCD, ACTIVEFLAG, EntryBy, EntryDate)
SELECT 'TYM' || printf('%05d', (SELECT COUNT(*) FROM LANNEDOR_FLEET_TYREMST) + x.i), xml_value(@XML, '/*/*[' || x.i || ']/TYRE_NO'),
    CAST(xml_value(@XML, '/*/*[' || x.i || ']/MFG_ID') AS INTEGER), CAST(xml_value(@XML, '/*/*[' || x.i || ']/TYRE_MODEL_ID') AS INTEGER),
    xml_value(@XML, '/*/*[' || x.i || ']/Tyre_SizeID'), COALESCE((SELECT Tyre_SizeName FROM LANNEDOR_FLEET_TYRESIZEMST
        WHERE Tyre_SizeID = xml_value(@XML, '/*/*[' || x.i || ']/Tyre_SizeID')), xml_value(@XML, '/*/*[' || x.i || ']/Tyre_SizeID')),
    CAST(xml_value(@XML, '/*/*[' || x.i || ']/TYRE_PATTERNID') AS INTEGER), 'Stock', (SELECT BranchCode FROM LanneDor_Master_Users WHERE UserId = @EntryBy), 'Y',
    @EntryBy, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*')
ON CONFLICT (TYRE_NO) DO UPDATE SET MFG_ID = excluded.MFG_ID, TYRE_MODEL_ID = excluded.TYRE_MODEL_ID, Tyre_SizeID = excluded.Tyre_SizeID,
    TYRE_SIZE = excluded.TYRE_SIZE, TYRE_PATTERNID = excluded.TYRE_PATTERNID;
SELECT '1' AS Status;
SELECT TYRE_ID, TYRE_NO, MFG_ID, TYRE_MODEL_ID, Tyre_SizeID, TYRE_PATTERNID FROM LANNEDOR_FLEET_TYREMST ORDER BY TYRE_ID;
SELECT TYRE_ID, TYRE_NO FROM LANNEDOR_FLEET_TYREMST WHERE TYRE_NO IN (SELECT xml_value(@XML, '/*/*[' || x.i || ']/TYRE_NO')
    FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x);
GO

CREATE PROCEDURE USP_GetTyreobjectList_newPortal
AS
SELECT TYRE_ID, TYRE_NO, MFG_ID, TYRE_MODEL_ID, Tyre_SizeID, TYRE_PATTERNID FROM LANNEDOR_FLEET_TYREMST ORDER BY TYRE_ID;
GO

-- Receiver and warehouse (godown) masters.
CREATE PROCEDURE usp_InsertUpdate_LanneDor_Master_Receiver @XML, @Entry_EditFlag, @Finyear
AS
INSERT OR REPLACE INTO LanneDor_Master_Receiver (ReceiverCode, ReceiverName, LocCode, MobileNo)
VALUES (xml_value(@XML, '/*/ReceiverCode'), xml_value(@XML, '/*/ReceiverName'), xml_value(@XML, '/*/LocCode'), xml_value(@XML, '/*/MobileNo'));
SELECT 'Done' AS TranXaction;
SELECT ReceiverCode, ReceiverName, LocCode, MobileNo FROM LanneDor_Master_Receiver ORDER BY ReceiverCode;
GO

CREATE PROCEDURE Get_LanneDor_Master_Receiver
AS
SELECT ReceiverCode, ReceiverName, LocCode, MobileNo FROM LanneDor_Master_Receiver ORDER BY ReceiverCode;
GO

CREATE PROCEDURE usp_InsertUpdate_lannedor_GODOWNMST @XML, @Entry_EditFlag, @Finyear
AS
INSERT OR REPLACE INTO lannedor_GODOWNMST (GodownCode, GodownName, LocCode)
VALUES (xml_value(@XML, '/*/GodownCode'), xml_value(@XML, '/*/GodownName'), xml_value(@XML, '/*/LocCode'));
SELECT 'Done' AS TranXaction;
SELECT GodownCode, GodownName, LocCode FROM lannedor_GODOWNMST ORDER BY GodownCode;
GO

CREATE PROCEDURE Get_lannedor_GODOWNMST
AS
SELECT GodownCode, GodownName, LocCode FROM lannedor_GODOWNMST ORDER BY GodownCode;
GO

-- 1 when the location already has a warehouse of that name (codes compared without surrounding spaces), else 0.
CREATE PROCEDURE CheckDuplicateWarehouse @loccode, @Name
AS
SELECT COUNT(*) AS Found FROM lannedor_GODOWNMST WHERE LocCode = trim(@loccode) AND upper(GodownName) = upper(@Name);
GO

-- Employee / location to company mapping: a save replaces the companies of the employee (location) in the XML.
CREATE PROCEDURE usp_Insert_Update_Emp_Company_Mapping_NewPortal @XML
AS
DELETE FROM Lannedor_Emp_Company WHERE EmpCode = xml_value(@XML, '/*/*[1]/EmpCode');
INSERT OR REPLACE INTO Lannedor_Emp_Company (EmpCode, CompanyCode, EntryBy)
SELECT xml_value(@XML, '/*/*[' || x.i || ']/EmpCode'), xml_value(@XML, '/*/*[' || x.i || ']/CompanyCode'), xml_value(@XML, '/*/*[' || x.i || ']/EntryBy')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_GetEmployeeCompany_List @EmployeeCode
AS
SELECT e.EmpCode, e.CompanyCode, c.CompanyName FROM Lannedor_Emp_Company e LEFT JOIN LANNEDOR_COMPANY_MASTER c ON c.CompanyCode = e.CompanyCode
WHERE e.EmpCode = @EmployeeCode ORDER BY e.CompanyCode;
GO

CREATE PROCEDURE usp_Insert_Update_Location_Company_Mapping_NewPortal @XML
AS
DELETE FROM Lannedor_Loc_Company WHERE LocCode = xml_value(@XML, '/*/*[1]/LocCode');
INSERT OR REPLACE INTO Lannedor_Loc_Company (LocCode, CompanyCode, EntryBy)
SELECT xml_value(@XML, '/*/*[' || x.i || ']/LocCode'), xml_value(@XML, '/*/*[' || x.i || ']/CompanyCode'), xml_value(@XML, '/*/*[' || x.i || ']/EntryBy')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_GetLocationCompany_List @LocCode
AS
SELECT l.LocCode, l.CompanyCode, c.CompanyName FROM Lannedor_Loc_Company l LEFT JOIN LANNEDOR_COMPANY_MASTER c ON c.CompanyCode = l.CompanyCode
WHERE l.LocCode = @LocCode ORDER BY l.CompanyCode;
GO

-- Type E: employee, L: location; the number of companies it is mapped to.
CREATE PROCEDURE USP_EmpLocCheckExists @Code, @Type
AS
SELECT CASE WHEN @Type = 'L' THEN (SELECT COUNT(*) FROM Lannedor_Loc_Company WHERE LocCode = @Code)
    ELSE (SELECT COUNT(*) FROM Lannedor_Emp_Company WHERE EmpCode = @Code) END AS Cnt;
GO

-- Vendor contracts. USP_GetVendors: the active vendors of a type (all types when empty).
CREATE PROCEDURE USP_GetVendors @Prefix, @Flag, @ActiveFlag, @VendorType
AS
SELECT VENDORCODE AS VendorCode, VENDORNAME AS VendorName, Vendor_Type AS VendorType FROM lannedor_VENDOR_HDR
WHERE COALESCE(ActiveFlag, 'Y') = @ActiveFlag AND (COALESCE(@VendorType, '') = '' OR Vendor_Type = @VendorType) ORDER BY VENDORNAME;
GO

CREATE PROCEDURE Lannedor_InsertUpdate_Vendor_Contract_Summary_Ver1 @XML, @Flag
AS
INSERT OR REPLACE INTO Lannedor_Vendor_Contract_Summary_Ver1 (CONTRACTCD, VendorCode, ContractType, EntryBy, EntryDt)
VALUES (xml_value(@XML, '/*/CONTRACTCD'), xml_value(@XML, '/*/VendorCode'), xml_value(@XML, '/*/ContractType'), xml_value(@XML, '/*/EntryBy'), datetime('now', 'localtime'));
SELECT 'Done' AS TranXaction, xml_value(@XML, '/*/CONTRACTCD') AS CONTRACTCD;
GO

CREATE PROCEDURE usp_Vendor_Contract_Summary_Ver1_GetListByVendorCode @VendorCode
AS
SELECT s.CONTRACTCD, s.VendorCode, v.VENDORNAME AS VendorName, v.Vendor_Type AS VendorType, s.ContractType, s.EntryBy
FROM Lannedor_Vendor_Contract_Summary_Ver1 s LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = s.VendorCode
WHERE s.VendorCode = @VendorCode ORDER BY s.CONTRACTCD;
GO

-- Rate saves replace the contract's rows of that type; rows are /*/*[i] with the model's element names.
CREATE PROCEDURE Lannedor_InsertUpdate_Vendor_Contract_RouteBased @XML, @Flag, @VendorCode
AS
DELETE FROM Lannedor_Vendor_Contract_RouteBased WHERE CONTRACTCD IN (SELECT xml_value(@XML, '/*/*[' || x.i || ']/CONTRACTCD')
    FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x);
INSERT INTO Lannedor_Vendor_Contract_RouteBased (CONTRACTCD, VendorCode, RouteCode, TransMode, FTL_Type, Rate_Type, Chg_Rate, Min_Charge, Max_Charge, EntryBy, EntryDt)
SELECT xml_value(@XML, '/*/*[' || x.i || ']/CONTRACTCD'), @VendorCode, xml_value(@XML, '/*/*[' || x.i || ']/RouteCode'), xml_value(@XML, '/*/*[' || x.i || ']/TransMode'),
    xml_value(@XML, '/*/*[' || x.i || ']/FTL_Type'), xml_value(@XML, '/*/*[' || x.i || ']/Rate_Type'), CAST(xml_value(@XML, '/*/*[' || x.i || ']/Chg_Rate') AS REAL),
    CAST(xml_value(@XML, '/*/*[' || x.i || ']/Min_Charge') AS REAL), CAST(xml_value(@XML, '/*/*[' || x.i || ']/Max_Charge') AS REAL),
    xml_value(@XML, '/*/*[' || x.i || ']/EntryBy'), datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE Lannedor_InsertUpdate_Vendor_Contract_CityBased @XML, @Flag, @VendorCode
AS
DELETE FROM Lannedor_Vendor_Contract_CityBased WHERE CONTRACTCD IN (SELECT xml_value(@XML, '/*/*[' || x.i || ']/CONTRACTCD')
    FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x);
INSERT INTO Lannedor_Vendor_Contract_CityBased (CONTRACTCD, VendorCode, FROM_CITY, TO_CITY, TransMode, FTL_Type, Rate_Type, Chg_Rate, Min_Charge, Max_Charge, EntryBy, EntryDt)
SELECT xml_value(@XML, '/*/*[' || x.i || ']/CONTRACTCD'), @VendorCode, xml_value(@XML, '/*/*[' || x.i || ']/FROM_CITY'), xml_value(@XML, '/*/*[' || x.i || ']/TO_CITY'),
    xml_value(@XML, '/*/*[' || x.i || ']/TransMode'), xml_value(@XML, '/*/*[' || x.i || ']/FTL_Type'), xml_value(@XML, '/*/*[' || x.i || ']/Rate_Type'),
    CAST(xml_value(@XML, '/*/*[' || x.i || ']/Chg_Rate') AS REAL), CAST(xml_value(@XML, '/*/*[' || x.i || ']/Min_Charge') AS REAL),
    CAST(xml_value(@XML, '/*/*[' || x.i || ']/Max_Charge') AS REAL), xml_value(@XML, '/*/*[' || x.i || ']/EntryBy'), datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE Lannedor_InsertUpdate_Vendor_Contract_DistanceBased @XML, @Flag, @VendorCode
AS
DELETE FROM Lannedor_Vendor_Contract_DistanceBased WHERE CONTRACTCD IN (SELECT xml_value(@XML, '/*/*[' || x.i || ']/CONTRACTCD')
    FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x);
INSERT INTO Lannedor_Vendor_Contract_DistanceBased (CONTRACTCD, VendorCode, TransMode, FTL_Type, Rate_Type, Chg_Rate, Min_Charge, Max_Charge, EntryBy, EntryDt)
SELECT xml_value(@XML, '/*/*[' || x.i || ']/CONTRACTCD'), @VendorCode, xml_value(@XML, '/*/*[' || x.i || ']/TransMode'), xml_value(@XML, '/*/*[' || x.i || ']/FTL_Type'),
    xml_value(@XML, '/*/*[' || x.i || ']/Rate_Type'), CAST(xml_value(@XML, '/*/*[' || x.i || ']/Chg_Rate') AS REAL),
    CAST(xml_value(@XML, '/*/*[' || x.i || ']/Min_Charge') AS REAL), CAST(xml_value(@XML, '/*/*[' || x.i || ']/Max_Charge') AS REAL),
    xml_value(@XML, '/*/*[' || x.i || ']/EntryBy'), datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE Lannedor_InsertUpdate_Vendor_Contract_DocketBased @XML, @XmlDC, @Flag, @VendorCode
AS
DELETE FROM Lannedor_Vendor_Contract_DocketBased WHERE CONTRACTCD = xml_value(@XmlDC, '/*/CONTRACTCD');
INSERT INTO Lannedor_Vendor_Contract_DocketBased (CONTRACTCD, VendorCode, ChargeType, TransMode, Rate_Type, Chg_Rate, Min_Charge, Max_Charge, EntryBy, EntryDt)
SELECT xml_value(@XmlDC, '/*/CONTRACTCD'), @VendorCode, xml_value(@XML, '/*/*[' || x.i || ']/ChargeType'), xml_value(@XML, '/*/*[' || x.i || ']/TransMode'),
    xml_value(@XML, '/*/*[' || x.i || ']/Rate_Type'), CAST(xml_value(@XML, '/*/*[' || x.i || ']/Chg_Rate') AS REAL),
    CAST(xml_value(@XML, '/*/*[' || x.i || ']/Min_Charge') AS REAL), CAST(xml_value(@XML, '/*/*[' || x.i || ']/Max_Charge') AS REAL),
    xml_value(@XML, '/*/*[' || x.i || ']/EntryBy'), datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE Lannedor_InsertUpdate_Vendor_Contract_Co_Loader @XML, @XmlDC, @Flag, @VendorCode
AS
DELETE FROM Lannedor_Vendor_Contract_CoLoader WHERE CONTRACTCD = xml_value(@XmlDC, '/*/CONTRACTCD');
INSERT INTO Lannedor_Vendor_Contract_CoLoader (CONTRACTCD, VendorCode, FROM_CITY, TO_CITY, TransMode, Rate_Type, Chg_Rate, Min_Charge, Max_Charge, Rate, ActWtChargeWt,
    DaysHours, SelfPickupDrop, DoorDeliveryChargeYN, DDCharge, Minimumfreight, EntryBy, EntryDt)
SELECT xml_value(@XmlDC, '/*/CONTRACTCD'), @VendorCode, xml_value(@XML, '/*/*[' || x.i || ']/FROM_CITY'), xml_value(@XML, '/*/*[' || x.i || ']/TO_CITY'),
    xml_value(@XML, '/*/*[' || x.i || ']/TransMode'), xml_value(@XML, '/*/*[' || x.i || ']/Rate_Type'), CAST(xml_value(@XML, '/*/*[' || x.i || ']/Chg_Rate') AS REAL),
    CAST(xml_value(@XML, '/*/*[' || x.i || ']/Min_Charge') AS REAL), CAST(xml_value(@XML, '/*/*[' || x.i || ']/Max_Charge') AS REAL),
    CAST(xml_value(@XML, '/*/*[' || x.i || ']/Rate') AS REAL), xml_value(@XML, '/*/*[' || x.i || ']/ActWtChargeWt'), xml_value(@XML, '/*/*[' || x.i || ']/DaysHours'),
    xml_value(@XML, '/*/*[' || x.i || ']/SelfPickupDrop'), xml_value(@XML, '/*/*[' || x.i || ']/DoorDeliveryChargeYN'), CAST(xml_value(@XML, '/*/*[' || x.i || ']/DDCharge') AS REAL),
    CAST(xml_value(@XML, '/*/*[' || x.i || ']/Minimumfreight') AS REAL), xml_value(@XML, '/*/*[' || x.i || ']/EntryBy'), datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE usp_Vendor_Contract_RouteBased_GetByVendorCode @VendorCode
AS
SELECT ID, CONTRACTCD, VendorCode, RouteCode, TransMode, FTL_Type, Rate_Type, Chg_Rate, Min_Charge, Max_Charge, EntryBy, EntryDt
FROM Lannedor_Vendor_Contract_RouteBased WHERE VendorCode = @VendorCode ORDER BY ID;
GO

CREATE PROCEDURE usp_Vendor_Contract_CityBased_GetByVendorCode @VendorCode
AS
SELECT ID, CONTRACTCD, VendorCode, FROM_CITY, TO_CITY, TransMode, FTL_Type, Rate_Type, Chg_Rate, Min_Charge, Max_Charge, EntryBy, EntryDt
FROM Lannedor_Vendor_Contract_CityBased WHERE VendorCode = @VendorCode ORDER BY ID;
GO

CREATE PROCEDURE usp_Vendor_Contract_DistanceBased_GetByVendorCode @VendorCode
AS
SELECT ID, CONTRACTCD, VendorCode, TransMode, FTL_Type, Rate_Type, Chg_Rate, Min_Charge, Max_Charge
FROM Lannedor_Vendor_Contract_DistanceBased WHERE VendorCode = @VendorCode ORDER BY ID;
GO

CREATE PROCEDURE usp_Vendor_Contract_DocketBased_GetByVendorCode @VendorCode
AS
SELECT ID, CONTRACTCD, VendorCode, ChargeType, TransMode, Rate_Type, Chg_Rate, Min_Charge, Max_Charge
FROM Lannedor_Vendor_Contract_DocketBased WHERE VendorCode = @VendorCode ORDER BY ID;
GO

CREATE PROCEDURE usp_Vendor_Contract_DocketBased_GetByChgType @ContractID, @ChargeType
AS
SELECT ID, CONTRACTCD, VendorCode, ChargeType, TransMode, Rate_Type, Chg_Rate, Min_Charge, Max_Charge
FROM Lannedor_Vendor_Contract_DocketBased WHERE CONTRACTCD = @ContractID AND ChargeType = @ChargeType ORDER BY ID;
GO

-- Connectivity: BA area, normal rate, exception rates (connectivity, ODA, handling) and the exception slab matrix of the contract in XmlDC.
CREATE PROCEDURE Lannedor_InsertUpdate_Vendor_Contract_Define_BA_Area @XML, @XmlDC, @Flag, @VendorCode
AS
DELETE FROM Lannedor_Vendor_Contract_Define_BA_Area WHERE ContractCD = xml_value(@XmlDC, '/*/CONTRACTCD');
INSERT INTO Lannedor_Vendor_Contract_Define_BA_Area (ContractCD, VendorCode, BAPinCode, BranchPinCode, Distance, ApplicabilityofConnectivity, ApplicabilityofMathadi,
    ApplicabilityofOtherExpense, EntryBy)
SELECT xml_value(@XmlDC, '/*/CONTRACTCD'), @VendorCode, xml_value(@XML, '/*/*[' || x.i || ']/BAPinCode'), xml_value(@XML, '/*/*[' || x.i || ']/BranchPinCode'),
    xml_value(@XML, '/*/*[' || x.i || ']/Distance'), xml_value(@XML, '/*/*[' || x.i || ']/ApplicabilityofConnectivity') = 'true',
    xml_value(@XML, '/*/*[' || x.i || ']/ApplicabilityofMathadi') = 'true', xml_value(@XML, '/*/*[' || x.i || ']/ApplicabilityofOtherExpense') = 'true',
    xml_value(@XML, '/*/*[' || x.i || ']/EntryBy')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE Lannedor_InsertUpdate_Vendor_Contract_Connectivity_NormalrateType @XML, @XmlDC, @Flag, @VendorCode
AS
DELETE FROM Lannedor_Vendor_Contract_Connectivity WHERE Kind = 'NORMAL' AND ContractCD = xml_value(@XmlDC, '/*/CONTRACTCD');
INSERT INTO Lannedor_Vendor_Contract_Connectivity (Kind, ContractCD, VendorCode, ConnectivityType, LowerLimit, UpperLimit, Rate, RateType, Type, EntryBy)
SELECT 'NORMAL', xml_value(@XmlDC, '/*/CONTRACTCD'), @VendorCode, xml_value(@XML, '/*/*[' || x.i || ']/ConnectivityType'),
    CAST(xml_value(@XML, '/*/*[' || x.i || ']/LowerLimit') AS REAL), CAST(xml_value(@XML, '/*/*[' || x.i || ']/UpperLimit') AS REAL),
    CAST(xml_value(@XML, '/*/*[' || x.i || ']/Rate') AS REAL), xml_value(@XML, '/*/*[' || x.i || ']/RateType'), xml_value(@XML, '/*/*[' || x.i || ']/Type'),
    xml_value(@XML, '/*/*[' || x.i || ']/EntryBy')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE Lannedor_InsertUpdate_Vendor_Contract_Connectivity_ExeceptionRate @XML, @XmlDC, @Flag, @VendorCode
AS
DELETE FROM Lannedor_Vendor_Contract_Connectivity WHERE Kind = 'EXCEPTION' AND ContractCD = xml_value(@XmlDC, '/*/CONTRACTCD');
INSERT INTO Lannedor_Vendor_Contract_Connectivity (Kind, ContractCD, VendorCode, Rate, RateType, Type, ExeceptionBasis, NameofCnor, CnorPinCode, Pincode, CustCode, CustName, EntryBy)
SELECT 'EXCEPTION', xml_value(@XmlDC, '/*/CONTRACTCD'), @VendorCode, CAST(xml_value(@XML, '/*/*[' || x.i || ']/Rate') AS REAL), xml_value(@XML, '/*/*[' || x.i || ']/RateType'),
    xml_value(@XML, '/*/*[' || x.i || ']/Type'), xml_value(@XML, '/*/*[' || x.i || ']/ExeceptionBasis'), xml_value(@XML, '/*/*[' || x.i || ']/NameofCnor'),
    xml_value(@XML, '/*/*[' || x.i || ']/CnorPinCode'), xml_value(@XML, '/*/*[' || x.i || ']/Pincode'), xml_value(@XML, '/*/*[' || x.i || ']/CustCode'),
    xml_value(@XML, '/*/*[' || x.i || ']/CustName'), xml_value(@XML, '/*/*[' || x.i || ']/EntryBy')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE Lannedor_InsertUpdate_Vendor_Contract_ODA_ExeceptionRate @XML, @XmlDC, @Flag, @VendorCode
AS
DELETE FROM Lannedor_Vendor_Contract_Connectivity WHERE Kind = 'ODA' AND ContractCD = xml_value(@XmlDC, '/*/CONTRACTCD');
INSERT INTO Lannedor_Vendor_Contract_Connectivity (Kind, ContractCD, VendorCode, Rate, RateType, DistancefromBranch, ExeceptionBasis, NameofCnor, CnorPinCode, Pincode, CustCode, CustName, EntryBy)
SELECT 'ODA', xml_value(@XmlDC, '/*/CONTRACTCD'), @VendorCode, CAST(xml_value(@XML, '/*/*[' || x.i || ']/Rate') AS REAL), xml_value(@XML, '/*/*[' || x.i || ']/RateType'),
    xml_value(@XML, '/*/*[' || x.i || ']/DistancefromBranch'), xml_value(@XML, '/*/*[' || x.i || ']/ExeceptionBasis'), xml_value(@XML, '/*/*[' || x.i || ']/NameofCnor'),
    xml_value(@XML, '/*/*[' || x.i || ']/CnorPinCode'), xml_value(@XML, '/*/*[' || x.i || ']/Pincode'), xml_value(@XML, '/*/*[' || x.i || ']/CustCode'),
    xml_value(@XML, '/*/*[' || x.i || ']/CustName'), xml_value(@XML, '/*/*[' || x.i || ']/EntryBy')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE Lannedor_InsertUpdate_Vendor_Contract_Handling_ExeceptionRate @XML, @XmlDC, @Flag, @VendorCode
AS
DELETE FROM Lannedor_Vendor_Contract_Connectivity WHERE Kind = 'HANDLING' AND ContractCD = xml_value(@XmlDC, '/*/CONTRACTCD');
INSERT INTO Lannedor_Vendor_Contract_Connectivity (Kind, ContractCD, VendorCode, Rate, RateType, Type, DistancefromBranch, ExeceptionBasis, NameofCnor, CnorPinCode, Pincode, CustCode, CustName, EntryBy)
SELECT 'HANDLING', xml_value(@XmlDC, '/*/CONTRACTCD'), @VendorCode, CAST(xml_value(@XML, '/*/*[' || x.i || ']/Rate') AS REAL), xml_value(@XML, '/*/*[' || x.i || ']/RateType'),
    xml_value(@XML, '/*/*[' || x.i || ']/Type'), xml_value(@XML, '/*/*[' || x.i || ']/DistancefromBranch'), xml_value(@XML, '/*/*[' || x.i || ']/ExeceptionBasis'),
    xml_value(@XML, '/*/*[' || x.i || ']/NameofCnor'), xml_value(@XML, '/*/*[' || x.i || ']/CnorPinCode'), xml_value(@XML, '/*/*[' || x.i || ']/Pincode'),
    xml_value(@XML, '/*/*[' || x.i || ']/CustCode'), xml_value(@XML, '/*/*[' || x.i || ']/CustName'), xml_value(@XML, '/*/*[' || x.i || ']/EntryBy')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE Lannedor_InsertUpdate_Vendor_Contract_Connectivity_ExeceptionSlab_Matrix @XML, @Flag, @XmlDC, @VendorCode
AS
DELETE FROM Lannedor_Vendor_Contract_Connectivity_Slab WHERE ContractCD = xml_value(@XmlDC, '/*/CONTRACTCD');
INSERT INTO Lannedor_Vendor_Contract_Connectivity_Slab (ContractCD, VendorCode, SlabPinCode, SlabLowerLimit, SlabUpperLimit, SlabRate, SlabRateType, RateType)
SELECT xml_value(@XmlDC, '/*/CONTRACTCD'), @VendorCode, xml_value(@XML, '/*/*[' || x.i || ']/SlabPinCode'), CAST(xml_value(@XML, '/*/*[' || x.i || ']/SlabLowerLimit') AS REAL),
    CAST(xml_value(@XML, '/*/*[' || x.i || ']/SlabUpperLimit') AS REAL), CAST(xml_value(@XML, '/*/*[' || x.i || ']/SlabRate') AS REAL),
    xml_value(@XML, '/*/*[' || x.i || ']/SlabRateType'), xml_value(@XML, '/*/*[' || x.i || ']/RateType')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

-- The vendor's contracts in full: headers, BA areas, connectivity rates (Kind), exception slabs, co-loader rates.
CREATE PROCEDURE USP_GetVendorContractDetails @VendorCode
AS
SELECT CONTRACTCD, VendorCode, ContractType FROM Lannedor_Vendor_Contract_Summary_Ver1 WHERE VendorCode = @VendorCode ORDER BY CONTRACTCD;
SELECT ContractCD, BAPinCode, BranchPinCode, Distance, ApplicabilityofConnectivity, ApplicabilityofMathadi, ApplicabilityofOtherExpense
FROM Lannedor_Vendor_Contract_Define_BA_Area WHERE VendorCode = @VendorCode ORDER BY ID;
SELECT Kind, ContractCD, ConnectivityType, LowerLimit, UpperLimit, Rate, RateType, Type, ExeceptionBasis, DistancefromBranch, Pincode, CustCode
FROM Lannedor_Vendor_Contract_Connectivity WHERE VendorCode = @VendorCode ORDER BY ID;
SELECT ContractCD, SlabPinCode, SlabLowerLimit, SlabUpperLimit, SlabRate, SlabRateType FROM Lannedor_Vendor_Contract_Connectivity_Slab WHERE VendorCode = @VendorCode ORDER BY ID;
SELECT CONTRACTCD, FROM_CITY, TO_CITY, TransMode, Rate_Type, Chg_Rate, Rate, DDCharge, Minimumfreight FROM Lannedor_Vendor_Contract_CoLoader WHERE VendorCode = @VendorCode ORDER BY ID;
GO

-- DCR books. doc_array rows: DOC_TYPE, BookCode, DOC_SR_FROM, TOT_LEAF, Suffix; the series ends TOT_LEAF - 1 after its start, same width.
CREATE PROCEDURE usp_DCR_Insert_Multiple2 @doc_array, @UserName
AS
INSERT INTO lannedor_DCR_HDR (DOC_TYPE, BookCode, DOC_SR_FROM, DOC_SR_TO, TOT_LEAF, Suffix, EntryBy, EntryDate)
SELECT xml_value(@doc_array, '/*/*[' || x.i || ']/DOC_TYPE'), xml_value(@doc_array, '/*/*[' || x.i || ']/BookCode'), xml_value(@doc_array, '/*/*[' || x.i || ']/DOC_SR_FROM'),
    printf('%0' || length(xml_value(@doc_array, '/*/*[' || x.i || ']/DOC_SR_FROM')) || 'd',
        CAST(xml_value(@doc_array, '/*/*[' || x.i || ']/DOC_SR_FROM') AS INTEGER) + CAST(xml_value(@doc_array, '/*/*[' || x.i || ']/TOT_LEAF') AS INTEGER) - 1),
    CAST(xml_value(@doc_array, '/*/*[' || x.i || ']/TOT_LEAF') AS INTEGER), xml_value(@doc_array, '/*/*[' || x.i || ']/Suffix'), @UserName, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@doc_array, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@doc_array, '/*/*');
INSERT INTO lannedor_DCR_History (DOC_KEY, Action_Desc, Action_Date, EntryBy)
SELECT DOC_KEY, 'ADDED', datetime('now', 'localtime'), @UserName FROM lannedor_DCR_HDR WHERE DOC_KEY > last_insert_rowid() - xml_count(@doc_array, '/*/*') AND DOC_KEY <= last_insert_rowid();
SELECT 'Done' AS TranXaction, (SELECT MAX(DOC_KEY) FROM lannedor_DCR_HDR) AS DOC_KEY;
GO

-- Allots a book to a location (alloted_to) or, when empcd is given, to a person of it.
CREATE PROCEDURE usp_DCR_Allocate @DOC_KEY, @Alloted_By, @Alloted_To, @EmpCd
AS
UPDATE lannedor_DCR_HDR SET Alloted_Type = CASE WHEN COALESCE(@EmpCd, '') = '' THEN 'L' ELSE 'E' END,
    Alloted_To = COALESCE(NULLIF(@EmpCd, ''), @Alloted_To), Alloted_By = @Alloted_By WHERE DOC_KEY = CAST(@DOC_KEY AS INTEGER);
INSERT INTO lannedor_DCR_History (DOC_KEY, Action_Desc, Action_Date, Alloted_Type, Alloted_Loc, Alloted_To, EntryBy)
SELECT CAST(@DOC_KEY AS INTEGER), 'ALLOTTED', datetime('now', 'localtime'), CASE WHEN COALESCE(@EmpCd, '') = '' THEN 'L' ELSE 'E' END, @Alloted_To, NULLIF(@EmpCd, ''), @Alloted_By
WHERE changes() > 0;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'No such book' END AS TranXaction;
GO

CREATE PROCEDURE usp_AllotToList @Location
AS
SELECT LocCode, LocName FROM lannedor_location WHERE ActiveFlag = 'Y' AND (COALESCE(@Location, '') = '' OR LocCode <> @Location) ORDER BY LocCode;
GO

-- Books of a document type not yet allotted.
CREATE PROCEDURE usp_Series_ToBe_Alloted @FromDate, @ToDate, @AllotedBy, @Blank, @DocType
AS
SELECT DOC_KEY, DOC_TYPE, BookCode, DOC_SR_FROM, DOC_SR_TO, TOT_LEAF FROM lannedor_DCR_HDR
WHERE DOC_TYPE = @DocType AND Alloted_To IS NULL AND date(EntryDate) BETWEEN @FromDate AND @ToDate ORDER BY DOC_KEY;
GO

-- 'N' when a book of the type already holds a serial of the new series, else 'Y'.
CREATE PROCEDURE IsValiedDCRSeries @DocType, @StartFrom, @TotalLeaf
AS
SELECT CASE WHEN EXISTS (SELECT 1 FROM lannedor_DCR_HDR WHERE DOC_TYPE = @DocType AND length(DOC_SR_FROM) = length(@StartFrom)
    AND CAST(DOC_SR_FROM AS INTEGER) <= CAST(@StartFrom AS INTEGER) + CAST(@TotalLeaf AS INTEGER) - 1 AND CAST(DOC_SR_TO AS INTEGER) >= CAST(@StartFrom AS INTEGER))
    THEN 'N' ELSE 'Y' END AS Valid;
GO

CREATE PROCEDURE IsValiedDCRBookCode @DocType, @BookCode
AS
SELECT CASE WHEN EXISTS (SELECT 1 FROM lannedor_DCR_HDR WHERE DOC_TYPE = @DocType AND BookCode = @BookCode) THEN 'N' ELSE 'Y' END AS Valid;
GO

-- Customer to service mapping. Code/Name: the customer, OppCode: the service; list Mode 1: mapped customers, else the unmapped ones.
CREATE PROCEDURE USP_AddEditMappingService @MapType, @OppCode, @Code, @Name, @UserName, @Scode
AS
INSERT OR REPLACE INTO Lannedor_Cust_Service_Mapping (MapType, ServiceCode, CUSTCD, CUSTNM, Scode, EntryBy, EntryDate)
VALUES (@MapType, @OppCode, @Code, @Name, @Scode, @UserName, datetime('now', 'localtime'));
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_DeleteMappingService @MapType, @OppCode, @Code
AS
DELETE FROM Lannedor_Cust_Service_Mapping WHERE MapType = @MapType AND ServiceCode = @OppCode AND CUSTCD = @Code;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Mapping not found' END AS TranXaction;
GO

CREATE PROCEDURE USP_GetCustMapingServiceCustomerList @MapType, @Mode, @ServiceCode
AS
SELECT CUSTCD, CUSTNM FROM Lannedor_Cust_Service_Mapping WHERE @Mode = '1' AND MapType = @MapType AND ServiceCode = @ServiceCode
UNION ALL
SELECT CUSTCD, CUSTNM FROM lannedor_custhdr WHERE @Mode <> '1'
    AND CUSTCD NOT IN (SELECT CUSTCD FROM Lannedor_Cust_Service_Mapping WHERE MapType = @MapType AND ServiceCode = @ServiceCode)
ORDER BY CUSTCD;
GO

-- Module rights: the right is on the deepest module code given (M4, M3, M2, M1).
CREATE PROCEDURE usp_AssignModuleRightNewPortal @M1, @M2, @M3, @M4, @userid, @haseAccess
AS
INSERT OR REPLACE INTO OBLELIN_UserModuleRights (UserId, ModuleCode, HasAccess)
VALUES (@userid, COALESCE(NULLIF(@M4, ''), NULLIF(@M3, ''), NULLIF(@M2, ''), @M1), @haseAccess);
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE usp_GetModuleAccessRightsNewPortal @user
AS
SELECT m.ModuleCode, m.ModuleName, m.ParentCode, m.ModuleLevel, COALESCE(r.HasAccess, 'N') AS HasAccess
FROM OBLELIN_Master_Modules m LEFT JOIN OBLELIN_UserModuleRights r ON r.ModuleCode = m.ModuleCode AND r.UserId = @user
ORDER BY m.ModuleCode;
GO

CREATE PROCEDURE usp_getmoduleLevelNewPortal @strLevel, @ParentCode, @ModuleCode
AS
SELECT ModuleCode, ModuleName, ParentCode, ModuleLevel FROM OBLELIN_Master_Modules
WHERE ModuleLevel = CAST(@strLevel AS INTEGER) AND (COALESCE(@ParentCode, '') = '' OR ParentCode = @ParentCode) ORDER BY ModuleCode;
GO

-- Tracking view rights: l2 is the view (srno), l3 Y or N.
CREATE PROCEDURE usp_Assign_View_TrackRights @UserId, @l1, @l2, @l3
AS
INSERT OR REPLACE INTO Lannedor_Master_View_TracksAccess (UserId, ReportID, HasAccess) VALUES (@UserId, CAST(@l2 AS INTEGER), @l3);
SELECT 'Done' AS TranXaction;
GO

-- Report rights: XML rows UserId, ReportId, HasAccess.
CREATE PROCEDURE Usp_InsertUpdate_UserWise_Reports_Rights @XML, @Location, @UserName, @CompanyCode
AS
INSERT OR REPLACE INTO OBLELIN_UserWise_Reports_Rights (UserId, ReportId, HasAccess, Location, CompanyCode, EntryBy)
SELECT xml_value(@XML, '/*/*[' || x.i || ']/UserId'), CAST(xml_value(@XML, '/*/*[' || x.i || ']/ReportId') AS INTEGER), xml_value(@XML, '/*/*[' || x.i || ']/HasAccess'),
    @Location, @CompanyCode, @UserName
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_GetUserWiseReportAccessList @UserName, @ReportType, @ReportSubType, @Type
AS
SELECT r.ReportId, r.ReportName, r.ReportType, r.ReportSubType, COALESCE(a.HasAccess, 'N') AS HasAccess
FROM OBLELIN_Master_Reports r LEFT JOIN OBLELIN_UserWise_Reports_Rights a ON a.ReportId = r.ReportId AND a.UserId = @UserName
WHERE r.ReportType = @ReportType AND (COALESCE(@ReportSubType, '') = '' OR r.ReportSubType = @ReportSubType) ORDER BY r.ReportId;
GO

-- Cheque deposit: the branch's undeposited cheques of a period; a deposit marks the cheques (Chqindex: a comma-separated list).
CREATE PROCEDURE Usp_DepoVoucher_Chqlist_Ver2 @CHQNO, @DATEFROM, @DATETO, @COLBRCD, @DATETYPE, @COMPANY_CODE, @TableName
AS
SELECT Chqindex, Chqno, Chqdt, Chqamt, Banknm, COLBRCD, DepoFlag FROM LANNEDOR_chq_det
WHERE DepoFlag = 'N' AND COLBRCD = @COLBRCD AND COMPANY_CODE = @COMPANY_CODE AND (COALESCE(@CHQNO, '') = '' OR Chqno = @CHQNO)
  AND date(Chqdt) BETWEEN @DATEFROM AND @DATETO ORDER BY Chqdt, Chqno;
GO

CREATE PROCEDURE usp_ChequeTranscation_Ver2 @Voucherno, @TransDate, @Chqindex, @FinYear, @Narration, @empcd, @BankCode, @COMPANY_CODE
AS
UPDATE LANNEDOR_chq_det SET DepoFlag = 'Y', Depo_Voucherno = @Voucherno, DepoBankCode = @BankCode, DepoDate = @TransDate, FinYear = @FinYear, Narration = @Narration, DepoBy = @empcd
WHERE DepoFlag = 'N' AND COMPANY_CODE = @COMPANY_CODE AND ',' || replace(@Chqindex, ' ', '') || ',' LIKE '%,' || Chqindex || ',%';
SELECT 'Done' AS TranXaction, @Voucherno AS Voucherno;
GO

CREATE PROCEDURE USP_BankCODE @BRCD, @Category
AS
SELECT Acccode, Accdesc FROM lannedor_acctinfo WHERE Acccategory = @Category AND (upper(COALESCE(brcd, '')) IN ('', 'ALL') OR ',' || brcd || ',' LIKE '%,' || @BRCD || ',%')
    AND COALESCE(ActiveFlag, 'Y') = 'Y' ORDER BY Accdesc;
GO

-- Branch loading/unloading charges: detail rows ContractType, RateType, Rate, MaxAmount, VendorCode, MonthlyAmount, IsMonthlyFixed, CheckCharge, IsMathadi.
CREATE PROCEDURE USP_Insert_HandlingCharge_Branch_Wise @detail_XML, @Type, @Branch, @LoadingBy, @BaseUserName
AS
INSERT INTO OBLELIN_HandlingCharge_Branch (Type, ContractType, BranchCode, LoadingBy, RateType, Rate, MaxAmount, VendorCode, MonthlyAmount, IsMonthlyFixed, CheckCharge,
    EntryBy, EntryDate, IsMathadi)
SELECT @Type, xml_value(@detail_XML, '/*/*[' || x.i || ']/ContractType'), @Branch, @LoadingBy, xml_value(@detail_XML, '/*/*[' || x.i || ']/RateType'),
    CAST(xml_value(@detail_XML, '/*/*[' || x.i || ']/Rate') AS REAL), CAST(xml_value(@detail_XML, '/*/*[' || x.i || ']/MaxAmount') AS REAL),
    xml_value(@detail_XML, '/*/*[' || x.i || ']/VendorCode'), CAST(xml_value(@detail_XML, '/*/*[' || x.i || ']/MonthlyAmount') AS REAL),
    xml_value(@detail_XML, '/*/*[' || x.i || ']/IsMonthlyFixed'), CAST(COALESCE(xml_value(@detail_XML, '/*/*[' || x.i || ']/CheckCharge'), 0) AS INTEGER), @BaseUserName,
    datetime('now', 'localtime'), CAST(COALESCE(xml_value(@detail_XML, '/*/*[' || x.i || ']/IsMathadi'), 0) AS INTEGER)
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@detail_XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@detail_XML, '/*/*');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_DeleteHandlingChrgeLoad @Id
AS
DELETE FROM OBLELIN_HandlingCharge_Branch WHERE Id = CAST(@Id AS INTEGER);
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Handling charge not found' END AS TranXaction;
GO

-- The branch's Mathadi rate for a loading party, contract type and document type.
CREATE PROCEDURE USP_GetBranch_DocumentTypeWiseMathadiRate @BRCD, @LoadingBy, @ContractType, @Type
AS
SELECT Rate, MaxAmount AS MaxLimit, RateType AS LoadedRateType, LoadingBy AS LoadedBy, VendorCode, IsMathadi FROM OBLELIN_HandlingCharge_Branch
WHERE BranchCode = @BRCD AND LoadingBy = @LoadingBy AND ContractType = @ContractType AND Type = @Type AND IsMathadi = 1 ORDER BY Id;
GO

-- Chart of accounts: a new group's code is its main category and a four-digit serial.
CREATE PROCEDURE usp_InsertGroupEntry @GroupDescription, @ParentCode, @CompanyGroupCode, @MainCategory, @UserName, @CompanyCode
AS
INSERT INTO lannedor_groups (Groupcode, Groupdesc, Company_Groupcode, Main_Category, Parentcode, CompanyCode, EntryBy)
VALUES (@MainCategory || printf('%04d', (SELECT COUNT(*) FROM lannedor_groups WHERE Main_Category = @MainCategory) + 1), @GroupDescription, @CompanyGroupCode,
    @MainCategory, @ParentCode, @CompanyCode, @UserName);
SELECT 'Done' AS TranXaction, Groupcode FROM lannedor_groups WHERE rowid = last_insert_rowid();
GO

CREATE PROCEDURE usp_UpdateGroupEntry @GroupCode, @main_category, @Parentcode, @GroupDescription, @CompanyGroupCode, @UserName, @CompanyCode
AS
UPDATE lannedor_groups SET Main_Category = @main_category, Parentcode = @Parentcode, Groupdesc = @GroupDescription, Company_Groupcode = @CompanyGroupCode,
    CompanyCode = @CompanyCode, EntryBy = @UserName WHERE Groupcode = @GroupCode;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Group not found' END AS TranXaction;
GO

CREATE PROCEDURE usp_getGroupListFromMainCategory @searchTerm, @Maincategory, @locationCode
AS
SELECT Groupcode, Groupdesc, Company_Groupcode FROM lannedor_groups
WHERE Main_Category = @Maincategory AND Groupdesc LIKE '%' || COALESCE(@searchTerm, '') || '%' ORDER BY Groupdesc;
GO

CREATE PROCEDURE USP_GetGroupMainCategory
AS
SELECT DISTINCT Main_Category FROM lannedor_groups ORDER BY Main_Category;
GO

CREATE PROCEDURE usp_Account_Master @AccountCode, @AccountDescription, @AccGroup, @Category, @BRCD, @BaseUserName, @ACTIVEFLAG, @AccountNo, @BankLocationCode, @company_acccode
AS
INSERT INTO lannedor_acctinfo (Acccode, Accdesc, groupcode, Acccategory, brcd, ActiveFlag, Company_Acccode)
VALUES (@AccountCode, @AccountDescription, @AccGroup, @Category, @BRCD, @ACTIVEFLAG, @company_acccode);
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE usp_Update_Account_Master @AccountCode, @AccountDescription, @AccGroup, @Category, @BRCD, @BaseUserName, @ACTIVEFLAG, @AccountNo, @BankLocationCode, @company_acccode
AS
UPDATE lannedor_acctinfo SET Accdesc = @AccountDescription, groupcode = @AccGroup, Acccategory = @Category, brcd = @BRCD, ActiveFlag = @ACTIVEFLAG,
    Company_Acccode = @company_acccode WHERE Acccode = @AccountCode;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Account not found' END AS TranXaction;
GO

-- Opening balances: one row a party, account, location and year; the list shows the customers (C) or vendors (V, of VenType) with theirs.
CREATE PROCEDURE usp_SetPartyOpeningBalance_NewPortal @OpenDebit, @OpenCredit, @AccCode, @PartyCode, @Location, @UserName, @CompanyCode, @YearSuffix
AS
INSERT OR REPLACE INTO OBLELIN_Party_OpeningBalance (PartyCode, AccCode, Location, YearSuffix, OpenDebit, OpenCredit, CompanyCode, EntryBy, EntryDate)
VALUES (@PartyCode, @AccCode, @Location, @YearSuffix, CAST(COALESCE(NULLIF(@OpenDebit, ''), 0) AS REAL), CAST(COALESCE(NULLIF(@OpenCredit, ''), 0) AS REAL),
    @CompanyCode, @UserName, datetime('now', 'localtime'));
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_GetListForOpeningBalance @partytyp, @VenType, @partyCode, @Account, @Location, @YearSuffix
AS
SELECT p.PartyCode, p.PartyName, @Account AS AccCode, COALESCE(b.OpenDebit, 0) AS OpenDebit, COALESCE(b.OpenCredit, 0) AS OpenCredit
FROM (SELECT CUSTCD AS PartyCode, CUSTNM AS PartyName FROM lannedor_custhdr WHERE @partytyp = 'C'
      UNION ALL SELECT VENDORCODE, VENDORNAME FROM lannedor_VENDOR_HDR WHERE @partytyp = 'V' AND (COALESCE(@VenType, '') = '' OR Vendor_Type = @VenType)) p
LEFT JOIN OBLELIN_Party_OpeningBalance b ON b.PartyCode = p.PartyCode AND b.AccCode = @Account AND b.Location = @Location AND b.YearSuffix = @YearSuffix
WHERE COALESCE(@partyCode, '') = '' OR p.PartyCode = @partyCode
ORDER BY p.PartyCode;
GO

-- Balance transfer: the net opening balances of the ledger (account) in a year ('24_25') open the next year ('25_26').
CREATE PROCEDURE Usp_Balance_TRF @TransType, @Ledger, @LedgerType, @BaseFinYear, @BaseUserName, @BaseCompanyCode
AS
INSERT OR REPLACE INTO OBLELIN_Party_OpeningBalance (PartyCode, AccCode, Location, YearSuffix, OpenDebit, OpenCredit, CompanyCode, EntryBy, EntryDate)
SELECT PartyCode, AccCode, Location, printf('%02d_%02d', CAST(substr(@BaseFinYear, 1, 2) AS INTEGER) + 1, CAST(substr(@BaseFinYear, 4, 2) AS INTEGER) + 1),
    max(OpenDebit - OpenCredit, 0), max(OpenCredit - OpenDebit, 0), CompanyCode, @BaseUserName, datetime('now', 'localtime')
FROM OBLELIN_Party_OpeningBalance WHERE AccCode = @Ledger AND YearSuffix = @BaseFinYear AND CompanyCode = @BaseCompanyCode;
SELECT 'Done' AS TranXaction;
GO

-- Route schedules: to edit, every schedule with its stops; routes without a schedule (for a new one) and with one (to edit).
CREATE PROCEDURE GetRutScheduleEdit
AS
SELECT h.ScheduleId, h.RUTCD, d.LocCode, d.ArrivalTime, d.DepartureTime
FROM Lannedor_Route_Schedule_Hdr h LEFT JOIN Lannedor_Route_Schedule_Det d ON d.ScheduleId = h.ScheduleId ORDER BY h.ScheduleId, d.rowid;
GO

CREATE PROCEDURE USP_GetRutecode
AS
SELECT RUTCD, RUTNM FROM lannedor_rutmas WHERE RUTCD NOT IN (SELECT RUTCD FROM Lannedor_Route_Schedule_Hdr WHERE RUTCD IS NOT NULL) ORDER BY RUTCD;
GO

CREATE PROCEDURE USP_GetRutecodeEdit
AS
SELECT RUTCD, RUTNM FROM lannedor_rutmas WHERE RUTCD IN (SELECT RUTCD FROM Lannedor_Route_Schedule_Hdr) ORDER BY RUTCD;
GO

-- The dockets of a customer bill, for a credit note.
CREATE PROCEDURE CreditNoteDocketList @BIllno
AS
SELECT row_number() OVER (ORDER BY d.DOCKNO) AS Srno, d.DOCKNO AS DocketNo, substr(k.DOCKDT, 1, 10) AS DocketDate, b.BillNO AS BillNo,
    substr(b.BGNDT, 1, 10) AS BillDate, b.PTMSCD AS CustCode, b.PTMSNM AS CustName, c.StateCode, c.GSTIN AS CustGSTNo, b.BILLAMT AS BillAmt
FROM lannedor_BILLMST b JOIN lannedor_BILLDET d ON d.BillNO = b.BillNO
LEFT JOIN lannedor_master_docket k ON k.DOCKNO = d.DOCKNO LEFT JOIN lannedor_CUSTHDR c ON c.CUSTCD = b.PTMSCD
WHERE b.BillNO = @BIllno ORDER BY d.DOCKNO;
GO

-- Trips (THCs not yet arrived) of the vehicles registered for SIM-based tracking.
CREATE PROCEDURE USP_GetSIMBase_VehicleTrip_Det
AS
SELECT s.MobileNumber, s.VehicleNo, s.DriverName, s.Concent, t.THCNO, t.THCDT, t.THCBR, t.TOBH_CODE
FROM SIM_BaseTrack_RegisterMobile s JOIN lannedor_THC_SUMMARY t ON t.vehno = s.VehicleNo
WHERE COALESCE(t.ARRV_DT, '') = '' ORDER BY t.THCDT, t.THCNO;
GO

-- The branches of each company (CodeType: the company, CodeId/CodeDesc: the branch).
CREATE PROCEDURE USP_GeneralMaster_Company_List
AS
SELECT c.CompanyCode AS CodeType, c.LocCode AS CodeId, l.LocName AS CodeDesc
FROM Lannedor_Loc_Company c JOIN lannedor_location l ON l.LocCode = c.LocCode WHERE l.ActiveFlag = 'Y' ORDER BY c.CompanyCode, c.LocCode;
GO

-- Queues the mail of a docket's pending demurrage discount request.
CREATE PROCEDURE USP_SQL_DEM_DISC_Mail @DOCKNO, @EntryBy, @DiscountRatio, @MailId1
AS
INSERT INTO Oblelin_MailSms_Notification (Id, DocumentNo, DocumentType, ToMailId, Subject, MailBody, SubmitType, BranchCode, EntryBy, EntryDate)
SELECT (SELECT COALESCE(MAX(Id), 0) + 1 FROM Oblelin_MailSms_Notification), @DOCKNO, 'DEMURRAGE DISCOUNT', @MailId1, 'Demurrage discount request: docket ' || @DOCKNO,
    @EntryBy || ' requests a discount of ' || @DiscountRatio || '% on the demurrage of docket ' || @DOCKNO || '.', 1, RequestLocation, @EntryBy, datetime('now', 'localtime')
FROM OBLELIN_Demurrage_Request WHERE DocketNo = @DOCKNO AND DMStatus = 0 AND COALESCE(@MailId1, '') <> '' LIMIT 1;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'No pending request or mail address' END AS TranXaction;
GO

CREATE PROCEDURE USP_GetVendorBillListForITCInvoiceBooking @FromDate, @ToDate, @VendorCode, @GSTType, @GSTPer, @BillNo
AS
SELECT b.BILLNO, substr(b.BILLDT, 1, 10) AS BillDate, b.VENDORCODE AS VendorCode, v.VENDORNAME AS VendorName, b.GSTType, b.GSTPercentage,
    b.NETAMT AS BillAmt, b.GSTAMT AS GSTAmt, b.NETAMT - b.GSTAMT AS SubTotal, b.PENDAMT AS PendingAmt
FROM lannedor_VENDORBILL_HDR b LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = b.VENDORCODE
WHERE date(b.BILLDT) BETWEEN @FromDate AND @ToDate
    AND (COALESCE(@VendorCode, '') = '' OR b.VENDORCODE = @VendorCode)
    AND (COALESCE(@GSTType, '') = '' OR b.GSTType = @GSTType)
    AND (COALESCE(@GSTPer, '') = '' OR b.GSTPercentage = CAST(@GSTPer AS REAL))
    AND (COALESCE(@BillNo, '') = '' OR b.BILLNO = @BillNo)
ORDER BY b.BILLNO;
GO

CREATE PROCEDURE USP_Vendor_master_details @Vendor_HDR
AS
SELECT VENDORCODE, VENDORNAME, RateType, RateID FROM lannedor_VENDOR_HDR WHERE COALESCE(@Vendor_HDR, '') = '' OR VENDORCODE = @Vendor_HDR ORDER BY VENDORCODE;
GO

-- Customers whose code or name holds the search text; a customer logs in with its code (UserId).
CREATE PROCEDURE USP_GetCustomerList @Search, @Type
AS
SELECT CUSTCD, CUSTNM, custcat, CUSTCD AS UserId, CUSTNM AS Name FROM lannedor_CUSTHDR
WHERE CUSTCD LIKE '%' || COALESCE(@Search, '') || '%' OR CUSTNM LIKE '%' || COALESCE(@Search, '') || '%' ORDER BY CUSTNM;
GO

-- ITC statuses: all of them, and those the ITC set-ups now have.
CREATE PROCEDURE USP_GetDataITCStatusMast
AS
SELECT CodeId AS Status, CodeDesc AS StatusName FROM Lannedor_Master_General WHERE CodeType = 'ITCSTATUS' AND COALESCE(StatusCode, 'Y') = 'Y' ORDER BY CodeId;
GO

CREATE PROCEDURE USP_GetITCCurrentStatus
AS
SELECT CodeId AS Status, CodeDesc AS StatusName FROM Lannedor_Master_General
WHERE CodeType = 'ITCSTATUS' AND COALESCE(StatusCode, 'Y') = 'Y' AND CodeId IN (SELECT Status FROM OBLELIN_ITC_Setup) ORDER BY CodeId;
GO

CREATE PROCEDURE USP_GetTDSAccountDetails
AS
SELECT Acccode, Accdesc, Acccategory, Company_Acccode, groupcode, brcd, ActiveFlag FROM lannedor_acctinfo
WHERE Acccategory = 'TDS' AND COALESCE(ActiveFlag, 'Y') = 'Y' ORDER BY Accdesc;
GO

CREATE PROCEDURE USP_Get_GSTState_From_Customer @CustomerCode
AS
SELECT CustCode, StateCode, GSTNo FROM OblelinCustomerGSTDetails WHERE CustCode = @CustomerCode ORDER BY StateCode;
GO

CREATE PROCEDURE USP_PincodeLocationMaster
AS
SELECT m.pincode, p.cityname, p.Area, m.LocCode, l.LocName FROM lannedor_Pincode_Loc_Master m
LEFT JOIN lannedor_pincode_master p ON p.pincode = m.pincode LEFT JOIN lannedor_location l ON l.LocCode = m.LocCode ORDER BY m.pincode;
GO

-- Whom a DCR book can be allotted to: Category L the other active locations, else the active users of the location.
CREATE PROCEDURE USP_AllotToList_NewPortal @Loccode, @Category
AS
SELECT @Category AS Alloted_Type, UserId AS Alloted_To FROM LanneDor_Master_Users WHERE @Category <> 'L' AND BranchCode = @Loccode AND ActiveFlag = 'Y'
UNION ALL
SELECT 'L', LocCode FROM lannedor_location WHERE @Category = 'L' AND ActiveFlag = 'Y' AND LocCode <> @Loccode
ORDER BY 2;
GO

-- A book's state (empty filters select all).
CREATE PROCEDURE usp_get_DCR_Status @BookCode, @DocType, @DocKey
AS
SELECT DOC_KEY, DOC_TYPE, BookCode, DOC_SR_FROM, DOC_SR_TO, TOT_LEAF, Suffix, Alloted_Type, Alloted_To, Alloted_By FROM vw_DCR_Register
WHERE (COALESCE(@BookCode, '') = '' OR BookCode = @BookCode) AND (COALESCE(@DocType, '') = '' OR DOC_TYPE = @DocType)
    AND (COALESCE(@DocKey, '') = '' OR DOC_KEY = CAST(@DocKey AS INTEGER)) ORDER BY DOC_KEY;
GO

-- Split: the book ends at LastDocNo; its last diffQty leaves (from DOC_NEW_SR_FROM) become a new book, allotted as given.
CREATE PROCEDURE usp_DCR_Split @DOC_KEY, @BookCode, @LastDocNo, @diffQty, @NewBookCode, @Suffix, @DOC_NEW_SR_FROM, @TOT_LEAF, @AllotedBy, @Alloted_Type, @Alloted_To, @Business_Type_ID, @UserName
AS
UPDATE lannedor_DCR_HDR SET DOC_SR_TO = @LastDocNo, TOT_LEAF = TOT_LEAF - CAST(@diffQty AS INTEGER)
WHERE DOC_KEY = CAST(@DOC_KEY AS INTEGER) AND BookCode = @BookCode AND CAST(@diffQty AS INTEGER) BETWEEN 1 AND TOT_LEAF - 1
    AND CAST(@LastDocNo AS INTEGER) + CAST(@diffQty AS INTEGER) = CAST(DOC_SR_TO AS INTEGER) AND CAST(@DOC_NEW_SR_FROM AS INTEGER) = CAST(@LastDocNo AS INTEGER) + 1;
INSERT INTO lannedor_DCR_HDR (DOC_TYPE, BookCode, DOC_SR_FROM, DOC_SR_TO, TOT_LEAF, Suffix, Alloted_Type, Alloted_To, Alloted_By, EntryBy, EntryDate)
SELECT DOC_TYPE, @NewBookCode, @DOC_NEW_SR_FROM, printf('%0' || length(@DOC_NEW_SR_FROM) || 'd', CAST(@DOC_NEW_SR_FROM AS INTEGER) + CAST(@diffQty AS INTEGER) - 1),
    CAST(@diffQty AS INTEGER), COALESCE(NULLIF(@Suffix, ''), Suffix), NULLIF(@Alloted_Type, ''), NULLIF(@Alloted_To, ''), @AllotedBy, @UserName, datetime('now', 'localtime')
FROM lannedor_DCR_HDR WHERE DOC_KEY = CAST(@DOC_KEY AS INTEGER) AND changes() > 0;
INSERT INTO lannedor_DCR_History (DOC_KEY, Action_Desc, Action_Date, EntryBy)
SELECT DOC_KEY, 'SPLIT', datetime('now', 'localtime'), @UserName FROM lannedor_DCR_HDR WHERE changes() > 0 AND DOC_KEY IN (CAST(@DOC_KEY AS INTEGER), last_insert_rowid());
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'The series does not split there' END AS TranXaction, (SELECT MAX(DOC_KEY) FROM lannedor_DCR_HDR) AS DOC_KEY;
GO

-- Re-allots a book to a location (type L) or a person (its location is the person's branch).
CREATE PROCEDURE usp_Series_ReAllocate_new @DOC_KEY, @Alloted_By, @Alloted_Type, @Alloted_To, @UserName
AS
UPDATE lannedor_DCR_HDR SET Alloted_Type = @Alloted_Type, Alloted_To = @Alloted_To, Alloted_By = @Alloted_By WHERE DOC_KEY = CAST(@DOC_KEY AS INTEGER);
INSERT INTO lannedor_DCR_History (DOC_KEY, Action_Desc, Action_Date, Alloted_Type, Alloted_Loc, Alloted_To, EntryBy)
SELECT DOC_KEY, 'REALLOTTED', datetime('now', 'localtime'), @Alloted_Type,
    CASE WHEN @Alloted_Type = 'L' THEN @Alloted_To ELSE (SELECT BranchCode FROM LanneDor_Master_Users WHERE UserId = @Alloted_To) END,
    CASE WHEN @Alloted_Type = 'L' THEN NULL ELSE @Alloted_To END, @UserName
FROM lannedor_DCR_HDR WHERE DOC_KEY = CAST(@DOC_KEY AS INTEGER) AND changes() > 0;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'No such book' END AS TranXaction;
GO

CREATE PROCEDURE USP_RateMatrix_List1 @FromCity, @ToCity, @Kg
AS
SELECT FromCity, ToCity, FromKg, ToKg, Rate FROM lannedor_RateMatrix
WHERE FromCity = @FromCity AND ToCity = @ToCity AND (COALESCE(@Kg, '') = '' OR CAST(@Kg AS REAL) BETWEEN FromKg AND ToKg) ORDER BY FromKg;
GO

-- Handling charges of a branch (rows ContractType, LoadingBy, RateType, Rate, MaxAmount, VendorCode, MonthlyAmount, IsMonthlyFixed): CheckCharge 1.
CREATE PROCEDURE USP_Insert_HandlingChrge_Loading_Unloading @detail_XML, @Branch, @Type, @BaseUserName
AS
INSERT INTO OBLELIN_HandlingCharge_Branch (Type, ContractType, BranchCode, LoadingBy, RateType, Rate, MaxAmount, VendorCode, MonthlyAmount, IsMonthlyFixed, CheckCharge,
    EntryBy, EntryDate, IsMathadi)
SELECT @Type, xml_value(@detail_XML, '/*/*[' || x.i || ']/ContractType'), @Branch, xml_value(@detail_XML, '/*/*[' || x.i || ']/LoadingBy'),
    xml_value(@detail_XML, '/*/*[' || x.i || ']/RateType'), CAST(xml_value(@detail_XML, '/*/*[' || x.i || ']/Rate') AS REAL),
    CAST(xml_value(@detail_XML, '/*/*[' || x.i || ']/MaxAmount') AS REAL), xml_value(@detail_XML, '/*/*[' || x.i || ']/VendorCode'),
    CAST(xml_value(@detail_XML, '/*/*[' || x.i || ']/MonthlyAmount') AS REAL), xml_value(@detail_XML, '/*/*[' || x.i || ']/IsMonthlyFixed'), 1, @BaseUserName,
    datetime('now', 'localtime'), 0
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@detail_XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@detail_XML, '/*/*');
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'No charge rows' END AS TranXaction;
GO

-- The branch's loading/unloading rates (not Mathadi); chargeType is the rate type, TypeModule the contract (document) type; empty filters select all.
CREATE PROCEDURE Get_LoadinUnloadingCharge @brdc, @loadingby, @chargeType, @TypeModule, @Vendorcode, @loadunloadType
AS
SELECT h.Rate, h.MaxAmount AS MaxLimit, h.RateType AS LoadedRateType, h.LoadingBy AS LoadedBy, h.VendorCode, v.VENDORNAME AS VendName,
    upper(COALESCE(h.IsMonthlyFixed, '')) IN ('Y', '1', 'TRUE') AS IsMonthly
FROM OBLELIN_HandlingCharge_Branch h LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = h.VendorCode
WHERE h.BranchCode = @brdc AND COALESCE(h.IsMathadi, 0) = 0 AND (COALESCE(@loadingby, '') = '' OR h.LoadingBy = @loadingby)
    AND (COALESCE(@chargeType, '') = '' OR h.RateType = @chargeType) AND (COALESCE(@TypeModule, '') = '' OR h.ContractType = @TypeModule)
    AND (COALESCE(@Vendorcode, '') = '' OR h.VendorCode = @Vendorcode) AND (COALESCE(@loadunloadType, '') = '' OR h.Type = @loadunloadType)
ORDER BY h.Id;
GO

-- A docket's loading charge at the branch: rate x charged (else actual) weight (W), x packages (P), else flat; at most MaxAmount when set.
CREATE PROCEDURE USP_GetChargesFromCNoteNo @DockNo, @RateType, @LoadType, @LoadingBy, @TypeModule, @Vendorcode, @BRCD
AS
SELECT d.DOCKNO AS Check_Dockno, h.Rate, h.MaxAmount AS MaxLimit, h.RateType AS LoadedRateType, h.LoadingBy AS LoadedBy, h.VendorCode,
    round(min(CASE h.RateType WHEN 'W' THEN h.Rate * COALESCE(d.CHRGWT, d.ACTUWT, 0) WHEN 'P' THEN h.Rate * COALESCE(d.PKGSNO, 0) ELSE h.Rate END,
        CASE WHEN COALESCE(h.MaxAmount, 0) > 0 THEN h.MaxAmount ELSE 1e18 END), 2) AS Loadingcharge
FROM lannedor_master_docket d JOIN OBLELIN_HandlingCharge_Branch h ON h.BranchCode = @BRCD AND COALESCE(h.IsMathadi, 0) = 0
WHERE d.DOCKNO = @DockNo AND (COALESCE(@RateType, '') = '' OR h.RateType = @RateType) AND (COALESCE(@LoadType, '') = '' OR h.Type = @LoadType)
    AND (COALESCE(@LoadingBy, '') = '' OR h.LoadingBy = @LoadingBy) AND (COALESCE(@TypeModule, '') = '' OR h.ContractType = @TypeModule)
    AND (COALESCE(@Vendorcode, '') = '' OR h.VendorCode = @Vendorcode)
ORDER BY h.Id;
GO

-- Groups of a main category for the add/edit screens (with parent), and one group to edit.
CREATE PROCEDURE usp_getGroupListFromMainCategory_AddEdit @searchTerm, @Maincategory, @locationCode
AS
SELECT Groupcode, Groupdesc, Company_Groupcode, Main_Category, Parentcode FROM lannedor_groups
WHERE Main_Category = @Maincategory AND Groupdesc LIKE '%' || COALESCE(@searchTerm, '') || '%' ORDER BY Groupdesc;
GO

CREATE PROCEDURE usp_getGroupEntry @mainGroup, @GroupCodeforMainGroup, @GroupCode, @CompanyCode
AS
SELECT g.Groupcode, g.Groupdesc, g.Company_Groupcode, g.Main_Category, g.Parentcode, p.Groupdesc AS ParentGroupdesc, g.CompanyCode FROM lannedor_groups g
LEFT JOIN lannedor_groups p ON p.Groupcode = g.Parentcode
WHERE g.Groupcode = @GroupCode AND (COALESCE(@mainGroup, '') = '' OR g.Main_Category = @mainGroup)
    AND (COALESCE(@GroupCodeforMainGroup, '') = '' OR g.Parentcode = @GroupCodeforMainGroup) AND (COALESCE(@CompanyCode, '') = '' OR COALESCE(g.CompanyCode, @CompanyCode) = @CompanyCode);
GO

-- Customer to service mapping by customer: the active services, the customers; MapType customers with (Mode 1) or without a mapping.
CREATE PROCEDURE USP_ByCustomerServiceList
AS
SELECT ServiceCode, ServiceName FROM LanneDor_Master_Service WHERE Active = 'Y' ORDER BY ServiceCode;
GO

CREATE PROCEDURE USP_ByCustomerList
AS
SELECT CUSTCD, CUSTNM, custcat FROM lannedor_CUSTHDR ORDER BY CUSTNM;
GO

CREATE PROCEDURE USP_GetCustMapingServiceList @MapType, @Mode
AS
SELECT CUSTCD, CUSTNM, custcat FROM lannedor_CUSTHDR
WHERE (CUSTCD IN (SELECT CUSTCD FROM Lannedor_Cust_Service_Mapping WHERE MapType = @MapType)) = (@Mode = '1') ORDER BY CUSTCD;
GO

CREATE PROCEDURE USP_GetCustomerTypeList
AS
SELECT Acccode, Accdesc, Acccategory, Company_Acccode, groupcode, brcd, ActiveFlag FROM lannedor_acctinfo
WHERE Acccategory = 'CUSTOMER' AND COALESCE(ActiveFlag, 'Y') = 'Y' ORDER BY Accdesc;
GO

-- Active vendors with the rate type they are paid on.
CREATE PROCEDURE usp_GetEffectiveVendorTypeList
AS
SELECT VENDORCODE, VENDORNAME, RateType, RateID FROM lannedor_VENDOR_HDR WHERE COALESCE(RateType, '') <> '' AND COALESCE(ActiveFlag, 'Y') = 'Y' ORDER BY VENDORNAME;
GO

CREATE PROCEDURE VoucherBackDateAccess @Username, @ModuleName
AS
SELECT UserId, ModuleName, BackDays FROM Oblelin_Master_Voucher_BackDate_Access WHERE UserId = @Username AND ModuleName = @ModuleName;
GO

-- OperationService (purchasing, billing and accounts)
-- Same conventions as above. Dates the C# formats as 'dd MMM yyyy' are read with the JanFeb... pattern.

-- THC/PDC financial edit: THCs and PRS/DRS by number or by date, with their finance status.
CREATE PROCEDURE USP_THC_Financial_Edit_Data @FromDate, @ToDate, @THCNo, @FinYear, @Type
AS
SELECT THCNO, pcamt, ADVAMT, BALAMT, fincmplbr, balamtbrcd, FinStatus, IFNULL(Financial_Edit, '') AS Financial_Edit, routecd, CONTTYP, vehno
FROM lannedor_THC_SUMMARY
WHERE (IFNULL(@THCNo, '') = '' AND date(THCDT) BETWEEN date(@FromDate) AND date(@ToDate)) OR THCNO = @THCNo
ORDER BY THCNO;
GO

CREATE PROCEDURE USP_PDC_Financial_Edit_Data_NewPortal @FromDate, @ToDate, @THCNo, @FinYear, @Type, @BaseLocationCode
AS
SELECT PDCNO AS THCNO, PDC_AMT AS pcamt, ADVAMT, BALAMT, fincmplbr, balamtbrcd, FinStatus, IFNULL(Financial_Edit, '') AS Financial_Edit, CONTTYP, vehno
FROM lannedor_PDCHDR
WHERE (IFNULL(@Type, '') = '' OR PDCTY = @Type) AND (IFNULL(@BaseLocationCode, '') IN ('', 'HQTR') OR PDCBR = @BaseLocationCode)
    AND ((IFNULL(@THCNo, '') = '' AND date(PDCDT) BETWEEN date(@FromDate) AND date(@ToDate)) OR PDCNO = @THCNo)
ORDER BY PDCNO;
GO

-- PO/WO generation: header (POType PO or WO, PODate, Vendorcode, Location, ManualPOCode, EntryBy), lines (assetcd, qty, rate,
-- narration, TyreMFG_Code, UnitType, WarrantyInYear); the code is the type, the location and a running number.
CREATE PROCEDURE usp_Generate_PO_Asset_DetailsGST @Hdr, @Det, @FinYear
AS
INSERT INTO lannedor_GENERAL_POASSET_HDR (POCode, PODate, ManualPOCode, POType, Vendorcode, Vendorname, Location, POAmount, Approved, FinYear, EntryBy, PO_advamt)
SELECT k.t || k.loc || printf('%06d', (SELECT COUNT(*) + 1 FROM lannedor_GENERAL_POASSET_HDR WHERE POType = k.t AND Location = k.loc)),
    COALESCE(datetime(NULLIF(xml_value(@Hdr, '//PODate'), '')), datetime('now', 'localtime')), xml_value(@Hdr, '//ManualPOCode'), k.t, xml_value(@Hdr, '//Vendorcode'),
    (SELECT VENDORNAME FROM lannedor_VENDOR_HDR WHERE VENDORCODE = xml_value(@Hdr, '//Vendorcode')), k.loc,
    (SELECT SUM(xml_value(@Det, '/*/*[' || x.i || ']/qty') * xml_value(@Det, '/*/*[' || x.i || ']/rate'))
     FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Det, '/*/*')) SELECT i FROM n) x WHERE x.i <= xml_count(@Det, '/*/*')),
    'N', @FinYear, xml_value(@Hdr, '//EntryBy'), 0
FROM (SELECT COALESCE(NULLIF(xml_value(@Hdr, '//POType'), ''), 'PO') AS t, xml_value(@Hdr, '//Location') AS loc) k;
INSERT INTO lannedor_GENERAL_POASSET_det (pocode, srno, assetcd, qty, rate, total, narration, TyreMFG_Code, UnitType, WarrantyInYear, ReceivedQty)
SELECT (SELECT POCode FROM lannedor_GENERAL_POASSET_HDR ORDER BY rowid DESC LIMIT 1), x.i, xml_value(@Det, '/*/*[' || x.i || ']/assetcd'), xml_value(@Det, '/*/*[' || x.i || ']/qty'),
    xml_value(@Det, '/*/*[' || x.i || ']/rate'), xml_value(@Det, '/*/*[' || x.i || ']/qty') * xml_value(@Det, '/*/*[' || x.i || ']/rate'), xml_value(@Det, '/*/*[' || x.i || ']/narration'),
    NULLIF(xml_value(@Det, '/*/*[' || x.i || ']/TyreMFG_Code'), ''), xml_value(@Det, '/*/*[' || x.i || ']/UnitType'), COALESCE(NULLIF(xml_value(@Det, '/*/*[' || x.i || ']/WarrantyInYear'), ''), 0), 0
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Det, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Det, '/*/*');
SELECT 'Done' AS TranXaction, (SELECT POCode FROM lannedor_GENERAL_POASSET_HDR ORDER BY rowid DESC LIMIT 1) AS POCode;
GO

CREATE PROCEDURE USP_GetVenderList @Serach, @Flag
AS
SELECT VENDORCODE AS Vendorcode, VENDORNAME AS Vendorname FROM lannedor_VENDOR_HDR
WHERE ActiveFlag = 'Y' AND VENDORCODE || ' ' || VENDORNAME LIKE '%' || IFNULL(@Serach, '') || '%'
ORDER BY VENDORNAME;
GO

-- PO/WO approval lists (POs: PaymentService's USP_PO_Listing_For_Approval_NewPortal) and PO edit: open (unapproved) POs, their
-- header, and the edit (XML1: POCode; XML2: the new lines) that replaces the lines.
CREATE PROCEDURE USP_WO_Listing_For_Approval_NewPortal @FilterType, @VendorCode, @FromDate, @ToDate, @POCode, @ManualPO, @BaseLocationCode
AS
SELECT POCode, PODate, ManualPOCode, POType, Vendorcode, Vendorname, Location, POAmount, Approved, ApprovedBy
FROM lannedor_GENERAL_POASSET_HDR
WHERE POType = 'WO' AND Approved = 'N' AND (@VendorCode = '' OR Vendorcode = @VendorCode) AND (@POCode = '' OR POCode = @POCode)
    AND (@ManualPO = '' OR ManualPOCode = @ManualPO) AND (@BaseLocationCode IN ('', 'All', 'HQTR') OR Location = @BaseLocationCode)
ORDER BY POCode;
GO

CREATE PROCEDURE USP_PO_Listing_For_POEdit_NewPortal @FilterType, @VendorCode, @FromDate, @ToDate, @POCode, @ManualPONo, @BaseLocationCode
AS
SELECT POCode, PODate, ManualPOCode, POType, Vendorcode, Vendorname, Location, POAmount, Approved
FROM lannedor_GENERAL_POASSET_HDR
WHERE POType = 'PO' AND Approved = 'N' AND (@VendorCode = '' OR Vendorcode = @VendorCode) AND (@POCode = '' OR POCode = @POCode)
    AND (@ManualPONo = '' OR ManualPOCode = @ManualPONo) AND (@BaseLocationCode IN ('', 'All', 'HQTR') OR Location = @BaseLocationCode)
ORDER BY POCode;
GO

CREATE PROCEDURE Usp_GetPoEditHeaderDetail @POCode
AS
SELECT POCode, PODate, ManualPOCode, POType, Vendorcode, Vendorname, Location, POAmount, terms_condition, Remarks FROM lannedor_GENERAL_POASSET_HDR WHERE POCode = @POCode;
GO

CREATE PROCEDURE Usp_Update_SKUPO_Edit_NewPortal @XML1, @XML2, @EntryBy, @terms_condition, @remarks, @Specification, @PaymentTerms
AS
DELETE FROM lannedor_GENERAL_POASSET_det
WHERE pocode = xml_value(@XML1, '//POCode') AND pocode IN (SELECT POCode FROM lannedor_GENERAL_POASSET_HDR WHERE Approved = 'N');
INSERT INTO lannedor_GENERAL_POASSET_det (pocode, srno, assetcd, qty, rate, total, narration, UnitType, WarrantyInYear, ReceivedQty)
SELECT h.POCode, x.i, xml_value(@XML2, '/*/*[' || x.i || ']/assetcd'), xml_value(@XML2, '/*/*[' || x.i || ']/qty'), xml_value(@XML2, '/*/*[' || x.i || ']/rate'),
    xml_value(@XML2, '/*/*[' || x.i || ']/qty') * xml_value(@XML2, '/*/*[' || x.i || ']/rate'), xml_value(@XML2, '/*/*[' || x.i || ']/narration'), xml_value(@XML2, '/*/*[' || x.i || ']/UnitType'), 0, 0
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML2, '/*/*')) SELECT i FROM n) x
JOIN lannedor_GENERAL_POASSET_HDR h ON h.POCode = xml_value(@XML1, '//POCode') AND h.Approved = 'N'
WHERE x.i <= xml_count(@XML2, '/*/*');
UPDATE lannedor_GENERAL_POASSET_HDR SET POAmount = (SELECT SUM(d.total) FROM lannedor_GENERAL_POASSET_det d WHERE d.pocode = lannedor_GENERAL_POASSET_HDR.POCode), terms_condition = @terms_condition, Remarks = @remarks
WHERE POCode = xml_value(@XML1, '//POCode') AND Approved = 'N';
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'PO is not open for edit' END AS TranXaction;
GO

-- GRN items (item codes) waiting for assignment; assignment to vehicles (XML1 rows: ICode, VehicleNo) and re-assignment, one
-- document each; the documents' view.
CREATE PROCEDURE Usp_GRN_GenerationAssignList @VehicleNo, @VendorCode, @FromDate, @ToDate, @Location
AS
SELECT d.GRNNo, d.ICode, d.IName, d.VehicleNo
FROM lannedor_GRN_DET d JOIN lannedor_GRN_HDR h ON h.GRNNo = d.GRNNo
WHERE d.Assign = 'N' AND (IFNULL(@Location, '') = '' OR h.BRCD = @Location) AND (IFNULL(@VendorCode, '') = '' OR h.VendorCode = @VendorCode)
    AND date(h.GRNDate) BETWEEN date(@FromDate) AND date(@ToDate)
ORDER BY d.ICode;
GO

CREATE PROCEDURE Usp_Insert_GRNGenerationAssign @XML1, @BaseLocationCode, @UserName, @Baseyear, @SKUID
AS
INSERT INTO OBLELIN_GRN_Assign (DocumentNo, DocumentDate, Type, ICode, ToVehicle, Location, SKUID, EntryBy, FinYear)
SELECT 'GA' || @BaseLocationCode || printf('%06d', (SELECT COUNT(DISTINCT DocumentNo) + 1 FROM OBLELIN_GRN_Assign WHERE Type = 'A' AND Location = @BaseLocationCode)), datetime('now', 'localtime'), 'A',
    d.ICode, xml_value(@XML1, '/*/*[' || x.i || ']/VehicleNo'), @BaseLocationCode, @SKUID, @UserName, @Baseyear
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML1, '/*/*')) SELECT i FROM n) x
JOIN lannedor_GRN_DET d ON d.ICode = xml_value(@XML1, '/*/*[' || x.i || ']/ICode') AND d.Assign = 'N'
WHERE x.i <= xml_count(@XML1, '/*/*');
UPDATE lannedor_GRN_DET SET Assign = 'Y', VehicleNo = (SELECT a.ToVehicle FROM OBLELIN_GRN_Assign a WHERE a.ICode = lannedor_GRN_DET.ICode ORDER BY a.rowid DESC LIMIT 1)
WHERE Assign = 'N' AND ICode IN (SELECT ICode FROM OBLELIN_GRN_Assign WHERE DocumentNo = (SELECT DocumentNo FROM OBLELIN_GRN_Assign ORDER BY rowid DESC LIMIT 1));
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'No item was assigned' END AS TranXaction, (SELECT DocumentNo FROM OBLELIN_GRN_Assign ORDER BY rowid DESC LIMIT 1) AS DocumentNo;
GO

CREATE PROCEDURE Usp_GRN_GenerationReAssignList @DocumentNo, @ITEMCODE, @FromDate, @ToDate, @LocCode
AS
SELECT d.GRNNo, d.ICode, d.IName, d.VehicleNo
FROM lannedor_GRN_DET d
WHERE d.Assign = 'Y' AND (IFNULL(@ITEMCODE, '') = '' OR d.ICode = @ITEMCODE)
    AND (IFNULL(@DocumentNo, '') = '' OR d.ICode IN (SELECT ICode FROM OBLELIN_GRN_Assign WHERE DocumentNo = @DocumentNo))
    AND (IFNULL(@LocCode, '') IN ('', 'HQTR') OR d.ICode IN (SELECT ICode FROM OBLELIN_GRN_Assign WHERE Location = @LocCode))
ORDER BY d.ICode;
GO

CREATE PROCEDURE Usp_Insert_GRNGenerationReAssign @XML1, @BaseLocationCode, @UserName, @Baseyear, @SKUID
AS
INSERT INTO OBLELIN_GRN_Assign (DocumentNo, DocumentDate, Type, ICode, FromVehicle, ToVehicle, Location, SKUID, EntryBy, FinYear)
SELECT 'GR' || @BaseLocationCode || printf('%06d', (SELECT COUNT(DISTINCT DocumentNo) + 1 FROM OBLELIN_GRN_Assign WHERE Type = 'R' AND Location = @BaseLocationCode)), datetime('now', 'localtime'), 'R',
    d.ICode, d.VehicleNo, xml_value(@XML1, '/*/*[' || x.i || ']/VehicleNo'), @BaseLocationCode, @SKUID, @UserName, @Baseyear
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML1, '/*/*')) SELECT i FROM n) x
JOIN lannedor_GRN_DET d ON d.ICode = xml_value(@XML1, '/*/*[' || x.i || ']/ICode') AND d.Assign = 'Y'
WHERE x.i <= xml_count(@XML1, '/*/*');
UPDATE lannedor_GRN_DET SET VehicleNo = (SELECT a.ToVehicle FROM OBLELIN_GRN_Assign a WHERE a.ICode = lannedor_GRN_DET.ICode ORDER BY a.rowid DESC LIMIT 1)
WHERE ICode IN (SELECT ICode FROM OBLELIN_GRN_Assign WHERE DocumentNo = (SELECT DocumentNo FROM OBLELIN_GRN_Assign ORDER BY rowid DESC LIMIT 1));
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'No item was re-assigned' END AS TranXaction, (SELECT DocumentNo FROM OBLELIN_GRN_Assign ORDER BY rowid DESC LIMIT 1) AS DocumentNo;
GO

CREATE PROCEDURE USP_GetGRNASSIGNREASSIGNVIEWPRINT @DocumentNo, @FromDate, @ToDate, @TYPE
AS
SELECT a.DocumentNo, a.DocumentDate, a.Type, a.ICode AS assetcd, d.IName AS assetname, a.Location AS loccode
FROM OBLELIN_GRN_Assign a LEFT JOIN lannedor_GRN_DET d ON d.ICode = a.ICode
WHERE (IFNULL(@TYPE, '') = '' OR a.Type = @TYPE)
    AND ((IFNULL(@DocumentNo, '') = '' AND date(a.DocumentDate) BETWEEN date(@FromDate) AND date(@ToDate)) OR a.DocumentNo = @DocumentNo)
ORDER BY a.DocumentNo, a.ICode;
GO

-- PO advance payment: approved POs with advance still to pay; a payment (cheque and cash amounts) within what is pending.
CREATE PROCEDURE USP_FixAsset_PO_AdvancePayment_List @FromDate, @ToDate, @PONo
AS
SELECT POCode, PODate, Vendorcode, Vendorname, Location, POAmount, PO_advamt, POAmount - PO_advamt AS PendAmt
FROM lannedor_GENERAL_POASSET_HDR
WHERE Approved = 'Y' AND POAmount > IFNULL(PO_advamt, 0)
    AND ((IFNULL(@PONo, '') = '' AND date(PODate) BETWEEN date(@FromDate) AND date(@ToDate)) OR POCode = @PONo)
ORDER BY POCode;
GO

CREATE PROCEDURE USP_CheckPONo_For_Advance_Payment @PoNo
AS
SELECT COUNT(*) AS Cnt FROM lannedor_GENERAL_POASSET_HDR WHERE POCode = @PoNo AND Approved = 'Y' AND POAmount > IFNULL(PO_advamt, 0);
GO

CREATE PROCEDURE sp_Insert_PurchseOrderDetail_For_Advance_Payment @pocode, @PO_AMOUNT, @PO_advamt, @pendamt, @ChequeAmount, @CashAmount, @ChequeDate, @PaymentMode, @ChequeNo, @BankLedger, @CashLedger, @BaseUserName, @BaseFinYear, @XML_Chq_Det
AS
INSERT INTO lannedor_PO_AdvancePayment (VoucherNo, VoucherDate, pocode, PaidAmt, ChequeAmount, CashAmount, PaymentMode, ChequeNo, ChequeDate, BankLedger, CashLedger, EntryBy, FinYear)
SELECT 'POADV' || printf('%06d', (SELECT COUNT(*) + 1 FROM lannedor_PO_AdvancePayment)), datetime('now', 'localtime'), POCode, @ChequeAmount + @CashAmount, @ChequeAmount, @CashAmount,
    @PaymentMode, @ChequeNo, @ChequeDate, @BankLedger, @CashLedger, @BaseUserName, @BaseFinYear
FROM lannedor_GENERAL_POASSET_HDR
WHERE POCode = @pocode AND Approved = 'Y' AND @ChequeAmount + @CashAmount > 0 AND @ChequeAmount + @CashAmount <= POAmount - IFNULL(PO_advamt, 0);
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Advance is more than the pending amount' END AS TranXaction,
    (SELECT VoucherNo FROM lannedor_PO_AdvancePayment WHERE pocode = @pocode ORDER BY rowid DESC LIMIT 1) AS VoucherNo;
UPDATE lannedor_GENERAL_POASSET_HDR SET PO_advamt = (SELECT IFNULL(SUM(PaidAmt), 0) FROM lannedor_PO_AdvancePayment WHERE pocode = @pocode) WHERE POCode = @pocode;
GO

-- Bill submission: generated bills (dates 'dd MMM yyyy'); submitting them (XMLStr rows: BillNo).
CREATE PROCEDURE lannedor_BillSubmission_NewMVCPortal @BillNo, @BillingParty, @BillType, @FromDate, @ToDate, @Loccode, @ManualBillNo, @CompanyCode, @Finyear
AS
SELECT BillNO, BGNDT, BBRCD, PTMSCD, PTMSNM, BILLAMT, IFNULL(PENDAMT, BILLAMT) AS PENDAMT, BillStatus, BillType
FROM lannedor_BILLMST
WHERE BillStatus = 'Bill Generated' AND (@BillNo = '' OR BillNO = @BillNo) AND (@BillingParty = '' OR PTMSCD = @BillingParty)
    AND (@BillType IN ('', 'All') OR BillType = @BillType) AND (@Loccode IN ('', 'HQTR') OR BBRCD = @Loccode) AND (@ManualBillNo = '' OR ManualBillNo = @ManualBillNo)
    AND date(BGNDT) BETWEEN printf('%s-%02d-%s', substr(@FromDate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@FromDate, 4, 3)) + 2) / 3, substr(@FromDate, 1, 2))
        AND printf('%s-%02d-%s', substr(@ToDate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@ToDate, 4, 3)) + 2) / 3, substr(@ToDate, 1, 2))
ORDER BY BillNO;
GO

CREATE PROCEDURE usp_XML_Bill_Submission_NewPortal @BSUBEMPCD, @XMLStr, @BILLSUBTO, @SUBTOTEL, @SubDate, @Location, @EntryBy, @CompanyCode
AS
UPDATE lannedor_BILLMST SET BillStatus = 'Bill Submitted', BSBDT = COALESCE(datetime(@SubDate), datetime('now', 'localtime')), BSUBEMPCD = @BSUBEMPCD, BILLSUBTO = @BILLSUBTO, SUBTOTEL = @SUBTOTEL
WHERE BillStatus = 'Bill Generated' AND BillNO IN (SELECT xml_value(@XMLStr, '/*/*[' || x.i || ']/BillNo')
    FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XMLStr, '/*/*')) SELECT i FROM n) x WHERE x.i <= xml_count(@XMLStr, '/*/*'));
SELECT 'Done' AS TranXaction, changes() AS Submitted;
GO

-- Bill collection: submitted bills with an amount pending; a money receipt (header Xml_MRHDR: PTCD, PTNAME, MRDate, PayMode Cash
-- or Cheque; lines Xml_BillMR_DET: BillNo, NetRecd, TDSAmt; cheque Xml_Chq_Det: ChqNo, ChqDate, ChqAmt, BankName) takes what it
-- received and the TDS off the bills; the TDS goes to the TDS register. Usp_BillMR_Generate_Ver2_NewPortal is the same receipt.
CREATE PROCEDURE lannedor_BillCollection_Ver2_New @BillNo, @BillingParty, @BillType, @FromDate, @ToDate, @Loccode, @ManualBillNo, @BillType2, @BaseFinYear, @CurrFinYear
AS
SELECT BillNO, BGNDT, BBRCD, PTMSCD, PTMSNM, BILLAMT, IFNULL(PENDAMT, BILLAMT) AS PENDAMT, BillStatus, BillType
FROM lannedor_BILLMST
WHERE BillStatus = 'Bill Submitted' AND IFNULL(PENDAMT, BILLAMT) > 0 AND (@BillNo = '' OR BillNO = @BillNo) AND (@BillingParty = '' OR PTMSCD = @BillingParty)
    AND (@BillType IN ('', 'All') OR BillType = @BillType) AND (@Loccode IN ('', 'HQTR') OR BBRCD = @Loccode) AND (@ManualBillNo = '' OR ManualBillNo = @ManualBillNo)
    AND date(BGNDT) BETWEEN printf('%s-%02d-%s', substr(@FromDate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@FromDate, 4, 3)) + 2) / 3, substr(@FromDate, 1, 2))
        AND printf('%s-%02d-%s', substr(@ToDate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@ToDate, 4, 3)) + 2) / 3, substr(@ToDate, 1, 2))
ORDER BY BillNO;
GO

CREATE PROCEDURE Usp_BillMR_Generate_NEWMVCPORTAL @Location, @GenXml, @Xml_Chq_Det, @Xml_BillMR_DET, @Xml_MRHDR, @FinYear, @UserId
AS
INSERT INTO lannedor_MRSHDR (MRSNO, MRSDT, MRSBR, PTCD, PTNAME, MRSAMT, FinYear, MRStatus, PayMode, Cancelled)
VALUES ('MR' || @Location || printf('%06d', (SELECT COUNT(*) + 1 FROM lannedor_MRSHDR WHERE MRSBR = @Location)), COALESCE(datetime(NULLIF(xml_value(@Xml_MRHDR, '//MRDate'), '')), datetime('now', 'localtime')),
    @Location, xml_value(@Xml_MRHDR, '//PTCD'), xml_value(@Xml_MRHDR, '//PTNAME'), xml_value(@Xml_BillMR_DET, 'sum(/*/*/NetRecd)'), @FinYear, 'P', COALESCE(NULLIF(xml_value(@Xml_MRHDR, '//PayMode'), ''), 'Cash'), 'N');
INSERT INTO lannedor_MRSDET (MRSNO, BillNO, NetRecd, TDSAmt)
SELECT (SELECT MRSNO FROM lannedor_MRSHDR ORDER BY rowid DESC LIMIT 1), xml_value(@Xml_BillMR_DET, '/*/*[' || x.i || ']/BillNo'),
    COALESCE(NULLIF(xml_value(@Xml_BillMR_DET, '/*/*[' || x.i || ']/NetRecd'), ''), 0), COALESCE(NULLIF(xml_value(@Xml_BillMR_DET, '/*/*[' || x.i || ']/TDSAmt'), ''), 0)
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml_BillMR_DET, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Xml_BillMR_DET, '/*/*');
UPDATE lannedor_BILLMST SET PENDAMT = IFNULL(PENDAMT, BILLAMT)
    - (SELECT SUM(d.NetRecd + d.TDSAmt) FROM lannedor_MRSDET d WHERE d.MRSNO = (SELECT MRSNO FROM lannedor_MRSHDR ORDER BY rowid DESC LIMIT 1) AND d.BillNO = lannedor_BILLMST.BillNO)
WHERE BillNO IN (SELECT BillNO FROM lannedor_MRSDET WHERE MRSNO = (SELECT MRSNO FROM lannedor_MRSHDR ORDER BY rowid DESC LIMIT 1));
INSERT INTO lannedor_chq_det (chqno, chqdt, chqamt, banknm, ptmscd, brcd, MRSNO)
SELECT xml_value(@Xml_Chq_Det, '//ChqNo'), datetime(xml_value(@Xml_Chq_Det, '//ChqDate')), xml_value(@Xml_Chq_Det, '//ChqAmt'), xml_value(@Xml_Chq_Det, '//BankName'),
    xml_value(@Xml_MRHDR, '//PTCD'), @Location, (SELECT MRSNO FROM lannedor_MRSHDR ORDER BY rowid DESC LIMIT 1)
WHERE IFNULL(xml_value(@Xml_Chq_Det, '//ChqNo'), '') <> '';
INSERT INTO LANNEDOR_TDS_HDR (MRSNO, BillNO, CustCode, TDSAmt, TDSDate)
SELECT d.MRSNO, d.BillNO, h.PTCD, d.TDSAmt, h.MRSDT FROM lannedor_MRSDET d JOIN lannedor_MRSHDR h ON h.MRSNO = d.MRSNO
WHERE d.MRSNO = (SELECT MRSNO FROM lannedor_MRSHDR ORDER BY rowid DESC LIMIT 1) AND d.TDSAmt > 0;
SELECT 'Done' AS TranXaction, (SELECT MRSNO FROM lannedor_MRSHDR ORDER BY rowid DESC LIMIT 1) AS MRSNO;
GO

CREATE PROCEDURE Usp_BillMR_Generate_Ver2_NewPortal @Location, @Xml_Dkt_Bill, @Xml_Chq_Det, @Xml_BillMR_DET, @Xml_MRHDR, @FinYear, @UserId, @BillColType
AS
INSERT INTO lannedor_MRSHDR (MRSNO, MRSDT, MRSBR, PTCD, PTNAME, MRSAMT, FinYear, MRStatus, PayMode, Cancelled)
VALUES ('MR' || @Location || printf('%06d', (SELECT COUNT(*) + 1 FROM lannedor_MRSHDR WHERE MRSBR = @Location)), COALESCE(datetime(NULLIF(xml_value(@Xml_MRHDR, '//MRDate'), '')), datetime('now', 'localtime')),
    @Location, xml_value(@Xml_MRHDR, '//PTCD'), xml_value(@Xml_MRHDR, '//PTNAME'), xml_value(@Xml_BillMR_DET, 'sum(/*/*/NetRecd)'), @FinYear, 'P', COALESCE(NULLIF(xml_value(@Xml_MRHDR, '//PayMode'), ''), 'Cash'), 'N');
INSERT INTO lannedor_MRSDET (MRSNO, BillNO, NetRecd, TDSAmt)
SELECT (SELECT MRSNO FROM lannedor_MRSHDR ORDER BY rowid DESC LIMIT 1), xml_value(@Xml_BillMR_DET, '/*/*[' || x.i || ']/BillNo'),
    COALESCE(NULLIF(xml_value(@Xml_BillMR_DET, '/*/*[' || x.i || ']/NetRecd'), ''), 0), COALESCE(NULLIF(xml_value(@Xml_BillMR_DET, '/*/*[' || x.i || ']/TDSAmt'), ''), 0)
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Xml_BillMR_DET, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Xml_BillMR_DET, '/*/*');
UPDATE lannedor_BILLMST SET PENDAMT = IFNULL(PENDAMT, BILLAMT)
    - (SELECT SUM(d.NetRecd + d.TDSAmt) FROM lannedor_MRSDET d WHERE d.MRSNO = (SELECT MRSNO FROM lannedor_MRSHDR ORDER BY rowid DESC LIMIT 1) AND d.BillNO = lannedor_BILLMST.BillNO)
WHERE BillNO IN (SELECT BillNO FROM lannedor_MRSDET WHERE MRSNO = (SELECT MRSNO FROM lannedor_MRSHDR ORDER BY rowid DESC LIMIT 1));
INSERT INTO lannedor_chq_det (chqno, chqdt, chqamt, banknm, ptmscd, brcd, MRSNO)
SELECT xml_value(@Xml_Chq_Det, '//ChqNo'), datetime(xml_value(@Xml_Chq_Det, '//ChqDate')), xml_value(@Xml_Chq_Det, '//ChqAmt'), xml_value(@Xml_Chq_Det, '//BankName'),
    xml_value(@Xml_MRHDR, '//PTCD'), @Location, (SELECT MRSNO FROM lannedor_MRSHDR ORDER BY rowid DESC LIMIT 1)
WHERE IFNULL(xml_value(@Xml_Chq_Det, '//ChqNo'), '') <> '';
INSERT INTO LANNEDOR_TDS_HDR (MRSNO, BillNO, CustCode, TDSAmt, TDSDate)
SELECT d.MRSNO, d.BillNO, h.PTCD, d.TDSAmt, h.MRSDT FROM lannedor_MRSDET d JOIN lannedor_MRSHDR h ON h.MRSNO = d.MRSNO
WHERE d.MRSNO = (SELECT MRSNO FROM lannedor_MRSHDR ORDER BY rowid DESC LIMIT 1) AND d.TDSAmt > 0;
SELECT 'Done' AS TranXaction, (SELECT MRSNO FROM lannedor_MRSHDR ORDER BY rowid DESC LIMIT 1) AS MRSNO;
GO

CREATE PROCEDURE LANNEDOR_BILLMST_Detail_Ver1_NewPortal @BillNo
AS
SELECT BillNO, BGNDT, BBRCD, PTMSCD, PTMSNM, BILLAMT, IFNULL(PENDAMT, BILLAMT) AS PENDAMT, BillStatus, BillType FROM lannedor_BILLMST WHERE BillNO = @BillNo;
GO

CREATE PROCEDURE sp_get_locnm @loccode
AS
SELECT LocName AS locname FROM lannedor_location WHERE LocCode = @loccode;
GO

-- Manual vouchers, posted to lannedor_acctrans (finyear yy_yy) under 'VR/' + branch + '/' + finyear + '/' + the branch's running
-- number in the year (usp_next_VoucherNo_Wo_Output gives the next one).
-- Debit (payment) / credit (receipt) and special cost vouchers: header (Brcd, FinYear, VoucherDate, VoucherType Debit or Credit,
-- PayAcccode: the cash or bank head, ChqNo, ChqDate), lines ACC (Acccode, Amount, Narration): a Debit voucher debits the lines and
-- credits the pay head with their total, a Credit voucher the other way round.
CREATE PROCEDURE usp_next_VoucherNo_Wo_Output @brcd, @finyear, @NextVoucherNo
AS
SELECT 'VR/' || @brcd || '/' || @finyear || '/' || printf('%05d', (SELECT COUNT(DISTINCT voucherno) + 1 FROM lannedor_acctrans WHERE brcd = @brcd AND finyear = @finyear AND voucherno LIKE 'VR/%')) AS NextVoucherNo;
GO

CREATE PROCEDURE usp_Generate_ManualAccountDetails_Ver4_NewPortal @XML, @XMLArticle
AS
INSERT INTO lannedor_acctrans (voucherno, transdate, acccode, debit, credit, brcd, finyear, Chqno, chqdate, Comment, voucher_cancel)
SELECT v.no, v.dt, xml_value(@XML, '/*/ACC[' || x.i || ']/Acccode'), CASE WHEN v.cr THEN 0 ELSE xml_value(@XML, '/*/ACC[' || x.i || ']/Amount') END,
    CASE WHEN v.cr THEN xml_value(@XML, '/*/ACC[' || x.i || ']/Amount') ELSE 0 END, v.b, v.f, v.chq, v.chqdt, xml_value(@XML, '/*/ACC[' || x.i || ']/Narration'), 'N'
FROM (SELECT 'VR/' || b || '/' || f || '/' || printf('%05d', (SELECT COUNT(DISTINCT voucherno) + 1 FROM lannedor_acctrans WHERE brcd = b AND finyear = f AND voucherno LIKE 'VR/%')) AS no, b, f,
        datetime(xml_value(@XML, '//VoucherDate')) AS dt, xml_value(@XML, '//VoucherType') = 'Credit' AS cr, NULLIF(xml_value(@XML, '//ChqNo'), '') AS chq, datetime(NULLIF(xml_value(@XML, '//ChqDate'), '')) AS chqdt
      FROM (SELECT xml_value(@XML, '//Brcd') AS b, xml_value(@XML, '//FinYear') AS f)) v,
    (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/ACC')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/ACC')
UNION ALL
SELECT v.no, v.dt, xml_value(@XML, '//PayAcccode'), CASE WHEN v.cr THEN v.total ELSE 0 END, CASE WHEN v.cr THEN 0 ELSE v.total END, v.b, v.f, v.chq, v.chqdt, NULL, 'N'
FROM (SELECT 'VR/' || b || '/' || f || '/' || printf('%05d', (SELECT COUNT(DISTINCT voucherno) + 1 FROM lannedor_acctrans WHERE brcd = b AND finyear = f AND voucherno LIKE 'VR/%')) AS no, b, f,
        datetime(xml_value(@XML, '//VoucherDate')) AS dt, xml_value(@XML, '//VoucherType') = 'Credit' AS cr, NULLIF(xml_value(@XML, '//ChqNo'), '') AS chq, datetime(NULLIF(xml_value(@XML, '//ChqDate'), '')) AS chqdt,
        xml_value(@XML, 'sum(/*/ACC/Amount)') AS total
      FROM (SELECT xml_value(@XML, '//Brcd') AS b, xml_value(@XML, '//FinYear') AS f)) v
WHERE xml_count(@XML, '/*/ACC') > 0;
SELECT 'Done' AS TranXaction, (SELECT voucherno FROM lannedor_acctrans ORDER BY srno DESC LIMIT 1) AS VoucherNo;
GO

-- Journal vouchers: header (Brcd, FinYear, VoucherDate), lines ACC (Acccode, Debit, Credit, Narration) posted as they are.
CREATE PROCEDURE usp_Generate_ManualJVAccountDetails_Ver3 @XML, @XMLArticle
AS
INSERT INTO lannedor_acctrans (voucherno, transdate, acccode, debit, credit, brcd, finyear, Comment, voucher_cancel)
SELECT v.no, v.dt, xml_value(@XML, '/*/ACC[' || x.i || ']/Acccode'), COALESCE(NULLIF(xml_value(@XML, '/*/ACC[' || x.i || ']/Debit'), ''), 0),
    COALESCE(NULLIF(xml_value(@XML, '/*/ACC[' || x.i || ']/Credit'), ''), 0), v.b, v.f, xml_value(@XML, '/*/ACC[' || x.i || ']/Narration'), 'N'
FROM (SELECT 'VR/' || b || '/' || f || '/' || printf('%05d', (SELECT COUNT(DISTINCT voucherno) + 1 FROM lannedor_acctrans WHERE brcd = b AND finyear = f AND voucherno LIKE 'VR/%')) AS no, b, f,
        datetime(xml_value(@XML, '//VoucherDate')) AS dt
      FROM (SELECT xml_value(@XML, '//Brcd') AS b, xml_value(@XML, '//FinYear') AS f)) v,
    (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/ACC')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/ACC');
SELECT 'Done' AS TranXaction, (SELECT voucherno FROM lannedor_acctrans ORDER BY srno DESC LIMIT 1) AS VoucherNo;
GO

-- Contra voucher (cash paid into or drawn from a bank): Xml_Acccode_Details FromAcccode, ToAcccode, Amount; Xml_Other_Details Brcd,
-- FinYear, VoucherDate, ChqNo, ChqDate. The To head is debited, the From head credited.
CREATE PROCEDURE usp_Generate_Ins_Up_ContraAccountDetails_Ver3_NewPortal @Acc, @Other
AS
INSERT INTO lannedor_acctrans (voucherno, transdate, acccode, debit, credit, brcd, finyear, Chqno, chqdate, voucher_cancel)
SELECT v.no, v.dt, CASE s.side WHEN 'D' THEN xml_value(@Acc, '//ToAcccode') ELSE xml_value(@Acc, '//FromAcccode') END,
    CASE s.side WHEN 'D' THEN v.amt ELSE 0 END, CASE s.side WHEN 'D' THEN 0 ELSE v.amt END, v.b, v.f, v.chq, v.chqdt, 'N'
FROM (SELECT 'VR/' || b || '/' || f || '/' || printf('%05d', (SELECT COUNT(DISTINCT voucherno) + 1 FROM lannedor_acctrans WHERE brcd = b AND finyear = f AND voucherno LIKE 'VR/%')) AS no, b, f,
        datetime(xml_value(@Other, '//VoucherDate')) AS dt, 0 + xml_value(@Acc, '//Amount') AS amt, NULLIF(xml_value(@Other, '//ChqNo'), '') AS chq, datetime(NULLIF(xml_value(@Other, '//ChqDate'), '')) AS chqdt
      FROM (SELECT xml_value(@Other, '//Brcd') AS b, xml_value(@Other, '//FinYear') AS f)) v,
    (SELECT 'D' AS side UNION ALL SELECT 'C') s;
SELECT 'Done' AS TranXaction, (SELECT voucherno FROM lannedor_acctrans ORDER BY srno DESC LIMIT 1) AS VoucherNo;
GO

-- Fund advices: generated (raised by a branch on another, from a head), listed for acknowledgement or cancellation ('dd MMM yyyy'
-- dates), acknowledged (to a head) or cancelled.
CREATE PROCEDURE usp_Insert_lannedor_Advice_hdr_ChqDetail_NewPortal @AdviceDt, @AdviceType, @RaisedOn, @RaisedBy, @PaymentAmount, @reason, @PayMode, @enclosed, @BaseFinYear, @AdvGenByCd, @fromAcccode, @ChequeNo, @ChequeDate, @ChqueEntry_YN_14, @COMPANY_CODE, @Adviceno
AS
INSERT INTO LANNEDOR_Advice_Hdr (Adviceno, AdviceDt, AdviceType, RaisedOn, RaisedBy, PaymentAmount, reason, PayMode, enclosed, FinYear, AdvGenByCd, fromAcccode, ChequeNo, ChequeDate, CompanyCode, Status)
VALUES (COALESCE(NULLIF(@Adviceno, ''), 'ADV' || @RaisedBy || printf('%06d', (SELECT COUNT(*) + 1 FROM LANNEDOR_Advice_Hdr WHERE RaisedBy = @RaisedBy))),
    COALESCE(datetime(@AdviceDt), datetime('now', 'localtime')), @AdviceType, @RaisedOn, @RaisedBy, @PaymentAmount, @reason, @PayMode, @enclosed, @BaseFinYear, @AdvGenByCd, @fromAcccode,
    NULLIF(@ChequeNo, ''), NULLIF(@ChequeDate, ''), @COMPANY_CODE, 'Generated');
SELECT 'Done' AS TranXaction, (SELECT Adviceno FROM LANNEDOR_Advice_Hdr ORDER BY rowid DESC LIMIT 1) AS Adviceno;
GO

CREATE PROCEDURE usp_Advice_Acknowledge_NewPortal @fromdate, @todate, @Adviceno, @raisedon, @transtable, @CompanyCode
AS
SELECT Adviceno, AdviceDt, AdviceType, RaisedOn, RaisedBy, PaymentAmount, PayMode, ChequeNo, ChequeDate, fromAcccode, Status
FROM LANNEDOR_Advice_Hdr
WHERE Status = 'Generated' AND (IFNULL(@Adviceno, '') = '' OR Adviceno = @Adviceno) AND (IFNULL(@raisedon, '') = '' OR RaisedOn = @raisedon)
    AND date(AdviceDt) BETWEEN printf('%s-%02d-%s', substr(@fromdate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@fromdate, 4, 3)) + 2) / 3, substr(@fromdate, 1, 2))
        AND printf('%s-%02d-%s', substr(@todate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@todate, 4, 3)) + 2) / 3, substr(@todate, 1, 2))
ORDER BY Adviceno;
GO

CREATE PROCEDURE usp_Advice_updateData_NewPortal @Adviceno, @EntryBy, @accdate1, @BaseLocationCode, @BaseLocationCode1, @EntryBy1, @Toacccode, @accdatedp, @Year
AS
UPDATE LANNEDOR_Advice_Hdr SET Status = 'Acknowledged', Toacccode = @Toacccode, AckBy = @EntryBy, AckDate = @accdate1
WHERE Adviceno = @Adviceno AND Status = 'Generated' AND RaisedOn = @BaseLocationCode;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Advice is not pending at the branch' END AS TranXaction;
GO

CREATE PROCEDURE USP_New_Advice_Cancellation_Listing_NewPortal @fromdate, @todate, @VoucherNo
AS
SELECT Adviceno, AdviceDt, AdviceType, RaisedOn, RaisedBy, PaymentAmount, PayMode, ChequeNo, ChequeDate, fromAcccode, Status
FROM LANNEDOR_Advice_Hdr
WHERE Status = 'Generated' AND (IFNULL(@VoucherNo, '') = '' OR Adviceno = @VoucherNo)
    AND date(AdviceDt) BETWEEN printf('%s-%02d-%s', substr(@fromdate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@fromdate, 4, 3)) + 2) / 3, substr(@fromdate, 1, 2))
        AND printf('%s-%02d-%s', substr(@todate, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@todate, 4, 3)) + 2) / 3, substr(@todate, 1, 2))
ORDER BY Adviceno;
GO

CREATE PROCEDURE usp_Advice_Cancellation_NewPortal @entryby, @Cancel_Date, @Cancel_Reason, @Adviceno, @BaseFinancialYear
AS
UPDATE LANNEDOR_Advice_Hdr SET Status = 'Cancelled', CancelBy = @entryby, CancelReason = @Cancel_Reason,
    CancelDate = printf('%s-%02d-%s 00:00:00', substr(@Cancel_Date, 8, 4), (instr('JanFebMarAprMayJunJulAugSepOctNovDec', substr(@Cancel_Date, 4, 3)) + 2) / 3, substr(@Cancel_Date, 1, 2))
WHERE Adviceno = @Adviceno AND Status = 'Generated';
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Advice is not open' END AS TranXaction;
GO

-- Cheques received on MRs: the documents (MR, bills) of a cheque; a bounce puts back on the bills what the cheque paid and leaves
-- the cheque waiting for re-offer (Availabe_FOR_USE_YN U); re-offer (USP_Chq_Bounce_Updation) makes it Y.
CREATE PROCEDURE USP_Chq_Bounce_SHOW_Document @Chqno, @ChqDate
AS
SELECT c.chqno AS Chqno, c.chqdt AS Chqdt, c.chqamt AS ChqAmt, c.banknm AS BankName, c.MRSNO, d.BillNO, d.NetRecd, c.Bounced, IFNULL(r.Availabe_FOR_USE_YN, '') AS Availabe_FOR_USE_YN
FROM lannedor_chq_det c JOIN lannedor_MRSDET d ON d.MRSNO = c.MRSNO
LEFT JOIN lannedor_Chq_Bounce_Reoffer_Details r ON r.chqno = c.chqno AND r.chqdt = c.chqdt
WHERE c.chqno = @Chqno AND date(c.chqdt) = date(@ChqDate)
ORDER BY d.BillNO;
GO

CREATE PROCEDURE USP_ChequeBounceProcess @Chqno, @ChqDate, @BounceDate, @UserName, @FinYear, @SubYear
AS
UPDATE lannedor_BILLMST SET PENDAMT = IFNULL(PENDAMT, BILLAMT) + (SELECT SUM(d.NetRecd) FROM lannedor_MRSDET d JOIN lannedor_chq_det c ON c.MRSNO = d.MRSNO
        WHERE c.chqno = @Chqno AND date(c.chqdt) = date(@ChqDate) AND c.Bounced = 'N' AND d.BillNO = lannedor_BILLMST.BillNO)
WHERE BillNO IN (SELECT d.BillNO FROM lannedor_MRSDET d JOIN lannedor_chq_det c ON c.MRSNO = d.MRSNO WHERE c.chqno = @Chqno AND date(c.chqdt) = date(@ChqDate) AND c.Bounced = 'N');
INSERT INTO lannedor_Chq_Bounce_Reoffer_Details (chqno, chqdt, BounceDate, Availabe_FOR_USE_YN, EntryBy)
SELECT chqno, chqdt, @BounceDate, 'U', @UserName FROM lannedor_chq_det WHERE chqno = @Chqno AND date(chqdt) = date(@ChqDate) AND Bounced = 'N';
UPDATE lannedor_chq_det SET Bounced = 'Y', BounceDate = @BounceDate WHERE chqno = @Chqno AND date(chqdt) = date(@ChqDate) AND Bounced = 'N';
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Cheque is not open for bounce' END AS TranXaction;
GO

CREATE PROCEDURE USP_Chq_Bounce_Updation @Flag, @Chqno, @ChqDate, @BounceDate, @UserName, @FinYear
AS
UPDATE lannedor_Chq_Bounce_Reoffer_Details SET Availabe_FOR_USE_YN = 'Y', ReofferDate = datetime('now', 'localtime')
WHERE chqno = @Chqno AND date(chqdt) = date(@ChqDate) AND Availabe_FOR_USE_YN = 'U';
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Cheque is not waiting for re-offer' END AS TranXaction;
GO

CREATE PROCEDURE GET_CHEQ_LIST @cheqno, @cheqdate
AS
SELECT chqno, chqdt, chqamt, banknm, ptmscd, brcd, MRSNO, chq_clear, Bounced, BounceDate FROM lannedor_chq_det WHERE chqno = @cheqno AND date(chqdt) = date(@cheqdate);
GO

-- Cash MR cancellation: the cash MR's bills, and its cancellation that puts back on them what it took off.
CREATE PROCEDURE USP_Cash_MR_SHOW_Document @MRNo
AS
SELECT h.MRSNO, h.MRSDT, h.PTCD AS PTMSCD, h.MRSAMT, h.PayMode, h.Cancelled, d.BillNO, d.NetRecd
FROM lannedor_MRSHDR h JOIN lannedor_MRSDET d ON d.MRSNO = h.MRSNO
WHERE h.MRSNO = @MRNo AND h.PayMode = 'Cash'
ORDER BY d.BillNO;
GO

CREATE PROCEDURE USP_CashMRCancellationProcess @MRNo, @UserName, @FinYear
AS
UPDATE lannedor_BILLMST SET PENDAMT = IFNULL(PENDAMT, BILLAMT) + (SELECT SUM(d.NetRecd + d.TDSAmt) FROM lannedor_MRSDET d WHERE d.MRSNO = @MRNo AND d.BillNO = lannedor_BILLMST.BillNO)
WHERE BillNO IN (SELECT BillNO FROM lannedor_MRSDET WHERE MRSNO = @MRNo) AND EXISTS (SELECT 1 FROM lannedor_MRSHDR WHERE MRSNO = @MRNo AND PayMode = 'Cash' AND Cancelled = 'N');
UPDATE lannedor_MRSHDR SET Cancelled = 'Y', CancelledBy = @UserName WHERE MRSNO = @MRNo AND PayMode = 'Cash' AND Cancelled = 'N';
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Not an open cash MR' END AS TranXaction;
GO

-- Bank reconciliation: an account's debit (or credit) entries of the year table @transTable (lannedor_acctrans, a year's
-- lannedor_acctrans_yy_yy or lannedor_acctrans_06_07) in a date range; TranType U: not cleared yet, C: cleared, else all.
CREATE PROCEDURE USP_Bank_Reconsilation_Module @Bankcode, @Fromdate, @Todate, @transTable, @Type, @TranType, @ChequeNo, @compayCode
AS
SELECT srno, voucherno, acccode, debit, credit, Chqno, chqdate, chqcleardate, ChqIssueddate, Comment, voucher_cancel
FROM (SELECT 'lannedor_acctrans' AS t, * FROM lannedor_acctrans UNION ALL SELECT 'lannedor_acctrans_' || finyear, * FROM lannedor_acctrans
      UNION ALL SELECT 'lannedor_acctrans_06_07', * FROM lannedor_acctrans_06_07)
WHERE t = lower(@transTable) AND acccode = @Bankcode AND IFNULL(voucher_cancel, 'N') = 'N' AND ((@Type = 'Debit' AND debit > 0) OR (@Type = 'Credit' AND credit > 0))
    AND date(transdate) BETWEEN date(@Fromdate) AND date(@Todate) AND (IFNULL(@ChequeNo, '') = '' OR Chqno = @ChequeNo)
    AND (IFNULL(@TranType, '') <> 'U' OR chqcleardate IS NULL) AND (IFNULL(@TranType, '') <> 'C' OR chqcleardate IS NOT NULL)
ORDER BY srno;
GO

-- TDS reconciliation: the TDS customers deducted on MRs (VR: a voucher number is not kept here) and their Form 16 receipt.
CREATE PROCEDURE USP_TDS_RECO_ACKNOWLEDGEMENT @Fromdate, @Todate, @VR, @MR, @CustNo
AS
SELECT Srno, MRSNO, BillNO, CustCode, TDSAmt, TDSDate, FORM16_RCV_STATUS, FORM16_RCV_COPYNM, FORM16_RCV_DT
FROM LANNEDOR_TDS_HDR
WHERE (IFNULL(@MR, '') = '' OR MRSNO = @MR) AND (IFNULL(@CustNo, '') = '' OR CustCode = @CustNo)
    AND (IFNULL(@MR, '') <> '' OR date(TDSDate) BETWEEN date(@Fromdate) AND date(@Todate))
ORDER BY Srno;
GO

-- Octroi bills (type 6) to finalize: by docket (hidType 1) or by bill date and party (hidType 0); finalizing one and posting it.
CREATE PROCEDURE USP_OCTROI_BILL_FOR_FINALIZATION_NewPortal @Type, @FromDate, @ToDate, @PartyCode, @DocketNo, @FinYear, @hidType, @RO, @LO, @BillType
AS
SELECT BillNO, BGNDT, BBRCD, PTMSCD, PTMSNM, BILLAMT
FROM lannedor_BILLMST
WHERE BillType = '6' AND IFNULL(finalized, 'N') = 'N' AND (IFNULL(@LO, '') IN ('', 'All') OR BBRCD = @LO)
    AND ((@hidType = '1' AND BillNO IN (SELECT BillNO FROM lannedor_BILLDET WHERE DOCKNO = @DocketNo))
        OR (@hidType = '0' AND date(BGNDT) BETWEEN date(@FromDate) AND date(@ToDate) AND (IFNULL(@PartyCode, '') = '' OR PTMSCD = @PartyCode)))
ORDER BY BillNO;
GO

CREATE PROCEDURE usp_octroibill_transaction @Flag, @BillNo, @FinYear, @BillType, @Mode
AS
INSERT INTO lannedor_acctrans (voucherno, transdate, acccode, debit, credit, brcd, finyear, Comment, voucher_cancel)
SELECT 'OCT/' || BillNO, datetime('now', 'localtime'), PTMSCD, BILLAMT, 0, BBRCD, @FinYear, 'Octroi bill ' || BillNO, 'N' FROM lannedor_BILLMST WHERE BillNO = @BillNo
UNION ALL
SELECT 'OCT/' || BillNO, datetime('now', 'localtime'), 'OCTROI', 0, BILLAMT, BBRCD, @FinYear, 'Octroi bill ' || BillNO, 'N' FROM lannedor_BILLMST WHERE BillNO = @BillNo;
SELECT 'Done' AS TranXaction, 'OCT/' || @BillNo AS VoucherNo;
GO

CREATE PROCEDURE USP_Octroi_Bill_Finalized @OctroiBill, @Finyear
AS
UPDATE lannedor_BILLMST SET finalized = 'Y' WHERE BillNO = @OctroiBill AND BillType = '6' AND IFNULL(finalized, 'N') = 'N';
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Bill is not open for finalization' END AS TranXaction;
GO

-- Debit notes on a vendor's bills (Xml_Mst_Details: VendorCode, DNDate; Xml_Det_Details rows: BillNo, Amount; xmlDocGSTCha: GSTAmt),
-- adjusted at the vendor's payment (PaymentService); credit notes on customer bills (CreditNoteModel fields; without BIllNo: on no
-- bill); ITC notes on customer bills, posted to the head of the state's open ITC set-up.
CREATE PROCEDURE usp_GetListOfBill_Generate_DebitNote @vendorCode
AS
SELECT BillNO, BGNDT, BBRCD, PTMSCD, PTMSNM, BILLAMT, PENDAMT FROM (
    SELECT h.BILLNO AS BillNO, h.BILLDT AS BGNDT, h.BRCD AS BBRCD, h.VENDORCODE AS PTMSCD, v.VENDORNAME AS PTMSNM, h.NETAMT AS BILLAMT,
        h.NETAMT - IFNULL(h.PAIDAMT, 0) - IFNULL((SELECT SUM(n.Amount) FROM OBLELIN_DebitNote_Det n WHERE n.BillNo = h.BILLNO), 0) AS PENDAMT
    FROM lannedor_VENDORBILL_HDR h LEFT JOIN lannedor_VENDOR_HDR v ON v.VENDORCODE = h.VENDORCODE
    WHERE h.VENDORCODE = @vendorCode)
WHERE PENDAMT > 0
ORDER BY BillNO;
GO

CREATE PROCEDURE usp_OBLELIN_CRDR_Insert @Mst, @Det, @GST
AS
INSERT INTO OBLELIN_DebitNote (DNNo, DNDate, VendorCode, Amount, AdjustedAmt, Cancelled)
VALUES ('DN' || printf('%06d', (SELECT COUNT(*) + 1 FROM OBLELIN_DebitNote)), COALESCE(datetime(NULLIF(xml_value(@Mst, '//DNDate'), '')), datetime('now', 'localtime')), xml_value(@Mst, '//VendorCode'),
    xml_value(@Det, 'sum(/*/*/Amount)') + COALESCE(0 + NULLIF(xml_value(@GST, '//GSTAmt'), ''), 0), 0, 'N');
INSERT INTO OBLELIN_DebitNote_Det (DNNo, BillNo, Amount)
SELECT (SELECT DNNo FROM OBLELIN_DebitNote ORDER BY rowid DESC LIMIT 1), xml_value(@Det, '/*/*[' || x.i || ']/BillNo'), xml_value(@Det, '/*/*[' || x.i || ']/Amount')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Det, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Det, '/*/*');
SELECT DNNo FROM OBLELIN_DebitNote ORDER BY rowid DESC LIMIT 1;
GO

CREATE PROCEDURE usp_OBLELIN_CREDIT_NOTE_Insert @Mst, @GST
AS
INSERT INTO OBLELIN_CreditNote (CreditNoteNo, CreditNoteDate, BillNo, CustCode, ExclGstAmt, GSTAmt, CreditNoteAmt, Remarks)
SELECT 'CN' || printf('%06d', (SELECT COUNT(*) + 1 FROM OBLELIN_CreditNote)), COALESCE(datetime(NULLIF(xml_value(@Mst, '//CreditDate'), '')), datetime('now', 'localtime')),
    NULLIF(xml_value(@Mst, '//BIllNo'), ''), xml_value(@Mst, '//CustCode'), e, g, e + g, xml_value(@Mst, '//Remarks')
FROM (SELECT COALESCE(0 + NULLIF(xml_value(@Mst, '//ExclGstAmt'), ''), 0) AS e, COALESCE(0 + NULLIF(xml_value(@GST, '//GSTAmt'), ''), 0) AS g);
SELECT CreditNoteNo FROM OBLELIN_CreditNote ORDER BY rowid DESC LIMIT 1;
GO

-- WithCreditNote True: the party's open notes on the bill; False: its open notes on no bill.
CREATE PROCEDURE USP_GET_CREDIT_NOTE_LIST_FOR_BILL @BillNo, @WithCreditNote, @PTMSCD
AS
SELECT CreditNoteNo, strftime('%d/%m/%Y', CreditNoteDate) AS CreditNoteDate, BillNo AS BIllNo, CustCode, ExclGstAmt, CreditNoteAmt, IsApplied, BillNo IS NULL AS WithoutBill
FROM OBLELIN_CreditNote
WHERE CustCode = @PTMSCD AND IsApplied = 0 AND ((@WithCreditNote = 'True' AND BillNo = @BillNo) OR (@WithCreditNote <> 'True' AND BillNo IS NULL))
ORDER BY CreditNoteNo;
GO

CREATE PROCEDURE USP_ITCSetup_Insert @Mst
AS
INSERT INTO OBLELIN_ITC_Setup (ITCNo, ITCDate, StateCode, Type, Status, Amount, Acccode)
VALUES ('ITC/' || printf('%04d', (SELECT COUNT(*) + 1 FROM OBLELIN_ITC_Setup)), datetime('now', 'localtime'), xml_value(@Mst, '//StateCode'), xml_value(@Mst, '//Type'), 'OPEN',
    COALESCE(0 + NULLIF(xml_value(@Mst, '//Amount'), ''), 0), xml_value(@Mst, '//Acccode'));
SELECT ITCNo FROM OBLELIN_ITC_Setup ORDER BY rowid DESC LIMIT 1;
GO

CREATE PROCEDURE USP_GetAcccodeForITC @BillNo
AS
SELECT (SELECT s.Acccode FROM OBLELIN_ITC_CustomerBill b JOIN OBLELIN_ITC_Setup s ON s.StateCode = b.StateCode AND s.Status = 'OPEN' AND s.Acccode IS NOT NULL
WHERE b.BILLNO = @BillNo ORDER BY s.rowid DESC LIMIT 1) AS Acccode;
GO

CREATE PROCEDURE usp_OBLELIN_ITC_NOTE_Insert @Mst, @GST
AS
INSERT INTO OBLELIN_ITC_Note (ITCNoteNo, NoteDate, BillNo, Acccode, Amount, GSTAmt)
SELECT 'ITCN' || printf('%06d', (SELECT COUNT(*) + 1 FROM OBLELIN_ITC_Note)), COALESCE(datetime(NULLIF(xml_value(@Mst, '//NoteDate'), '')), datetime('now', 'localtime')), b.BILLNO,
    (SELECT s.Acccode FROM OBLELIN_ITC_Setup s WHERE s.StateCode = b.StateCode AND s.Status = 'OPEN' AND s.Acccode IS NOT NULL ORDER BY s.rowid DESC LIMIT 1),
    COALESCE(0 + NULLIF(xml_value(@Mst, '//Amount'), ''), b.BillAmt), COALESCE(0 + NULLIF(xml_value(@GST, '//GSTAmt'), ''), b.GSTAmt)
FROM OBLELIN_ITC_CustomerBill b WHERE b.BILLNO = xml_value(@Mst, '//BillNo');
SELECT CASE WHEN changes() > 0 THEN n.ITCNoteNo ELSE 'Bill ' || IFNULL(xml_value(@Mst, '//BillNo'), '') || ' is not an ITC bill' END AS ITCNoteNo, CASE WHEN changes() > 0 THEN n.Acccode END AS Acccode
FROM (SELECT 1) LEFT JOIN (SELECT ITCNoteNo, Acccode FROM OBLELIN_ITC_Note ORDER BY rowid DESC LIMIT 1) n;
GO

-- Look-ups: tracking report name of a type; the app tokens' date brought to today (nothing checks a token's age); tablets
-- (fixed assets) allotted to employees at a branch as on a date.
CREATE PROCEDURE Tracking_Report_Name @Type
AS
SELECT ReportName FROM OBLELIN_Tracking_Report WHERE Type = @Type;
GO

CREATE PROCEDURE TokenDateExtende
AS
UPDATE OBLELIN_Notification_Token SET EntryDate = datetime('now', 'localtime');
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_Assign_To_Employee_Report @AsOnDate, @BrachCode, @type, @assetCode, @EmpCode
AS
SELECT a.allotcd, a.assetcd, m.assetname, a.loccode, a.EmpCode, a.ENTRYON AS AllotDate
FROM lannedor_FAALLOT_DET a JOIN lannedor_assetmaster m ON m.assetcd = a.assetcd
WHERE a.activeflag = 'Y' AND IFNULL(a.EmpCode, '') <> '' AND date(a.ENTRYON) <= date(@AsOnDate)
    AND (IFNULL(@BrachCode, '') IN ('', 'All') OR a.loccode = @BrachCode) AND (IFNULL(@assetCode, '') = '' OR a.assetcd = @assetCode)
    AND (IFNULL(@EmpCode, '') = '' OR a.EmpCode = @EmpCode)
ORDER BY a.allotcd;
GO

-- Jobs 1-14 and the look-ups of every job. Same conventions as above.
-- DRS update: DRSs of a branch with dockets still to update (by number list, else by date); a DRS's dockets with their
-- delivery state (vw_DRS_Summary) and its delivered ones; delivery reasons (DLYPRC); whether a docket takes a single update.
CREATE PROCEDURE usp_drs_for_updation @BaseLocationCode, @DateFrom, @DateTo, @DRSNoList
AS
SELECT h.PDCNO AS DRSNo, h.PDCDT AS DRSDate, h.vehno, COUNT(*) AS Dockets
FROM lannedor_PDCHDR h JOIN vw_dockets_for_drs_updation_New v ON v.dlypdcno = h.PDCNO
WHERE h.PDCBR = @BaseLocationCode AND (CASE WHEN IFNULL(@DRSNoList, '') = '' THEN date(h.PDCDT) BETWEEN date(@DateFrom) AND date(@DateTo)
    ELSE ',' || @DRSNoList || ',' LIKE '%,' || h.PDCNO || ',%' END)
GROUP BY h.PDCNO ORDER BY h.PDCNO;
GO

CREATE PROCEDURE usp_DRS_Summary @DRSNo
AS
SELECT * FROM vw_DRS_Summary WHERE DRSNo = @DRSNo ORDER BY DOCKNO;
GO

CREATE PROCEDURE OBLELIN_DRS_DeliveryList @DRSNo
AS
SELECT * FROM vw_DRS_Summary WHERE DRSNo = @DRSNo AND Delivered = 'Y' ORDER BY DOCKNO;
GO

CREATE PROCEDURE usp_Get_DeliveryReasons
AS
SELECT CodeType, CodeId, CodeDesc FROM Lannedor_Master_General WHERE CodeType = 'DLYPRC' AND StatusCode = 'Y' ORDER BY CodeId;
GO

CREATE PROCEDURE usp_DeliveryReasons
AS
SELECT CodeId, CodeDesc FROM Lannedor_Master_General WHERE CodeType = 'DLYPRC' AND StatusCode = 'Y' ORDER BY CodeId;
GO

CREATE PROCEDURE USP_CheckDocketForSingleCNoteUpdateDRS @dockno
AS
SELECT CASE WHEN d.DOCKNO IS NULL THEN 'Docket does not exist' WHEN s.Delivered = 'Y' THEN 'Docket is already delivered'
    WHEN s.DRS IS NULL THEN 'Docket is not on a DRS' ELSE 'Done' END AS Status
FROM (SELECT @dockno AS k) k LEFT JOIN lannedor_master_docket d ON d.DOCKNO = k.k LEFT JOIN LANNEDOR_TRANS_DOCKET_STATUS s ON s.DOCKNO = d.DOCKNO AND s.DOCKSF = d.DOCKSF;
GO

-- Incoming THC: its header; the dockets of a THC arrived at a branch still to be taken into stock.
CREATE PROCEDURE Get_Incoming_THC_details @THCNO
AS
SELECT THCNO, THCDT, THCBR, TOBH_CODE, routecd, vehno, VendorCode, Sealno_out, Openkm, DEPT_DT, ARRV_DT FROM lannedor_THC_SUMMARY WHERE THCNO = @THCNO;
GO

CREATE PROCEDURE usp_StockUpdateList @THCNO, @BRCD
AS
SELECT t.THCNO, s.MF AS TCNO, d.DOCKNO, d.DOCKSF, d.ORGNCD, d.DESTCD, d.PKGSNO, d.ACTUWT
FROM LANNEDOR_TRANS_DOCKET_STATUS s JOIN lannedor_THC_SUMMARY t ON t.THCNO = s.THC JOIN lannedor_master_docket d ON d.DOCKNO = s.DOCKNO AND d.DOCKSF = s.DOCKSF
WHERE t.THCNO = @THCNO AND t.ArrivedAt = @BRCD AND s.Curr_loc <> @BRCD ORDER BY d.DOCKNO;
GO

-- Outgoing THC: a THC of the branch with its manifests' totals; its manifests.
CREATE PROCEDURE usp_THC_For_Departure_Summary @THCNO, @baseloction
AS
SELECT t.THCNO, t.THCDT, t.TOBH_CODE, t.routecd, t.vehno, COUNT(DISTINCT m.TCNO) AS Manifests, COUNT(r.DOCKNO) AS Dockets, IFNULL(SUM(d.PKGSNO), 0) AS PKGSNO, IFNULL(SUM(d.ACTUWT), 0) AS ACTUWT
FROM lannedor_THC_SUMMARY t LEFT JOIN lannedor_TCHDR m ON m.THCNO = t.THCNO LEFT JOIN lannedor_TCTRN r ON r.TCNO = m.TCNO
LEFT JOIN lannedor_master_docket d ON d.DOCKNO = r.DOCKNO AND d.DOCKSF = r.DOCKSF
WHERE t.THCNO = @THCNO AND t.THCBR = @baseloction GROUP BY t.THCNO;
GO

CREATE PROCEDURE usp_MF_For_OutgoingTHC_NewPortal @THCNO
AS
SELECT m.TCNO, m.TCDT, m.TCBR, m.TOBH_CODE, COUNT(r.DOCKNO) AS Dockets, IFNULL(SUM(d.PKGSNO), 0) AS PKGSNO, IFNULL(SUM(d.ACTUWT), 0) AS ACTUWT
FROM lannedor_TCHDR m LEFT JOIN lannedor_TCTRN r ON r.TCNO = m.TCNO LEFT JOIN lannedor_master_docket d ON d.DOCKNO = r.DOCKNO AND d.DOCKSF = r.DOCKSF
WHERE m.THCNO = @THCNO AND m.TCTYPE = 'MF' GROUP BY m.TCNO ORDER BY m.TCNO;
GO

-- Challan look-ups. Vendor types are general master codes VENDTY; a vendor serves its branch (VENDORBRCD, lannedor_VENDOR_det) or all
-- when it names none; routes start at the branch (first stop) and have a mode (RUTMOD); open trip sheets; vehicles with their
-- type, FTL type and vendor.
CREATE PROCEDURE usp_Vendor_Types @RouteMode
AS
SELECT CodeId, CodeDesc FROM Lannedor_Master_General WHERE CodeType = 'VENDTY' AND StatusCode = 'Y' ORDER BY CodeId;
GO

CREATE PROCEDURE usp_Vendors @VendorType, @Location, @Username, @documentType
AS
SELECT VENDORCODE AS VendorCode, VENDORNAME AS VendorName FROM lannedor_VENDOR_HDR v
WHERE Vendor_Type = @VendorType AND IFNULL(ActiveFlag, 'Y') = 'Y' AND (IFNULL(VENDORBRCD, '') IN ('', @Location)
    OR EXISTS (SELECT 1 FROM lannedor_VENDOR_det t WHERE t.VENDORCODE = v.VENDORCODE AND ',' || t.VENDORBRCD || ',' LIKE '%,' || @Location || ',%'))
ORDER BY VENDORNAME;
GO

CREATE PROCEDURE USP_GetVendorsForChallanFromRouteVendType @VendType, @Location, @RouteMode, @RouteName, @THCType
AS
SELECT DISTINCT v.VENDORCODE AS VendorCode, v.VENDORNAME AS VendorName FROM lannedor_VENDOR_HDR v
JOIN Lannedor_Vendor_Contract_RouteBased c ON c.VendorCode = v.VENDORCODE AND (IFNULL(@RouteName, '') = '' OR c.RouteCode = @RouteName)
WHERE v.Vendor_Type = @VendType AND IFNULL(v.ActiveFlag, 'Y') = 'Y' AND IFNULL(v.VENDORBRCD, '') IN ('', @Location) ORDER BY v.VENDORNAME;
GO

CREATE PROCEDURE usp_Vendor_Vehicles @Vendor, @VendorType
AS
SELECT VEH_INTERNAL_NO, VEHNO, Current_KM_Read, ACTIVEFLAG FROM lannedor_VEHICLE_HDR
WHERE VENDORCODE = @Vendor AND (IFNULL(@VendorType, '') = '' OR Vendor_Type = @VendorType) AND ACTIVEFLAG = 'Y' ORDER BY VEHNO;
GO

CREATE PROCEDURE usp_RouteNames_For_New_THC_ver2 @Location, @RouteType, @IsEmpty
AS
SELECT r.RUTCD, r.RUTNM FROM lannedor_rutmas r
WHERE (SELECT LocCode FROM lannedor_ruttran t WHERE t.RUTCD = r.RUTCD ORDER BY SrNo LIMIT 1) = @Location AND (IFNULL(@RouteType, '') = '' OR r.RUTMOD = @RouteType)
ORDER BY r.RUTCD;
GO

CREATE PROCEDURE usp_TripSheetListForTHC @VehicleNo
AS
SELECT VSlipNo, VSlipDt, VehicleNo, Driver1, TripSheet_StartLoc, TripSheet_EndLoc FROM LANNEDOR_FLEET_VEHICLE_ISSUE
WHERE VehicleNo = @VehicleNo AND Status = 'Open' ORDER BY VSlipNo;
GO

CREATE PROCEDURE usp_Vehicle_Types @VehicleNo
AS
SELECT t.Type_Code AS TYPE_CODE, t.Type_Name AS TYPE_NAME FROM lannedor_VEHICLE_HDR v JOIN lannedor_Vehicle_Type t ON t.Type_Code = v.Vehicle_Type WHERE v.VEHNO = @VehicleNo;
GO

-- a vehicle's type, or the types of the vendor's vehicles, or every active type
CREATE PROCEDURE usp_Vehicle_TypesForChallanFromRouteVendType @VehicleNo, @Location, @RouteMode, @RouteName, @vendor_type, @VendorCode, @THCType
AS
SELECT Type_Code AS TYPE_CODE, Type_Name AS TYPE_NAME FROM lannedor_Vehicle_Type
WHERE ActiveFlag = 'Y' AND (IFNULL(@VehicleNo, '') = '' OR Type_Code IN (SELECT Vehicle_Type FROM lannedor_VEHICLE_HDR WHERE VEHNO = @VehicleNo))
    AND (IFNULL(@VendorCode, '') = '' OR Type_Code IN (SELECT Vehicle_Type FROM lannedor_VEHICLE_HDR WHERE VENDORCODE = @VendorCode))
ORDER BY Type_Code;
GO

CREATE PROCEDURE usp_FTL_Types @VehicleNo
AS
SELECT f.ftltype, f.maxcapacity FROM lannedor_master_ftlcapacity f
WHERE IFNULL(@VehicleNo, '') = '' OR f.ftltype IN (SELECT ftltype FROM lannedor_VEHICLE_HDR WHERE VEHNO = @VehicleNo) ORDER BY f.maxcapacity;
GO

CREATE PROCEDURE usp_Vehicles_NewPortal @VehicleNo
AS
SELECT * FROM vw_Vehicles WHERE VEHNO = @VehicleNo;
GO

CREATE PROCEDURE Usp_Get_Start_KM_For_Vehicle @VehicleNo
AS
SELECT VEHNO, Current_KM_Read FROM vw_Vehicles WHERE VEHNO = @VehicleNo;
GO

CREATE PROCEDURE usp_TS_DriverInfo_NewPortal @TripsheetNo
AS
SELECT d.Driver_Id, d.Driver_Name, d.License_No, d.Valdity_dt, d.Mobileno FROM LANNEDOR_FLEET_VEHICLE_ISSUE t JOIN LANNEDOR_FLEET_DRIVERMST d ON d.Driver_Id = t.Driver1
WHERE t.VSlipNo = @TripsheetNo;
GO

-- Whom a PRS/DRS is allotted to: the branch's vendors (V), drivers (D) or staff.
CREATE PROCEDURE usp_AllotToList_For_PRS @Location, @BookedByType, @Username
AS
SELECT CodeId, CodeDesc FROM (
    SELECT VENDORCODE AS CodeId, VENDORNAME AS CodeDesc FROM lannedor_VENDOR_HDR WHERE @BookedByType = 'V' AND VENDORBRCD = @Location AND IFNULL(ActiveFlag, 'Y') = 'Y'
    UNION ALL SELECT CAST(Driver_Id AS TEXT), Driver_Name FROM LANNEDOR_FLEET_DRIVERMST WHERE @BookedByType = 'D' AND Driver_Location = @Location AND ActiveFlag = 'Y'
    UNION ALL SELECT UserId, Name FROM LanneDor_Master_Users WHERE @BookedByType NOT IN ('V', 'D') AND BranchCode = @Location)
ORDER BY CodeDesc;
GO

-- Manifests not yet on a THC made at a stop of the route for a later stop of it.
CREATE PROCEDURE usp_MF_Available_For_New_THC @Route, @IsBCProcess
AS
SELECT m.TCNO, m.TCDT, m.TCBR, m.TOBH_CODE, COUNT(r.DOCKNO) AS Dockets, IFNULL(SUM(d.PKGSNO), 0) AS PKGSNO, IFNULL(SUM(d.ACTUWT), 0) AS ACTUWT
FROM lannedor_TCHDR m JOIN lannedor_ruttran a ON a.RUTCD = @Route AND a.LocCode = m.TCBR JOIN lannedor_ruttran b ON b.RUTCD = @Route AND b.LocCode = m.TOBH_CODE AND b.SrNo > a.SrNo
LEFT JOIN lannedor_TCTRN r ON r.TCNO = m.TCNO LEFT JOIN lannedor_master_docket d ON d.DOCKNO = r.DOCKNO AND d.DOCKSF = r.DOCKSF
WHERE m.TCTYPE = 'MF' AND m.THCNO IS NULL GROUP BY m.TCNO ORDER BY m.TCNO;
GO

-- Challan charge heads of a type (GE: THC charges); a THC's finance figures for its charge edit.
CREATE PROCEDURE LannedorNet_CLList_Of_FinDet @ChargeType
AS
SELECT chargecode, chargename, chargetype, basedon, basecode, activeflag, operator AS operator1 FROM lannedor_master_charge
WHERE chargetype = @ChargeType AND activeflag = 'Y' ORDER BY chargecode;
GO

CREATE PROCEDURE LannedorNet_THC_ChargeDET_Edit @Type, @THCNo
AS
SELECT THCNO, pcamt, ADVAMT, IFNULL(BALAMT, pcamt - IFNULL(ADVAMT, 0)) AS BALAMT, fincmplbr, balamtbrcd, FinStatus, routecd, CONTTYP, vehno
FROM lannedor_THC_SUMMARY WHERE THCNO = @THCNo;
GO

-- The route's schedules with a departure at or after @DatTime: their stops in route order with their times.
CREATE PROCEDURE LanneDorNet_GetScheduledRouteForRouteCode @RouteCode, @DatDay, @DatTime
AS
SELECT h.ScheduleId, h.RUTCD, d.LocCode, d.ArrivalTime, d.DepartureTime FROM Lannedor_Route_Schedule_Hdr h JOIN Lannedor_Route_Schedule_Det d ON d.ScheduleId = h.ScheduleId
LEFT JOIN lannedor_ruttran t ON t.RUTCD = h.RUTCD AND t.LocCode = d.LocCode
WHERE h.RUTCD = @RouteCode AND h.ScheduleId IN (SELECT ScheduleId FROM Lannedor_Route_Schedule_Det WHERE DepartureTime >= IFNULL(NULLIF(@DatTime, ''), '00:00'))
ORDER BY h.ScheduleId, t.SrNo;
GO

-- The vendor's contract rate: route-based (route, mode, FTL type) or co-loader (from city, to city).
CREATE PROCEDURE usp_Get_Vendor_Contract_Charge_Detail @VendorCode, @p2, @p3, @p4, @RouteMode, @RouteCode, @FTL_Type, @Vehicle, @THCType, @From_City, @To_City
AS
SELECT CONTRACTCD, VendorCode, 'ROUTE' AS Basis, Rate_Type, Chg_Rate, Min_Charge, Max_Charge FROM Lannedor_Vendor_Contract_RouteBased
WHERE VendorCode = @VendorCode AND RouteCode = @RouteCode AND (IFNULL(@RouteMode, '') = '' OR TransMode = @RouteMode) AND (IFNULL(@FTL_Type, '') = '' OR FTL_Type = @FTL_Type)
UNION ALL
SELECT CONTRACTCD, VendorCode, 'CITY', Rate_Type, Chg_Rate, Min_Charge, Max_Charge FROM Lannedor_Vendor_Contract_CoLoader
WHERE VendorCode = @VendorCode AND FROM_CITY = @From_City AND TO_CITY = @To_City;
GO

-- A docket's ODA charge of ODA type @Type (1-3) at its party's contract rate for its mode: per kg charged (W), per package (P) or flat.
CREATE PROCEDURE USP_Get_DocketNo_ODA_Charges @Dockno, @Type
AS
SELECT d.DOCKNO, k.contractid AS ContractID, o.ODAType, o.ratetype, o.rate, CASE o.ratetype WHEN 'W' THEN o.rate * d.CHRGWT WHEN 'P' THEN o.rate * d.PKGSNO ELSE o.rate END AS ODACharge
FROM lannedor_master_docket d JOIN lannedor_custcontract_charge k ON k.Custcode = d.PARTY_CODE
JOIN OBLELIN_ODA_CHARGES_RATE o ON o.contractid = k.contractid AND o.trans_type = d.TRN_MOD AND o.ODAType = 'ODA' || @Type
WHERE d.DOCKNO = @Dockno;
GO

-- Docket booking. Destinations (HQTR is offered only by the _With_HQTR variant); step 1: the booking branch; step 2 (XML PARTY_CODE,
-- TRN_MOD): the party and its contract for the mode; a docket's charges as rows, the quotation's charge heads of a mode.
CREATE PROCEDURE USP_Get_GCDestination @Prefix
AS
SELECT LocCode, LocName FROM lannedor_location
WHERE ActiveFlag = 'Y' AND LocCode <> 'HQTR' AND (LocCode LIKE IFNULL(@Prefix, '') || '%' OR LocName LIKE IFNULL(@Prefix, '') || '%') ORDER BY LocCode;
GO

CREATE PROCEDURE USP_GET_DOCKET_STEP1_DETAILS_MVC @Location
AS
SELECT LocCode, LocName, loccity, IFNULL(cutoff_yn, 'N') AS cutoff_yn, datetime('now', 'localtime') AS DOCKDT FROM lannedor_location WHERE LocCode = @Location;
GO

CREATE PROCEDURE USP_GET_DOCKET_STEP2_DETAILS_MVC @strXML
AS
SELECT c.CUSTCD AS PARTY_CODE, c.CUSTNM, k.contractid AS ContractID, k.rate_type, k.service_type, IFNULL(s.gstpaidby, 'T') AS gstpaidby
FROM (SELECT xml_value(@strXML, '//PARTY_CODE') AS p, xml_value(@strXML, '//TRN_MOD') AS m) x
JOIN lannedor_CUSTHDR c ON c.CUSTCD = x.p
LEFT JOIN lannedor_custcontract_charge k ON k.Custcode = x.p AND ',' || k.trans_type || ',' LIKE '%,' || IFNULL(x.m, '') || ',%'
LEFT JOIN lannedor_custcontract_servicecharges s ON s.contractid = k.contractid AND s.trans_type = x.m;
GO

CREATE PROCEDURE USP_GetDKT_Charge_Unpivot @Dockno
AS
SELECT 'FREIGHT' AS chargecode, 'FREIGHT' AS chargename, FREIGHT AS ChargeAmount FROM lannedor_master_docket_charges WHERE DOCKNO = @Dockno
UNION ALL SELECT 'SCHG11', 'FOV', FOV FROM lannedor_master_docket_charges WHERE DOCKNO = @Dockno
UNION ALL SELECT 'SVCTAX', 'SERVICE TAX', SVCTAX FROM lannedor_master_docket_charges WHERE DOCKNO = @Dockno
UNION ALL SELECT 'KKCESS', 'KRISHI KALYAN CESS', KKCess FROM lannedor_master_docket_charges WHERE DOCKNO = @Dockno
UNION ALL SELECT 'DKTTOT', 'DOCKET TOTAL', DKTTOT FROM lannedor_master_docket_charges WHERE DOCKNO = @Dockno;
GO

-- docket charge heads in use; those based on a transport mode (basedon TRN) only for that mode
CREATE PROCEDURE USP_GetDKT_Charge_FOR_QUOTATION @TransportType
AS
SELECT chargecode, MIN(chargename) AS chargename, 0 AS ChargeAmount FROM lannedor_master_charge
WHERE chargetype = 'DKT' AND activeflag = 'Y' AND (basedon <> 'TRN' OR basecode = @TransportType) GROUP BY chargecode ORDER BY chargecode;
GO

-- Booking checks: the party's outstanding (pending bills) with this docket against its credit limit (none: no limit); docket number
-- (CodeId 1: usable; else CodeDesc says why: booked, void, not in a DKT series allotted to the branch or to its staff); a number in a
-- DCR series must be used in series; a customer's own series.
CREATE PROCEDURE USP_CheckCustomerForDocketEntry @LocationCode, @CustomerCode, @DKTTotal
AS
SELECT c.CUSTCD, IFNULL(c.CreditLimit, 0) AS CreditLimit, IFNULL(o.amt, 0) AS Outstanding,
    CASE WHEN IFNULL(c.CreditLimit, 0) > 0 AND IFNULL(o.amt, 0) + @DKTTotal > c.CreditLimit THEN 'N' ELSE 'Y' END AS Allowed
FROM lannedor_CUSTHDR c LEFT JOIN (SELECT PTMSCD, SUM(PENDAMT) AS amt FROM lannedor_BILLMST GROUP BY PTMSCD) o ON o.PTMSCD = c.CUSTCD
WHERE c.CUSTCD = @CustomerCode;
GO

CREATE PROCEDURE USP_CheckDocketNo_NewPortal @dockno, @loccode, @Username, @type
AS
SELECT CASE WHEN m IS NULL THEN '1' ELSE '0' END AS CodeId, IFNULL(m, 'Valid') AS CodeDesc FROM (SELECT CASE
    WHEN EXISTS (SELECT 1 FROM lannedor_master_docket WHERE DOCKNO = @dockno) THEN 'Docket is already booked'
    WHEN EXISTS (SELECT 1 FROM lannedor_document_void WHERE doc_type = 'DKT' AND docno = @dockno AND activeflag = 'Y') THEN 'Docket is void'
    WHEN NOT EXISTS (SELECT 1 FROM vw_DCR_Register r WHERE r.DOC_TYPE = 'DKT' AND @dockno BETWEEN r.DOC_SR_FROM AND r.DOC_SR_TO AND length(@dockno) = length(r.DOC_SR_FROM)
        AND (r.Alloted_To = @loccode OR r.Alloted_To IN (SELECT UserId FROM LanneDor_Master_Users WHERE BranchCode = @loccode)))
    THEN 'Docket is not in a series allotted to ' || @loccode END AS m);
GO

CREATE PROCEDURE SP_FORCED_SERIAL @dockno
AS
SELECT EXISTS (SELECT 1 FROM vw_DCR_Register WHERE DOC_TYPE = 'DKT' AND @dockno BETWEEN DOC_SR_FROM AND DOC_SR_TO AND length(@dockno) = length(DOC_SR_FROM)) AS Forced;
GO

CREATE PROCEDURE USP_CheckCustomerDocketNo @dockno, @Username
AS
SELECT CASE WHEN EXISTS (SELECT 1 FROM lannedor_master_docket WHERE DOCKNO = @dockno) THEN 'Docket is already booked'
    WHEN EXISTS (SELECT 1 FROM OBLELIN_Docket_CustSeries_HDR WHERE CustomerCode = @Username AND @dockno BETWEEN SrFrom AND SrTo AND length(@dockno) = length(SrFrom))
    THEN 'Done' ELSE 'Docket is not in a series of ' || @Username END AS Status;
GO

-- Rating: ODA charge and days of a contract for a city (its nearest ODA pincode's distance and the charged weight in the contract's
-- ODA matrix, at least the minimum); a pincode's ODA state; the general ODA rate by distance and weight; the contract's standard
-- (other) charges for the XML's ContractID, ORGNCD, DESTCD; its handling charges for the packages and weight (capped at MaxAmount).
CREATE PROCEDURE USP_GET_ODA_CHARGE @contractid, @cityname, @chargedweight, @noofpkgs, @odacharge, @trdays
AS
SELECT IFNULL(max(IFNULL(dh.MIN_ODACHRG, 0), IFNULL(CASE substr(sh.slab_code, -1) WHEN '1' THEN c.Slab1 WHEN '2' THEN c.Slab2 WHEN '3' THEN c.Slab3
    WHEN '4' THEN c.Slab4 WHEN '5' THEN c.Slab5 WHEN '6' THEN c.Slab6 END, 0)) * (c.ESS_code IS NOT NULL), 0) AS odacharge, CAST(IFNULL(c.trdays, 0) AS INT) AS trdays
FROM (SELECT MIN(KM_From_Location) AS km FROM lannedor_pincode_master WHERE cityname = @cityname AND ODA_YN = 'Y') k
LEFT JOIN LANNEDOR_CUSTCONTRACT_ODAMATRIX_DISTHDR dh ON dh.contractid = @contractid AND k.km BETWEEN dh.ess_from AND dh.ess_to
LEFT JOIN LANNEDOR_CUSTCONTRACT_ODAMATRIX_SLABHDR sh ON sh.contractid = @contractid AND 0 + @chargedweight BETWEEN sh.slab_from AND sh.slab_to
LEFT JOIN LANNEDOR_CUSTCONTRACT_ODAMATRIX_CHARGE c ON c.contractid = @contractid AND c.ESS_code = dh.ess_code;
GO

CREATE PROCEDURE USP_Pincode_Checked_ODA @PinCode
AS
SELECT pincode, cityname, statecode, Area, IFNULL(ODA_YN, 'N') AS ODA_YN, KM_From_Location FROM lannedor_pincode_master WHERE pincode = @PinCode;
GO

CREATE PROCEDURE Usp_GetODAMatrixCharge @KM_From_Location, @CHRGWT
AS
SELECT KM_From, KM_To, RateType, Rate, CASE RateType WHEN 'W' THEN Rate * @CHRGWT ELSE Rate END AS ODACharge FROM OBLELIN_ODA_Matrix_Rate
WHERE 0 + @KM_From_Location BETWEEN KM_From AND KM_To AND 0 + @CHRGWT BETWEEN Wt_From AND Wt_To;
GO

CREATE PROCEDURE USP_GET_STD_CHARGES @strXMLCharges
AS
SELECT o.chargecode, (SELECT MIN(chargename) FROM lannedor_master_charge m WHERE m.chargecode = o.chargecode) AS chargename, o.rate
FROM lannedor_custcontract_othercharges o
WHERE o.contractid = xml_value(@strXMLCharges, '//ContractID') AND IFNULL(o.fromloc, '') IN ('', 'ALL', xml_value(@strXMLCharges, '//ORGNCD'))
    AND IFNULL(o.toloc, '') IN ('', 'ALL', xml_value(@strXMLCharges, '//DESTCD'))
ORDER BY o.chargecode;
GO

CREATE PROCEDURE USP_GET_SPECIAL_HANDLING_CHARGE @PKGS, @ACTUWT, @ContractID
AS
SELECT ContractId, Type, LoadingBy, RateType, Rate, min(CASE RateType WHEN 'W' THEN Rate * @ACTUWT WHEN 'P' THEN Rate * @PKGS ELSE Rate END, IFNULL(NULLIF(MaxAmount, 0), 1e18)) AS Charge
FROM OBLELIN_HandlingCharge_Contarct WHERE ContractId = @ContractID ORDER BY Id;
GO

-- redelivery of a docket: the contract's redelivery charge (UCHG04) per kg of the weight
CREATE PROCEDURE USP_GET_REDELIVERY_CHARGES @dockno, @ContractId, @ACTUWT
AS
SELECT @dockno AS CodeId, o.chargecode, m.chargename, m.chargetype, CAST(o.rate * @ACTUWT AS TEXT) AS CodeDesc
FROM lannedor_custcontract_othercharges o JOIN lannedor_master_charge m ON m.chargecode = o.chargecode
WHERE o.contractid = @ContractId AND o.chargecode = 'UCHG04';
GO

CREATE PROCEDURE Usp_GetEwayBillDetails @EwayBill
AS
SELECT * FROM OBLELIN_EWayBill_Details WHERE EWayBillNo = @EwayBill;
GO

-- Co-loader charge of a vendor's contract for the cities and mode: per kg (W) of @Amt or flat, within its minimum and maximum.
CREATE PROCEDURE GetCoLoaderCharges @VendorCode, @TransMode, @FromCity, @ToCity, @Amt
AS
SELECT CONTRACTCD, Rate_Type, Chg_Rate, Min_Charge, Max_Charge,
    max(IFNULL(Min_Charge, 0), min(CASE Rate_Type WHEN 'W' THEN Chg_Rate * @Amt ELSE Chg_Rate END, IFNULL(NULLIF(Max_Charge, 0), 1e18))) AS Charge
FROM Lannedor_Vendor_Contract_CoLoader WHERE VendorCode = @VendorCode AND TransMode = @TransMode AND FROM_CITY = @FromCity AND TO_CITY = @ToCity;
GO

-- Origin and destination states (their cities') and the party's GST number in the origin state.
CREATE PROCEDURE USP_GetOrigineStateCode_docket @Paybase, @ORGNCD, @PartyCode, @DestCD, @UserName, @Location
AS
SELECT @ORGNCD AS ORGNCD, o.StateCode AS OriginStateCode, @DestCD AS DESTCD, d.StateCode AS DestStateCode,
    (SELECT GSTNo FROM OblelinCustomerGSTDetails g WHERE g.CustCode = @PartyCode AND g.StateCode = o.StateCode) AS PartyGSTNo
FROM (SELECT 1) x
LEFT JOIN lannedor_citymaster o ON o.CityName = (SELECT loccity FROM lannedor_location WHERE LocCode = @ORGNCD)
LEFT JOIN lannedor_citymaster d ON d.CityName = (SELECT loccity FROM lannedor_location WHERE LocCode = @DestCD);
GO

-- PRS/DRS rates of a branch: the maximum loading charge for the vehicle type and document type, with the branch's attached
-- vendors' per-kg slabs.
CREATE PROCEDURE USP_GetPDCRatePerGram @BranchCode, @VehicleType, @UserName, @PDCType
AS
SELECT m.MaxLimit, v.VendorCode, v.RateType, r.FromKg, r.ToKg, r.Rate FROM OBLELIN_PRSDRS_MaxLimit m
LEFT JOIN PDC_attached_vendor_master v ON v.BRCD = m.BRCD LEFT JOIN CYGNYS_PDC_Attached_Vendor_Kg_Rate r ON r.Id = v.Id
WHERE m.BRCD = @BranchCode AND m.PDCType = @PDCType AND m.Type_Code = @VehicleType ORDER BY v.VendorCode, r.FromKg;
GO

-- Carton box numbers of dockets (/*/*[i]: DOCKNO, BoxNo).
CREATE PROCEDURE usp_CartoonBoxNO_Insert @EntryBy, @xml
AS
INSERT INTO OBLELIN_CartoonBox_Det (DOCKNO, BoxNo, EntryBy, EntryDate)
SELECT xml_value(@xml, '/*/*[' || x.i || ']/DOCKNO'), xml_value(@xml, '/*/*[' || x.i || ']/BoxNo'), @EntryBy, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@xml, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@xml, '/*/*') AND IFNULL(xml_value(@xml, '/*/*[' || x.i || ']/BoxNo'), '') <> '';
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'No box number given' END AS TranXaction;
GO

-- Docket entry (in-process, under the caller's transaction): the master XML's fields (//FIELD), its charges (//FREIGHT, //FOV,
-- //SubTotal, //SVCTAX, //DKTTOT), invoices and package bar codes (/*/*[i]); strXMLOutPut tells the docket number and whether it
-- was booked. A re-booking books the new docket of its //sourcedockno, which is marked rebooked.
CREATE PROCEDURE USP_DOCKET_ENTRY_NewPortal @strXMLdocketMasterEntry, @strXMLdocketChargesEntry, @strXMLdocketDocumentEntry, @strXMLdocketInvoiceEntry, @strXMLBCSerialEntry, @finyear4d, @strXMLOutPut
AS
INSERT INTO lannedor_master_docket (DOCKNO, DOCKDT, PARTY_CODE, PAYBAS, ORGNCD, DESTCD, TRN_MOD, PKGSNO, ACTUWT, CHRGWT, CSGNCD, CSGNNM, CSGNADDR, CSGECD, CSGENM, csgeaddr,
    cdeldt, fincmplbr, stax_paidby, codamt, EWayBillNo, bacode, doctype, service_class, ftl_types, pickup_dely, businesstype, insuyn, company_code, sourcedockno, Entryby, EntryDate)
SELECT d, COALESCE(datetime(NULLIF(xml_value(m, '//DOCKDT'), '')), datetime('now', 'localtime')), xml_value(m, '//PARTY_CODE'), xml_value(m, '//PAYBAS'), xml_value(m, '//ORGNCD'),
    xml_value(m, '//DESTCD'), xml_value(m, '//TRN_MOD'), NULLIF(xml_value(m, '//PKGSNO'), ''), NULLIF(xml_value(m, '//ACTUWT'), ''), NULLIF(xml_value(m, '//CHRGWT'), ''),
    xml_value(m, '//CSGNCD'), xml_value(m, '//CSGNNM'), xml_value(m, '//CSGNADDR'), xml_value(m, '//CSGECD'), xml_value(m, '//CSGENM'), xml_value(m, '//CSGEADDR'),
    datetime(NULLIF(xml_value(m, '//CDELDT'), '')), COALESCE(NULLIF(xml_value(m, '//fincmplbr'), ''), xml_value(m, '//ORGNCD')), xml_value(m, '//stax_paidby'),
    IFNULL(NULLIF(xml_value(m, '//codamt'), ''), 0), xml_value(m, '//EWayBillNo'), xml_value(m, '//bacode'), xml_value(m, '//DOCTYP'), xml_value(m, '//Service_Class'),
    xml_value(m, '//ftltype'), xml_value(m, '//Pickup_Dely'), xml_value(m, '//businesstype'), xml_value(m, '//risktype'), xml_value(m, '//company_code'),
    NULLIF(xml_value(m, '//sourcedockno'), ''), xml_value(m, '//Entryby'), datetime('now', 'localtime')
FROM (SELECT @strXMLdocketMasterEntry AS m, xml_value(@strXMLdocketMasterEntry, '//DOCKNO') AS d) k
WHERE IFNULL(d, '') <> '' AND NOT EXISTS (SELECT 1 FROM lannedor_master_docket WHERE DOCKNO = k.d);
SELECT '<root><DOCKNO>' || xml_value(@strXMLdocketMasterEntry, '//DOCKNO') || '</DOCKNO><TranXaction>' || CASE WHEN changes() > 0 THEN 'Done' ELSE 'Docket is already booked' END
    || '</TranXaction></root>' AS strXMLOutPut;
INSERT INTO lannedor_master_docket_charges (DOCKNO, FREIGHT, FOV, SubTotal, SVCTAX, KKCessRate, KKCess, DKTTOT)
SELECT xml_value(@strXMLdocketMasterEntry, '//DOCKNO'), IFNULL(NULLIF(xml_value(c, '//FREIGHT'), ''), 0), IFNULL(NULLIF(xml_value(c, '//FOV'), ''), 0), IFNULL(NULLIF(xml_value(c, '//SubTotal'), ''), 0),
    IFNULL(NULLIF(xml_value(c, '//SVCTAX'), ''), 0), IFNULL(NULLIF(xml_value(c, '//KKCessRate'), ''), 0), IFNULL(NULLIF(xml_value(c, '//KKCess'), ''), 0), IFNULL(NULLIF(xml_value(c, '//DKTTOT'), ''), 0)
FROM (SELECT @strXMLdocketChargesEntry AS c) WHERE NOT EXISTS (SELECT 1 FROM lannedor_master_docket_charges WHERE DOCKNO = xml_value(@strXMLdocketMasterEntry, '//DOCKNO'));
INSERT OR IGNORE INTO LANNEDOR_TRANS_DOCKET_STATUS (DOCKNO, Curr_loc, Op_Status) SELECT DOCKNO, ORGNCD, 'Booked' FROM lannedor_master_docket WHERE DOCKNO = xml_value(@strXMLdocketMasterEntry, '//DOCKNO');
UPDATE LANNEDOR_TRANS_DOCKET_STATUS SET Op_Status = 'Rebooked' WHERE DOCKNO = (SELECT sourcedockno FROM lannedor_master_docket WHERE DOCKNO = xml_value(@strXMLdocketMasterEntry, '//DOCKNO'));
INSERT INTO lannedor_master_docket_invoice (dockno, srno, invno, invdt, declval, pkgsno, actuwt, vol_l, vol_b, vol_h, tot_cft, Part_No)
SELECT xml_value(@strXMLdocketMasterEntry, '//DOCKNO'), x.i, xml_value(v, p || 'INVNO'), datetime(NULLIF(xml_value(v, p || 'INVDT'), '')), NULLIF(xml_value(v, p || 'DECLVAL'), ''),
    NULLIF(xml_value(v, p || 'PKGSNO'), ''), NULLIF(xml_value(v, p || 'ACTUWT'), ''), NULLIF(xml_value(v, p || 'VOL_L'), ''), NULLIF(xml_value(v, p || 'VOL_B'), ''),
    NULLIF(xml_value(v, p || 'VOL_H'), ''), NULLIF(xml_value(v, p || 'vol_cft'), ''), xml_value(v, p || 'Part_No')
FROM (SELECT @strXMLdocketInvoiceEntry AS v, '/*/*[' || i || ']/' AS p, i FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@strXMLdocketInvoiceEntry, '/*/*')) SELECT i FROM n)) x
WHERE x.i <= xml_count(v, '/*/*') AND NOT EXISTS (SELECT 1 FROM lannedor_master_docket_invoice WHERE dockno = xml_value(@strXMLdocketMasterEntry, '//DOCKNO'));
INSERT INTO lannedor_docket_barcode (DockNo, BCSerialNo, PkgSrNo, ORGNCD)
SELECT xml_value(@strXMLdocketMasterEntry, '//DOCKNO'), xml_value(@strXMLBCSerialEntry, '/*/*[' || x.i || ']/BCSerialNo'), x.i, xml_value(@strXMLdocketMasterEntry, '//ORGNCD')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@strXMLBCSerialEntry, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@strXMLBCSerialEntry, '/*/*') AND NOT EXISTS (SELECT 1 FROM lannedor_docket_barcode WHERE DockNo = xml_value(@strXMLdocketMasterEntry, '//DOCKNO'));
GO

CREATE PROCEDURE USP_ReBook_DOCKET_ENTRY_NewPortal @strXMLdocketMasterEntry, @strXMLdocketChargesEntry, @strXMLdocketDocumentEntry, @strXMLdocketInvoiceEntry, @strXMLBCSerialEntry, @finyear4d, @strXMLOutPut
AS
INSERT INTO lannedor_master_docket (DOCKNO, DOCKDT, PARTY_CODE, PAYBAS, ORGNCD, DESTCD, TRN_MOD, PKGSNO, ACTUWT, CHRGWT, CSGNCD, CSGNNM, CSGECD, CSGENM, fincmplbr, stax_paidby, sourcedockno, Entryby, EntryDate)
SELECT k.d, COALESCE(datetime(NULLIF(xml_value(m, '//DOCKDT'), '')), datetime('now', 'localtime')), COALESCE(NULLIF(xml_value(m, '//PARTY_CODE'), ''), s.PARTY_CODE),
    COALESCE(NULLIF(xml_value(m, '//PAYBAS'), ''), s.PAYBAS), t.Curr_loc, COALESCE(NULLIF(xml_value(m, '//DESTCD'), ''), s.DESTCD), s.TRN_MOD, s.PKGSNO, s.ACTUWT, s.CHRGWT,
    s.CSGNCD, s.CSGNNM, s.CSGECD, s.CSGENM, t.Curr_loc, s.stax_paidby, s.DOCKNO, xml_value(m, '//Entryby'), datetime('now', 'localtime')
FROM (SELECT @strXMLdocketMasterEntry AS m, xml_value(@strXMLdocketMasterEntry, '//DOCKNO') AS d) k
JOIN lannedor_master_docket s ON s.DOCKNO = xml_value(m, '//sourcedockno') JOIN LANNEDOR_TRANS_DOCKET_STATUS t ON t.DOCKNO = s.DOCKNO AND t.DOCKSF = s.DOCKSF
WHERE IFNULL(k.d, '') <> '' AND NOT EXISTS (SELECT 1 FROM lannedor_master_docket WHERE DOCKNO = k.d);
SELECT '<root><DOCKNO>' || xml_value(@strXMLdocketMasterEntry, '//DOCKNO') || '</DOCKNO><TranXaction>' || CASE WHEN changes() > 0 THEN 'Done' ELSE 'Docket is already booked or its source does not exist' END
    || '</TranXaction></root>' AS strXMLOutPut;
INSERT INTO lannedor_master_docket_charges (DOCKNO, FREIGHT, FOV, SubTotal, SVCTAX, KKCessRate, KKCess, DKTTOT)
SELECT xml_value(@strXMLdocketMasterEntry, '//DOCKNO'), IFNULL(NULLIF(xml_value(c, '//FREIGHT'), ''), 0), IFNULL(NULLIF(xml_value(c, '//FOV'), ''), 0), IFNULL(NULLIF(xml_value(c, '//SubTotal'), ''), 0),
    IFNULL(NULLIF(xml_value(c, '//SVCTAX'), ''), 0), 0, 0, IFNULL(NULLIF(xml_value(c, '//DKTTOT'), ''), 0)
FROM (SELECT @strXMLdocketChargesEntry AS c) WHERE EXISTS (SELECT 1 FROM lannedor_master_docket WHERE DOCKNO = xml_value(@strXMLdocketMasterEntry, '//DOCKNO'))
    AND NOT EXISTS (SELECT 1 FROM lannedor_master_docket_charges WHERE DOCKNO = xml_value(@strXMLdocketMasterEntry, '//DOCKNO'));
INSERT OR IGNORE INTO LANNEDOR_TRANS_DOCKET_STATUS (DOCKNO, Curr_loc, Op_Status) SELECT DOCKNO, ORGNCD, 'Booked' FROM lannedor_master_docket WHERE DOCKNO = xml_value(@strXMLdocketMasterEntry, '//DOCKNO');
UPDATE LANNEDOR_TRANS_DOCKET_STATUS SET Op_Status = 'Rebooked' WHERE DOCKNO = (SELECT sourcedockno FROM lannedor_master_docket WHERE DOCKNO = xml_value(@strXMLdocketMasterEntry, '//DOCKNO'));
GO

-- A customer's e-docket (the master XML's fields, its invoices), waiting for approval; e-dockets by state (Pending, Approved,
-- Cancelled), the approved ones to view and print.
CREATE PROCEDURE USP_E_DOCKET_ENTRY_NewPortal @strXMLdocketMasterEntry, @strXMLdocketDocumentEntry, @strXMLdocketInvoiceEntry, @strXMLBCSerialEntry, @finyear4d
AS
INSERT INTO lannedor_master_docket (DOCKNO, DOCKDT, PARTY_CODE, PAYBAS, ORGNCD, DESTCD, TRN_MOD, PKGSNO, ACTUWT, CHRGWT, CSGNNM, CSGENM, IsEDocket, Entryby, EntryDate)
SELECT d, COALESCE(datetime(NULLIF(xml_value(m, '//DOCKDT'), '')), datetime('now', 'localtime')), xml_value(m, '//PARTY_CODE'), xml_value(m, '//PAYBAS'), xml_value(m, '//ORGNCD'),
    xml_value(m, '//DESTCD'), xml_value(m, '//TRN_MOD'), NULLIF(xml_value(m, '//PKGSNO'), ''), NULLIF(xml_value(m, '//ACTUWT'), ''), NULLIF(xml_value(m, '//CHRGWT'), ''),
    xml_value(m, '//CSGNNM'), xml_value(m, '//CSGENM'), 1, xml_value(m, '//Entryby'), datetime('now', 'localtime')
FROM (SELECT @strXMLdocketMasterEntry AS m, xml_value(@strXMLdocketMasterEntry, '//DOCKNO') AS d) k
WHERE IFNULL(d, '') <> '' AND NOT EXISTS (SELECT 1 FROM lannedor_master_docket WHERE DOCKNO = k.d);
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Docket is already booked' END AS TranXaction, xml_value(@strXMLdocketMasterEntry, '//DOCKNO') AS DOCKNO;
INSERT INTO lannedor_master_docket_invoice (dockno, srno, invno, invdt, declval, pkgsno, actuwt)
SELECT xml_value(@strXMLdocketMasterEntry, '//DOCKNO'), x.i, xml_value(@strXMLdocketInvoiceEntry, '/*/*[' || x.i || ']/INVNO'), datetime(NULLIF(xml_value(@strXMLdocketInvoiceEntry, '/*/*[' || x.i || ']/INVDT'), '')),
    NULLIF(xml_value(@strXMLdocketInvoiceEntry, '/*/*[' || x.i || ']/DECLVAL'), ''), NULLIF(xml_value(@strXMLdocketInvoiceEntry, '/*/*[' || x.i || ']/PKGSNO'), ''), NULLIF(xml_value(@strXMLdocketInvoiceEntry, '/*/*[' || x.i || ']/ACTUWT'), '')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@strXMLdocketInvoiceEntry, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@strXMLdocketInvoiceEntry, '/*/*') AND NOT EXISTS (SELECT 1 FROM lannedor_master_docket_invoice WHERE dockno = xml_value(@strXMLdocketMasterEntry, '//DOCKNO'));
GO

CREATE PROCEDURE USP_GetEDocketStatusList @FromDate, @ToDate, @DOCKNO, @PARTY_CODE, @BaseLocationCode, @BaseCompanyCode
AS
SELECT DOCKNO, DOCKDT, PARTY_CODE, ORGNCD, DESTCD, PKGSNO, ACTUWT, CSGNNM, CSGENM,
    CASE WHEN IsApproved = 1 THEN 'Approved' WHEN CancelReason IS NOT NULL THEN 'Cancelled' ELSE 'Pending' END AS Status, CancelReason
FROM lannedor_master_docket
WHERE IsEDocket = 1 AND (IFNULL(@DOCKNO, '') <> '' OR date(DOCKDT) BETWEEN date(@FromDate) AND date(@ToDate)) AND (IFNULL(@DOCKNO, '') = '' OR DOCKNO = @DOCKNO)
    AND (IFNULL(@PARTY_CODE, '') = '' OR PARTY_CODE = @PARTY_CODE) AND (IFNULL(@BaseLocationCode, '') IN ('', 'HQTR') OR ORGNCD = @BaseLocationCode)
ORDER BY DOCKNO;
GO

CREATE PROCEDURE USP_EDocketViewPrintList @FromDate, @ToDate, @DOCKNO
AS
SELECT DOCKNO, strftime('%d/%m/%Y', DOCKDT) AS DOCKDate, ORGNCD, DESTCD, CSGNNM AS Consinor, CSGENM AS Consinee, PARTY_CODE, IsApproved, CancelReason
FROM lannedor_master_docket
WHERE IsEDocket = 1 AND IsApproved = 1 AND date(DOCKDT) BETWEEN date(@FromDate) AND date(@ToDate) AND (IFNULL(@DOCKNO, '') = '' OR DOCKNO = @DOCKNO)
ORDER BY DOCKNO;
GO

-- Purchasing: the vouchers a PO/WO was accounted in (its advance payments; the year table name is not used); a PO with its terms
-- (as usp_Generate_PO_Asset_DetailsGST); approved POs with quantity still to receive and their lines; whether a tyre number of a
-- manufacturer is taken.
CREATE PROCEDURE Usp_Show_Doc_Accounting @PONO, @TableName
AS
SELECT group_concat(VoucherNo, ',') AS VoucherNo FROM lannedor_PO_AdvancePayment WHERE pocode = @PONO;
GO

CREATE PROCEDURE usp_POGenerationWithSerilaNo @Hdr, @Det, @FinYear, @terms_condition
AS
INSERT INTO lannedor_GENERAL_POASSET_HDR (POCode, PODate, ManualPOCode, POType, Vendorcode, Vendorname, Location, POAmount, Approved, FinYear, EntryBy, PO_advamt, terms_condition)
SELECT k.t || k.loc || printf('%06d', (SELECT COUNT(*) + 1 FROM lannedor_GENERAL_POASSET_HDR WHERE POType = k.t AND Location = k.loc)),
    COALESCE(datetime(NULLIF(xml_value(@Hdr, '//PODate'), '')), datetime('now', 'localtime')), xml_value(@Hdr, '//ManualPOCode'), k.t, xml_value(@Hdr, '//Vendorcode'),
    (SELECT VENDORNAME FROM lannedor_VENDOR_HDR WHERE VENDORCODE = xml_value(@Hdr, '//Vendorcode')), k.loc,
    (SELECT SUM(xml_value(@Det, '/*/*[' || x.i || ']/qty') * xml_value(@Det, '/*/*[' || x.i || ']/rate'))
     FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Det, '/*/*')) SELECT i FROM n) x WHERE x.i <= xml_count(@Det, '/*/*')),
    'N', @FinYear, xml_value(@Hdr, '//EntryBy'), 0, @terms_condition
FROM (SELECT COALESCE(NULLIF(xml_value(@Hdr, '//POType'), ''), 'PO') AS t, xml_value(@Hdr, '//Location') AS loc) k;
INSERT INTO lannedor_GENERAL_POASSET_det (pocode, srno, assetcd, qty, rate, total, narration, TyreMFG_Code, UnitType, WarrantyInYear, ReceivedQty)
SELECT (SELECT POCode FROM lannedor_GENERAL_POASSET_HDR ORDER BY rowid DESC LIMIT 1), x.i, xml_value(@Det, '/*/*[' || x.i || ']/assetcd'), xml_value(@Det, '/*/*[' || x.i || ']/qty'),
    xml_value(@Det, '/*/*[' || x.i || ']/rate'), xml_value(@Det, '/*/*[' || x.i || ']/qty') * xml_value(@Det, '/*/*[' || x.i || ']/rate'), xml_value(@Det, '/*/*[' || x.i || ']/narration'),
    NULLIF(xml_value(@Det, '/*/*[' || x.i || ']/TyreMFG_Code'), ''), xml_value(@Det, '/*/*[' || x.i || ']/UnitType'), COALESCE(NULLIF(xml_value(@Det, '/*/*[' || x.i || ']/WarrantyInYear'), ''), 0), 0
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@Det, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@Det, '/*/*');
SELECT 'Done' AS TranXaction, (SELECT POCode FROM lannedor_GENERAL_POASSET_HDR ORDER BY rowid DESC LIMIT 1) AS POCode;
GO

CREATE PROCEDURE USP_DOCUMENT_FOR_GRN_GENERATION @FromDate, @ToDate, @RegionCode, @LocationCode, @VehicleNo, @p6, @VendorCode, @MatCat, @CompanyCode, @DocType
AS
SELECT h.POCode, h.PODate, h.Vendorcode, h.Vendorname, h.Location, h.POAmount, SUM(d.qty - d.ReceivedQty) AS PendingQty
FROM lannedor_GENERAL_POASSET_HDR h JOIN lannedor_GENERAL_POASSET_det d ON d.pocode = h.POCode
WHERE h.Approved = 'Y' AND date(h.PODate) BETWEEN date(@FromDate) AND date(@ToDate) AND (IFNULL(@LocationCode, '') = '' OR h.Location = @LocationCode)
    AND (IFNULL(@VendorCode, '') = '' OR h.Vendorcode = @VendorCode)
    AND (IFNULL(@MatCat, '') = '' OR d.assetcd IN (SELECT SKU_ID FROM Lannedor_PO_SKU_Master WHERE MatCat_Id = @MatCat))
GROUP BY h.POCode HAVING SUM(d.qty - d.ReceivedQty) > 0 ORDER BY h.POCode;
GO

CREATE PROCEDURE USP_GENERAL_PO_LIST_FOR_GRN_Ver1 @PONo
AS
SELECT d.pocode AS POCode, d.srno, d.assetcd, s.SKU_Desc AS IteamName, d.qty, d.rate, d.ReceivedQty, d.qty - d.ReceivedQty AS PendingQty
FROM lannedor_GENERAL_POASSET_det d LEFT JOIN Lannedor_PO_SKU_Master s ON s.SKU_ID = d.assetcd WHERE d.pocode = @PONo ORDER BY d.srno;
GO

CREATE PROCEDURE USP_CheckTyreNowithManufacturer @TyreNo, @MFGID
AS
SELECT COUNT(*) AS TyreCount FROM LANNEDOR_FLEET_TYREMST WHERE TYRE_NO = @TyreNo AND MFG_ID = CAST(@MFGID AS INTEGER);
GO

-- Accounts look-ups: account heads by category (SECURITY DEPOSIT, TDS PAYABLE, TDS RECEIVABLE) for a branch (brcd lists it or
-- says All); an account's cost-centre type; whether a code of a type (Customer, Vendor, Driver, Employee, Vehicle, else account)
-- exists; codes of a type by search; the ledgers of a pay mode (its account category).
CREATE PROCEDURE Usp_Bind_Security_deposite_ledger @Branch
AS
SELECT Acccode, Accdesc FROM lannedor_acctinfo
WHERE Acccategory = 'SECURITY DEPOSIT' AND ActiveFlag = 'Y' AND (brcd LIKE 'All' OR ',' || brcd || ',' LIKE '%,' || @Branch || ',%') ORDER BY Acccode;
GO

CREATE PROCEDURE USP_Get_TDS_Details @BRCD, @UserName, @Type
AS
SELECT Acccode, Accdesc FROM lannedor_acctinfo
WHERE Acccategory = CASE WHEN @Type = 'R' THEN 'TDS RECEIVABLE' ELSE 'TDS PAYABLE' END AND ActiveFlag = 'Y'
    AND (brcd LIKE 'All' OR ',' || brcd || ',' LIKE '%,' || @BRCD || ',%') ORDER BY Acccode;
GO

CREATE PROCEDURE Usp_GetCostCodeForDrcrVoucher @AccountCode
AS
SELECT Acccode, Accdesc, IFNULL(CostType, '') AS CostType FROM lannedor_acctinfo WHERE Acccode = @AccountCode;
GO

CREATE PROCEDURE USP_GetAccountCodeIsValidOrNot_New_Portal @AccountCode, @CodeType
AS
SELECT @AccountCode AS Code, n AS Name, CASE WHEN n IS NULL THEN 'N' ELSE 'Y' END AS IsValid FROM (SELECT (SELECT n FROM (
    SELECT CUSTCD AS c, CUSTNM AS n FROM lannedor_CUSTHDR WHERE @CodeType = 'Customer'
    UNION ALL SELECT VENDORCODE, VENDORNAME FROM lannedor_VENDOR_HDR WHERE @CodeType = 'Vendor' AND IFNULL(ActiveFlag, 'Y') = 'Y'
    UNION ALL SELECT CAST(Driver_Id AS TEXT), Driver_Name FROM LANNEDOR_FLEET_DRIVERMST WHERE @CodeType = 'Driver' AND ActiveFlag = 'Y'
    UNION ALL SELECT UserId, Name FROM LanneDor_Master_Users WHERE @CodeType = 'Employee'
    UNION ALL SELECT VEHNO, VEHNO FROM lannedor_VEHICLE_HDR WHERE @CodeType = 'Vehicle' AND ACTIVEFLAG = 'Y'
    UNION ALL SELECT Acccode, Accdesc FROM lannedor_acctinfo WHERE @CodeType NOT IN ('Customer', 'Vendor', 'Driver', 'Employee', 'Vehicle') AND ActiveFlag = 'Y')
  WHERE c = @AccountCode) AS n);
GO

CREATE PROCEDURE USP_GetEmployeeUserDriverVehicleList_New_Portal @Serach, @Flag, @Type
AS
SELECT CUSTCD, CUSTNM FROM (
    SELECT CAST(Driver_Id AS TEXT) AS CUSTCD, Driver_Name AS CUSTNM FROM LANNEDOR_FLEET_DRIVERMST WHERE @Type = 'Driver' AND ActiveFlag = 'Y'
    UNION ALL SELECT VENDORCODE, VENDORNAME FROM lannedor_VENDOR_HDR WHERE @Type = 'Vendor' AND IFNULL(ActiveFlag, 'Y') = 'Y'
    UNION ALL SELECT VEHNO, VEHNO FROM lannedor_VEHICLE_HDR WHERE @Type = 'Vehicle' AND ACTIVEFLAG = 'Y'
    UNION ALL SELECT CUSTCD, CUSTNM FROM lannedor_CUSTHDR WHERE @Type = 'Customer'
    UNION ALL SELECT UserId, Name FROM LanneDor_Master_Users WHERE @Type NOT IN ('Driver', 'Vendor', 'Vehicle', 'Customer'))
WHERE CUSTCD || ' ' || CUSTNM LIKE '%' || IFNULL(@Serach, '') || '%' ORDER BY CUSTNM;
GO

CREATE PROCEDURE USP_GetAccountCodeList @Serach, @Flag
AS
SELECT Acccode, Accdesc, Acccategory FROM lannedor_acctinfo WHERE ActiveFlag = 'Y' AND Acccode || ' ' || Accdesc LIKE '%' || IFNULL(@Serach, '') || '%' ORDER BY Accdesc;
GO

CREATE PROCEDURE USP_GetAccoutLedgerForContra @Paymode
AS
SELECT Acccode, Accdesc FROM lannedor_acctinfo WHERE Acccategory = upper(@Paymode) AND ActiveFlag = 'Y' ORDER BY Acccode;
GO

-- Parties by type (C customer, V vendor, D driver, E employee) and code; the customers of a branch by search.
CREATE PROCEDURE USP_GetName @CUSTType, @CUSTCD
AS
SELECT CUSTCD, CUSTNM FROM (
    SELECT CUSTCD, CUSTNM FROM lannedor_CUSTHDR WHERE @CUSTType = 'C'
    UNION ALL SELECT VENDORCODE, VENDORNAME FROM lannedor_VENDOR_HDR WHERE @CUSTType = 'V'
    UNION ALL SELECT CAST(Driver_Id AS TEXT), Driver_Name FROM LANNEDOR_FLEET_DRIVERMST WHERE @CUSTType = 'D'
    UNION ALL SELECT UserId, Name FROM LanneDor_Master_Users WHERE @CUSTType = 'E')
WHERE CUSTCD = @CUSTCD;
GO

CREATE PROCEDURE USP_GetCustomer_BranchWise_List @Serach, @Flag, @Location
AS
SELECT CUSTCD, CUSTNM, custcat FROM lannedor_CUSTHDR WHERE CUSTLOC = @Location AND CUSTCD || ' ' || CUSTNM LIKE '%' || IFNULL(@Serach, '') || '%' ORDER BY CUSTNM;
GO

-- Bill collection: a bill is a duplicate in a collection ('T') when nothing is left to collect on it; cheques received (register
-- lannedor_chq_det) by number and date, with their MR and deposit; cheques issued (bank lines of vouchers).
CREATE PROCEDURE LANNEDOR_Bill_Duplicate_Check_Collection @BILLNO
AS
SELECT CASE WHEN EXISTS (SELECT 1 FROM lannedor_BILLMST WHERE BillNO = @BILLNO AND IFNULL(PENDAMT, 0) <= 0) THEN 'T' ELSE 'F' END AS Duplicate;
GO

CREATE PROCEDURE USP_GetChequeDetails @Chqno, @ChqDate
AS
SELECT chqno, chqdt, chqamt, banknm, ptmscd, brcd, MRSNO, chq_clear, Bounced, DepoFlag FROM lannedor_chq_det WHERE chqno = @Chqno AND date(chqdt) = date(@ChqDate);
GO

CREATE PROCEDURE USP_Chq_Details @Chqno, @ChqDate
AS
SELECT c.Chqno, c.Chqdt, c.Chqamt AS ChqAmt, c.Banknm AS BankName, c.MRSNO, h.MRSDT, c.ptmscd AS PTMSCD, h.MRSAMT, h.PayMode, h.Cancelled, c.Bounced
FROM lannedor_chq_det c LEFT JOIN lannedor_MRSHDR h ON h.MRSNO = c.MRSNO WHERE c.Chqno = @Chqno AND date(c.Chqdt) = date(@ChqDate);
GO

CREATE PROCEDURE USP_Chq_Deposit_Details @Chqno, @ChqDate, @TableName
AS
SELECT c.Chqno, c.Chqdt, c.Chqamt AS ChqAmt, c.Banknm AS BankName, c.MRSNO, c.DepoFlag, c.Depo_Voucherno, c.DepoBankCode, c.DepoDate
FROM lannedor_chq_det c WHERE c.Chqno = @Chqno AND date(c.Chqdt) = date(@ChqDate) AND IFNULL(c.DepoFlag, 'N') = 'Y'
    AND (c.FinYear IS NULL OR c.FinYear = substr(@TableName, 19) OR EXISTS (SELECT 1 FROM lannedor_acctrans a WHERE a.voucherno = c.Depo_Voucherno AND a.finyear = substr(@TableName, 19)));
GO

CREATE PROCEDURE USP_GET_CHEQUE_DETAILS @cheqno, @Cheqdate
AS
SELECT a.voucherno, a.transdate, a.acccode, i.Accdesc, a.debit, a.credit, a.Chqno, a.chqdate, a.chqcleardate, a.brcd FROM lannedor_acctrans a
JOIN lannedor_acctinfo i ON i.Acccode = a.acccode AND i.Acccategory = 'BANK'
WHERE a.Chqno = @cheqno AND (IFNULL(@Cheqdate, '') = '' OR date(a.chqdate) = date(@Cheqdate)) AND IFNULL(a.voucher_cancel, 'N') = 'N' ORDER BY a.srno;
GO

-- Bank reconciliation: the branches of a regional office (or the branch asked).
CREATE PROCEDURE USP_Location_RO_Wise_BANK_Listing @Code, @branchCode
AS
SELECT LocCode, LocCode || ' : ' || LocName AS LocName FROM lannedor_location
WHERE CASE WHEN IFNULL(@branchCode, '') <> '' THEN LocCode = @branchCode ELSE LocCode = @Code OR report_loc = @Code END ORDER BY LocCode;
GO

-- Voucher of a bill with GST (in-process): header Xml_Other_Details (Brcd, FinYear, VoucherDate, VoucherType Debit/Credit,
-- PayAcccode), lines Xml_Acccode_Details (/*/*[i]: Acccode, Amount, Narration), GST lines xmlDocGSTCha (/*/*[i]: Acccode, Amount)
-- on the same side; the pay account takes the total. Its header goes to LANNEDOR_VOUCHERTRANS_ARCH. Answers the voucher number.
CREATE PROCEDURE usp_Generate_ManualAccountDetail_Ver4GST @Xml_Acccode_Details, @Xml_Other_Details, @xmlDocGSTCha
AS
INSERT INTO lannedor_acctrans (voucherno, transdate, acccode, debit, credit, brcd, finyear, Comment, voucher_cancel)
SELECT v.no, v.dt, xml_value(s.x, '/*/*[' || n.i || ']/Acccode'), CASE WHEN v.cr THEN 0 ELSE xml_value(s.x, '/*/*[' || n.i || ']/Amount') END,
    CASE WHEN v.cr THEN xml_value(s.x, '/*/*[' || n.i || ']/Amount') ELSE 0 END, v.b, v.f, xml_value(s.x, '/*/*[' || n.i || ']/Narration'), 'N'
FROM (SELECT 'VR/' || b || '/' || f || '/' || printf('%05d', (SELECT COUNT(DISTINCT voucherno) + 1 FROM lannedor_acctrans WHERE brcd = b AND finyear = f AND voucherno LIKE 'VR/%')) AS no, b, f,
        COALESCE(datetime(NULLIF(xml_value(@Xml_Other_Details, '//VoucherDate'), '')), datetime('now', 'localtime')) AS dt, xml_value(@Xml_Other_Details, '//VoucherType') = 'Credit' AS cr,
        0 + xml_value(@Xml_Acccode_Details, 'sum(/*/*/Amount)') + IFNULL(0 + xml_value(@xmlDocGSTCha, 'sum(/*/*/Amount)'), 0) AS total
      FROM (SELECT xml_value(@Xml_Other_Details, '//Brcd') AS b, xml_value(@Xml_Other_Details, '//FinYear') AS f)) v,
    (SELECT @Xml_Acccode_Details AS x UNION ALL SELECT @xmlDocGSTCha) s,
    (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < max(xml_count(@Xml_Acccode_Details, '/*/*'), IFNULL(xml_count(@xmlDocGSTCha, '/*/*'), 0))) SELECT i FROM n) n
WHERE n.i <= xml_count(s.x, '/*/*')
UNION ALL
SELECT v.no, v.dt, xml_value(@Xml_Other_Details, '//PayAcccode'), CASE WHEN v.cr THEN v.total ELSE 0 END, CASE WHEN v.cr THEN 0 ELSE v.total END, v.b, v.f, NULL, 'N'
FROM (SELECT 'VR/' || b || '/' || f || '/' || printf('%05d', (SELECT COUNT(DISTINCT voucherno) + 1 FROM lannedor_acctrans WHERE brcd = b AND finyear = f AND voucherno LIKE 'VR/%')) AS no, b, f,
        COALESCE(datetime(NULLIF(xml_value(@Xml_Other_Details, '//VoucherDate'), '')), datetime('now', 'localtime')) AS dt, xml_value(@Xml_Other_Details, '//VoucherType') = 'Credit' AS cr,
        0 + xml_value(@Xml_Acccode_Details, 'sum(/*/*/Amount)') + IFNULL(0 + xml_value(@xmlDocGSTCha, 'sum(/*/*/Amount)'), 0) AS total
      FROM (SELECT xml_value(@Xml_Other_Details, '//Brcd') AS b, xml_value(@Xml_Other_Details, '//FinYear') AS f)) v
WHERE xml_count(@Xml_Acccode_Details, '/*/*') > 0;
INSERT INTO LANNEDOR_VOUCHERTRANS_ARCH (VOUCHERNO, VOUCHERDATE, BRCD, FINYEAR, AMOUNT)
SELECT voucherno, transdate, brcd, finyear, SUM(debit) FROM lannedor_acctrans WHERE voucherno = (SELECT voucherno FROM lannedor_acctrans ORDER BY srno DESC LIMIT 1)
    AND changes() > 0 GROUP BY voucherno;
SELECT CASE WHEN changes() > 0 THEN (SELECT VOUCHERNO FROM LANNEDOR_VOUCHERTRANS_ARCH ORDER BY rowid DESC LIMIT 1) ELSE 'No voucher lines' END AS VoucherNo;
GO

-- AndroidServices e-way bill and e-invoice (J11-J15)
-- Validities come as the e-way bill API writes them, 'dd/MM/yyyy hh:mm:ss AM'; the ERP keeps them as DATETIME.
-- A bill is due for extension when its validity ends today or has ended.

-- the GSP session (GetEWayBillAuthDetails) and the newest one
CREATE PROCEDURE Usp_InsertEWayBillAuthDetails @ref_code, @plainKey, @authtoken, @sek
AS
INSERT INTO OBLELIN_EWayBill_AuthDetails (ref_code, plainKey, authtoken, sek, EntryDate) VALUES (@ref_code, @plainKey, @authtoken, @sek, datetime('now', 'localtime'));
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE Usp_GetEwayBillKey
AS
SELECT sek, plainKey, ref_code, authtoken FROM OBLELIN_EWayBill_AuthDetails ORDER BY ID DESC LIMIT 1;
GO

CREATE PROCEDURE Usp_InsertEWayBillAuthLog @Error
AS
INSERT INTO OBLELIN_EWayBill_AuthLog (Error, DockNo, RequestJSON, Type, EntryDate) VALUES (@Error, '', '', '', datetime('now', 'localtime'));
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE Usp_InsertEWayBillAuthLog_Ver1 @Error, @DockNo, @RequestJSON, @Type
AS
INSERT INTO OBLELIN_EWayBill_AuthLog (Error, DockNo, RequestJSON, Type, EntryDate) VALUES (@Error, @DockNo, @RequestJSON, @Type, datetime('now', 'localtime'));
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_OBLELIN_EWB_ExpiryUpdate_Log @EWBNo, @DockNo, @RequestJSON, @ResponseJSON, @Type
AS
INSERT INTO OBLELIN_EWB_ExpiryUpdate_Log (EWBNo, DockNo, RequestJSON, ResponseJSON, Type, EntryDate) VALUES (@EWBNo, @DockNo, @RequestJSON, @ResponseJSON, @Type, datetime('now', 'localtime'));
SELECT 'Done' AS TranXaction;
GO

-- the validity an extension gave: logged, and the bill's known validity moves to it
CREATE PROCEDURE Usp_InsertEWAYBILL_ExpiredDate_Log @DOCKNO, @EWayBillNo, @validUpto, @updatedDate
AS
INSERT INTO OBLELIN_EWAYBILL_ExpiredDate_Log (DOCKNO, EWayBillNo, validUpto, updatedDate, EntryDate) VALUES (@DOCKNO, @EWayBillNo, @validUpto, @updatedDate, datetime('now', 'localtime'));
UPDATE OBLELIN_Docket_EWayBill
SET ValidUpto = datetime(substr(@validUpto, 7, 4) || '-' || substr(@validUpto, 4, 2) || '-' || substr(@validUpto, 1, 2) || ' '
    || printf('%02d', CAST(substr(@validUpto, 12, 2) AS INTEGER) % 12 + CASE WHEN substr(@validUpto, 21, 2) = 'PM' THEN 12 ELSE 0 END) || substr(@validUpto, 14, 6))
WHERE DOCKNO = @DOCKNO AND EWayBillNo = @EWayBillNo AND length(@validUpto) = 22;
UPDATE OBLELIN_EWayBill_Details SET ExpiryDate = @validUpto WHERE EWayBillNo = @EWayBillNo AND length(@validUpto) = 22;
SELECT 'Done' AS TranXaction;
GO

-- the bills each extension batch sends: the GSP batch (bkp22), the API batch by Mode (1 in movement, 2 in a
-- warehouse), the API bills whose validity already ended before today (BackDate), all due API bills (Second),
-- and the bills of dockets that reached their destination hub (post event)
CREATE PROCEDURE USP_GETEWAYBILLEXPDATEUPDATE_bkp22
AS
SELECT EWayBillNo, DOCKNO, strftime('%d/%m/%Y', DOCKDT) AS DOCKDT, VehicleNo AS vehicleNo, FromPlace AS fromPlace, FromState AS fromState,
    TransMode AS transMode, RemainingDistance AS remainingDistance, FromPincode AS fromPincode, ConsignmentStatus AS consignmentStatus,
    TransitType AS transitType, AddressLine1 AS addressLine1, AddressLine2 AS addressLine2, AddressLine3 AS addressLine3
FROM OBLELIN_Docket_EWayBill
WHERE Batch = 'GSP' AND Arrived = 0 AND ValidUpto <= date('now', 'localtime') || ' 23:59:59'
ORDER BY DOCKNO;
GO

CREATE PROCEDURE USP_GETEWAYBILLEXPDATEUPDATE_Masterindia @Mode
AS
SELECT EWayBillNo, DOCKNO, strftime('%d/%m/%Y', DOCKDT) AS DOCKDT, VehicleNo AS vehicleNo, FromPlace AS fromPlace, FromState AS fromState,
    TransMode AS transMode, RemainingDistance AS remainingDistance, 'Due' AS Status, FromPincode AS fromPincode, ConsignmentStatus AS consignmentStatus,
    TransitType AS transitType, AddressLine1 AS addressLine1, AddressLine2 AS addressLine2, AddressLine3 AS addressLine3, FromStateCode AS fromStateCode
FROM OBLELIN_Docket_EWayBill
WHERE Batch = 'API' AND Arrived = 0 AND ValidUpto <= date('now', 'localtime') || ' 23:59:59'
    AND ConsignmentStatus = CASE WHEN CAST(@Mode AS INTEGER) = 1 THEN 'M' ELSE 'T' END
ORDER BY DOCKNO;
GO

CREATE PROCEDURE USP_GETEWAYBILLEXPDATEUPDATE_Masterindia_BackDate
AS
SELECT EWayBillNo, DOCKNO, strftime('%d/%m/%Y', DOCKDT) AS DOCKDT, VehicleNo AS vehicleNo, FromPlace AS fromPlace, FromState AS fromState,
    TransMode AS transMode, RemainingDistance AS remainingDistance, 'Expired' AS Status, FromPincode AS fromPincode, ConsignmentStatus AS consignmentStatus,
    TransitType AS transitType, AddressLine1 AS addressLine1, AddressLine2 AS addressLine2, AddressLine3 AS addressLine3
FROM OBLELIN_Docket_EWayBill
WHERE Batch = 'API' AND Arrived = 0 AND ValidUpto < date('now', 'localtime')
ORDER BY DOCKNO;
GO

CREATE PROCEDURE USP_GETEWAYBILLEXPDATEUPDATE_Masterindia_Second
AS
SELECT EWayBillNo, DOCKNO, strftime('%d/%m/%Y', DOCKDT) AS DOCKDT, VehicleNo AS vehicleNo, FromPlace AS fromPlace, FromState AS fromState,
    TransMode AS transMode, RemainingDistance AS remainingDistance, 'Due' AS Status, FromPincode AS fromPincode, ConsignmentStatus AS consignmentStatus,
    TransitType AS transitType, AddressLine1 AS addressLine1, AddressLine2 AS addressLine2, AddressLine3 AS addressLine3
FROM OBLELIN_Docket_EWayBill
WHERE Batch = 'API' AND Arrived = 0 AND ValidUpto <= date('now', 'localtime') || ' 23:59:59'
ORDER BY DOCKNO;
GO

CREATE PROCEDURE USP_GetEwaybillPostEventData
AS
SELECT EWayBillNo, DOCKNO, VehicleNo, strftime('%d/%m/%Y', DOCKDT) AS DOCKDT, FromPlace AS fromPlace, TransMode AS Transmode,
    RemainingDistance AS remainingDistance, ConsignmentStatus AS consignmentStatus, TransitType AS transitType,
    AddressLine1 AS addressLine1, AddressLine2 AS addressLine2, AddressLine3 AS addressLine3
FROM OBLELIN_Docket_EWayBill
WHERE Arrived = 1 AND ValidUpto <= date('now', 'localtime') || ' 23:59:59'
ORDER BY DOCKNO;
GO

-- with the e-way bill API off the procedure extends by itself; here it only lists what it would send
CREATE PROCEDURE USP_EwayBill_Expiry_update_All @Mode
AS
SELECT EWayBillNo, DOCKNO FROM OBLELIN_Docket_EWayBill
WHERE Batch = 'API' AND Arrived = 0 AND ValidUpto <= date('now', 'localtime') || ' 23:59:59'
    AND ConsignmentStatus = CASE WHEN CAST(@Mode AS INTEGER) = 1 THEN 'M' ELSE 'T' END;
GO

-- tokens: the e-way bill API session rows, and the providers' access tokens with their GSTIN
CREATE PROCEDURE USP_GetEwayAPIToken
AS
SELECT CodeType, CodeId, CodeDesc FROM Lannedor_Master_General WHERE CodeType = 'EwayAPIToken' ORDER BY CodeId;
GO

CREATE PROCEDURE USP_GetMasterIndiaWEBAPIToken
AS
SELECT CodeDesc, CodeId AS GSTNO FROM Lannedor_Master_General WHERE CodeType = 'EWBProviderToken';
GO

CREATE PROCEDURE USP_GetMasterIndiaEInvoiceAPIToken
AS
SELECT CodeDesc, CodeId AS GSTNO FROM Lannedor_Master_General WHERE CodeType = 'EInvoiceToken';
GO

-- calls the URL (the ERP's token page answers {gst, token, sekKey}) and keeps the API session it answered
CREATE PROCEDURE USP_EXEAPIFromSP @URL
AS
INSERT INTO OBLELIN_EXEAPIFromSP_Log (URL, Response, EntryDate) VALUES (@URL, http_get(@URL), datetime('now', 'localtime'));
UPDATE Lannedor_Master_General
SET CodeDesc = json_extract((SELECT Response FROM OBLELIN_EXEAPIFromSP_Log ORDER BY ID DESC LIMIT 1), '$.' || CodeId)
WHERE CodeType = 'EwayAPIToken'
    AND json_valid((SELECT Response FROM OBLELIN_EXEAPIFromSP_Log ORDER BY ID DESC LIMIT 1))
    AND json_extract((SELECT Response FROM OBLELIN_EXEAPIFromSP_Log ORDER BY ID DESC LIMIT 1), '$.' || CodeId) IS NOT NULL;
SELECT 'Done' AS TranXaction, Response FROM OBLELIN_EXEAPIFromSP_Log ORDER BY ID DESC LIMIT 1;
GO

-- import: the e-way bills of dockets not read yet, and the bill as read
CREATE PROCEDURE GET_EWayBill_DOCUMENT_DETAILS
AS
SELECT DISTINCT d.EWayBillNo AS eway_bill_number, d.DocNo AS document_number, d.DocDate AS document_date
FROM OBLELIN_Docket_EWayBill d
WHERE NOT EXISTS (SELECT 1 FROM OBLELIN_EWayBill_Details e WHERE e.EWayBillNo = d.EWayBillNo)
ORDER BY d.EWayBillNo;
GO

CREATE PROCEDURE TEMP_GetEwaybil
AS
SELECT EWayBillNo AS eway_bill_number FROM OBLELIN_EWayBill_Details WHERE Source = 'TEMP';
GO

CREATE PROCEDURE INSERT_Generation_EWayBill_DETAILS @EWayBillType, @EWayBillNo, @EWayBillDate, @ExpiryDate, @SupplyType, @SubSupplyType, @DocType, @DocNo, @DocDate,
    @FromGstin, @FromTrdName, @FromAddr1, @FromAddr2, @FromPlace, @FromPincode, @FromStateCode, @ToPlace, @ToStateCode, @ToPincode, @TotalValue, @CessValue,
    @TransDocNo, @TransMode, @TransDocDate, @Distance, @VehicleNo, @TotInvValue
AS
INSERT OR REPLACE INTO OBLELIN_EWayBill_Details (EWayBillNo, EWayBillType, EWayBillDate, ExpiryDate, SupplyType, SubSupplyType, DocType, DocNo, DocDate, FromGstin,
    FromTrdName, FromAddr1, FromAddr2, FromPlace, FromPincode, FromStateCode, ToPlace, ToStateCode, ToPincode, TotalValue, CessValue, TransDocNo, TransMode,
    TransDocDate, Distance, VehicleNo, TotInvValue, Source, EntryDate)
VALUES (@EWayBillNo, @EWayBillType, @EWayBillDate, @ExpiryDate, @SupplyType, @SubSupplyType, @DocType, @DocNo, @DocDate, @FromGstin, @FromTrdName, @FromAddr1,
    @FromAddr2, @FromPlace, @FromPincode, @FromStateCode, @ToPlace, @ToStateCode, @ToPincode, CAST(@TotalValue AS REAL), @CessValue, @TransDocNo, @TransMode,
    @TransDocDate, @Distance, @VehicleNo, CAST(@TotInvValue AS REAL), 'API', datetime('now', 'localtime'));
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE Temp_INSERT_EWayBill_DETAILS @EWayBillType, @EWayBillNo, @EWayBillDate, @ExpiryDate, @SupplyType, @SubSupplyType, @DocType, @DocNo, @DocDate,
    @FromGstin, @FromTrdName, @FromAddr1, @FromAddr2, @FromPlace, @FromPincode, @FromStateCode, @ToPlace, @ToStateCode, @ToPincode, @TotalValue, @CessValue,
    @TransDocNo, @TransMode, @TransDocDate, @Distance, @VehicleNo, @TotInvValue
AS
UPDATE OBLELIN_EWayBill_Details SET EWayBillDate = @EWayBillDate, ExpiryDate = @ExpiryDate, Distance = @Distance, Source = 'API', EntryDate = datetime('now', 'localtime')
WHERE EWayBillNo = @EWayBillNo;
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE Temp_InsertEWayBillError @Error, @EWayBillNo
AS
INSERT INTO OBLELIN_EWayBill_ListJsonDetails (Json, Status, URL, Type, EntryDate) VALUES (@Error, '0', @EWayBillNo, 'Temp', datetime('now', 'localtime'));
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE Usp_InsertEWayBillListJsonDetails @Json, @Status, @URL, @Type
AS
INSERT INTO OBLELIN_EWayBill_ListJsonDetails (Json, Status, URL, Type, EntryDate) VALUES (@Json, @Status, @URL, @Type, datetime('now', 'localtime'));
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE Usp_InsertEWayBillListJsonDetails_New @Json, @Status, @URL, @Type
AS
INSERT INTO OBLELIN_EWayBill_ListJsonDetails (Json, Status, URL, Type, EntryDate) VALUES (@Json, @Status, @URL, @Type, datetime('now', 'localtime'));
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE Usp_InsertEWayBillListErrorDetails @Json, @Status, @URL, @Type
AS
INSERT INTO OBLELIN_EWayBill_ListJsonDetails (Json, Status, URL, Type, EntryDate) VALUES (@Json, @Status, @URL, @Type, datetime('now', 'localtime'));
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE INSERT_GP_EWayBill_DETAILS_LOG @EWayBillNo, @EWayBillDate, @Status, @GenGstin, @DocNo, @DocDate, @DelPinCode, @DelState, @DelPlace, @ValidUpto
AS
INSERT OR REPLACE INTO OBLELIN_GP_EWayBill_Details (EWayBillNo, EWayBillDate, Status, GenGstin, DocNo, DocDate, DelPinCode, DelState, DelPlace, ValidUpto, EntryDate)
VALUES (@EWayBillNo, @EWayBillDate, @Status, @GenGstin, @DocNo, @DocDate, @DelPinCode, @DelState, @DelPlace, @ValidUpto, datetime('now', 'localtime'));
SELECT 'Done' AS TranXaction;
GO

-- the states (GST codes) the ERP delivers to, with today's date, for the state-wise list
CREATE PROCEDURE GET_GST_STATE_CODE_FOREWAYBILL
AS
SELECT DISTINCT CAST(e.ToStateCode AS INTEGER) AS gstStateCode, strftime('%d/%m/%Y', 'now', 'localtime') AS DateTimes
FROM OBLELIN_EWayBill_Details e WHERE e.ToStateCode <> '';
GO

-- imported bills whose validity is not known (kept as 1900)
CREATE PROCEDURE GEP_EWayBillExpiredDate_1900
AS
SELECT e.EWayBillNo, d.DOCKNO FROM OBLELIN_EWayBill_Details e JOIN OBLELIN_Docket_EWayBill d ON d.EWayBillNo = e.EWayBillNo
WHERE COALESCE(e.ExpiryDate, '') = '' OR e.ExpiryDate LIKE '%1900%';
GO

CREATE PROCEDURE USP_Update_EWayBillExpiredDate_1900_Dtae @EWayBillNo, @ValidDate, @DOCKNO
AS
UPDATE OBLELIN_EWayBill_Details SET ExpiryDate = @ValidDate WHERE EWayBillNo = @EWayBillNo;
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'E-way bill not found' END AS TranXaction;
GO

-- the monitor screens: API bills on the way whose validity has run out, per Mode; the error log and the extension log of a docket
CREATE PROCEDURE USP_EWAYBILL_ExpiryList
AS
SELECT CASE ConsignmentStatus WHEN 'M' THEN '1' ELSE '2' END AS Mode, COUNT(*) AS CNT
FROM OBLELIN_Docket_EWayBill
WHERE Batch = 'API' AND Arrived = 0 AND ValidUpto < datetime('now', 'localtime')
GROUP BY CASE ConsignmentStatus WHEN 'M' THEN '1' ELSE '2' END ORDER BY Mode;
GO

CREATE PROCEDURE USP_EWayBillAuthLog @DockNo
AS
SELECT Error, EntryDate, DockNo, RequestJSON FROM OBLELIN_EWayBill_AuthLog WHERE DockNo = @DockNo ORDER BY ID;
GO

CREATE PROCEDURE USP_ExpiryUpdate_Log @DockNo
AS
SELECT Id, EWBNo, DockNo, RequestJSON, ResponseJSON, EntryDate FROM OBLELIN_EWB_ExpiryUpdate_Log WHERE DockNo = @DockNo ORDER BY Id;
GO

-- e-invoice: the bill with its seller (company) and buyer (customer) and its totals; one item a billed docket
CREATE PROCEDURE Usp_GetBillDetails_For_EInvoice @BillNo
AS
SELECT b.BillNO AS document_number, strftime('%d/%m/%Y', b.BGNDT) AS document_date,
    s.GSTIN AS S_gstin, s.LegalName AS S_legal_name, s.TradeName AS S_trade_name, s.Address1 AS S_address1, s.Address2 AS S_address2,
    s.Location AS S_location, s.Pincode AS S_pincode, s.StateCode AS S_state_code, s.Phone AS S_phone_number, s.Email AS S_email,
    c.GSTIN AS B_gstin, c.CUSTNM AS B_legal_name, c.CUSTNM AS B_trade_name, c.Address1 AS B_address1, c.Address2 AS B_address2,
    c.City AS B_location, c.Pincode AS B_pincode, c.StateCode AS B_place_of_supply, c.StateCode AS B_state_code, c.Phone AS B_phone_number, c.Email AS B_email,
    CASE WHEN s.StateCode = c.StateCode THEN t.Tax / 2 ELSE 0 END AS CGSTAmount,
    CASE WHEN s.StateCode = c.StateCode THEN t.Tax / 2 ELSE 0 END AS SGSTAmount,
    CASE WHEN s.StateCode = c.StateCode THEN 0 ELSE t.Tax END AS IGSTAmount,
    0 AS total_cess_value, m.CompanyName AS D_company_name, b.BILLAMT, 0 AS total_cess_value_of_state, 0 AS round_off_amount,
    0 AS total_invoice_value_additional_currency
FROM lannedor_BILLMST b
JOIN OBLELIN_Company_GSTIN s ON s.CompanyCode = b.CompanyCode
LEFT JOIN LANNEDOR_COMPANY_MASTER m ON m.CompanyCode = b.CompanyCode
JOIN lannedor_CUSTHDR c ON c.CUSTCD = b.PTMSCD
JOIN (SELECT BillNo, ROUND(SUM(Amount * GSTRate / 100), 2) AS Tax FROM OBLELIN_BillDet GROUP BY BillNo) t ON t.BillNo = b.BillNO
WHERE b.BillNO = @BillNo;
GO

CREATE PROCEDURE Usp_GetBillDetails_For_EInvoice_ItemList @BillNo
AS
SELECT CAST(d.SrNo AS TEXT) AS item_serial_number, d.Description AS product_description, 'Y' AS is_service, d.SAC AS hsn_code, d.DOCKNO AS dockno,
    1 AS quantity, d.Amount AS unit_price, d.Amount AS total_amount, d.Amount AS pre_tax_value, d.Amount AS assessable_value, d.GSTRate AS gst_rate,
    CASE WHEN s.StateCode = c.StateCode THEN 0 ELSE ROUND(d.Amount * d.GSTRate / 100, 2) END AS igst_amount,
    CASE WHEN s.StateCode = c.StateCode THEN ROUND(d.Amount * d.GSTRate / 200, 2) ELSE 0 END AS cgst_amount,
    CASE WHEN s.StateCode = c.StateCode THEN ROUND(d.Amount * d.GSTRate / 200, 2) ELSE 0 END AS sgst_amount,
    ROUND(d.Amount * (1 + d.GSTRate / 100.0), 2) AS total_item_value
FROM OBLELIN_BillDet d
JOIN lannedor_BILLMST b ON b.BillNO = d.BillNo
JOIN OBLELIN_Company_GSTIN s ON s.CompanyCode = b.CompanyCode
JOIN lannedor_CUSTHDR c ON c.CUSTCD = b.PTMSCD
WHERE d.BillNo = @BillNo
ORDER BY d.SrNo;
GO

-- AndroidServices (app operations)
-- POD upload check: the docket, with the link of its last scan when one is uploaded
CREATE PROCEDURE Usp_CheckGCForPODUpload @GCNO
AS
SELECT d.DOCKNO, d.DOCKSF, d.DOCKDT, d.ORGNCD, d.DESTCD, d.PKGSNO,
    (SELECT (SELECT CodeDesc FROM Lannedor_Master_General WHERE CodeType = 'PODLink') || s.DocumentPath FROM Lannedor_FM_Scan_Documents s WHERE s.DOCKNO = d.DOCKNO ORDER BY s.ID DESC LIMIT 1) AS PODLink
FROM vw_Docket d WHERE d.DOCKNO = @GCNO;
GO

-- the scan (ImagePath: under the scanned documents' folder) of a docket uploaded through uploadImage
CREATE PROCEDURE Lannedor_SP_FM_ScanDocuments_new_NewPortal @Mode, @DocumentNo, @DOCKNO, @Flag, @ImagePath, @Remarks
AS
INSERT INTO Lannedor_FM_Scan_Documents (DocumentNo, DOCKNO, DocumentPath, EntryDate)
SELECT @DocumentNo, COALESCE(NULLIF(@DOCKNO, ''), @DocumentNo), @ImagePath, datetime('now', 'localtime')
WHERE COALESCE(@DocumentNo, '') <> '' AND COALESCE(@ImagePath, '') <> '';
SELECT CASE WHEN changes() > 0 THEN 'Done' ELSE 'Docket No And Image Name Are Required' END AS Status;
GO

-- DKT: the tracking events of docket @DocNo, @PageSize a page
CREATE PROCEDURE lannedorNet_Tracking_Ver1 @P1, @P2, @P3, @P4, @P5, @P6, @DocNo, @P8, @P9, @P10, @DocType, @PageNo, @PageSize
AS
SELECT * FROM vw_OperationTrack WHERE @DocType = 'DKT' AND DOCKNO = @DocNo ORDER BY ASDTDate, ASDTTime
LIMIT CAST(@PageSize AS INTEGER) OFFSET (CAST(@PageNo AS INTEGER) - 1) * CAST(@PageSize AS INTEGER);
GO

-- delivery status of the dockets (comma separated) on their DRS
CREATE PROCEDURE USP_Get_Docket_Delivered_Status @Dockets
AS
SELECT DOCKNO, DOCKSF, DRS, Delivered, DELYDATE, DELYTIME, DELYPERSON FROM LanneDor_Trans_Docket_Status
WHERE ',' || REPLACE(@Dockets, ' ', '') || ',' LIKE '%,' || DOCKNO || ',%' ORDER BY DOCKNO;
GO

CREATE PROCEDURE USP_GetApiDocketDetails @DockNo
AS
SELECT d.CompanyCode AS TRNS_CODE, g.TradeName AS TRANS_NAME, d.DOCKDT AS SHIP_DATE, c.CUSTNM AS DEALER, t.ACTIVITY AS CURRENT_STATUS,
    s.DELYDATE AS DELIVERY_DATE, d.DOCKNO AS LR_NUMBER, d.ORGNCD AS FROM_LOCATION, d.DESTCD AS TO_LOCATION, t.sourcehb AS CURRENT_LOCATION,
    CAST(julianday(COALESCE(NULLIF(s.DELYDATE, ''), date('now', 'localtime'))) - julianday(date(d.DOCKDT)) AS INTEGER) AS TRANSDAYS, d.PKGSNO
FROM vw_Docket d
LEFT JOIN lannedor_docket_tracking t ON t.ID = (SELECT MAX(ID) FROM lannedor_docket_tracking WHERE DOCKNO = d.DOCKNO)
LEFT JOIN LanneDor_Trans_Docket_Status s ON s.DOCKNO = d.DOCKNO AND s.Delivered = 'Y'
LEFT JOIN lannedor_CUSTHDR c ON c.CUSTCD = d.EntryBy
LEFT JOIN OBLELIN_Company_GSTIN g ON g.CompanyCode = d.CompanyCode
WHERE d.DOCKNO = @DockNo;
GO

CREATE PROCEDURE USP_GetPincodeDetails @Pincode
AS
SELECT pincode, cityname, statecode, Area FROM lannedor_pincode_master WHERE pincode = @Pincode AND ActiveFlag = 'Y';
GO

CREATE PROCEDURE USP_Get_Cust_List @Search
AS
SELECT CUSTCD, CUSTNM FROM lannedor_CUSTHDR WHERE CUSTCD LIKE '%' || @Search || '%' OR CUSTNM LIKE '%' || @Search || '%' ORDER BY CUSTNM;
GO

-- the customer (EntryBy) adds a preferred location (BRCD)
CREATE PROCEDURE Usp_Submit_PreferedLocation @Xml, @BRCD, @EntryBy
AS
INSERT OR IGNORE INTO OBLELIN_Customer_PreferedLocation (EntryBy, BRCD, EntryDate)
SELECT @EntryBy, @BRCD, datetime('now', 'localtime') WHERE COALESCE(@EntryBy, '') <> '' AND COALESCE(@BRCD, '') <> '';
SELECT CASE WHEN changes() > 0 THEN 1 ELSE 0 END AS STATUS, CASE WHEN changes() > 0 THEN 'DONE' ELSE 'Prefered Location Not Added' END AS MESSAGE;
SELECT BRCD, EntryBy FROM OBLELIN_Customer_PreferedLocation WHERE EntryBy = @EntryBy ORDER BY BRCD;
GO

CREATE PROCEDURE USP_GetCustPreferedLocation @CustCode, @BRCD
AS
SELECT BRCD, EntryBy FROM OBLELIN_Customer_PreferedLocation WHERE EntryBy = @CustCode AND (COALESCE(@BRCD, '') = '' OR BRCD = @BRCD) ORDER BY BRCD;
GO

-- the pickup addresses of the customer's earlier pickup requests at the preferred location (else the branch)
CREATE PROCEDURE USP_Distinct_Customer_Address @CustomerCode, @Brcd, @PreferedLocation
AS
SELECT DISTINCT COALESCE(CustomerCode, CustCode) AS CustomerCode, BRCD, PickupAddress FROM OBLELIN_PickupRequest
WHERE COALESCE(CustomerCode, CustCode) = @CustomerCode AND COALESCE(PickupAddress, '') <> ''
  AND BRCD = COALESCE(NULLIF(@PreferedLocation, ''), NULLIF(@Brcd, ''), BRCD)
ORDER BY PickupAddress;
GO

CREATE PROCEDURE USP_Driver_Login_Details @UserName, @Pass
AS
SELECT Driver_Id, Driver_Name, Manual_Driver_Code, Driver_Location, VEHNO, FirstTimeLogin FROM LANNEDOR_FLEET_DRIVERMST
WHERE (Manual_Driver_Code = @UserName OR CAST(Driver_Id AS TEXT) = @UserName) AND Password = @Pass AND ActiveFlag = 'Y';
GO

-- Flag A: the driver (and vehicle) takes the pickup request; D: the driver declines it and it is open again
CREATE PROCEDURE USP_Assign_Declaine_Driver @DriverID, @VehicleNo, @UserName, @Brcd, @PRQNo, @Flag
AS
UPDATE OBLELIN_PickupRequest
SET DriverID = CASE WHEN @Flag = 'D' THEN NULL ELSE @DriverID END, VehicleNo = CASE WHEN @Flag = 'D' THEN NULL ELSE @VehicleNo END,
    DriverName = CASE WHEN @Flag = 'D' THEN NULL ELSE DriverName END, AssignBy = @UserName, Status = CASE WHEN @Flag = 'D' THEN 'OPEN' ELSE 'ASSIGNED' END
WHERE PRQNo = @PRQNo AND (@Flag = 'A' OR (@Flag = 'D' AND DriverID = @DriverID));
SELECT CASE WHEN changes() > 0 THEN 1 ELSE 0 END AS STATUS,
    CASE WHEN changes() > 0 AND @Flag = 'D' THEN 'Driver Removed From PRQ' WHEN changes() > 0 THEN 'Driver Assigned To PRQ'
        WHEN @Flag = 'D' THEN 'PRQ Not Assigned To This Driver' ELSE 'PRQ Not Found' END AS MESSAGE;
GO

-- the driver closes a pickup request assigned to him with what was picked up
CREATE PROCEDURE USP_Complete_PRQ @UserName, @Brcd, @DriverId, @PrqNo, @ActualWeight, @ActualPKGS
AS
UPDATE OBLELIN_PickupRequest SET Status = 'COMPLETED', Weight = CAST(@ActualWeight AS REAL), PKGS = CAST(@ActualPKGS AS INTEGER)
WHERE PRQNo = @PrqNo AND DriverID = @DriverId AND Status = 'ASSIGNED';
SELECT CASE WHEN changes() > 0 THEN 1 ELSE 0 END AS STATUS, CASE WHEN changes() > 0 THEN 'PRQ Completed' ELSE 'PRQ Not Assigned To This Driver' END AS MESSAGE;
GO

-- books a docket of the customer from <quick><docket> (the quick docket numbering) with its booking event
CREATE PROCEDURE USP_Direct_QUICK_DOCKET_ENTRY @Xml, @FinYear, @EntryBy, @CompanyCode, @Brcd
AS
INSERT INTO lannedor_docket (DOCKNO, DOCKSF, DOCKDT, ORGNCD, DESTCD, PKGSNO, ACTUWT, EntryBy, CompanyCode)
SELECT 'Q' || printf('%07d', (SELECT COUNT(*) FROM lannedor_docket) + 1), '.', datetime('now', 'localtime'), xml_value(@Xml, '/quick/docket/orgncd'),
    xml_value(@Xml, '/quick/docket/destcd'), CAST(xml_value(@Xml, '/quick/docket/pkgsno') AS INTEGER), CAST(xml_value(@Xml, '/quick/docket/actuwt') AS REAL),
    xml_value(@Xml, '/quick/docket/party_code'), @CompanyCode
WHERE CAST(xml_value(@Xml, '/quick/docket/pkgsno') AS INTEGER) > 0;
INSERT INTO lannedor_docket_tracking (DOCKNO, sourcehb, ACTIVITY, ASDTDate, ASDTTime, tobh_code, TRACK_CODE)
SELECT DOCKNO, ORGNCD, 'DOCKET BOOKED', date(DOCKDT), time(DOCKDT), DESTCD, 'BKG' FROM lannedor_docket WHERE rowid = last_insert_rowid() AND changes() > 0;
SELECT CASE WHEN changes() > 0 THEN 1 ELSE 0 END AS Status, CASE WHEN changes() > 0 THEN 'Docket Generated Successfully' ELSE 'Please Enter No Of Packages' END AS Message,
    CASE WHEN changes() > 0 THEN (SELECT DOCKNO FROM lannedor_docket ORDER BY rowid DESC LIMIT 1) END AS DockNo;
GO

-- the customer's (UserName's) dockets not yet delivered, booked between the dates (yyyy-MM-dd), with invoice InvoiceNO when given
CREATE PROCEDURE Usp_UndeliverGC @StartDate, @EndDate, @DOCKNO, @InvoiceNO, @UserName
AS
SELECT d.DOCKNO, d.DOCKSF, d.DOCKDT, d.ORGNCD, d.DESTCD, d.PKGSNO, d.ACTUWT, t.ACTIVITY AS CURRENT_STATUS, t.sourcehb AS CURRENT_LOCATION
FROM vw_Docket d
LEFT JOIN lannedor_docket_tracking t ON t.ID = (SELECT MAX(ID) FROM lannedor_docket_tracking WHERE DOCKNO = d.DOCKNO)
WHERE NOT EXISTS (SELECT 1 FROM LanneDor_Trans_Docket_Status s WHERE s.DOCKNO = d.DOCKNO AND s.Delivered = 'Y')
  AND (COALESCE(@UserName, '') = '' OR d.EntryBy = @UserName) AND (COALESCE(@DOCKNO, '') = '' OR d.DOCKNO = @DOCKNO)
  AND (COALESCE(@StartDate, '') = '' OR date(d.DOCKDT) >= @StartDate) AND (COALESCE(@EndDate, '') = '' OR date(d.DOCKDT) <= @EndDate)
  AND (COALESCE(@InvoiceNO, '') = '' OR EXISTS (SELECT 1 FROM lannedor_master_docket_invoice i WHERE i.dockno = d.DOCKNO AND i.invno = @InvoiceNO))
ORDER BY d.DOCKNO;
GO
