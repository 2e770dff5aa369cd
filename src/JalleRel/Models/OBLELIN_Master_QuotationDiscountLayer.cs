using System.Xml.Serialization;

namespace JalleRel.Models {
    /// <summary>
    /// One discount layer of quotations: the level, the user at that level and the discount
    /// percentage allowed.
    /// </summary>
    public class OBLELIN_Master_QuotationDiscountLayer {
        public long Id { get; set; }
        public string Level { get; set; }
        public string UserId { get; set; }
        public decimal DiscPer { get; set; }
    }
}
