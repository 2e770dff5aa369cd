using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Vehicle type row; passed through to the app as the procedure returns it.
    /// </summary>
    public class lannedor_Vehicle_Type_Android
    {
        public string Type_Code { get; set; }
        public string Type_Name { get; set; }
        public string ActiveFlag { get; set; }
    }
}
