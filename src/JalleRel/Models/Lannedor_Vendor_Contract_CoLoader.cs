/*
 * Property bag for a co-loader vendor contract rate. Its first fifteen properties repeat those of
 * the city-based contract model, and seven more follow, from Rate to Minimumfreight.
 */
using System;
using System.Web;

namespace JalleRel.Models
{
    public class Lannedor_Vendor_Contract_CoLoader
    {
        public decimal Min_Charge { get; set; }
        public long ID { get; set; }
        public string CONTRACTCD { get; set; }
        public decimal Chg_Rate { get; set; }
        public string EntryBy { get; set; }
        public string VendorCode { get; set; }
        public DateTime UpdateDt { get; set; }
        public decimal Max_Charge { get; set; }
        public string TO_CITY { get; set; }
        public string TransMode { get; set; }
        public string FTL_Type { get; set; }
        public string UpdateBy { get; set; }
        public DateTime EntryDt { get; set; }
        public string Rate_Type { get; set; }
        public string FROM_CITY { get; set; }
        /// <summary>
        /// A separate decimal from Chg_Rate; this class holds both and does not relate them.
        /// </summary>
        public decimal Rate { get; set; }
        public string ActWtChargeWt { get; set; }
        public string DaysHours { get; set; }
        public string SelfPickupDrop { get; set; }
        /// <summary>
        /// Held as a string, not a Boolean, so its allowed values are whatever the filler writes;
        /// DDCharge beside it is an independent decimal that defaults to 0.
        /// </summary>
        public string DoorDeliveryChargeYN { get; set; }
        public decimal DDCharge { get; set; }
        public decimal Minimumfreight { get; set; }

    }
}
