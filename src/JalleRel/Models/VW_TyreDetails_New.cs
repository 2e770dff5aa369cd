using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Tyre with its fitment (vehicle, km, date) and remaining life.
    /// </summary>
    public class VW_TyreDetails_New
    {
        public string TYRE_ID { get; set; }
        public string TYRE_NO { get; set; }
        public string TYRE_SIZE { get; set; }
        public string VEHNO { get; set; }
        public string TYRE_STATUS { get; set; }
        public decimal FITMENT_KM { get; set; }
        public DateTime FITMENT_DT { get; set; }
        public decimal LIFE_OF_TYRE { get; set; }
        public string BRCD { get; set; }
    }
}
