using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Customer bill row (vendor bills for a debit note come in the same shape).
    /// </summary>
    public class lannedor_BILLMST
    {
        public string BillNO { get; set; }
        public DateTime BGNDT { get; set; }
        public string BBRCD { get; set; }
        public string PTMSCD { get; set; }
        public string PTMSNM { get; set; }
        public decimal BILLAMT { get; set; }
        public decimal PENDAMT { get; set; }
        public string BillStatus { get; set; }
        public string BillType { get; set; }
    }
}
