/*
 * Records a company's GST registration for one state, with effective from and to dates, a billed
 * flag and history fields.
 */
using System;
using System.Xml.Serialization;

namespace JalleRel.Models {
    [XmlRoot("DocumentElement")]
    [XmlType("DocumentElement")]
    public class Oblelin_GST_ContactCompliance_State_GST
    {
        public long CompanyCode { get; set; }
        public long Id { get; set; }
        public string ARNNo { get; set; }
        public string GSTNo { get; set; }
        public string StateAdd { get; set; }
        public string StateCD { get; set; }
        public bool IsBillDone { get; set; }
        public DateTime GSTEffectiveFromDate { get; set; }
        /// <summary>
        /// Each DateTime here has a string twin for a formatted form, and the class does not keep
        /// the two in step, so whoever sets one must also set the other.
        /// </summary>
        public string GSTEffectiveFromDateFormat { set; get; }
        public DateTime GSTEffectiveToDate { get; set; }
        public string GSTEffectiveToDateFormat { set; get; }
        public string HistoryBy { get; set; }
        public DateTime HistoryDate { get; set; }
        public string HistoryDateFormat { set; get; }
        public string StateName { get; set; }
    }
}
