using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Service to location mapping row; only passed through.
    /// </summary>
    public class Lannedor_Service_Location_Mapping
    {
        public string ServiceCode { get; set; }
        public string LocCode { get; set; }
        public string EntryBy { get; set; }
        public DateTime EntryDate { get; set; }
    }
}
