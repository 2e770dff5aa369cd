/*
 * One flat row shape serves every contract freight matrix: each rate kind fills its own subset of
 * fields and leaves the rest at null, false or zero. Nothing here records which kind a row is, so
 * a consumer must tell them apart from the data it reads.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Freight matrix row of a contract: single-slab, ODA, standard, multi-slab (Slab1..Slab6) and FTL rates share this shape.
    /// </summary>
    public class Lannedor_CustContract_FRTMatrix_SingleSlab
    {
        public string contractid { get; set; }
        public string chargetype { get; set; }
        public string chargecode { get; set; }
        public string basedon1 { get; set; }
        public string basecode1 { get; set; }
        public string basedon2 { get; set; }
        public string basecode2 { get; set; }
        public string FromLoc { get; set; }
        public string toloc { get; set; }
        public string BillLoc { get; set; }
        public string BillingState { get; set; }
        public string from_loccode { get; set; }
        public string to_loccode { get; set; }
        public string trans_type { get; set; }
        public string TransMode { get; set; }
        public string PinCode { get; set; }
        public string ODAType { get; set; }
        /// <summary>
        /// ODA1Applied and ODA2Applied are bool, so unset they read as false.
        /// </summary>
        public bool ODA1Applied { get; set; }
        public bool ODA2Applied { get; set; }
        public int srno { get; set; }
        public decimal rate { get; set; }
        public string ratetype { get; set; }
        public string ratetypeName { get; set; }
        /// <summary>
        /// trdays is decimal here while ContractKeys.TRDays is int, so copying between them needs a
        /// cast, and the cast drops any fraction.
        /// </summary>
        public decimal trdays { get; set; }
        public decimal ChargesWight { get; set; }
        public decimal MinFreightCharges { get; set; }
        public string slab_code { get; set; }
        /// <summary>
        /// Slab1 to Slab6 are fixed properties, so a seventh slab would need a new property.
        /// </summary>
        public decimal Slab1 { get; set; }
        public decimal Slab2 { get; set; }
        public decimal Slab3 { get; set; }
        public decimal Slab4 { get; set; }
        public decimal Slab5 { get; set; }
        public decimal Slab6 { get; set; }
        public string FTL { get; set; }
        public string OldFTLType { get; set; }
    }
}
