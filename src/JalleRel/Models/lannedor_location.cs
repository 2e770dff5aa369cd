using System.Xml.Serialization;

namespace JalleRel.Models {
    /// <summary>
    /// Branch location: code and name.
    /// </summary>
    public class lannedor_location {
        public string LocCode { get; set; }
        public string LocName { get; set; }
    }
}
