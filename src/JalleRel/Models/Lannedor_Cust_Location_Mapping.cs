using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Customer to location mapping row; only passed through.
    /// </summary>
    public class Lannedor_Cust_Location_Mapping
    {
        public string CUSTCD { get; set; }
        public string CUSTNM { get; set; }
        public string LocCode { get; set; }
        public string EntryBy { get; set; }
        public DateTime EntryDate { get; set; }
    }
}
