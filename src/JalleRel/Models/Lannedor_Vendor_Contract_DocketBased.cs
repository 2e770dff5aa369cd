/*
 * Uses the same shape as the distance-based rate but adds ChargeType and drops FTL_Type, so each
 * row pairs one charge type with its own rate, minimum and maximum. No clamping between the bounds
 * happens here.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Docket-based vendor contract rate, by charge type.
    /// </summary>
    public class Lannedor_Vendor_Contract_DocketBased
    {
        public long ID { get; set; }
        public string CONTRACTCD { get; set; }
        public string VendorCode { get; set; }
        public string ChargeType { get; set; }
        public decimal Chg_Rate { get; set; }
        public decimal Min_Charge { get; set; }
        public decimal Max_Charge { get; set; }
        public string Rate_Type { get; set; }
        public string TransMode { get; set; }
    }
}
