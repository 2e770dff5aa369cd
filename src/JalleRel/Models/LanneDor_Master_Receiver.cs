/*
 * Receiver master row of four strings: code, name, location code and mobile number, with no logic.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Receiver master row.
    /// </summary>
    public class LanneDor_Master_Receiver
    {
        public string ReceiverCode { get; set; }
        public string ReceiverName { get; set; }
        public string LocCode { get; set; }
        public string MobileNo { get; set; }
    }
}
