using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Scheduled-maintenance task header with its vehicle model names.
    /// </summary>
    public class SMTaskList
    {
        public int SMTask_Id { get; set; }
        public string VEH_TYPE_CODE { get; set; }
        public string VEH_TYPE_NAME { get; set; }
    }
}
