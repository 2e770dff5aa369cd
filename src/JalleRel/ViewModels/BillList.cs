using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Bill listing row (rent bills and vendor bill entry lists); filled only from the listing procedures.
    /// </summary>
    public class BillList
    {
    }
}
