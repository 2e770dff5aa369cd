using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Row returned by its operation's procedure.
    /// </summary>
    public class VendorType
    {
        public string CodeId { get; set; }
        public string CodeDesc { get; set; }
    }
}
