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

-- MasterService (MasterService.3.cs, MasterService.4.cs, MasterService.5.cs)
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

-- Routes: header (/*/RUTCD, RUTNM) and its stops in order (/*/*[i]/LocCode or CityName); a save replaces the stops.
CREATE PROCEDURE usp_InsertUpdate_lannedor_Rut_Loc @HdrXML, @XML, @Entry_EditFlag, @Finyear
AS
INSERT OR REPLACE INTO lannedor_rutmas (RUTCD, RUTNM) VALUES (xml_value(@HdrXML, '/*/RUTCD'), xml_value(@HdrXML, '/*/RUTNM'));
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
INSERT INTO LANNEDOR_FLEET_TYREMST (TYRE_NO, MFG_ID, TYRE_MODEL_ID, Tyre_SizeID, TYRE_PATTERNID, EntryBy, EntryDate)
SELECT xml_value(@XML, '/*/*[' || x.i || ']/TYRE_NO'), CAST(xml_value(@XML, '/*/*[' || x.i || ']/MFG_ID') AS INTEGER),
    CAST(xml_value(@XML, '/*/*[' || x.i || ']/TYRE_MODEL_ID') AS INTEGER), xml_value(@XML, '/*/*[' || x.i || ']/Tyre_SizeID'),
    CAST(xml_value(@XML, '/*/*[' || x.i || ']/TYRE_PATTERNID') AS INTEGER), @EntryBy, datetime('now', 'localtime')
FROM (WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < xml_count(@XML, '/*/*')) SELECT i FROM n) x
WHERE x.i <= xml_count(@XML, '/*/*')
ON CONFLICT (TYRE_NO) DO UPDATE SET MFG_ID = excluded.MFG_ID, TYRE_MODEL_ID = excluded.TYRE_MODEL_ID, Tyre_SizeID = excluded.Tyre_SizeID, TYRE_PATTERNID = excluded.TYRE_PATTERNID;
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
VALUES (CAST(@DOC_KEY AS INTEGER), 'ALLOTTED', datetime('now', 'localtime'), CASE WHEN COALESCE(@EmpCd, '') = '' THEN 'L' ELSE 'E' END, @Alloted_To, NULLIF(@EmpCd, ''), @Alloted_By);
SELECT 'Done' AS TranXaction;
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
SELECT 'Done' AS TranXaction;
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
SELECT Acccode, Accdesc FROM lannedor_acctinfo WHERE Acccategory = @Category AND (COALESCE(brcd, '') = '' OR brcd = @BRCD) AND COALESCE(ActiveFlag, 'Y') = 'Y' ORDER BY Accdesc;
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
SELECT 'Done' AS TranXaction;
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
SELECT 'Done' AS TranXaction;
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
SELECT 'Done' AS TranXaction;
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
