/*
 * Holds one invoice line. VOL_L, VOL_B, VOL_H and vol_cft are separate decimals, so vol_cft is
 * stored as given and is not computed from the three dimensions here.
 */
using System;
using System.Collections.Generic;

namespace OBLELIN.Models
{
    /// <summary>
    /// Invoice line of a docket.
    /// </summary>
    public class LanneDor_Master_Docket_Invoice
    {
        public int srno { get; set; }
        public string INVNO { get; set; }
        public DateTime INVDT { get; set; }
        public decimal DECLVAL { get; set; }
        public int PKGSNO { get; set; }
        public decimal ACTUWT { get; set; }
        public decimal VOL_L { get; set; }
        public decimal VOL_B { get; set; }
        public decimal VOL_H { get; set; }
        public decimal vol_cft { get; set; }
        public string Part_No { get; set; }
    }
}
