/*
 * Plain data holder: each instance pairs one location code with a bay code and bay name.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Bay of a location.
    /// </summary>
    public class OBLELIN_master_LocationBayMapping
    {
        public string LocCode { get; set; }
        public string BayCode { get; set; }
        public string BayName { get; set; }
    }
}
