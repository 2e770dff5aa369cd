using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Reply of the e-way bill API: status "1" with the encrypted data and its key (rek), else a Base64 error.
    /// </summary>
    public class EwayBillApiResponseForGet
    {
        public string status { get; set; }
        public string data { get; set; }
        public string rek { get; set; }
        public string error { get; set; }
    }
}
