using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Manifest line of an internal-movement document.
    /// </summary>
    public class OBLELIN_TCTRN_IM
    {
    }
}
