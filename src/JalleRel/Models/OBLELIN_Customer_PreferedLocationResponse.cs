using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Status row of the PRQ and preferred-location procedures; STATUS 1 is success.
    /// </summary>
    public class OBLELIN_Customer_PreferedLocationResponse
    {
        public int STATUS { get; set; }
        public string MESSAGE { get; set; }
    }
}
