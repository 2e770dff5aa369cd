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
SELECT b.BillNo, b.BillDate, b.VendorCode, b.VendorName, b.NetAmount, COALESCE(SUM(p.PayAmount), 0) AS PaidAmount,
    b.NetAmount - COALESCE(SUM(p.PayAmount), 0) AS PendingAmount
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
