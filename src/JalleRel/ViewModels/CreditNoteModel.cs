/*
 * Backs a credit note screen: header fields for the note, the customer and the bill, GST rates and
 * amounts for each tax kind, TDS, totals and a date range, and a list of docket rows in
 * CreditNoteModelList. The account types Lannedor_Account_Details and Lannedor_Acc come from the
 * imported OBLELIN.Models namespace. Each row can hold a further list of rows, so the data can
 * nest. Nothing here computes a value; every amount and rate is whatever the caller assigns.
 */
using OBLELIN.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace JalleRel.ViewModels {
    public class CreditNoteModel {

        /// <summary>
        /// WAD holds one Lannedor_Account_Details and WADListing holds a list of them, while
        /// WADList is the list form of the Lannedor_Acc type held in WA.
        /// </summary>
        public Lannedor_Account_Details WAD { get; set; }

        public List<Lannedor_Account_Details> WADListing { get; set; }

        public Lannedor_Acc WA { get; set; }

        public List<Lannedor_Acc> WADList { get; set; }

        public decimal HdnServiceTaxRate { get; set; }

        public decimal HdnEduCessRate { get; set; }

        public decimal HdnHEduCessRate { get; set; }


        public string CreditNO { get; set; }


        /// <summary>
        /// CreditDate and BIllDate are DateTime, while DocketDate and CreditNoteDate below are
        /// strings, so the two kinds need different handling when filled or read.
        /// </summary>
        public DateTime CreditDate { get; set; }

        public string TANNo { get; set; }

        public string Branch { get; set; }

        public string AccountCode { get; set; }

        public string SACNO { get; set; }

        public string GSTIN { get; set; }

        public bool WithoutBill { get; set; }

        public string CustCode { get; set; }

        public string CustName { get; set; }

        public string BIllNo { get; set; }

        public string GSTType { get; set; }
        public decimal GSTPercentage { get; set; }

        public DateTime BIllDate { get; set; }

        public string Remarks { get; set; }

        /// <summary>
        /// Each tax kind has a separate rate and amount, and nothing here derives the amount from
        /// the rate.
        /// </summary>
        public decimal SGSTRate { get; set; }

        public decimal SGSTAmt { get; set; }

        public decimal CGSTRate { get; set; }

        public decimal CGSTAmt { get; set; }

        public decimal UTGSTAmt { get; set; }

        public decimal UTGSTRate { get; set; }

        public decimal IGSTRate { get; set; }

        public decimal IGSTAmt { get; set; }

        public decimal TDSAmt { get; set; }

        public decimal TDSRate { get; set; }

        public decimal CreditNoteAmt { get; set; }

        public string Cust_State { get; set; }

        public decimal ExclGstAmt { get; set; }



        public decimal Total { get; set; }

        /// <summary>
        /// Srno through IsApplied repeat row-level fields at the top level, alongside the row list.
        /// </summary>
        public List<CreditNoteModelList> CreditNoteDocketList { get; set; }
        public int Srno { get; set; }
        public string DocketNo { get; set; }
        public string DocketDate { get; set; }
        public string CreditNoteNo { get; set; }
        public string CreditNoteDate { get; set; }
        public bool IsApplied { get; set; }
        public string HidbillNo { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }

    }

    public class CreditNoteModelList {
        public int Srno { get; set; }
        public string DocketNo { get; set; }
        public string BillNo { get; set; }
        public string BillDate { get; set; }
        public string CustCode { get; set; }
        public string CustName { get; set; }
        public string StateCode { get; set; }
        public string CustGSTNo { get; set; }
        public string TANNo { get; set; }
        public string PANNO { get; set; }
        public string CreditNoteNo { get; set; }
        public string CreditNoteDate { get; set; }
        public decimal CreditNoteAmt { get; set; }
        public decimal GSTPercentage { get; set; }
        public string GSTType { get; set; }

        public bool IsCreditNot { set; get; }

        public decimal BillAmt { set; get; }
        public string DocketDate { set; get; }
        public decimal SubTotal { get; set; }
        public decimal ExclGstAmt { get; set; }
        public decimal Total { get; set; }
        /// <summary>
        /// A row can hold its own list of rows, which stays null until assigned.
        /// </summary>
        public List<CreditNoteModelList> CreditNoteDocketList { get; set; }

    }
}
