using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Asset code row of USP_GetASSETCODE.
    /// </summary>
    public class LANNEDOR_GENERAL_ASSETMASTER
    {
        public string assetcd { get; set; }
        public string assetname { get; set; }
    }
}
