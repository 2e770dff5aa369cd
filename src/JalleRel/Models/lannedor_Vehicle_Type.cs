using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Vehicle type master row.
    /// </summary>
    public class lannedor_Vehicle_Type
    {
        public string Type_Code { get; set; }
        public string Type_Name { get; set; }
        public string ActiveFlag { get; set; }
    }
}
