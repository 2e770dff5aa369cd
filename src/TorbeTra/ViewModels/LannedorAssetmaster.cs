using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Fixed-asset master row (lannedor_assetmaster); assetcd is "FA" and a five-digit number.
    /// </summary>
    public class LannedorAssetmaster
    {
        public string assetcd { get; set; }
        public string assetname { get; set; }
        public string DEPMETHOD { get; set; }
        public decimal DEPRATE { get; set; }
        public string GRPASSTCD { get; set; }
        public string UNITS { get; set; }
        public string CATEGORY { get; set; }
        public string prefix { get; set; }
        public DateTime? ExpiryDate { get; set; }
    }
}
