/*
 * Holds one module rule as plain strings: a module code and name, a rule description and its
 * RULE_Y_N flag.
 */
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
        public string Module_Name { get; set; }
        public string RULE_DESC { get; set; }
        public string RULE_Y_N { get; set; }
    }
}
