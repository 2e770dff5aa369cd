using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Back-dated voucher access of a user; filled only from the procedures.
    /// </summary>
    public class Oblelin_Master_Voucher_BackDate_Access
    {
    }
}
