/*
 * Backs a vendor ITC credit note screen: the note number and date, vendor code and date, branch,
 * state and bill details, GST rates and amounts for each tax kind, a date range, an account code
 * pair, and a list of bill rows in ITCNoteModeVendorlList. Each row holds vendor, state and GST
 * fields and a selection flag, and may hold a nested list of rows.
 */
using OBLELIN.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace JalleRel.ViewModels {
    public class ITCreditNoteVendorModel {

        public string stringBIllNO { get; set; }

        public Lannedor_Account_Details WAD { get; set; }

        public Lannedor_Acc WA { get; set; }

        public string ITCNO { get; set; }


        public DateTime ITCDate { get; set; }

        public string VendorCode { set; get; }
        /// <summary>
        /// VendorDate, ITCDate and BIllDate are non-nullable DateTime and read as DateTime.MinValue
        /// when unset, while the row BillDate is a string.
        /// </summary>
        public DateTime VendorDate { get; set; }

        public string TANNo { get; set; }

        public string Branch { get; set; }

        public string StateCode { get; set; }

        public string AccountCode { set; get; }

        public string SACNO { get; set; }

        public string GSTIN { get; set; }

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



        public List<ITCNoteModeVendorlList> ITCNoteVendorList { get; set; }

        public int Srno { get; set; }

        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }

        public decimal TotalBillAmt { set; get; }
        public decimal PendingAmt { set; get; }


        /// <summary>
        /// TotInvAmt is double here, while TotalBillAmt and PendingAmt are decimal; C# has no
        /// implicit conversion between the two, so mixing them needs an explicit cast.
        /// </summary>
        public double TotInvAmt { set; get; }
        public string fromAcccode { set; get; }
        public string ToAcccode { set; get; }
        public string brcd { set; get; }

        public string ITCStatus { get; set; }

    }

    public class ITCNoteModeVendorlList {


        public int Srno { get; set; }
        public string BILLNO { get; set; }
        public string BillDate { get; set; }
        public decimal GSTAmt { get; set; }
        public decimal BillAmt { set; get; }
        public string VendorCode { set; get; }
        public string VendorName { set; get; }
        /// <summary>
        /// PendingAmt, InvoiceAmt and NetPaidAmt are double, while BillAmt, GSTAmt and SubTotal are
        /// decimal, so arithmetic across them needs explicit conversion, and double values may not
        /// match decimal ones exactly.
        /// </summary>
        public double PendingAmt { set; get; }
        public double InvoiceAmt { set; get; }
        public string StateCode { get; set; }
        public string StateName { set; get; }
        public decimal SubTotal { get; set; }

        public string TANNo { get; set; }
        public string PANNO { get; set; }
        public string GSTType { get; set; }
        public decimal CGSTRate { set; get; }
        public decimal CGSTAmount { set; get; }
        public decimal SGSTRate { set; get; }
        public decimal SGSTAmount { set; get; }
        public decimal IGSTRate { set; get; }
        public decimal IGSTAmount { set; get; }
        public decimal GSTPercentage { get; set; }
        public string gst_registration_no { set; get; }

        public List<ITCNoteModeVendorlList> ITCNoteVendorList { get; set; }
        /// <summary>
        /// IsChk defaults to false, so a row is unchecked unless it is set.
        /// </summary>
        public bool IsChk { set; get; }
        public decimal WithoutGSTAmt { set; get; }
        public double NetPaidAmt { set; get; }
    }
}
