using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Internal movement document row; filled only from the procedures.
    /// </summary>
    public class OBLELIN_Internal_Movement
    {
        public string IMNo { get; set; }
        public DateTime IMDate { get; set; }
        public string FromLoc { get; set; }
        public string ToLoc { get; set; }
        public string Description { get; set; }
        public string MFNo { get; set; }
        public string Movement { get; set; }
    }
}
