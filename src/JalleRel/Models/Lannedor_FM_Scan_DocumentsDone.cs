using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Outcome of a POD scan-document save.
    /// </summary>
    public class Lannedor_FM_Scan_DocumentsDone
    {
        public string Status { get; set; }
    }
}
