using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Mapping of a customer to an address.
    /// </summary>
    public class lannedor_master_CustAddr_Mapping
    {
        public string CustCode { get; set; }
        public string AddID { get; set; }
    }
}
