using System;
using System.Collections.Generic;

namespace OBLELIN.Models
{
    /// <summary>
    /// Account detail line of a note; filled only from the procedures.
    /// </summary>
    public class Lannedor_Account_Details
    {
    }
}
