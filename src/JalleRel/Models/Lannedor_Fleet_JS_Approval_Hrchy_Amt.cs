using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Jobsheet approval amount of a location hierarchy level, with the level name (CODEDESC).
    /// </summary>
    public class Lannedor_Fleet_JS_Approval_Hrchy_Amt
    {
        public int ID { get; set; }
        public string CODEDESC { get; set; }
        public string LOC_HRCHY_CODE { get; set; }
        public string JS_TYPE { get; set; }
        public decimal LOC_APPROVE_AMT { get; set; }
        public string UPDATE_BY { get; set; }
        public decimal LOC_APPROVE_AMT_BANK { get; set; }
    }
}
