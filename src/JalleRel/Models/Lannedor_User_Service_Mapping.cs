using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// User to service mapping row; only passed through.
    /// </summary>
    public class Lannedor_User_Service_Mapping
    {
        public string UserId { get; set; }
        public string ServiceCode { get; set; }
        public string EntryBy { get; set; }
        public DateTime EntryDate { get; set; }
    }
}
