using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Undelivered docket row; passed through to the app as the procedure returns it.
    /// </summary>
    public class UnDiliverdGC
    {
    }
}
