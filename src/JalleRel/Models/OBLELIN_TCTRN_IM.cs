using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Internal movement transaction row; filled only from the procedures.
    /// </summary>
    public class OBLELIN_TCTRN_IM
    {
    }
}
