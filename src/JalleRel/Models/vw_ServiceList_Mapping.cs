using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Service pick list for user/module mapping; only passed through.
    /// </summary>
    public class vw_ServiceList_Mapping
    {
        public string ServiceCode { get; set; }
        public string ServiceName { get; set; }
    }
}
