using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Customer bill listing row.
    /// </summary>
    public class CustomerBillList
    {
    }
}
