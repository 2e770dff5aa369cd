/*
 * Holds one e-way bill as plain properties whose camel-case names follow the API's JSON fields.
 */
using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// E-way bill as the e-way bill API returns it (decrypted).
    /// </summary>
    public class EwayBillDetails
    {
        public long ewbNo { get; set; }
        /// <summary>
        /// ewayBillDate, validUpto and docDate stay strings, so they keep the API's own date text
        /// and are never parsed here.
        /// </summary>
        public string ewayBillDate { get; set; }
        public string validUpto { get; set; }
        public string supplyType { get; set; }
        public string subSupplyType { get; set; }
        public string docType { get; set; }
        public string docNo { get; set; }
        public string docDate { get; set; }
        public string fromGstin { get; set; }
        public string fromTrdName { get; set; }
        public string fromAddr1 { get; set; }
        public string fromAddr2 { get; set; }
        public string fromPlace { get; set; }
        /// <summary>
        /// Pincodes and state codes are ints, so a leading zero in a code is lost.
        /// </summary>
        public int fromPincode { get; set; }
        public int fromStateCode { get; set; }
        public string toPlace { get; set; }
        public int toStateCode { get; set; }
        public int toPincode { get; set; }
        /// <summary>
        /// Values are decimals, which keep amounts such as 1234.56 exact.
        /// </summary>
        public decimal totalValue { get; set; }
        public decimal totInvValue { get; set; }
        public decimal cessValue { get; set; }
        public int actualDist { get; set; }
    }
}
