using System;
using System.Collections.Generic;

namespace JalleRel
{
    /// <summary>
    /// Driver accepting or declining a pickup request.
    /// </summary>
    public class AssignRemoveDriver
    {
        public string DriverID { get; set; }
        public string VehicleNo { get; set; }
        public string UserName { get; set; }
        public string Brcd { get; set; }
        public string PRQNo { get; set; }
        public string Flag { get; set; }
    }
}
