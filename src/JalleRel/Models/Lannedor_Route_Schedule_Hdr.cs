using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Route schedule row: a stop of a route with its times.
    /// </summary>
    public class Lannedor_Route_Schedule_Hdr
    {
        public int ScheduleId { get; set; }
        public string RUTCD { get; set; }
        public string LocCode { get; set; }
        public string ArrivalTime { get; set; }
        public string DepartureTime { get; set; }
    }
}
