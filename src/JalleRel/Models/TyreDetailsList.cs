using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Tyre line of a claim, remold or sale document (tyre document report).
    /// </summary>
    public class TyreDetailsList
    {
        public string CLAIM_REMOLD_SALE_ID { get; set; }
        public string ACTIONS { get; set; }
        public string TYRE_ID { get; set; }
        public string TYRE_NO { get; set; }
        public string VENDORCODE { get; set; }
        public string VENDORNAME { get; set; }
        public DateTime ACTION_DT { get; set; }
        public decimal AMOUNT { get; set; }
        public string BILL_NO { get; set; }
        public string BRCD { get; set; }
    }
}
