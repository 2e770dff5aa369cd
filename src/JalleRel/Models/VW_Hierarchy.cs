using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Location hierarchy row; filled only from the view.
    /// </summary>
    public class VW_Hierarchy
    {
        public string CodeId { get; set; }
        public string CodeDesc { get; set; }
    }
}
