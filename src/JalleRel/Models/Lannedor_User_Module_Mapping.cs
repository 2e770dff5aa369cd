using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// User to module mapping row; only passed through.
    /// </summary>
    public class Lannedor_User_Module_Mapping
    {
        public string UserId { get; set; }
        public string ModuleCode { get; set; }
        public string EntryBy { get; set; }
        public DateTime EntryDate { get; set; }
    }
}
