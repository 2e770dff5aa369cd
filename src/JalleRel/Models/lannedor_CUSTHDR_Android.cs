/*
 * Holds only settable string properties and no logic, so it enforces no rules; null or empty
 * values pass through unchanged to whatever reads them.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Customer app password change (JSON key Cust_Change_Pass).
    /// </summary>
    public class lannedor_CUSTHDR_Android
    {
        public string CUSTCD { get; set; }
        public string CUSTPASS { get; set; }
        public string UserName { get; set; }
        public string Location { get; set; }
        public string Company { get; set; }
        public string IMEINo { get; set; }
    }
}
