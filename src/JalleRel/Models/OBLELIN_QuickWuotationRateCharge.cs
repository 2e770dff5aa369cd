/*
 * Holds one quick-quotation rate line: from and to codes with names, matrix, transport and zone
 * types, a freight rate, a named charge with its own rate, and status text for errors or missing
 * data.
 */
using System.Xml.Serialization;

namespace JalleRel.Models {
    public class OBLELIN_QuickWuotationRateCharge {

        public int SrNo { set; get; }
        public string From { set; get; }
        public string To { set; get; }
        public string MatrixType { set; get; }
        public string TransportType { set; get; }
        public decimal FreightRate { set; get; }
        public string RateType { set; get; }
        public string chargename { set; get; }
        public decimal Rate { set; get; }
        public string ErrorMsg { set; get; }
        public decimal MinPer { set; get; }
        public string FromName { set; get; }
        public string ToName { set; get; }

        /// <summary>
        /// Kept apart from FreightRate, and nothing in this class copies one into the other.
        /// </summary>
        public decimal OriginalFreightRate { set; get; }
        public string chargecode { set; get; }

        public string QuotationNo { get; set; }
        public string DataNotExist { get; set; }
        public string ZoneType { get; set; }
    }
}
