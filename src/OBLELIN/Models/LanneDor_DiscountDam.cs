/*
 * Carries one record's discount figures and approval state as plain settable properties with no
 * logic of its own, so any arithmetic or checks between them happen in whatever code fills or
 * reads it.
 */
using System.Web;

namespace OBLELIN.Models
{
    public class LanneDor_DiscountDam
    {
        public string DocketNo { get; set; }

        public string Origin { get; set; }

        public string PayBas { get; set; }

        public int DMDays { get; set; }

        /// <summary>
        /// DMAmount, Discount and FinalAmt are int, so they hold whole numbers only; a value such
        /// as 12.5 fits the decimal DiscLimit but not these.
        /// </summary>
        public int DMAmount { get; set; }

        public int DiscountType { get; set; }

        public int DiscountRatio { get; set; }

        public int Discount { get; set; }

        public int FinalAmt { get; set; }

        public string Remarks { get; set; }

        public string DAMBILLNO { get; set; }

        public decimal DiscLimit { get; set; }

        public bool IsdiscApproveavail { get; set; }

        public bool IsEnabled { get; set; }

        public string RequestLocation { get; set; }

        public string ApproveReject { get; set; }

        public string userId { get; set; }
    }
}
