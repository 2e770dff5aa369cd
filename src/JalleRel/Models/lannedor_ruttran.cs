using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Stop (location) of a route, in order.
    /// </summary>
    public class lannedor_ruttran
    {
        public string RUTCD { get; set; }
        public int SrNo { get; set; }
        public string LocCode { get; set; }
    }
}
