using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// PRS arrival screen: the PRS being arrived.
    /// </summary>
    public class PRSArrivalsViewModel
    {
        public PRSArrivalsDetailViewModel PAVM { get; set; }
    }
}
