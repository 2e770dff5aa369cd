using System;
using System.Collections.Generic;

namespace OBLELIN.Models
{
    /// <summary>
    /// Row returned by its operation's procedure.
    /// </summary>
    public class lannedor_GENERAL_WorkASSET_HDR
    {
    }
}
