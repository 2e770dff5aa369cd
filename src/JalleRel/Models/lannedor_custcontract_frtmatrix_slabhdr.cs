/*
 * Flat data holder with no logic; because one shape serves several matrices, a row may leave many
 * fields at their defaults, null for strings and zero for decimals.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Weight slab of a contract's multi-slab matrix; the ODA matrix (slab, distance and ESS-code charge rows) shares this shape.
    /// </summary>
    public class lannedor_custcontract_frtmatrix_slabhdr
    {
        public string ContractId { get; set; }
        public string Custcode { get; set; }
        public string contract_type { get; set; }
        public string matrix_type { get; set; }
        public string slab_code { get; set; }
        /// <summary>
        /// Bounds are plain decimals; nothing in this class checks that slab_from stays below
        /// slab_to.
        /// </summary>
        public decimal slab_from { get; set; }
        public decimal slab_to { get; set; }
        public string rate_type { get; set; }
        public decimal MIN_ODACHRG { get; set; }
        public string ESS_code { get; set; }
        public decimal ESS_from { get; set; }
        public decimal ESS_to { get; set; }
        public decimal trdays { get; set; }
        /// <summary>
        /// Exactly six fixed rate columns, so at most six rates fit in one row.
        /// </summary>
        public decimal Slab1 { get; set; }
        public decimal Slab2 { get; set; }
        public decimal Slab3 { get; set; }
        public decimal Slab4 { get; set; }
        public decimal Slab5 { get; set; }
        public decimal Slab6 { get; set; }
    }
}
