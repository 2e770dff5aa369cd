/*
 * Declares the WCF service contract for customer relationship work: relationship managers,
 * companies, contacts, enquiries, quotations with their approval and mail steps, discount layers
 * and rate masters. Writes take XML strings and return a bool, a DataTable or a DataSet, while
 * reads return typed lists. Two overloaded methods are published under distinct operation names,
 * because a WCF contract cannot expose two operations with the same name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using JalleRel.Models;
using TorbeTra.ViewModels;

namespace JalleRel
{
    /// <summary>
    /// Operation and parameter names here form the wire contract, so renaming them breaks clients
    /// generated from the existing contract.
    /// </summary>
    [ServiceContract]
    public interface ICRMService
    {
        /// <summary>
        /// Returns only a bool, so no failure detail reaches the client through this operation.
        /// </summary>
        [OperationContract]
        bool AddEditRelManager(string xmlString, string BaseUserCode);

        [OperationContract]
        List<Oblelin_Quotation_Master_RelationshipManager> RelationshipManagerList();

        [OperationContract]
        List<Oblelin_Quotation_Master_RelationshipManager> GetRelationshipManager(string Prefix);

        [OperationContract]
        bool AddEditCompany(string xmlString, string BaseUserCode);

        /// <summary>
        /// Takes five separate XML payloads plus location, financial year, user and company codes.
        /// InsertUpdateContact declares the identical parameter list.
        /// </summary>
        [OperationContract]
        bool InsertUpdateCompany(string xmlHdr, string xmlGSTCompliance, string xmlClient, string xmlStateGST, string xmlCodeService, string BaseLocationCode, string BaseFinYear, string BaseUserName, string BaseCompanyCode);

        [OperationContract]
        List<Oblelin_Quotation_Master_Company> QuotationCompanyList();

        /// <summary>
        /// Overloaded: this version takes a long Id and returns a DataSet. The prefix version below
        /// is published as GetQuotationCompanyListByPrefix.
        /// </summary>
        [OperationContract]
        DataSet GetQuotationCompanyList(long Id);

        [OperationContract(Name = "GetQuotationCompanyListByPrefix")]
        List<Oblelin_Quotation_Master_Company> GetQuotationCompanyList(string Prefix);

        [OperationContract]
        List<Oblelin_GST_ContactCompliance_State_GST> ListGSTHistory(long Id);

        [OperationContract]
        bool AddEditContact(string xmlString, string BaseUserCode);

        [OperationContract]
        bool InsertUpdateContact(string xmlHdr, string xmlGSTCompliance, string xmlClient, string xmlStateGST, string xmlCodeService, string BaseLocationCode, string BaseFinYear, string BaseUserName, string BaseCompanyCode);

        [OperationContract]
        List<Oblelin_Quotation_Master_Contact> QuotationAllContactList();

        [OperationContract]
        DataSet QuotationContactList(long Id);

        [OperationContract]
        List<Oblelin_Quotation_Master_Contact> GetQuotationContactList(string Prefix, string CompanyCode);

        [OperationContract]
        List<QuotationCharges> GetQuotationChargesDetails(string QuotationNo);

        [OperationContract]
        List<QuickDocketBalancecharges> GetQuotationCharges(string Dockno, string EmpId);

        /// <summary>
        /// Id is a nullable long, so a client may send the call with no Id value.
        /// </summary>
        [OperationContract]
        List<QuotationCharges> GetQuotationDetailChargesDetails(string QuotationNo, long? Id);

        [OperationContract]
        DataSet AddEditEnquiry(string xmlString, string BaseLocationCode, string BaseFinYear, string BaseUserCode, string BaseCompanyCode);

        [OperationContract]
        DataSet AddEditEnquiryDetails(string xmlString, string BaseLocationCode, string BaseUserCode);

        [OperationContract]
        DataSet GetEnquiryDetailsFromEnquiryNo(string EnquiryNo);

        [OperationContract]
        DataSet GetEnquiryDetailsFromEnquiryNoForQuotation(string EnquiryNo, string Quotation);

        [OperationContract]
        DataSet GET_Pivoted_Quotation_Rate();

        [OperationContract]
        DataSet AddEditQuotation(string xmlHeaderString, string xmlDetailsString, string BaseLocationCode, string BaseFinYear, string BaseUserCode, string BaseCompanyCode);

        [OperationContract]
        List<OBLELIN.Models.Oblelin_Quotation_Header> QuotationList(string Location, string UserName);

        [OperationContract]
        List<OBLELIN.Models.Oblelin_Quotation_Header> QuotationRecallingList(string Location, string UserName, string FromDate, string ToDate, string EnquiryNo, string QuotNo, string BaseCompanyCode);

        [OperationContract]
        bool QuotationActiveUpdate(string QuotationNo, string QuotationStatus, string BaseUserCode);

        [OperationContract]
        bool QuotationStatusUpdate(string xmlString, string BaseUserCode);

        [OperationContract]
        DataSet QuotationItemDetailsForApproveReject(string Quotation);

        /// <summary>
        /// Id is a string here and in GetQuotationDetailForDocket, but an int in
        /// GetQuotDetailsForRateQuot. Callers must match each operation's type.
        /// </summary>
        [OperationContract]
        DataSet QuotationItemDetailForMailApproveReject(string Id);

        [OperationContract]
        bool QuotationApprove(string QuotationNo, string BaseUserCode);

        [OperationContract]
        bool QuotationClosureSubmit(string xmlString, string BaseUserCode);

        [OperationContract]
        DataTable GetMailDetailFromQuotation(string DocumentNo, string DocumentType);

        [OperationContract]
        DataTable Get_QuotationTableDetailsForMail(string DocumentNo);

        [OperationContract]
        DataTable Get_QuotationTableDetails(string DocumentNo);

        [OperationContract]
        DataTable InsertQuotationAttachment(string xmlHdr, string xmlDET, string BaseLocationCode, string BaseFinYear, string BaseUserName, string BaseCompanyCode, Int32 SubmitType);

        /// <summary>
        /// Every argument is a string, including TargetPrice and VehPlaceDate, so number and date
        /// formats are left to agreement with the implementation.
        /// </summary>
        [OperationContract]
        DataTable MailQuotationApproveRejectSubmit(string QuotationId, string MailStatus, string Feedback, string RejectionReason, string TargetPrice, string VehPlaceDate,string QuotNo);

        [OperationContract]
        List<OBLELIN.Models.Oblelin_Quotation_Header> QuotationListForDocket(string Location, string UserName, string FromDate, string ToDate, string QuotNo, string CompanyCode);

        [OperationContract]
        DataSet GetQuotationLocationDetailForDocket(string Quotation);

        [OperationContract]
        DataSet GetQuotationDetailForDocket(string Id);

        [OperationContract]
        DataTable ValidateLoginLocationForDocketFromQuotation(string QuotationId, string BaseLocationCode);

        [OperationContract]
        DataTable SendCustomerKycLink(string CompanyCode, string strLink);

        [OperationContract]
        DataTable GetRMMailFromName(string name);

        /// <summary>
        /// code is an int here, while EditCompanyKYCDetail takes its CompanyCode as a long.
        /// </summary>
        [OperationContract]
        DataTable GetContactMailFromCode(int code);

        /// <summary>
        /// SubTotal is a decimal, passed next to three XML payloads: the header, the details and
        /// the charges entry, plus xmlQuolst.
        /// </summary>
        [OperationContract]
        DataSet AddEditQuickQuotation(string xmlHeaderString, string xmlDetailsString, string BaseLocationCode, string BaseFinYear, string BaseUserCode, string BaseCompanyCode, decimal SubTotal, string strXMLChargesEntry, string xmlQuolst);

        [OperationContract]
        DataTable GetMailDetailFromQuickQuotation(string DocumentNo, string DocumentType);

        [OperationContract]
        DataSet AddEditQuotationRateSubmit(string xmlQuolst, string BaseUserCode);

        [OperationContract]
        DataSet AddEditQuotationChargeRateSubmit(string xmlQuolst, string BaseUserCode);

        [OperationContract]
        DataSet GetAllDataFromQuotationNo(string QuotationNo, string BaseUserName);

        [OperationContract]
        DataSet AddEditRateQuot(string xmlHeaderString, string xmlDetailsString, string BaseLocationCode, string BaseFinYear, string BaseUserCode, string BaseCompanyCode);

        [OperationContract]
        DataSet GetQuotDetailsForRateQuot(int Id);

        [OperationContract]
        List<OBLELIN.Models.Oblelin_Quotation_Header> RateQuotList(string Location, string UserName, string FromDate, string ToDate, string EnquiryNo, string QuotNo);

        [OperationContract]
        DataTable GetStateWiseGSTDetailsCustKYC(string flag, string Code);

        [OperationContract]
        DataTable EditCompanyKYCDetail(long CompanyCode, string xmlDocCompanyDet, string xmlDocGST_ContactCompliance_Header, string xmlDocCompanyKYCStateGST);

        [OperationContract]
        List<LANNEDOR_COMPANY_MASTER> GetCompanyList(string Prefix);

        [OperationContract]
        List<lannedor_location> GetMappedLocationsFromCityName(string CityName);

        [OperationContract]
        List<OBLELIN_master_LocationCityMapping> GetMappedCityByLocation(string LocCode);

        [OperationContract]
        List<OBLELIN_Master_QuotationDiscountLayer> GetQuotationDiscountLayerMasterObject();

        [OperationContract]
        DataTable AddEditQuotationDiscountLayerMaster(string XML_Main, string strXMLChargesEntry, string EditFlag, string BaseUserName);

        [OperationContract]
        List<LanneDor_Master_Users> GetUsersList(int Id);

        /// <summary>
        /// Takes a QuotationFilter object, which WCF serializes as a data contract. Four other
        /// operations share this filter type, so a change to it affects all of them.
        /// </summary>
        [OperationContract]
        DataTable GetQuotationApprovalDT(QuotationFilter QuotationFilter);

        [OperationContract]
        DataTable GetQuotationDiscountList(QuotationFilter QuotationFilter);

        /// <summary>
        /// IsApproval, IsRejection and IsSubmited are independent bools, so the contract allows any
        /// combination of them in one call.
        /// </summary>
        [OperationContract]
        DataTable QuotationApprovalRejection(string QuotationNo, bool IsApproval,bool IsRejection, bool IsSubmited, string BaseUserName);

        [OperationContract]
        List<QuickDocketBalancecharges> GetQuotationDiscountChargesDetails(int Id);

        [OperationContract]
        List<QuickDocketBalancecharges> GetQuotationDiscountChargesDetails_UserWise(string userName);

        [OperationContract]
        List<OBLELIN.Models.Oblelin_Quotation_Header> GetQuotationList(QuotationFilter QuotationFilter);

        [OperationContract]
        List<OBLELIN.Models.Oblelin_Quotation_Header> GetNonUpdatedQuotationList(QuotationFilter QuotationFilter);

        [OperationContract]
        DataSet GetQuotation(string Quotation, string EmpId);

        [OperationContract]
        List<OBLELIN.Models.Oblelin_Quotation_Header> GetUpdatedQuotationList(QuotationFilter QuotationFilter);

        /// <summary>
        /// Attacments is a single string, so any list of attachments must be packed into it.
        /// </summary>
        [OperationContract]
        DataTable QuotationItemDetailForMail(string MailBody, string Sub, string Myprofile, string ToMailId, string Attacments);

        [OperationContract]
        List<Oblelin_Quotation_Lists> GetListQuickQuotation(string Xml_Mst_Details);

        [OperationContract]
        DataTable AddEditQuotationFreightRateMaster(string XML);

        [OperationContract]
        DataTable AddEditQuotationChargesRateMaster(string XML);

        /// <summary>
        /// From and To are strings beside MatrixType and TransportType, and the result is a typed
        /// list.
        /// </summary>
        [OperationContract]
        List<OBLELIN_QuickWuotationRateCharge> GET_DETAIL_Quotation_Rate(string From, string To, string MatrixType, string TransportType);

        /// <summary>
        /// Takes separate XML payloads for rates and charges and reports the outcome only as a
        /// bool.
        /// </summary>
        [OperationContract]
        bool AddEditRateCharges(string xmlRate, string xmlCharges, string BaseUserCode);
    }
}
