/*
 * Plain property bag for one cheque row, with no logic; the amount is decimal and the cheque date
 * a DateTime, while the clearing and bounce fields are text.
 */
using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Cheque register row: a cheque received on a money receipt.
    /// </summary>
    public class CHQ_Register_Details_DET
    {
        public string chqno { get; set; }
        public DateTime chqdt { get; set; }
        public decimal chqamt { get; set; }
        public string banknm { get; set; }
        public string ptmscd { get; set; }
        public string brcd { get; set; }
        public string MRSNO { get; set; }
        public string chq_clear { get; set; }
        public string Bounced { get; set; }
        /// <summary>
        /// Text, unlike chqdt, so it may be null.
        /// </summary>
        public string BounceDate { get; set; }
    }
}
