using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Tracking view with the user's access to it.
    /// </summary>
    public class Lannedor_View_Track
    {
        public string chacked { get; set; }
        public string Level0Text { get; set; }
        public string Level1Text { get; set; }
        public string DOC_Called_AS { get; set; }
        public string L0_App_Module { get; set; }
        public string L1_App_Module { get; set; }
        public string App_Module { get; set; }
    }
}
