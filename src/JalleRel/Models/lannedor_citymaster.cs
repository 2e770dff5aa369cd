using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// City master row; filled only from the city list procedures.
    /// </summary>
    public class lannedor_citymaster
    {
        public int CityCode { get; set; }
        public string CityName { get; set; }
        public string StateCode { get; set; }
    }
}
