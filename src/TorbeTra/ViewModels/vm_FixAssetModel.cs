using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Asset form model of the fixed-asset print view; no member is named anywhere.
    /// </summary>
    public class vm_FixAssetModel
    {
    }
}
