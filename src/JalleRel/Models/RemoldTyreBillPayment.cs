/*
 * Holds one remold vendor bill. pendamt is stored beside NETAMT rather than computed from it, so
 * the two agree only if whoever fills the row keeps them in step.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Remold vendor bill with its pending amount.
    /// </summary>
    public class RemoldTyreBillPayment
    {
        public string BILLNO { get; set; }
        public DateTime BILLDT { get; set; }
        public string VENDORCODE { get; set; }
        public string VENDORNAME { get; set; }
        public string VENDORBILLNO { get; set; }
        public decimal NETAMT { get; set; }
        public decimal pendamt { get; set; }
    }
}
