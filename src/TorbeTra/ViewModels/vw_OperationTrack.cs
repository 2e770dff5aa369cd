using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Operation tracking row; passed through to the app as the procedure returns it.
    /// </summary>
    public class vw_OperationTrack
    {
    }
}
