using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Module with the user's access to it.
    /// </summary>
    public class ModuleAcessModel
    {
        public string ModuleCode { get; set; }
        public string ModuleName { get; set; }
        public string ParentCode { get; set; }
        public int ModuleLevel { get; set; }
        public string HasAccess { get; set; }
    }
}
