using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Location code pick list row; also a code and description (delivery reasons).
    /// </summary>
    public class vw_Master_General
    {
        public string Loccode { get; set; }
        public string CodeId { get; set; }
        public string CodeDesc { get; set; }
    }
}
