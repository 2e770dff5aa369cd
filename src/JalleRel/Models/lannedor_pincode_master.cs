/*
 * Holds one pincode row with its state code, city and area. pincode is a string, so no numeric
 * range is checked.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Pincode master row.
    /// </summary>
    public class lannedor_pincode_master
    {
        public string pincode { get; set; }
        public string statecode { get; set; }
        public string cityname { get; set; }
        public string Area { get; set; }
        public string ActiveFlag { get; set; }
    }
}
