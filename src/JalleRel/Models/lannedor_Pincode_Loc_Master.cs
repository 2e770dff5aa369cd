using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Pincode to location row; filled only from the procedures.
    /// </summary>
    public class lannedor_Pincode_Loc_Master
    {
    }
}
