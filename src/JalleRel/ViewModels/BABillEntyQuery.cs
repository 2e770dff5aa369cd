using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Filter of the BA/franchise docket listing for bill entry; the dates go to SQL as dd MMM yyyy.
    /// </summary>
    public class BABillEntyQuery
    {
        public string billType { get; set; }
        public string VendorCode { get; set; }
        public string Location { get; set; }
        public string BookingDelivery { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string DocumentNo { get; set; }
        public string DATETYPE { get; set; }
    }
}
