/*
 * Minimal driver record with an int Driver_Id, name, License_No, a DateTime Valdity_dt and a
 * mobile number, with no logic.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Driver of a trip sheet.
    /// </summary>
    public class Drivers
    {
        public int Driver_Id { get; set; }
        public string Driver_Name { get; set; }
        public string License_No { get; set; }
        public DateTime Valdity_dt { get; set; }
        public string Mobileno { get; set; }
    }
}
