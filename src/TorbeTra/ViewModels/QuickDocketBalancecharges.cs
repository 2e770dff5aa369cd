namespace TorbeTra.ViewModels
{
    /// <summary>
    /// One charge row of a docket or quotation: charge head and amount.
    /// </summary>
    public class QuickDocketBalancecharges
    {
        public string chargecode { get; set; }
        public string chargename { get; set; }
        public decimal ChargeAmount { get; set; }
        public string QuotationNo { get; set; }
        public decimal Rate { get; set; }
        public decimal DiscPer { get; set; }
    }
}
