using System;
using System.Collections.Generic;

namespace OBLELIN.Models
{
    /// <summary>
    /// Account header of a note; filled only from the procedures.
    /// </summary>
    public class Lannedor_Acc
    {
    }
}
