using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Date rule of a module.
    /// </summary>
    public class Lannedor_Date_Rules
    {
        public string Module_Code { get; set; }
    }
}
