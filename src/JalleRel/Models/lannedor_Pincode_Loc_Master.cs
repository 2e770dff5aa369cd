using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Pincode to location row; filled only from the procedures.
    /// </summary>
    public class lannedor_Pincode_Loc_Master
    {
        public string pincode { get; set; }
        public string cityname { get; set; }
        public string Area { get; set; }
        public string LocCode { get; set; }
        public string LocName { get; set; }
    }
}
