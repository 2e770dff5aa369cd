/*
 * Criteria holder for picking dockets: two DateTime bounds plus string filters, with no logic to
 * apply them.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Filter of the dockets offered for a PRS or DRS challan.
    /// </summary>
    public class GCFilter
    {
        /// <summary>
        /// FromDate and ToDate are non-nullable, so an unset bound reads as DateTime.MinValue, and
        /// nothing here keeps FromDate at or before ToDate.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string DATETYPE { get; set; }
        public string PAYBAS { get; set; }
        public string TRNMOD { get; set; }
        public string BUSTYPE { get; set; }
        public string BookedByType { get; set; }
        public string DOCTYP { get; set; }
        public string BookedBy { get; set; }
        public string GCNO { get; set; }
        public string LoadingBy { get; set; }
        public string ChargeType { get; set; }
        public string FromCity { get; set; }
        public string ToCity { get; set; }
        public string PartyCode { get; set; }
    }
}
