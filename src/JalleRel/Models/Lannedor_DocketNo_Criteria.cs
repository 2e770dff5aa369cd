using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Filter of the tab app DRS docket list (JSON key DRSJson).
    /// </summary>
    public class Lannedor_DocketNo_Criteria
    {
        public string DRSNO { get; set; }
        public string BRCD { get; set; }
        public string UserName { get; set; }
        public string CompanyCode { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string IMEINo { get; set; }
    }
}
