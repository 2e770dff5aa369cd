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
