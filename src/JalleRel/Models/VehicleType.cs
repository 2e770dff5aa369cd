using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Vehicle type (code and name).
    /// </summary>
    public class VehicleType
    {
        public string TYPE_CODE { get; set; }
        public string TYPE_NAME { get; set; }
    }
}
