using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Document that has DCR books.
    /// </summary>
    public class vw_DocumentName_DCR
    {
        public string CodeID { get; set; }
        public string CodeDesc { get; set; }
    }
}
