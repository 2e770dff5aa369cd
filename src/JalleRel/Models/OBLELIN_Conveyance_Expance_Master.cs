using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Conveyance master row of a branch: rate per km of a mode and the monthly limit.
    /// </summary>
    public class OBLELIN_Conveyance_Expance_Master
    {
        public int ID { get; set; }
        public string BRCD { get; set; }
        public string Mode { get; set; }
        public decimal RatePerKM { get; set; }
        public decimal MonthlyLimit { get; set; }
        public string ActiveFlag { get; set; }
        public string EntryBy { get; set; }
    }
}
