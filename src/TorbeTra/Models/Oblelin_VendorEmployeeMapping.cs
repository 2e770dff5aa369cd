using System;
using System.Collections.Generic;

namespace TorbeTra.Models
{
    /// <summary>
    /// Mapping of a vendor to an employee (user).
    /// </summary>
    public class Oblelin_VendorEmployeeMapping
    {
        public string VendorCode { get; set; }
        public string UserId { get; set; }
        public string EntryBy { get; set; }
    }
}
