using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Task type pick list of the SM task screen; only passed through.
    /// </summary>
    public class TaskTypeList
    {
        public int TaskTypeID { get; set; }
        public string TaskType { get; set; }
    }
}
