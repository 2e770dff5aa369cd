using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Vehicle with its vendor, type and FTL type, and its odometer.
    /// </summary>
    public class vw_Vehicles
    {
        public string VEHNO { get; set; }
        public string Vendor_Type { get; set; }
        public string VENDORCODE { get; set; }
        public string VENDORNAME { get; set; }
        public string Vehicle_Type { get; set; }
        public string TYPE_NAME { get; set; }
        public string ftltype { get; set; }
        public string ControlBranch { get; set; }
        public decimal Current_KM_Read { get; set; }
        public string ACTIVEFLAG { get; set; }
    }
}
