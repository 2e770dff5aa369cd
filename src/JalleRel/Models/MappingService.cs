using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Mapping list row; only passed through.
    /// </summary>
    public class MappingService
    {
        public string ServiceCode { get; set; }
        public string ServiceName { get; set; }
    }
}
