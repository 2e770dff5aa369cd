using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// GRN view/print listing row; filled only from the procedures.
    /// </summary>
    public class GRNViewPrintList
    {
    }
}
