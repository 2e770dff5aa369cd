using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Customer to service mapping row; only passed through.
    /// </summary>
    public class Lannedor_Cust_Service_Mapping
    {
        public string MapType { get; set; }
        public string ServiceCode { get; set; }
        public string CUSTCD { get; set; }
        public string CUSTNM { get; set; }
        public string Scode { get; set; }
        public string EntryBy { get; set; }
        public DateTime EntryDate { get; set; }
    }
}
