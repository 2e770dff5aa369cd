/*
 * Holds a rate quotation's header as plain settable properties with no behavior: dates, manager,
 * company and customer references, diesel and route values, and a CC mail list. Unlike
 * Oblelin_Quotation_Header it carries no XmlRoot or XmlType attribute, so XmlSerializer names its
 * element after the class.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;

namespace OBLELIN.Models
{
    /// <summary>
    /// Header of a rate quotation, with a narrower field set than Oblelin_Quotation_Header.
    /// </summary>
    public class Oblelin_RateQuot_Header
    {
        public long? Id { get; set; }
        public string QuotationNo { get; set; }
        public string ActualQuotationNo { get; set; }
        public string TrackCode { get; set; }
        public string BranchCode { get; set; }
        public string EnquiryNo { get; set; }
        public DateTime EffectiveFromDate { get; set; }
        public DateTime EffectiveToDate { get; set; }
        public long? ManagerCode { get; set; }
        public string ManagerName { get; set; }
        public bool IsActive { get; set; }
        public string EntryBy { get; set; }
        public string UpdateBy { get; set; }
        public string ApproveCloseBy { get; set; }
        public long? ContactCode { get; set; }
        public long? CompanyCode { get; set; }
        public string CompanyName { get; set; }
        public string ContactName { get; set; }
        public string CustomerCode { get; set; }
        public string CustomerName { get; set; }
        public string DieselCity { get; set; }
        public decimal DieselRate { get; set; }
        public string Topic { get; set; }
        public string DispatchLocation { get; set; }
        public string DestinationLocation { get; set; }
        public decimal DetentionCharge { get; set; }
        public bool IsRateQuot { get; set; }
        public bool IsQuickQuotation { get; set; }
        /// <summary>
        /// PaymentDays and TransitTime are int here, whereas Oblelin_Quotation_Details holds
        /// TransitTime as decimal?, so copying between them needs an explicit conversion and a null
        /// check.
        /// </summary>
        public int PaymentDays { get; set; }
        public int? RecallingCount { get; set; }
        /// <summary>
        /// Null until assigned, like any auto-property without an initializer.
        /// </summary>
        public List<string> SelectedCCMail { get; set; }
        public int TransitTime { get; set; }
        public string RouteMode { get; set; }
        public bool IsDeliveryAgainstPayment { get; set; }

        public string TransportMode { get; set; }
    }
}
