using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Docket rule: its code, pay basis and default value.
    /// </summary>
    public class lannedor_rules_docket
    {
        public string code { get; set; }
        public string paybas { get; set; }
        public string defaultvalue { get; set; }
    }
}
