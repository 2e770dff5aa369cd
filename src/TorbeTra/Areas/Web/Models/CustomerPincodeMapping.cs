using System;
using System.Collections.Generic;

namespace TorbeTra.Areas.Web.Models
{
    /// <summary>
    /// Mapping of a customer to a pincode; Status 0 with a Message when there is none.
    /// </summary>
    public class CustomerPincodeMapping
    {
        public int Status { get; set; }
        public string Message { get; set; }
        public string CustomerCode { get; set; }
        public string Pincode { get; set; }
    }
}
