namespace TorbeTra.ViewModels
{
    /// <summary>
    /// One charge row of a quotation; only passed through from the procedures.
    /// </summary>
    public class QuotationCharges
    {
    }
}
