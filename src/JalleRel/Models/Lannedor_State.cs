using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// State master row; filled only from the state list procedures.
    /// </summary>
    public class Lannedor_State
    {
        public string StateCode { get; set; }
        public string StateName { get; set; }
    }
}
