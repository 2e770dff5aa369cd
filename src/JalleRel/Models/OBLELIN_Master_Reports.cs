using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Report with the user's access to it.
    /// </summary>
    public class OBLELIN_Master_Reports
    {
        public int ReportId { get; set; }
        public string ReportName { get; set; }
        public string ReportType { get; set; }
        public string ReportSubType { get; set; }
        public string HasAccess { get; set; }
    }
}
