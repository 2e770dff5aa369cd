using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Vehicle trip row of SIM-based tracking; filled only from the procedure.
    /// </summary>
    public class Vehicle_Trip_DetList
    {
        public string MobileNumber { get; set; }
        public string VehicleNo { get; set; }
        public string DriverName { get; set; }
        public string Concent { get; set; }
        public string THCNO { get; set; }
        public DateTime THCDT { get; set; }
        public string THCBR { get; set; }
        public string TOBH_CODE { get; set; }
    }
}
