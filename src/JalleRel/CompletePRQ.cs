using System;
using System.Collections.Generic;

namespace JalleRel
{
    /// <summary>
    /// Pickup request completed by the driver with the actual weight and packages.
    /// </summary>
    public class CompletePRQ
    {
        public string UserName { get; set; }
        public string Brcd { get; set; }
        public string DriverId { get; set; }
        public string PrqNo { get; set; }
        public decimal ActualWeight { get; set; }
        public int ActualPKGS { get; set; }
    }
}
