using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Document required by a state.
    /// </summary>
    public class Lannedor_State_Document
    {
        public string StateCode { get; set; }
        public string DocumentName { get; set; }
    }
}
