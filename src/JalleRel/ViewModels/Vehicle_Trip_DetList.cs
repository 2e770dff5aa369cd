using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Vehicle trip row of SIM-based tracking; filled only from the procedure.
    /// </summary>
    public class Vehicle_Trip_DetList
    {
    }
}
