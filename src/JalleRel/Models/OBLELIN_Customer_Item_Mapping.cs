/*
 * Maps a customer to an item with an optional weight and rate, an active flag, and entry audit
 * fields.
 */
using System;

namespace JalleRel.Models {
    public class OBLELIN_Customer_Item_Mapping {
        public int Id { get; set; }
        public string CustomerCode { get; set; }
        public string CustomerName { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        /// <summary>
        /// Nullable, so a missing weight or rate stays null instead of reading as zero.
        /// </summary>
        public decimal? ActuWt { get; set; }
        public decimal? Rate { get; set; }
        public bool IsActive { get; set; }
        public DateTime EntryDate { get; set; }
        public string EntryBy { get; set; }
        public string BRCD { get; set; }
    }
}
