using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Airport stop of a flight schedule with its departure time.
    /// </summary>
    public class lannedor_Master_Flight_Schedule_Det
    {
        public string Flightcode { get; set; }
        public string Airportcode { get; set; }
        public string dep_time { get; set; }
    }
}
