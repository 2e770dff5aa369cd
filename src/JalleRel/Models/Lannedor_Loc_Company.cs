using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Company a location belongs to.
    /// </summary>
    public class Lannedor_Loc_Company
    {
        public string LocCode { get; set; }
        public string CompanyCode { get; set; }
        public string CompanyName { get; set; }
    }
}
