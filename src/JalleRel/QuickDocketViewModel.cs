/*
 * Holds a quick docket's customer, city, origin and destination codes with its package count and
 * weight. FinStartYear is a string, not a number.
 */
using System;
using System.Collections.Generic;

namespace JalleRel
{
    /// <summary>
    /// Quick docket booked by a customer.
    /// </summary>
    public class QuickDocketViewModel
    {
        public string CustomerCode { get; set; }
        public string City { get; set; }
        public string Orgncd { get; set; }
        public string Destcd { get; set; }
        public int PKGS { get; set; }
        public decimal Weight { get; set; }
        public string FinStartYear { get; set; }
    }
}
