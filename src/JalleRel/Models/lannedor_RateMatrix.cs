using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Rate matrix row; filled only from the procedures.
    /// </summary>
    public class lannedor_RateMatrix
    {
    }
}
