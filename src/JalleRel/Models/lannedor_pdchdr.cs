using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// PRS/DRS header row; PRSDate is text (style 6).
    /// </summary>
    public class lannedor_pdchdr
    {
        public string PDCNO { get; set; }
        public string PDCTY { get; set; }
        public string PRSDate { get; set; }
        public string Manualpdcno { get; set; }
    }
}
