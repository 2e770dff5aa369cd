using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Customer preferred pickup location.
    /// </summary>
    public class OBLELIN_Customer_PreferedLocation
    {
        public string BRCD { get; set; }
        public string EntryBy { get; set; }
    }
}
