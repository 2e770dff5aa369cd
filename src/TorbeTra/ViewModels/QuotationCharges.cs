namespace TorbeTra.ViewModels
{
    /// <summary>
    /// One charge of a quotation (or of one of its lines, Id): the charge and its amount.
    /// </summary>
    public class QuotationCharges
    {
        public long? Id { get; set; }
        public string chargecode { get; set; }
        public string chargename { get; set; }
        public decimal Rate { get; set; }
    }
}
