using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Location pick-list row: code and display text.
    /// </summary>
    public class ChgangeLoc
    {
        public string LocCode { get; set; }
        public string Location { get; set; }
    }
}
