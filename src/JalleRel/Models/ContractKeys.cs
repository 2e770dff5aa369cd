/*
 * Flat, logic-free carrier for a contract freight lookup: the same instance holds the criteria
 * and, after rating, the charges, rates, limits and flags, so a caller reads results back from the
 * object it filled. Every member is a public auto-property with no validation, so unset strings
 * stay null and numbers stay zero.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Contract freight criteria and result of docket rating; sent to USP_GET_CONTRACT_FREIGHT as XML.
    /// </summary>
    public class ContractKeys
    {
        public string ContractID { get; set; }
        public string TransMode { get; set; }
        public string RateType { get; set; }
        public double FreightCharge { get; set; }
        public double FreightRate { get; set; }
        public int TRDays { get; set; }
        public string InvoiceRateApplay { get; set; }
        public double InvoiceRate { get; set; }
        /// <summary>
        /// The only decimal member here, so combining it with the double charges and rates needs an
        /// explicit cast in C#.
        /// </summary>
        public decimal ItemChargedWeight { get; set; }
        public double MinFreightCharges { get; set; }
        public string FlagProrata { get; set; }
        public string FlagProceed { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
        public string MinFreightType { get; set; }
        public string MinFreightBase { get; set; }
        public double MinFreightBaseRate { get; set; }
        public double MinFreightRate { get; set; }
        public double FreightRateLowerLimit { get; set; }
        public double FreightRateUpperLimit { get; set; }
        public double MinSubTotal { get; set; }
        public double SubTotalLowerLimit { get; set; }
        public double SubTotalUpperLimit { get; set; }
        public string FlagFreight { get; set; }
        public string FlagSutotal { get; set; }
        /// <summary>
        /// Unlike the string flags above, this one is a bool and defaults to false.
        /// </summary>
        public bool IsNextRoundToZero { get; set; }
    }
}
