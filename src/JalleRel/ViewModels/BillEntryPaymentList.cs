/*
 * Holds one vendor bill payment row. PayAmt and DNAdjAmt are separate decimals that are not
 * combined here. VoucherDate is non-nullable and reads DateTime.MinValue when unset, and
 * PaymentMode and ChqNo are plain strings.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Vendor bill payment view row; filled only from usp_VendorBillPaymentListView.
    /// </summary>
    public class BillEntryPaymentList
    {
        public string VoucherNo { get; set; }
        public DateTime VoucherDate { get; set; }
        public string BillNo { get; set; }
        public string BillType { get; set; }
        public string VendorCode { get; set; }
        public string VendorName { get; set; }
        public string VendorBillNo { get; set; }
        public decimal PayAmt { get; set; }
        public decimal DNAdjAmt { get; set; }
        public string PaymentMode { get; set; }
        public string ChqNo { get; set; }
    }
}
