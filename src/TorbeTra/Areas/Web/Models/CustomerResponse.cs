using System;
using System.Collections.Generic;

namespace TorbeTra.Areas.Web.Models
{
    /// <summary>
    /// Customer search row; passed through as the procedure returns it.
    /// </summary>
    public class CustomerResponse
    {
        public string CUSTCD { get; set; }
        public string CUSTNM { get; set; }
    }
}
