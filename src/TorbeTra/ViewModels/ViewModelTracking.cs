using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Tracking of a docket: header rows and events.
    /// </summary>
    public class ViewModelTracking
    {
        public List<TrackingViewModel> Header { get; set; }
        public List<Detail_Track_ViewModel> Details { get; set; }
    }
}
