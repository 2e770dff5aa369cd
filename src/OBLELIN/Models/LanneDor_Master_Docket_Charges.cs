using System;
using System.Collections.Generic;

namespace OBLELIN.Models
{
    /// <summary>
    /// Charges of a docket for the financial edit, with the docket's EDD, billing branch, tax payer and COD amount.
    /// </summary>
    public class LanneDor_Master_Docket_Charges
    {
        public string DOCKNO { get; set; }
        public decimal FREIGHT { get; set; }
        public decimal SubTotal { get; set; }
        public decimal SVCTAX { get; set; }
        public decimal DKTTOT { get; set; }
        public string edd { get; set; }
        public string billedat { get; set; }
        public string staxregno { get; set; }
        public string stax_paidby { get; set; }
        public decimal codamt { get; set; }
        public decimal FOVCalculated { get; set; }
        public decimal KKCRate { get; set; }
        public decimal KKCAmount { get; set; }
    }
}
