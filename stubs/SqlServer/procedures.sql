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

CREATE PROCEDURE USP_GetVendorOutStanding @VendorCode, @FinYear
AS
SELECT @VendorCode AS VendorCode, COALESCE(SUM(PENDAMT), 0) AS OutStanding FROM lannedor_VENDORBILL_HDR WHERE VENDORCODE = @VendorCode;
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
-- VendorCode, Remarks; lines Xml_ReqDET: assetcd, Qty, narration; serial numbers Xml_StkDET: assetcd, SerialNo)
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
INSERT INTO lannedor_GRN_HDR (GRNDate, POCode, VendorCode, BRCD, FinYear, GRNType, Remarks, EntryDate)
VALUES (COALESCE(datetime(xml_value(@Xml_ReqMST, '//GRNDate')), datetime('now', 'localtime')), xml_value(@Xml_ReqMST, '//POCode'), xml_value(@Xml_ReqMST, '//VendorCode'),
    @LocationCode, @finYear, @type, xml_value(@Xml_ReqMST, '//Remarks'), datetime('now', 'localtime'));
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
INSERT INTO lannedor_location (LocCode, LocName, ActiveFlag)
VALUES (xml_value(@XML, '//DocumentElement[1]/LocCode'), xml_value(@XML, '//DocumentElement[1]/LocName'), COALESCE(xml_value(@XML, '//DocumentElement[1]/ActiveFlag'), 'Y'))
ON CONFLICT (LocCode) DO UPDATE SET LocName = excluded.LocName, ActiveFlag = excluded.ActiveFlag;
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
SELECT 'Done' AS TranXaction;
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
SELECT 'Done' AS TranXaction;
GO

CREATE PROCEDURE USP_RejectDocketChargesDamurrageAmt @DOCKNO, @FinalDamurrageAmt, @DDiscount, @DCAmount, @DAmt, @Remark, @DMStatus, @EntryBy
AS
UPDATE OBLELIN_Demurrage_Request SET Remarks = @Remark, DMStatus = CAST(@DMStatus AS INTEGER)
WHERE DocketNo = @DOCKNO AND DMStatus = 0;
SELECT 'Done' AS TranXaction;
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

-- the rows are the whole grid of one contract, charge, basis and matrix type: it replaces the grid saved before
CREATE PROCEDURE USP_CCM_Validate_MatrixCombination @XML
AS
DELETE FROM Lannedor_CustContract_FRTMatrix_SingleSlab
WHERE contractid = xml_value(@XML, '/*/*[1]/contractid') AND basedon1 = xml_value(@XML, '/*/*[1]/basedon1') AND basecode1 = xml_value(@XML, '/*/*[1]/basecode1')
  AND basedon2 = xml_value(@XML, '/*/*[1]/basedon2') AND basecode2 = xml_value(@XML, '/*/*[1]/basecode2') AND chargetype = xml_value(@XML, '/*/*[1]/chargetype')
  AND chargecode = xml_value(@XML, '/*/*[1]/chargecode') AND loc_reg = xml_value(@XML, '/*/*[1]/loc_reg');
INSERT INTO Lannedor_CustContract_FRTMatrix_SingleSlab (srno, contractid, basedon1, basecode1, basedon2, basecode2, chargetype, chargecode, loc_reg, fromloc, toloc, billloc,
    trans_type, ratetype, rate, trdays, PinCode, ItemCode, ChargesWight, MinFreightCharges, ODAType)
SELECT x.i, xml_value(@XML, '/*/*[' || x.i || ']/contractid'), xml_value(@XML, '/*/*[' || x.i || ']/basedon1'), xml_value(@XML, '/*/*[' || x.i || ']/basecode1'),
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

-- one row per lane with its rates Slab1..Slab6, kept as one row per lane and slab; replaces the grid of that contract, basis, matrix type and mode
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
    x.i, 'SLAB' || s.j, xml_value(@XML, '/*/*[' || x.i || ']/Slab' || s.j), NULLIF(xml_value(@XML, '/*/*[' || x.i || ']/trdays'), '')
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
FROM lannedor_docket d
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
FROM lannedor_docket d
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
SELECT DISTINCT d.EWayBillNo AS eway_bill_number, '' AS document_number, '' AS document_date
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
SELECT 'Done' AS TranXaction;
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
