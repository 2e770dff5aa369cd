/*
 * Property bag for one vendor contract rate between FROM_CITY and TO_CITY, with transport mode,
 * FTL type, charge rate, minimum and maximum charge, and entry and update audit fields.
 */
using System;
using System.Web;

namespace JalleRel.Models
{
    public class Lannedor_Vendor_Contract_CityBased
    {
        public decimal Min_Charge { get; set; }
        public long ID { get; set; }
        public string CONTRACTCD { get; set; }
        public decimal Chg_Rate { get; set; }
        public string EntryBy { get; set; }
        public string VendorCode { get; set; }
        /// <summary>
        /// Defaults to DateTime.MinValue when never set, as does EntryDt.
        /// </summary>
        public DateTime UpdateDt { get; set; }
        public decimal Max_Charge { get; set; }
        public string TO_CITY { get; set; }
        public string TransMode { get; set; }
        public string FTL_Type { get; set; }
        public string UpdateBy { get; set; }
        public DateTime EntryDt { get; set; }
        public string Rate_Type { get; set; }
        public string FROM_CITY { get; set; }
    }
}
