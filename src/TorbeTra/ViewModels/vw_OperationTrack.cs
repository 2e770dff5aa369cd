/*
 * Holds one operation tracking row of a docket as plain properties.
 */
using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Operation tracking row; passed through to the app as the procedure returns it.
    /// </summary>
    public class vw_OperationTrack
    {
        public string DOCKNO { get; set; }
        public string DOCKSF { get; set; }
        /// <summary>
        /// DOCKDT is a real DateTime while ASDTDate and ASDTTime are strings, so a NULL docket date
        /// maps to DateTime.MinValue but a NULL event date maps to null.
        /// </summary>
        public DateTime DOCKDT { get; set; }
        public string ORGNCD { get; set; }
        public string DESTCD { get; set; }
        public int PKGSNO { get; set; }
        public decimal ACTUWT { get; set; }
        public string PARTY_CODE { get; set; }
        public string PARTY_NAME { get; set; }
        public string LOCATION { get; set; }
        public string ACTIVITY { get; set; }
        public string ASDTDate { get; set; }
        public string ASDTTime { get; set; }
        public string NEXT_LOCATION { get; set; }
        public string TRACK_CODE { get; set; }
    }
}
