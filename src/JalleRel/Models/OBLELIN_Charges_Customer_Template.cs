using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Charge offered on the customer contract template, numbered in list order.
    /// </summary>
    public class OBLELIN_Charges_Customer_Template
    {
        public long RNo { get; set; }
        public string chargecode { get; set; }
        public string chargename { get; set; }
    }
}
