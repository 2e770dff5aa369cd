/*
 * Has the same members as RemoldTyreList_DET but is a separate type, so one cannot stand in for
 * the other without copying. When unset, BILL_NO is null and REMOLD_AMT is 0.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Tyre sent for remold, with its remold bill once entered.
    /// </summary>
    public class UpdateRemoldTyreList
    {
        public int SR_NO { get; set; }
        public string TYRE_ID { get; set; }
        public string TYRE_NO { get; set; }
        public string CLAIM_REMOLD_SALE_ID { get; set; }
        public string VENDORCODE { get; set; }
        public string VENDORNAME { get; set; }
        public DateTime ACTION_DT { get; set; }
        public string STATUS { get; set; }
        public string BILL_NO { get; set; }
        public decimal REMOLD_AMT { get; set; }
    }
}
