/*
 * Holds one THC summary row. pcamt, ADVAMT and BALAMT are separate decimals with no relation
 * computed here. Financial_Edit and FinStatus are strings rather than bools or enums, so any check
 * on them is a text comparison.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// THC (or PRS/DRS) financial summary row.
    /// </summary>
    public class lannedor_THC_SUMMARY
    {
        public string THCNO { get; set; }
        public decimal pcamt { get; set; }
        public decimal ADVAMT { get; set; }
        public decimal BALAMT { get; set; }
        public string fincmplbr { get; set; }
        public string balamtbrcd { get; set; }
        public string FinStatus { get; set; }
        public string routecd { get; set; }
        public string Financial_Edit { get; set; }
        public string CONTTYP { get; set; }
        public string CONTTYP_Name { get; set; }
        public string vehno { get; set; }
    }
}
