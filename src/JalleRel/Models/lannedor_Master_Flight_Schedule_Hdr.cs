/*
 * Holds a flight schedule header keyed by Flightcode. It records only fromAirportcode, and this
 * type has no destination member.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Flight schedule header.
    /// </summary>
    public class lannedor_Master_Flight_Schedule_Hdr
    {
        public string Flightcode { get; set; }
        public string Flightnumber { get; set; }
        public string Airlinecode { get; set; }
        public string fromAirportcode { get; set; }
        public string activeflag { get; set; }
    }
}
