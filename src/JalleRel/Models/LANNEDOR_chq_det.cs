using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Cheque issued in a payment voucher (cheque print list).
    /// </summary>
    public class LANNEDOR_chq_det
    {
        public string Chqno { get; set; }
        public DateTime Chqdate { get; set; }
        public decimal Chqamt { get; set; }
        public string VoucherNo { get; set; }
        public string PartyName { get; set; }
    }
}
