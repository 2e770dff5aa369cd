/*
 * Holds one loading or unloading charge setup. It has a rate with a weight or package figure,
 * total and maximum amounts, a monthly fixed option and customer charge fields. The flags mix
 * types: IsMonthlyFixed, IsCustomer and ActiveFlag are strings, while CheckCharge and IsMathadi
 * are ints, so each must be compared in its own form.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Loading/unloading handling charge, per contract or per branch (the branch list also carries the branch location columns).
    /// </summary>
    public class lannedor_HandlingCharge
    {
        public int Id { get; set; }
        public string ContractId { get; set; }
        public string Type { get; set; }
        public string ContractType { get; set; }
        public string BranchCode { get; set; }
        public string LoadingBy { get; set; }
        public string RateType { get; set; }
        public decimal Rate { get; set; }
        public decimal Wt_Pkg { get; set; }
        /// <summary>
        /// TotalCharge, MaxAmount and MonthlyAmount are stored as given. Nothing here derives
        /// TotalCharge from Rate and Wt_Pkg or caps it at MaxAmount.
        /// </summary>
        public decimal TotalCharge { get; set; }
        public decimal MaxAmount { get; set; }
        public string VendorCode { get; set; }
        public decimal MonthlyAmount { get; set; }
        public string IsMonthlyFixed { get; set; }
        public int CheckCharge { get; set; }
        public string EntryBy { get; set; }
        /// <summary>
        /// EntryDate is non-nullable, so a row with no entry date reads DateTime.MinValue.
        /// </summary>
        public DateTime EntryDate { get; set; }
        public string IsCustomer { get; set; }
        public string CustomerCode { get; set; }
        public decimal CustomerCharges { get; set; }
        public int IsMathadi { get; set; }
        public string LocCode { get; set; }
        public string LocName { get; set; }
        public string ActiveFlag { get; set; }
    }
}
