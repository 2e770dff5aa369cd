using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Financial year row; filled only from the view.
    /// </summary>
    public class vw_Get_Finacial_Years
    {
    }
}
