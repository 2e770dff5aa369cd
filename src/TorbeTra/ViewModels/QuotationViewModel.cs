/*
 * Data-only classes for quotations, built from header, detail, contact, company and GST compliance
 * model types in the OBLELIN and JalleRel namespaces. The larger classes pair a single object with
 * a list of the same model type, such as objQt with ListQuotationHeader or objCL with ListobjCL.
 * QuotationViewModel also keeps its charges in separate lists. No class here computes totals or
 * validates input, so every reference property starts null.
 */
using System;
using System.Collections.Generic;
using System.Web;
using OBLELIN.Models;
using JalleRel.Models;

namespace TorbeTra.ViewModels
{
    public class QuotationViewModel
    {
        public Oblelin_Quotation_Header objQt { get; set; }
        public List<Oblelin_Quotation_Details> ListQuotationDetails { get; set; }
        public List<QuotationCharges> ListCharges { get; set; }
        public Oblelin_Quotation_Master_Contact objContact { get; set; }
        public Oblelin_Quotation_Master_Company objCompany { get; set; }
        public List<Oblelin_Quotation_Header> ListQuotationHeader { get; set; }

        /// <summary>
        /// ListChargesD and the four per-mode lists all use QuickDocketBalancecharges, so the same
        /// charge shape is kept once per list.
        /// </summary>
        public List<QuickDocketBalancecharges> ListChargesD { get; set; }
        /// <summary>
        /// SubTotal and DiscPer are plain decimals set by the caller. No property ties SubTotal to
        /// the charge lists or applies DiscPer to it.
        /// </summary>
        public decimal SubTotal { get; set; }

        public List<QuickDocketBalancecharges> ListChargesRoad { get; set; }
        public List<QuickDocketBalancecharges> ListChargesTrain { get; set; }
        public List<QuickDocketBalancecharges> ListChargesAir { get; set; }
        public List<QuickDocketBalancecharges> ListChargesFTL { get; set; }


        /// <summary>
        /// ListRate and ListCharge share the OBLELIN_QuickWuotationRateCharge row type and differ
        /// only in which list a row is placed in.
        /// </summary>
        public List<OBLELIN_QuickWuotationRateCharge> ListRate { get; set; }
        public List<OBLELIN_QuickWuotationRateCharge> ListCharge { get; set; }

        public string QuotationNo { get; set; }
        public string CustomerName { get; set; }
        /// <summary>
        /// CantactPerson and ContactName are two separate strings, and nothing here copies one into
        /// the other.
        /// </summary>
        public string CantactPerson { get; set; }
        public string ContactName { get; set; }
        public string ToMail { get; set; }
        public decimal DiscPer { get; set; }
        public string Level { get; set; }
    }

    public class QuotationViewModelForDocket
    {
        public Oblelin_Quotation_Header objQtHdr { get; set; }
        public Oblelin_Quotation_Details objQtDet { get; set; }
        public List<Oblelin_Quotation_Details> ListQuotationDetails { get; set; }
    }

    /// <summary>
    /// FromDate and ToDate are non-nullable, so an unset filter date reads as DateTime.MinValue.
    /// QuotationNo may be null.
    /// </summary>
    public class QuotationFilter
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string QuotationNo { get; set; }
    }
    /// <summary>
    /// Pairs a single header and filter with lists of each. Nothing here relates ListCQH to QF.
    /// </summary>
    public class ViewPrintQuotation
    {
        public Oblelin_Quotation_Header CQH { get; set; }
        public List<Oblelin_Quotation_Header> ListCQH { get; set; }
        public QuotationFilter QF { get; set; }
        public List<QuotationFilter> ListQF { get; set; }
    }

    /// <summary>
    /// Holds one mail notification with both a single attachment and a list of attachments, plus
    /// the contact.
    /// </summary>
    public class QuotationMailViewModel
    { 
        public Oblelin_MailSms_Notification objCMN { get; set; }
        public Oblelin_Mail_Notification_Attachments objCMNA { get; set; }
        public List<Oblelin_Mail_Notification_Attachments> ListobjCMNA { get; set; }
        public Oblelin_Quotation_Master_Contact objContact { get; set; }
    }

    /// <summary>
    /// Holds the same GST compliance members as QuotationCompanyViewModel. This class adds a single
    /// objCL and names its contact objQMC, whereas the other adds listCCGSTD and names its contact
    /// objContract.
    /// </summary>
    public class QuotationContactViewModel
    {
        public Oblelin_Quotation_Master_Contact objQMC { get; set; }
        public Oblelin_Client_Contact_Details objCL { get; set; }
        public List<Oblelin_Client_Contact_Details> ListobjCL { get; set; }
        public Oblelin_GST_ContactCompliance_Header objCCH { get; set; }
        public Oblelin_GST_ContactCompliance_Code_Service objCCS { get; set; }
        public List<Oblelin_GST_ContactCompliance_Code_Service> ListobjCCS { get; set; }
        public Oblelin_GST_ContactCompliance_State_GST objCSG { get; set; }
        public Oblelin_Quotation_Master_Company objCompany { get; set; }
        public List<Oblelin_GST_ContactCompliance_State_GST> ListobjCSG { get; set; }
    }

    public class QuotationCompanyViewModel
    {
        public Oblelin_Quotation_Master_Contact objContract { get; set; }
        public List<Oblelin_Client_Contact_Details> ListobjCL { get; set; }
        public Oblelin_GST_ContactCompliance_Header objCCH { get; set; }
        public Oblelin_GST_ContactCompliance_Code_Service objCCS { get; set; }
        public List<Oblelin_GST_ContactCompliance_Code_Service> ListobjCCS { get; set; }
        public Oblelin_GST_ContactCompliance_State_GST objCSG { get; set; }
        public Oblelin_Quotation_Master_Company objCompany { get; set; }
        public List<Oblelin_GST_ContactCompliance_State_GST> ListobjCSG { get; set; }
        public List<OblelinCustomerGSTDetails> listCCGSTD { get; set; }
    }

    /// <summary>
    /// Mirrors the core of QuotationViewModel but uses the RateQuot header and detail types in
    /// place of the Quotation ones.
    /// </summary>
    public class QuotContractViewModel
    {
        public Oblelin_RateQuot_Header objQt { get; set; }
        public List<Oblelin_RateQuot_Details> ListChargeDetails { get; set; }
        public Oblelin_Quotation_Master_Contact objContact { get; set; }
        public Oblelin_Quotation_Master_Company objCompany { get; set; }
    }

    public class QuotationListExcelModel
    {
        public List<Oblelin_Quotation_Lists> ObjQuotationlst { get; set; }

    }
    /// <summary>
    /// Every column is a string, rates included, so values are carried as text without conversion.
    /// </summary>
    public class Oblelin_Quotation_Lists
    {
        public string ADDITIONAL_CHARGES { get; set; }
        public string TransitMode { get; set; }
        public string Rate { get; set; }
        public string SURFACEEXPRESS { get; set; }
        public string AIR { get; set; }
        public string TRAIN { get; set; }

    }
}
