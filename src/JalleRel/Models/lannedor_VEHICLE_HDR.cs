using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Vehicle master row with its odometer readings; also the shape of the odometer reason list.
    /// </summary>
    public class lannedor_VEHICLE_HDR
    {
        public int VEH_INTERNAL_NO { get; set; }
        public string VEHNO { get; set; }
        public string TyreSize { get; set; }
        public string Tyre_Attached { get; set; }
        public decimal Current_KM_Read { get; set; }
        public decimal Tmp_Current_KM_Read { get; set; }
        public decimal PRS_DRS_THC_KM { get; set; }
        public string ACTIVEFLAG { get; set; }
        public string Odometer_Reason { get; set; }
    }
}
