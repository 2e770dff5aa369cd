using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Filter of the loading/unloading charge review list.
    /// </summary>
    public class LoadingUnloadingDataChange
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string Branch { get; set; }
        public string Type { get; set; }
        public string DocumentNo { get; set; }
    }
}
