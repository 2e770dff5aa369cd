using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Fuel brand pick-list row.
    /// </summary>
    public class LANNEDOR_FLEET_FUELBRAND
    {
        public int Fuel_Brand_ID { get; set; }
        public string Fuel_Brand_Name { get; set; }
    }
}
