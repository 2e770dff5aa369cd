using System.Xml.Serialization;

namespace JalleRel.Models {
    /// <summary>
    /// Company master row; only passed through from the procedures.
    /// </summary>
    public class LANNEDOR_COMPANY_MASTER {
        public string CompanyCode { get; set; }
        public string CompanyName { get; set; }
    }
}
