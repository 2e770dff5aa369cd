using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Item code pick list row of GRN generation.
    /// </summary>
    public class POGRNGenerationDetails
    {
        public string IteamName { get; set; }
        public string ICode { get; set; }
    }
}
