/*
 * Holds one line of a quotation as settable properties with no behavior: route and location
 * fields, dimensions and weight, quantity and prices, tax, ten SCHG amounts, closure and status
 * values, and a nested list of charges. Every value stays as assigned, since nothing here derives
 * one property from another.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace OBLELIN.Models
{
    public class Oblelin_Quotation_Details
    {
        public long? SrNo { get; set; }
        public long? Id { get; set; }
        public string QuotationNo { get; set; }
        public string ActualQuotationNo { get; set; }
        public string EnquiryNo { get; set; }
        public string TrackCode { get; set; }
        public string DispatchLocation { get; set; }
        public string DestinationLocation { get; set; }
        /// <summary>
        /// The three dimensions share the single Dimension_Unit string, and nothing here converts
        /// between units, so lines in different units can't be compared on these numbers alone.
        /// </summary>
        public decimal Dimension_L { get; set; }
        public decimal Dimension_B { get; set; }
        public decimal Dimension_H { get; set; }
        public string Dimension_Unit { get; set; }
        public string LoadType { get; set; }
        public decimal WeightVolumeMetrics { get; set; }
        public string WeightVolumeMetrics_Unit { get; set; }
        public decimal? TransitTime { get; set; }
        public decimal? Quantity { get; set; }
        public decimal PricePerUnit { get; set; }
        /// <summary>
        /// Stored, not computed: changing Quantity or PricePerUnit leaves TotalPrice as it was, and
        /// since Quantity is decimal? it can be null while TotalPrice reads 0.
        /// </summary>
        public decimal TotalPrice { get; set; }
        public string AdditionalRemarks { get; set; }
        public decimal ServiceTaxPercentage { get; set; }
        public decimal ServiceTaxAmount { get; set; }
        public string TransitDetails { get; set; }
        public decimal Qt_DispCityCode { get; set; }
        public decimal Qt_DestCityCode { get; set; }
        public decimal PerKgPerCbmRate { get; set; }
        /// <summary>
        /// Starts as null rather than an empty list until a caller assigns one, so enumerating it
        /// without a null check throws NullReferenceException.
        /// </summary>
        public List<TorbeTra.ViewModels.QuotationCharges> ListCharges { get; set; }
        public decimal SCHG01 { get; set; }
        public decimal SCHG02 { get; set; }
        public decimal SCHG03 { get; set; }
        public decimal SCHG04 { get; set; }
        public decimal SCHG05 { get; set; }
        public decimal SCHG06 { get; set; }
        public decimal SCHG07 { get; set; }
        public decimal SCHG08 { get; set; }
        public decimal SCHG09 { get; set; }
        public decimal SCHG10 { get; set; }
        public string TransitFromAtLocation { get; set; }
        public int DispathCityMappedLoc { get; set; }
        public string QuotationStatus { get; set; }
        public string QuotationStatusDesc { get; set; }
        /// <summary>
        /// ClosureDate and VehPlaceDate are non-nullable, so a line where they were never set reads
        /// as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime ClosureDate { get; set; }
        public decimal? ClosureActualRevenue { get; set; }
        public string StatusReason { get; set; }
        public string ClosureCompetitor { get; set; }
        public string ClosureDescription { get; set; }
        public DateTime VehPlaceDate { get; set; }
        public decimal? TargetPrice { get; set; }
        public string MailAction { get; set; }
        public string FinYear { get; set; }
        public bool IsRateQuot { get; set; }
        public bool IsQuickQuotation { get; set; }
        public string TransportMode { get; set; }
        public decimal Rate { get; set; }
        public string LocationType { get; set; }
        public string RootType { get; set; }
        public decimal DiscountAmount { get; set; }
        public decimal MinAmount { get; set; }
        public string Location { get; set; }
        public string RateType { get; set; }
        /// <summary>
        /// Air, Road and Train are separate decimals alongside the TransportMode string, and
        /// nothing here keeps them consistent with each other.
        /// </summary>
        public decimal Air { get; set; }
        public decimal Road { get; set; }
        public decimal Train { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public string FromName { get; set; }
        public string ToName { get; set; }
        public string ZoneType { get; set; }
    }
}
