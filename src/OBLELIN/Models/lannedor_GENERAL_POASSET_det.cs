using System;
using System.Collections.Generic;

namespace OBLELIN.Models
{
    /// <summary>
    /// General purchase order line, with the quantity received on GRNs.
    /// </summary>
    public class lannedor_GENERAL_POASSET_det
    {
        public string pocode { get; set; }
        public int srno { get; set; }
        public string assetcd { get; set; }
        public decimal qty { get; set; }
        public decimal rate { get; set; }
        public decimal total { get; set; }
        public string narration { get; set; }
        public decimal ReceivedQty { get; set; }
        public decimal PendingQty { get; set; }
    }
}
