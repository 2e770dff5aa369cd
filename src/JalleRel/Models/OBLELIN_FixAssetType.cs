using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Fixed asset / GRN view-print row; filled only from procedures.
    /// </summary>
    public class OBLELIN_FixAssetType
    {
    }
}
