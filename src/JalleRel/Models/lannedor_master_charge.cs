using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Charge master row; the column named operator is read as operator1.
    /// </summary>
    public class lannedor_master_charge
    {
        public string chargecode { get; set; }
        public string chargename { get; set; }
        public string chargetype { get; set; }
        public string basedon { get; set; }
        public string basecode { get; set; }
        public string booktimeflag { get; set; }
        public string deltimeflag { get; set; }
        public string activeflag { get; set; }
        public string varybyloc { get; set; }
        public string operator1 { get; set; }
    }
}
