using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// En-route expense line of a trip sheet; CodeDesc is the expense head with its polarity.
    /// </summary>
    public class LANNEDOR_FLEET_ENROUTE_EXP
    {
        public string CodeDesc { get; set; }
        public string Polarity { get; set; }
        public string TripsheetNo { get; set; }
        public int id { get; set; }
        public decimal Amount_Spent { get; set; }
        public string BillNo { get; set; }
        public DateTime Dt { get; set; }
        public decimal Exe_Appr_Amt { get; set; }
        public string Remarks { get; set; }
        public string Approve_Status { get; set; }
    }
}
