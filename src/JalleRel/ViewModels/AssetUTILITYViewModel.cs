using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Filter of the asset assign/reassign/dump listing.
    /// </summary>
    public class AssetUTILITYViewModel
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string LocCode { get; set; }
        public string TYPE { get; set; }
    }
}
