using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Module rule row.
    /// </summary>
    public class Lannedor_Modules_Rules
    {
        public string Module_Code { get; set; }
    }
}
