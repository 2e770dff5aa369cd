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

CREATE PROCEDURE USP_PincodeMaster_List
AS
SELECT pincode, statecode, cityname, Area, ActiveFlag FROM lannedor_pincode_master ORDER BY pincode;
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
