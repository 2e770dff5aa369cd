using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// General task of a fleet work group, with its task type description.
    /// </summary>
    public class LANNEDOR_FLEET_GENERALTASKMST
    {
        public int W_GRPCD { get; set; }
        public string TASKCD { get; set; }
        public string TASKDESC { get; set; }
        public string LABOUR_HRS { get; set; }
        public string ACTIVE_FLAG { get; set; }
        public string TASKTYP { get; set; }
        public string TASKTYPDesc { get; set; }
    }
}
