using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Vehicle with its current and temporary KM reading.
    /// </summary>
    public class VehicleKm
    {
        public int VEH_INTERNAL_NO { get; set; }
        public string VEHNO { get; set; }
        public decimal Current_KM_Read { get; set; }
        public decimal Tmp_Current_KM_Read { get; set; }
    }
}
