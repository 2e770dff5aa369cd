using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Customer header row. FirstTimeLogin is 1 on a customer's first app login.
    /// </summary>
    public class lannedor_CUSTHDR
    {
        public string CUSTCD { get; set; }
        public string CUSTNM { get; set; }
        public string custcat { get; set; }
        public int FirstTimeLogin { get; set; }
    }
}
