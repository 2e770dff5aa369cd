using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Cash or bank ledger pick-list row.
    /// </summary>
    public class Account_Cash_Bank_Code
    {
        public string Acccode { get; set; }
        public string Accdesc { get; set; }
    }
}
