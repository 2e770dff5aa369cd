using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Vehicle type master row.
    /// </summary>
    public class lannedor_Vehicle_Type
    {
        public string TYPE_CODE { get; set; }
        public string TYPE_NAME { get; set; }
    }
}
