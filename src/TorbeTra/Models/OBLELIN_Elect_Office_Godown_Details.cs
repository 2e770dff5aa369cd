/*
 * Plain property bag for one branch premises row, with no logic; every field except the integer ID
 * is text.
 */
using System;
using System.Collections.Generic;

namespace TorbeTra.Models
{
    /// <summary>
    /// Office/godown premises of a branch (address, electricity meter, landlord).
    /// </summary>
    public class OBLELIN_Elect_Office_Godown_Details
    {
        public int ID { get; set; }
        public string BRCD { get; set; }
        public string Category { get; set; }
        public string Address { get; set; }
        public string MeterNo { get; set; }
        public string LandLordName { get; set; }
        public string LandLordMobile { get; set; }
        /// <summary>
        /// A string rather than a bool, so it holds any value stored.
        /// </summary>
        public string ActiveFlag { get; set; }
    }
}
