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
SELECT 'PRQ' || @BRCD || printf('%06d', (SELECT COUNT(*) FROM OBLELIN_PickupRequest WHERE BRCD = @BRCD) + x.i),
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
SELECT 'PRQ' || @BRCD || printf('%06d', (SELECT COUNT(*) + 1 FROM OBLELIN_PickupRequest WHERE BRCD = @BRCD)), datetime('now', 'localtime'), @BRCD,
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
INSERT INTO lannedor_THC_SUMMARY (THCNO, THCDT, THCBR, TOBH_CODE, routecd, vehno, VendorCode, pcamt)
SELECT 'THC' || @BaseLocationCode || printf('%06d', (SELECT COUNT(*) + 1 FROM lannedor_THC_SUMMARY)), datetime('now', 'localtime'), @BaseLocationCode,
    xml_value(@HDR_DETAILS, '//TOBH_CODE'), xml_value(@HDR_DETAILS, '//ROUTECD'), xml_value(@HDR_DETAILS, '//VEHNO'), xml_value(@HDR_DETAILS, '//VENDORCODE'),
    NULLIF(xml_value(@HDR_DETAILS, '//CONTAMT'), '')
WHERE @DOCTYP = 'THC';
UPDATE lannedor_TCHDR SET THCNO = (SELECT THCNO FROM lannedor_THC_SUMMARY ORDER BY rowid DESC LIMIT 1)
WHERE @DOCTYP = 'THC' AND TCTYPE = 'MF' AND THCNO IS NULL AND TCBR = @BaseLocationCode AND TCNO IN (SELECT xml_value(@DET_DETAILS, '/*/*[' || x.i || ']/TCNO') FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@DET_DETAILS, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@DET_DETAILS, '/*/*'));
UPDATE LANNEDOR_TRANS_DOCKET_STATUS SET THC = (SELECT THCNO FROM lannedor_THC_SUMMARY ORDER BY rowid DESC LIMIT 1), Op_Status = 'THC Generated'
WHERE @DOCTYP = 'THC' AND MF IN (SELECT TCNO FROM lannedor_TCHDR WHERE THCNO = (SELECT THCNO FROM lannedor_THC_SUMMARY ORDER BY rowid DESC LIMIT 1));
INSERT INTO lannedor_PDCHDR (PDCNO, PDCTY, PDCDT, PDCBR, vehno, VendorCode, PDC_AMT, Manualpdcno)
SELECT @DOCTYP || @BaseLocationCode || printf('%06d', (SELECT COUNT(*) + 1 FROM lannedor_PDCHDR WHERE PDCTY = @DOCTYP)), @DOCTYP, datetime('now', 'localtime'),
    @BaseLocationCode, xml_value(@HDR_DETAILS, '//VEHNO'), xml_value(@HDR_DETAILS, '//VENDORCODE'), NULLIF(xml_value(@HDR_DETAILS, '//CONTAMT'), ''),
    xml_value(@HDR_DETAILS, '//MANUALNO')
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
