/*
 * Backs a deduction note screen: a filter type, a date range held as strings, a billing party,
 * customer and note numbers, and matching rows in DeductionNoteModelList, each of which may hold a
 * nested list of rows.
 */
using OBLELIN.Models;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace JalleRel.ViewModels {
    public class DeductionNoteModel {

        public List<DeductionNoteModelList> DeductionNoteDocketList { get; set; }

        public int Srno { get; set; }
        public string FilterType { set; get; }
        /// <summary>
        /// FromDate and ToDate are strings here, so no date parsing happens in the model.
        /// </summary>
        public string FromDate { set; get; }
        public string ToDate { set; get; }
        public string BillingParty { get; set; }
        public string CustCode { get; set; }
        public string DeductionNoteNo { get; set; }
        public string MRSNO { get; set; }

    }

    public class DeductionNoteModelList {


        public int Srno { get; set; }
        public string FilterType { set; get; }
        public string FromDate { set; get; }
        public string ToDate { set; get; }
        public string BillingParty { set; get; }
        public string DeductionNoteNo { set; get; }
        public string CustCode { set; get; }
        public string CustName { set; get; }
        public string BillNo { set; get; }

        public decimal BillAmt { set; get; }
        public List<DeductionNoteModelList> DeductionNoteDocketList { get; set; }


        public string CreditNoteNo { get; set; }
        public string CreditNoteDate { get; set; }
        public string Branch { get; set; }
        /// <summary>
        /// BIllNO differs from BillNo above only in letter case; C# treats them as two separate
        /// properties, so filling one leaves the other null.
        /// </summary>
        public string BIllNO { get; set; }
        public string VoucherNo { get; set; }
        public string Remark { get; set; }
        public string Partyname { get; set; }
        /// <summary>
        /// NetAmount and BillAmt are separate values, and neither is derived from the other here.
        /// </summary>
        public decimal NetAmount { set; get; }
        public bool IsCreditNote { set; get; }
        public string MRSNO { get; set; }

    }
}
