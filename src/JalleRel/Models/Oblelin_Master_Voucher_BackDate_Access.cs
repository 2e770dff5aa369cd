using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Back-dated voucher access of a user; filled only from the procedures.
    /// </summary>
    public class Oblelin_Master_Voucher_BackDate_Access
    {
        public string UserId { get; set; }
        public string ModuleName { get; set; }
        public int BackDays { get; set; }
    }
}
