using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Customer bill cycle setting row; only passed through.
    /// </summary>
    public class Oblelin_CustomerBillCycleSetting
    {
        public string CustomerCode { get; set; }
        public string CycleType { get; set; }
        public int FromDay { get; set; }
        public int ToDay { get; set; }
    }
}
