using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Location code pick list row.
    /// </summary>
    public class vw_Master_General
    {
        public string Loccode { get; set; }
    }
}
