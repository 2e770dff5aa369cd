/*
 * Holds the financial figures for one THCNO as a flat set of settable properties with no behavior:
 * contract and charge amounts, an advance part and a balance part that each have their own
 * location, payment mode, cheque, ledger, voucher and paid fields, and TDS, tax and Mathadi
 * values. No property is computed from another, so amounts such as NetAmount or the Pending and
 * Collected pairs stay as assigned until outside code changes them. Nullable members read as null
 * when never set, while the non-nullable decimal, bool and DateTime members read as 0, false and
 * DateTime.MinValue.
 */
using System;
using System.Web;

namespace OBLELIN.Models
{
    public class OBLELIN_THC_Financial_Details
    {
        public string THCNO { get; set; }
        public string THCSF { get; set; }
        public string ContractType { get; set; }
        /// <summary>
        /// Most amounts here are decimal?, so null and 0 are distinct states; the TDS totals,
        /// Loadingcharge, Rate, MaxLimit and MathadiAmt further down are plain decimal and can't be
        /// null.
        /// </summary>
        public decimal? ContractAmount { get; set; }
        public decimal? StandardContractAmount { get; set; }
        public decimal? TotalCharges { get; set; }
        public decimal? NetAmount { get; set; }
        public decimal? AdvanceAmount { get; set; }
        public decimal? PendingAdvanceAmount { get; set; }
        public decimal? CollectedAdvanceAmount { get; set; }
        public string AdvanceLocation { get; set; }
        public decimal? AdvanceAmountPaid { get; set; }
        public decimal? AdvanceAmountPending { get; set; }
        /// <summary>
        /// IsAdvancePaid is a plain bool independent of AdvancePaidOn, so setting it does not fill
        /// the date, and true can coexist with a null AdvancePaidOn.
        /// </summary>
        public bool IsAdvancePaid { get; set; }
        public DateTime? AdvancePaidOn { get; set; }
        public string AdvancePaidBy { get; set; }
        public string AdvanceVoucherNo { get; set; }
        public DateTime? AdvanceVoucherDate { get; set; }
        public string AdvanceCollMode { get; set; }
        public string AdvanceChequeNo { get; set; }
        public DateTime? AdvanceChequeDate { get; set; }
        public string AdvanceLedger { get; set; }
        public decimal? BalanceAmount { get; set; }
        public decimal? PendingBalanceAmount { get; set; }
        public decimal? CollectedBalanceAmount { get; set; }
        public string BalanceLocation { get; set; }
        public decimal? BalanceAmountPaid { get; set; }
        public decimal? BalanceAmountPending { get; set; }
        public string BalanceCollMode { get; set; }
        public string BalanceChequeNo { get; set; }
        public DateTime? BalanceChequeDate { get; set; }
        public string BalanceLedger { get; set; }
        public bool IsBalancePaid { get; set; }
        public DateTime? BalancePaidOn { get; set; }
        public string BalancePaidBy { get; set; }
        public string BalanceVoucherNo { get; set; }
        public DateTime? BalanceVoucherDate { get; set; }
        public string SCDebitVoucher { get; set; }
        public decimal? SCDebitVoucherAmount { get; set; }
        public string SCCreditVoucher { get; set; }
        public decimal? SCCreditVoucherAmount { get; set; }
        public string FianacialRemark { get; set; }
        public string FianacialStatus { get; set; }
        public string Narration { get; set; }
        public string PANNO { get; set; }
        public string VendorBillNo { get; set; }
        public decimal? CENVATRATE { get; set; }
        public decimal? CENVATAMT { get; set; }
        public decimal? ServiceTaxAmount { get; set; }
        public decimal? TotalBill { get; set; }
        public string InvoiceNo { get; set; }
        public string WayBillNo { get; set; }
        /// <summary>
        /// Three-state: null is distinct from false, so a test written as == false skips records
        /// where the value was never set.
        /// </summary>
        public bool? DFRClosed { get; set; }
        public string DFRClosedBy { get; set; }
        public DateTime? DFRClosedDate { get; set; }
        /// <summary>
        /// Unlike the Pending and Collected TDS fields below, these are non-nullable and default to
        /// 0, and TotalTDSAmount is not summed from AdvanceTDSAmount and BalanceTDSAmount here.
        /// </summary>
        public decimal TotalTDSAmount { get; set; }
        public decimal AdvanceTDSAmount { get; set; }
        public decimal BalanceTDSAmount { get; set; }
        public decimal TDSPercent { get; set; }
        public decimal AdvanceAmountWOTDS { get; set; }
        public decimal BalanceAmountWOTDS { get; set; }
        public string Comment { get; set; }
        public decimal? PendingAdvanceTDSAmount { get; set; }
        public decimal? CollectedAdvanceTDSAmount { get; set; }
        public decimal? PendingBalanceTDSAmount { get; set; }
        public decimal? CollectedBalanceTDSAmount { get; set; }
        /// <summary>
        /// Nullable bool, so an unset value reads as null rather than false.
        /// </summary>
        public bool? IsFromPRQ { get; set; }
        public decimal Loadingcharge { get; set; }
        public string LoadedRateType { get; set; }
        public string LoadedBy { get; set; }
        public decimal Rate { get; set; }
        public decimal MaxLimit { get; set; }
        public string VendorCode { get; set; }
        public bool IsMonthly { get; set; }
        public string VendName { get; set; }
        /// <summary>
        /// Stored separately from Rate; assigning one leaves the other unchanged.
        /// </summary>
        public decimal hdnRate { get; set; }
        public bool IsMathadi { get; set; }
        public string MathadiSlipNo { get; set; }
        /// <summary>
        /// Non-nullable, unlike the other dates in this class, so an unset MathadiDate reads as
        /// DateTime.MinValue even when IsMathadi is false.
        /// </summary>
        public DateTime MathadiDate { get; set; }
        public decimal MathadiAmt { get; set; }
        public string Is_Local_ODA_id { get; set; }

        public string Check_Dockno { get; set; }
        /// <summary>
        /// Type and AttachedRateType are plain ints with no enum here, so any integer value is
        /// accepted.
        /// </summary>
        public int Type { get; set; }
        public int AttachedRateType { get; set; }
    }
}
