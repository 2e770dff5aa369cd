using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Stop (city) of a city route, in order.
    /// </summary>
    public class lannedor_ruttran_City
    {
        public string RUTCD { get; set; }
        public int SrNo { get; set; }
        public string CityName { get; set; }
    }
}
