using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// One fixed-asset unit (allotment) received on a GRN: allotcd is the asset's prefix and a five-digit serial.
    /// </summary>
    public class lannedor_FAALLOT_DET
    {
        public string allotcd { get; set; }
        public string assetcd { get; set; }
        public string loccode { get; set; }
        public string ENTRYBY { get; set; }
        public DateTime? ENTRYON { get; set; }
        public string FIXEDASSETCD { get; set; }
        public string activeflag { get; set; }
        public decimal billamt { get; set; }
        public string description_detail { get; set; }
        public string grpcd { get; set; }
        public decimal DEPRATE { get; set; }
        public string DEPmethod { get; set; }
        public string EmpCode { get; set; }
        public string WaveOff { get; set; }
        public string WaveOffRemarks { get; set; }
    }
}
