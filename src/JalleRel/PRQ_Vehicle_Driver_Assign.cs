using System;
using System.Collections.Generic;

namespace JalleRel
{
    /// <summary>
    /// Vehicle and driver assigned to a pickup request.
    /// </summary>
    public class PRQ_Vehicle_Driver_Assign
    {
        public string VehicleNo { get; set; }
        public string AssignBy { get; set; }
        public string DriverID { get; set; }
        public string DriverName { get; set; }
        public string PRQNo { get; set; }
    }
}
