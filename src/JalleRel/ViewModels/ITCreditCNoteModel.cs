/*
 * Backs a customer ITC credit note screen: the note number and date, customer, bill and branch
 * details, GST rates and amounts for each tax kind, a date range, an account code pair, a status,
 * and a list of bill rows in ITCCreditNoteModelList. Each row carries its own GST rate and amount
 * fields and a selection flag, and may hold a nested list of rows. All money values are decimal,
 * so sums across header and rows need no type conversion.
 */
using OBLELIN.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace JalleRel.ViewModels {
    public class ITCreditCNoteModel {

        /// <summary>
        /// stringBIllNO is a separate property from BIllNo below, and neither is filled from the
        /// other here.
        /// </summary>
        public string stringBIllNO { get; set; }


        public Lannedor_Account_Details WAD { get; set; }

        public List<Lannedor_Account_Details> WADListing { get; set; }

        public Lannedor_Acc WA { get; set; }

        public List<Lannedor_Acc> WADList { get; set; }


        public string ITCNO { get; set; }


        public DateTime ITCDate { get; set; }

        public string TANNo { get; set; }

        public string Branch { get; set; }

        public string AccountCode { get; set; }

        public string SACNO { get; set; }

        public string GSTIN { get; set; }

        public bool WithoutBill { get; set; }

        public string CustCode { get; set; }

        public string CustName { get; set; }

        public string BIllNo { get; set; }

        public decimal GSTPercentage { get; set; }

        public DateTime BIllDate { get; set; }

        public string Remarks { get; set; }

        public decimal SGSTRate { get; set; }

        public decimal SGSTAmt { get; set; }

        public decimal CGSTRate { get; set; }

        public decimal CGSTAmt { get; set; }

        public decimal UTGSTAmt { get; set; }

        public decimal UTGSTRate { get; set; }

        public decimal IGSTRate { get; set; }

        public decimal IGSTAmt { get; set; }

        public string Cust_State { get; set; }

        public List<ITCCreditNoteModelList> ITCCreditNoteCustList { get; set; }

        public int Srno { get; set; }

        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }

        /// <summary>
        /// TotalBillAmt, PendingAmt and TotInvAmt are plain stored values; the model does not sum
        /// the rows into them.
        /// </summary>
        public decimal TotalBillAmt { set; get; }
        public decimal PendingAmt { set; get; }

        public decimal TotInvAmt { set; get; }

        public string fromAcccode { set; get; }
        public string ToAcccode { set; get; }
        public string brcd { set; get; }

        public string ITCStatus { get; set; }



    }

    public class ITCCreditNoteModelList {



        public int Srno { get; set; }
        public string BILLNO { get; set; }
        public string BillDate { get; set; }
        public string CustCode { get; set; }
        public string CustName { get; set; }
        public string StateCode { get; set; }

        public string StateName { set; get; }
        public string CustGSTNo { get; set; }
        public string TANNo { get; set; }
        public string PANNO { get; set; }
        public decimal GSTPercentage { get; set; }
        public decimal GSTAmt { get; set; }
        public string GSTType { get; set; }
        public decimal BillAmt { set; get; }
        public decimal SubTotal { get; set; }
        /// <summary>
        /// Null until assigned.
        /// </summary>
        public List<ITCCreditNoteModelList> ITCCreditNoteCustList { get; set; }
        public decimal TotalBillAmt { set; get; }
        public decimal PendingAmt { set; get; }
        /// <summary>
        /// IsChk defaults to false, so a row counts as unchecked unless the caller sets it.
        /// </summary>
        public bool IsChk { set; get; }

        public decimal InvoiceAmt { get; set; }

        /// <summary>
        /// Rows use names such as CGSTAmount, while the header uses CGSTAmt, so copying between
        /// them must map each name by hand.
        /// </summary>
        public decimal CGSTRate { set; get; }
        public decimal CGSTAmount { set; get; }
        public decimal UTGSTRate { set; get; }
        public decimal UTGSTAmount { set; get; }
        public decimal SGSTRate { set; get; }
        public decimal SGSTAmount { set; get; }
        public decimal IGSTRate { set; get; }
        public decimal IGSTAmount { set; get; }

        /// <summary>
        /// WithoutGSTAmt is stored separately from InvoiceAmt and BillAmt, and no relation between
        /// them is enforced.
        /// </summary>
        public decimal WithoutGSTAmt { set; get; }
        public string gst_registration_no { set; get; }
    }
}
