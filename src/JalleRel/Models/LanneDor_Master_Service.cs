using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Service master row; only active services are listed.
    /// </summary>
    public class LanneDor_Master_Service
    {
        public string ServiceCode { get; set; }
        public string ServiceName { get; set; }
        public string Active { get; set; }
    }
}
