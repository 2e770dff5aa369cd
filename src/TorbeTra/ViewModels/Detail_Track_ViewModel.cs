/*
 * Holds one docket tracking event. Every property is a string, so the date and time arrive as
 * separate texts exactly as supplied.
 */
using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// One tracking event of a docket.
    /// </summary>
    public class Detail_Track_ViewModel
    {
        public string DOCKNO { get; set; }
        public string sourcehb { get; set; }
        public string ACTIVITY { get; set; }
        public string ASDTDate { get; set; }
        public string ASDTTime { get; set; }
        public string tobh_code { get; set; }
        public string TRACK_CODE { get; set; }
        public string PODLink { get; set; }
    }
}
