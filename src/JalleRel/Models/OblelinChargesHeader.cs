using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// GST charge row; filled only from USP_GetDynamicChargesNew.
    /// </summary>
    public class OblelinChargesHeader
    {
        public string ChargeCode { get; set; }
        public string ChargeName { get; set; }
        public string DocumentType { get; set; }
        public decimal ChargeRate { get; set; }
    }
}
