/*
 * Holds one fixed asset or GRN row. DocumentDate is nullable, so a row without a date keeps null
 * instead of DateTime.MinValue. billamt is a plain decimal that reads 0 when unset. The allotment,
 * asset, location, dump, PO and vendor fields are all strings with no validation.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Fixed asset / GRN view-print row; filled only from procedures.
    /// </summary>
    public class OBLELIN_FixAssetType
    {
        public string DocumentNo { get; set; }
        public DateTime? DocumentDate { get; set; }
        public string Type { get; set; }
        public string allotcd { get; set; }
        public string assetcd { get; set; }
        public string assetname { get; set; }
        public string FIXEDASSETCD { get; set; }
        public string FromLocation { get; set; }
        public string ToLocation { get; set; }
        public string EmpCode { get; set; }
        public string IsDump { get; set; }
        public string Dump { get; set; }
        public string pocode { get; set; }
        public string vendorcode { get; set; }
        public decimal billamt { get; set; }
        public string loccode { get; set; }
    }
}
