using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Fuel norm (km per litre) of a trip route for a vehicle type.
    /// </summary>
    public class vw_TRIPROUTEFuelEXP_VIEW
    {
        public int ID { get; set; }
        public string RutExpCD { get; set; }
        public string RutCD { get; set; }
        public string RUTNM { get; set; }
        public string VT { get; set; }
        public decimal KMPL { get; set; }
    }
}
