/*
 * Holds one customer address keyed by AddID and CustCode. Pincode is a string, so leading zeros
 * are kept.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Customer address master row.
    /// </summary>
    public class lannedor_master_CustAddresses
    {
        public string AddID { get; set; }
        public string CustCode { get; set; }
        public string Address { get; set; }
        public string Pincode { get; set; }
    }
}
