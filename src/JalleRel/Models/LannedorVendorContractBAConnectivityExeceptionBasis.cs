/*
 * Mutable property bag for one exception-basis rate row of a vendor contract, with no behaviour or
 * validation; every string starts null and Rate starts at 0 until set.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace JalleRel.Models
{
    public class LannedorVendorContractBAConnectivityExeceptionBasis
    {
        public int SrNo { get; set; }
        public int ID { get; set; }
        public string VendorCode { get; set; }
        public string ContractCD { get; set; }
        public decimal Rate { get; set; }
        public string EntryBy { get; set; }
        public string RateType { get; set; }
        public string Type { get; set; }
        public string UpdateBy { get; set; }
        public string Comment { get; set; }
        public string ExeceptionBasis { get; set; }
        public string NameofCnor { get; set; }
        public string CnorPinCode { get; set; }
        public string Pincode { get; set; }
        public string CustCode { get; set; }
        public string CustName { get; set; }
        /// <summary>
        /// Lets one instance carry a batch of rows of its own type, so the same class serves as
        /// both a row and its container; it stays null until assigned.
        /// </summary>
        public List<LannedorVendorContractBAConnectivityExeceptionBasis> ListExeceptionBasis { get; set; }
    }
}
