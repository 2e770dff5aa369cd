using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// City to location mapping row; filled only from the procedures.
    /// </summary>
    public class Lannedor_master_CityLocationMapping
    {
        public string City { get; set; }
        public string LocCode { get; set; }
    }
}
