using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Customer pickup address; passed through to the app as the procedure returns it.
    /// </summary>
    public class OBLELINPickupRequest_Address
    {
        public string CustomerCode { get; set; }
        public string BRCD { get; set; }
        public string PickupAddress { get; set; }
    }
}
