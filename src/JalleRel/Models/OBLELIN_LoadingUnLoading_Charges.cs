using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Loading/unloading charge row for review; only passed through.
    /// </summary>
    public class OBLELIN_LoadingUnLoading_Charges
    {
    }
}
