using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Pickup request (PRQ) row with its origin coordinates.
    /// </summary>
    public class OBLELINPickupRequest
    {
        public string OriginLat { get; set; }
        public string OriginLong { get; set; }
        public string PRQNo { get; set; }
        public string BRCD { get; set; }
    }
}
