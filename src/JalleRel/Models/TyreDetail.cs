using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Tyre fitted on a vehicle (interchange screen).
    /// </summary>
    public class TyreDetail
    {
        public string TYRE_ID { get; set; }
        public string TYRE_NO { get; set; }
        public string TYRE_SIZE { get; set; }
        public string VEHNO { get; set; }
        public decimal FITMENT_KM { get; set; }
    }
}
