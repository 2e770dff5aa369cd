using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Asset code row of USP_GetASSETCODE; only passed through.
    /// </summary>
    public class LANNEDOR_GENERAL_ASSETMASTER
    {
    }
}
