using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// City route master row.
    /// </summary>
    public class lannedor_rutmas_City
    {
        public string RUTCD { get; set; }
        public string RUTNM { get; set; }
    }
}
