using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Credit consignment note list row; filled only from the view.
    /// </summary>
    public class vw_CreaditCnotViewList
    {
    }
}
