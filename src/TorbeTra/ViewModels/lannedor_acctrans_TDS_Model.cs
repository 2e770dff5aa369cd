using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// TDS deducted by a customer on a money receipt, with its Form 16 receipt.
    /// </summary>
    public class lannedor_acctrans_TDS_Model
    {
        public int Srno { get; set; }
        public string MRSNO { get; set; }
        public string BillNO { get; set; }
        public string CustCode { get; set; }
        public decimal TDSAmt { get; set; }
        public DateTime TDSDate { get; set; }
        public string FORM16_RCV_STATUS { get; set; }
        public string FORM16_RCV_COPYNM { get; set; }
        public string FORM16_RCV_DT { get; set; }
    }
}
