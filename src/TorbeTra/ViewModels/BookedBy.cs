using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Row returned by its operation's procedure.
    /// </summary>
    public class BookedBy
    {
    }
}
