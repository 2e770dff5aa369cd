using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Cheque detail row; filled only from the procedures.
    /// </summary>
    public class Cheque_det
    {
    }
}
