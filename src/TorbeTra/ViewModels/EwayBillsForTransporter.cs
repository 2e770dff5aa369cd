using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// E-way bill generated against the transporter, as the e-way bill API lists it.
    /// </summary>
    public class EwayBillsForTransporter
    {
        public string ewbNo { get; set; }
        public string ewbDate { get; set; }
        public string status { get; set; }
        public string genGstin { get; set; }
        public string docNo { get; set; }
        public string docDate { get; set; }
        public int delPinCode { get; set; }
        public int delStateCode { get; set; }
        public string delPlace { get; set; }
        public string validUpto { get; set; }
    }
}
