using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Whom a PRS/DRS is allotted to (vendor, driver or staff): code and name.
    /// </summary>
    public class BookedBy
    {
        public string CodeId { get; set; }
        public string CodeDesc { get; set; }
    }
}
