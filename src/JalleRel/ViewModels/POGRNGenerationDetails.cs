using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Item code pick list row of GRN generation; also a PO to receive, or a PO line, with the quantity pending.
    /// </summary>
    public class POGRNGenerationDetails
    {
        public string IteamName { get; set; }
        public string ICode { get; set; }
        public string POCode { get; set; }
        public DateTime PODate { get; set; }
        public string Vendorcode { get; set; }
        public string Vendorname { get; set; }
        public string Location { get; set; }
        public decimal POAmount { get; set; }
        public int srno { get; set; }
        public string assetcd { get; set; }
        public decimal qty { get; set; }
        public decimal rate { get; set; }
        public decimal ReceivedQty { get; set; }
        public decimal PendingQty { get; set; }
    }
}
