using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Code type header row (also used for the vehicle part list).
    /// </summary>
    public class LanneDor_Master_CodeTypes
    {
        public string Id { get; set; }
        public string HeaderCode { get; set; }
        public string Activeflag_YN { get; set; }
    }
}
