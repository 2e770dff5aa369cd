/*
 * Short e-way bill reply: status text, message, numeric code and invoice total.
 */
namespace TorbeTra.ViewModels
{
    public class EWayBill_Model_Response
    {
        public decimal total_invoice_value { get; set; }
        public string message { get; set; }
        public string status { get; set; }
        public long code { get; set; }
    }
}
