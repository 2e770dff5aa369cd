using System.Xml.Serialization;

namespace JalleRel.Models {
    /// <summary>
    /// State-wise GST row of a customer; only passed through from the procedures.
    /// </summary>
    public class OblelinCustomerGSTDetails {
        public string CustCode { get; set; }
        public string StateCode { get; set; }
        public string StateName { get; set; }
        public string GSTNo { get; set; }
    }
}
