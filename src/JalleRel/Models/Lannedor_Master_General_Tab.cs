using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// General master code row as the apps read it (status lists, app versions).
    /// </summary>
    public class Lannedor_Master_General_Tab
    {
        public string CodeType { get; set; }
        public string CodeId { get; set; }
        public string CodeDesc { get; set; }
    }
}
