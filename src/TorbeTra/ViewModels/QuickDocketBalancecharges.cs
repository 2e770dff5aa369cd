namespace TorbeTra.ViewModels
{
    /// <summary>
    /// One charge row of a docket or quotation; only passed through from the procedures.
    /// </summary>
    public class QuickDocketBalancecharges
    {
    }
}
