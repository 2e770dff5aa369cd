using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Loading sheet docket row; filled only from the procedures.
    /// </summary>
    public class LoadingSheetDatatable
    {
    }
}
