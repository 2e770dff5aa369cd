using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Scheduled-maintenance task header; VEH_TYPE_CODEValue is the vehicle type code(s) sent on save.
    /// </summary>
    public class Lannedor_Fleet_SM_Task_Hdr
    {
        public int SMTask_Id { get; set; }
        public string VEH_TYPE_CODE { get; set; }
        public string VEH_TYPE_CODEValue { get; set; }
        public string Entry_By { get; set; }
    }
}
