/*
 * Holds one purchase order header as plain settable properties, with no logic of its own.
 */
using System;
using System.Collections.Generic;

namespace OBLELIN.Models
{
    /// <summary>
    /// General purchase order header; filled from the PO listing procedures.
    /// </summary>
    public class lannedor_GENERAL_POASSET_HDR
    {
        public string POCode { get; set; }
        public string Vendorcode { get; set; }
        public string Vendorname { get; set; }
        /// <summary>
        /// Not nullable, so a NULL date mapped through DataRowToObject arrives as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime PODate { get; set; }
        public string ManualPOCode { get; set; }
        public string POType { get; set; }
        public string Location { get; set; }
        /// <summary>
        /// A NULL amount maps to 0, which looks the same as a real zero.
        /// </summary>
        public decimal POAmount { get; set; }
        public string Approved { get; set; }
        public string ApprovedBy { get; set; }
        public decimal PendingQty { get; set; }
    }
}
