using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Location hierarchy row; filled only from the view.
    /// </summary>
    public class VW_Hierarchy
    {
    }
}
