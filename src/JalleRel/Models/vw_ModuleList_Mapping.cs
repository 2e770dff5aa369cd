using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Module pick list for user/module mapping; only passed through.
    /// </summary>
    public class vw_ModuleList_Mapping
    {
        public string ModuleCode { get; set; }
        public string ModuleName { get; set; }
    }
}
