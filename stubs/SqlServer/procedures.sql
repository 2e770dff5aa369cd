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
  AND (COALESCE(@BaseLocationCode, '') IN ('', 'ALL') OR h.BRCD = @BaseLocationCode)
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
UPDATE LANNEDOR_TRIP_ROUTE_EXP SET RutExpCD = @RutExpCD, RutCD = @RutCD, VT = @VT, FEC = @FEC, STDRate = CAST(@STDRate AS REAL), UpdateBy = @Username
WHERE ID = CAST(@ID AS INT) AND @Flag = 'U';
INSERT INTO LANNEDOR_TRIP_ROUTE_EXP (RutExpCD, RutCD, VT, FEC, STDRate, EntryBy)
SELECT @RutExpCD, @RutCD, @VT, @FEC, CAST(@STDRate AS REAL), @Username WHERE COALESCE(@Flag, '') <> 'U';
SELECT 'Done' AS TranXaction;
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
UPDATE LANNEDOR_TRIP_ROUTE_FUEL_EXP SET RutExpCD = @RutExpCD, RutCD = @RutCD, VT = @VT, KMPL = CAST(@KMPL AS REAL), UpdateBy = @Username
WHERE ID = CAST(@ID AS INT) AND @Flag = 'U';
INSERT INTO LANNEDOR_TRIP_ROUTE_FUEL_EXP (RutExpCD, RutCD, VT, KMPL, EntryBy)
SELECT @RutExpCD, @RutCD, @VT, CAST(@KMPL AS REAL), @Username WHERE COALESCE(@Flag, '') <> 'U';
SELECT 'Done' AS TranXaction;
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
UPDATE LANNEDOR_FLEET_DOCUMENT_DET SET RENEWAL_AUTU_NAME = @RENEWAL_AUTU_NAME, DOCUMENT_NO = @DOCUMENT_NO,
    START_DT = CASE WHEN @START_DT LIKE '__/__/____%' THEN substr(@START_DT, 7, 4) || '-' || substr(@START_DT, 1, 2) || '-' || substr(@START_DT, 4, 2) || substr(@START_DT, 11) ELSE @START_DT END,
    EXPRITY_DT = CASE WHEN @EXPRITY_DT LIKE '__/__/____%' THEN substr(@EXPRITY_DT, 7, 4) || '-' || substr(@EXPRITY_DT, 1, 2) || '-' || substr(@EXPRITY_DT, 4, 2) || substr(@EXPRITY_DT, 11) ELSE @EXPRITY_DT END,
    REMINDER_IN_DAYS = CAST(@REMINDER_IN_DAYS AS REAL), APPLICABLE_STATE = @APPLICABLE_STATE, DOCU_COST = @DOCU_COST, REMARKS = @REMARKS, FILENAME = @FILENAME,
    ENTER_BY = @ENTER_BY, VEH_INTERNAL_NO = CAST(@vehicleno AS INT), DOCU_TYPE_ID = CAST(@DOCU_TYPE_ID AS INT)
WHERE @Flag = 'U' AND DOCU_ID = CAST(@DOCU_ID AS INT);
INSERT INTO LANNEDOR_FLEET_DOCUMENT_DET (VEH_INTERNAL_NO, DOCU_TYPE_ID, RENEWAL_AUTU_NAME, DOCUMENT_NO, START_DT, EXPRITY_DT, REMINDER_IN_DAYS, APPLICABLE_STATE, DOCU_COST, REMARKS, FILENAME, ENTER_BY, EntryBy, EntryDt)
SELECT CAST(@vehicleno AS INT), CAST(@DOCU_TYPE_ID AS INT), @RENEWAL_AUTU_NAME, @DOCUMENT_NO,
    CASE WHEN @START_DT LIKE '__/__/____%' THEN substr(@START_DT, 7, 4) || '-' || substr(@START_DT, 1, 2) || '-' || substr(@START_DT, 4, 2) || substr(@START_DT, 11) ELSE @START_DT END,
    CASE WHEN @EXPRITY_DT LIKE '__/__/____%' THEN substr(@EXPRITY_DT, 7, 4) || '-' || substr(@EXPRITY_DT, 1, 2) || '-' || substr(@EXPRITY_DT, 4, 2) || substr(@EXPRITY_DT, 11) ELSE @EXPRITY_DT END,
    CAST(@REMINDER_IN_DAYS AS REAL), @APPLICABLE_STATE, @DOCU_COST, @REMARKS, @FILENAME, @ENTER_BY, @BaseUserName, datetime('now', 'localtime')
WHERE COALESCE(@Flag, '') <> 'U';
SELECT 'Done' AS TranXaction;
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
