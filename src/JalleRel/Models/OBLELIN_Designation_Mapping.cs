/*
 * Pairs a designation with a category, with an active marker and entry and update audit fields.
 */
using System;

namespace JalleRel.Models {
    public class OBLELIN_Designation_Mapping {

        public decimal SrNo { set; get; }
        public string Category { set; get; }
        public string Designation { set; get; }
        /// <summary>
        /// Active is a string, not a bool.
        /// </summary>
        public string Active { set; get; }
        public string Entryby { set; get; }
        public DateTime Entrydt { set; get; }
        public string Updateby { set; get; }
        /// <summary>
        /// Not nullable, so a row that is never updated holds DateTime.MinValue unless the caller
        /// sets a value.
        /// </summary>
        public DateTime UpdateDate { set; get; }

    }
}
