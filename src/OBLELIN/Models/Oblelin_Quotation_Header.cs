/*
 * Holds one quotation header as settable properties with no behavior: effective dates, manager and
 * customer references, discount and amount totals, status and closure values, mail fields, charge
 * terms and contact address. The XmlRoot and XmlType attributes make XmlSerializer use
 * DocumentElement as the element name, and each public property becomes a child element named
 * after it. No property is derived from another, so totals such as TotalAmount stay as assigned
 * when the parts they relate to change.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;

namespace OBLELIN.Models
{
    [XmlRoot("DocumentElement")]
    [XmlType("DocumentElement")]
    public class Oblelin_Quotation_Header
    {
        public long? Id { get; set; }
        public string QuotationNo { get; set; }
        public string ActualQuotationNo { get; set; }
        public string TrackCode { get; set; }
        public string BranchCode { get; set; }
        public string EnquiryNo { get; set; }
        /// <summary>
        /// Each of these DateTime values has a separate string twin (EffectiveFromDateFormat,
        /// EffectiveToDateFormat, SortingDateDesc); the two are independent, so updating the date
        /// leaves the string unchanged until it is set too.
        /// </summary>
        public DateTime EffectiveFromDate { get; set; }
        public string EffectiveFromDateFormat { get; set; }
        public DateTime EffectiveToDate { get; set; }
        public string EffectiveToDateFormat { get; set; }
        public long? ManagerCode { get; set; }
        public string ManagerName { get; set; }
        /// <summary>
        /// DiscountPercentage and DiscountAmount sit side by side with no link; for example,
        /// setting DiscountPercentage to 10 with a DetailTotal of 500 does not make DiscountAmount
        /// 50 here.
        /// </summary>
        public decimal DetailTotal { get; set; }
        public decimal DiscountPercentage { get; set; }
        public decimal DiscountAmount { get; set; }
        public decimal PreFreightAmount { get; set; }
        public decimal FreightAmount { get; set; }
        public decimal TotalLineTax { get; set; }
        public decimal TotalLineAmount { get; set; }
        public decimal TotalTax { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal? ClosureActualRevenue { get; set; }
        public DateTime ClosureDate { get; set; }
        public string StatusReason { get; set; }
        public string ClosureCompetitor { get; set; }
        public string ClosureDescription { get; set; }
        public string TermsAndConditions { get; set; }
        public string QuotationStatus { get; set; }
        public string QuotationStatusDesc { get; set; }
        public bool IsActive { get; set; }
        public string EntryBy { get; set; }
        public string UpdateBy { get; set; }
        public string ApproveCloseBy { get; set; }
        public int? RecallingCount { get; set; }
        public bool IsKYC { get; set; }
        public long? ContactCode { get; set; }
        public long? CompanyCode { get; set; }
        public string CustomerCode { get; set; }
        public string CustomerName { get; set; }
        public int CNT { get; set; }
        public long? DetailId { get; set; }
        public DateTime SortingDate { get; set; }
        public string SortingDateDesc { get; set; }
        /// <summary>
        /// IsChargesApplicable and the ChargesApplicable string are independent, so they can
        /// disagree.
        /// </summary>
        public bool IsChargesApplicable { get; set; }
        public string ChargesApplicable { get; set; }
        public string MailAction { get; set; }
        public decimal? TargetPrice { get; set; }
        public string DieselCity { get; set; }
        public decimal DieselRate { get; set; }
        public string Topic { get; set; }
        public string CompanyName { get; set; }
        public DateTime QuotationDate { get; set; }
        public string ContactName { get; set; }
        public string ContactNo { get; set; }
        public string Email { get; set; }
        public string DispatchLocation { get; set; }
        public string DestinationLocation { get; set; }
        public bool IsRateQuot { get; set; }
        public bool IsQuickQuotation { get; set; }
        public string FinYear { get; set; }
        /// <summary>
        /// Null until assigned; with XmlSerializer a non-null list is written as a SelectedCCMail
        /// element holding one string element per entry, in list order.
        /// </summary>
        public List<string> SelectedCCMail { get; set; }
        public string ToMail { get; set; }
        public string MailBody { get; set; }
        public string RouteMode { get; set; }
        public bool IsDeliveryAgainstPayment { get; set; }
        public long? SrNo { get; set; }
        public decimal WeightVolumeMetrics { get; set; }
        public string AdditionalRemarks { get; set; }
        /// <summary>
        /// IsApproval, IsSubmited, IsRejection and IsContractDone are separate bools, so nothing
        /// here stops more than one being true at once.
        /// </summary>
        public bool IsApproval { get; set; }
        public bool IsSubmited { get; set; }
        public bool IsRejection { get; set; }
        public bool IsContractDone { get; set; }
        public string Vertical { get; set; }
        public string ProductType { get; set; }
        public decimal CreditDays { get; set; }
        public decimal BussinessPotential { get; set; }
        public decimal FreeStorageDays { get; set; }
        public decimal CFT { get; set; }
        public decimal DetentionCharge { get; set; }
        public string DemurrageChargetype { get; set; }
        public string COD_DOD_DACC_Charge { get; set; }
        public decimal SpecialHandlingCharge { get; set; }
        public decimal RedeliveryCharge { get; set; }
        public string ChargeableWeight { get; set; }
        public string CantactPerson { get; set; }
        public string AddressStreet1 { get; set; }
        public string AddressStreet2 { get; set; }
        public string Pincode { get; set; }
        public string CityCode { get; set; }
        public string CityName { get; set; }
        public string StateCode { get; set; }
        public string StateName { get; set; }
        public string CountryCode { get; set; }
        public string CountryName { get; set; }
        /// <summary>
        /// Typed DateTime rather than string like SortingDateDesc, so XmlSerializer writes it as an
        /// XML dateTime value.
        /// </summary>
        public DateTime QuotationDateDesc { get; set; }
        public string HistoryBy { get; set; }
        public DateTime HistoryDate { get; set; }
    }
}
