/*
 * Holds one ITC setup row. Amount is a decimal, while Status and Type are plain strings with no
 * fixed set of values.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// ITC setup listing row.
    /// </summary>
    public class ITCSetupList
    {
        public string ITCNo { get; set; }
        public string StateCode { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public decimal Amount { get; set; }
    }
}
