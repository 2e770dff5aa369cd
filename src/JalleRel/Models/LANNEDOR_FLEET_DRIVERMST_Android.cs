using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Driver app login row. FirstTimeLogin is 1 on a driver's first login.
    /// </summary>
    public class LANNEDOR_FLEET_DRIVERMST_Android
    {
        public int FirstTimeLogin { get; set; }
        public int Driver_Id { get; set; }
        public string Driver_Name { get; set; }
        public string Manual_Driver_Code { get; set; }
        public string Driver_Location { get; set; }
        public string VEHNO { get; set; }
    }
}
