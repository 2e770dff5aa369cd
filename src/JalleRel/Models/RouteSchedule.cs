using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Stop of a route's schedule with its times (hh:mm).
    /// </summary>
    public class RouteSchedule
    {
        public int ScheduleId { get; set; }
        public string RUTCD { get; set; }
        public string LocCode { get; set; }
        public string ArrivalTime { get; set; }
        public string DepartureTime { get; set; }
    }
}
