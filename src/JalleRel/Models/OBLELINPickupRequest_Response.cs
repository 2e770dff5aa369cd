using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Status row of a pickup request submit; STATUS 1 with MESSAGE "DONE" is success.
    /// </summary>
    public class OBLELINPickupRequest_Response
    {
        public int STATUS { get; set; }
        public string MESSAGE { get; set; }
        public string PRQNO { get; set; }
    }
}
