/*
 * Holds one fund advice row. AdviceDt is a DateTime, but ChequeDate is a string, so a cheque date
 * stays unparsed text and may be null. PaymentAmount is a decimal that reads 0 when unset.
 */
using System;
using System.Collections.Generic;

namespace OBLELIN.Models
{
    /// <summary>
    /// Fund advice row of the acknowledgement and cancellation lists.
    /// </summary>
    public class LANNEDOR_Advice_Hdr
    {
        public string Adviceno { get; set; }
        public DateTime AdviceDt { get; set; }
        public string AdviceType { get; set; }
        public string RaisedOn { get; set; }
        public string RaisedBy { get; set; }
        public decimal PaymentAmount { get; set; }
        public string PayMode { get; set; }
        public string ChequeNo { get; set; }
        public string ChequeDate { get; set; }
        public string fromAcccode { get; set; }
        public string Status { get; set; }
    }
}
