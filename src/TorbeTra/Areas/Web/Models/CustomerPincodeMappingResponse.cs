using System;
using System.Collections.Generic;

namespace TorbeTra.Areas.Web.Models
{
    /// <summary>
    /// Reply of the customer pincode mapping look-up; Status 1 when the pincode is known.
    /// </summary>
    public class CustomerPincodeMappingResponse
    {
        public int Status { get; set; }
        public string Message { get; set; }
        public CustomerPincodeMappingViewModel PincodeMappingViewModel { get; set; }
    }
}
