using System.Xml.Serialization;

namespace JalleRel.Models {
    /// <summary>
    /// State-wise GST row of a customer; only passed through from the procedures.
    /// </summary>
    public class OblelinCustomerGSTDetails {
    }
}
