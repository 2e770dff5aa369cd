using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Reply to a customer password change.
    /// </summary>
    public class lannedor_CUSTHDR_Android_Response
    {
        public string Status { get; set; }
        public string Message { get; set; }
    }
}
