using System;
using System.Collections.Generic;

namespace TorbeTra.Areas.Web.Models
{
    /// <summary>
    /// Pincode with the customer's mapping to it.
    /// </summary>
    public class CustomerPincodeMappingViewModel
    {
        public string Pincode { get; set; }
        public string cityname { get; set; }
        public string statecode { get; set; }
        public CustomerPincodeMapping CustomerPincodeMapping { get; set; }
    }
}
