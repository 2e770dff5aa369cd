/*
 * Holds one charge row of a rate quotation with no logic, carrying the same QuotationNo, EnquiryNo
 * and TrackCode fields as the header classes plus ChargeName, ChargeRate, ChargeUnit, ChargeUpto
 * and Remark.
 */
using System.Web;

namespace OBLELIN.Models
{
    public class Oblelin_RateQuot_Details
    {
        public int? SrNo { get; set; }
        public long? Id { get; set; }
        public string QuotationNo { get; set; }
        public string ActualQuotationNo { get; set; }
        public string EnquiryNo { get; set; }
        public string TrackCode { get; set; }
        public string DispatchLocation { get; set; }
        public string DestinationLocation { get; set; }
        public string ChargeName { get; set; }
        public decimal ChargeRate { get; set; }
        public string ChargeUnit { get; set; }
        public decimal ChargeUpto { get; set; }
        public string Remark { get; set; }
    }
}
