using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Customer group master row.
    /// </summary>
    public class lannedor_GRPMST
    {
        public string GRPCD { get; set; }
        public string GRPNM { get; set; }
    }
}
