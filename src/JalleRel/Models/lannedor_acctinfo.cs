/*
 * Holds one ledger account row. OpenDebit and OpenCredit are kept in two members rather than one
 * signed value, and both read 0 when unset.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Ledger account row.
    /// </summary>
    public class lannedor_acctinfo
    {
        public string Acccode { get; set; }
        public string Accdesc { get; set; }
        public string Acccategory { get; set; }
        public string Company_Acccode { get; set; }
        public string groupcode { get; set; }
        public string brcd { get; set; }
        public string ActiveFlag { get; set; }
        public decimal OpenDebit { get; set; }
        public decimal OpenCredit { get; set; }
    }
}
