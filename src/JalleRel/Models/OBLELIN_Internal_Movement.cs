using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Internal movement document row; filled only from the procedures.
    /// </summary>
    public class OBLELIN_Internal_Movement
    {
    }
}
