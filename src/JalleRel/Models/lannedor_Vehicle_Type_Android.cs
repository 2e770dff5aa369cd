using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Vehicle type row; passed through to the app as the procedure returns it.
    /// </summary>
    public class lannedor_Vehicle_Type_Android
    {
    }
}
