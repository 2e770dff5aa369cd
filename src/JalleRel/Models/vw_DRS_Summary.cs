/*
 * Holds one docket within a DRS as a flat row that combines the DRS header, the docket details and
 * the delivery outcome. DRSDate, DOCKDT and DRSUP_DT are non-nullable, so a docket with no update
 * reads DateTime.MinValue in DRSUP_DT. Delivered and DRSUpdated are strings, not bools.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Docket of a DRS with its delivery state.
    /// </summary>
    public class vw_DRS_Summary
    {
        public string DRSNo { get; set; }
        public DateTime DRSDate { get; set; }
        public string DRSBranch { get; set; }
        public string vehno { get; set; }
        public string DOCKNO { get; set; }
        public DateTime DOCKDT { get; set; }
        public string ORGNCD { get; set; }
        public string DESTCD { get; set; }
        public string CSGENM { get; set; }
        public int PKGSNO { get; set; }
        public decimal ACTUWT { get; set; }
        public string Delivered { get; set; }
        public string DRSUpdated { get; set; }
        public DateTime DRSUP_DT { get; set; }
        public string DELYPERSON { get; set; }
        public string DELYREASON { get; set; }
        /// <summary>
        /// CODCollected reads 0 when unset, so a zero cannot be told apart from no collection.
        /// </summary>
        public decimal CODCollected { get; set; }
    }
}
