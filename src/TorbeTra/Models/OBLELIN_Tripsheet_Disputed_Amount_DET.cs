using System;
using System.Collections.Generic;

namespace TorbeTra.Models
{
    /// <summary>
    /// Tripsheet disputed-amount particular (a trip expense head).
    /// </summary>
    public class OBLELIN_Tripsheet_Disputed_Amount_DET
    {
        public int ChargeID { get; set; }
        public string Particular { get; set; }
    }
}
