/*
 * Holds one loading or unloading charge row. DocumentDate is non-nullable, so an unset value reads
 * DateTime.MinValue. Rate and LoadingCharge are independent decimals, and this type computes no
 * link between them.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Loading/unloading charge row for review; only passed through.
    /// </summary>
    public class OBLELIN_LoadingUnLoading_Charges
    {
        public string DocumentNo { get; set; }
        public string DocumentType { get; set; }
        public DateTime DocumentDate { get; set; }
        public string Branch { get; set; }
        public string UnloadBy { get; set; }
        public string RateType { get; set; }
        public decimal Rate { get; set; }
        public decimal LoadingCharge { get; set; }
        public string VendorCode { get; set; }
        public string VendorName { get; set; }
    }
}
