/*
 * Holds one airport's code, name, city and activeflag, all as strings with no validation.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Airport master row.
    /// </summary>
    public class lannedor_Master_Airport
    {
        public string Airportcode { get; set; }
        public string Airportname { get; set; }
        public string City { get; set; }
        public string activeflag { get; set; }
    }
}
