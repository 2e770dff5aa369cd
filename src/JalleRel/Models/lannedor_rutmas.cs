using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Route master row.
    /// </summary>
    public class lannedor_rutmas
    {
        public string RUTCD { get; set; }
        public string RUTNM { get; set; }
    }
}
