using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Warehouse (godown) of a location.
    /// </summary>
    public class lannedor_GODOWNMST
    {
        public string GodownCode { get; set; }
        public string GodownName { get; set; }
        public string LocCode { get; set; }
    }
}
