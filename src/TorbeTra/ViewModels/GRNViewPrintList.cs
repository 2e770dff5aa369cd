using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// GRN row of the GRN view/print listing; filled only from USP_GRN_Listing_For_View_Print.
    /// </summary>
    public class GRNViewPrintList
    {
    }
}
