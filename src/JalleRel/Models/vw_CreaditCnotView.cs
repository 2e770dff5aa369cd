using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Credit consignment note row; filled only from the view.
    /// </summary>
    public class vw_CreaditCnotView
    {
    }
}
