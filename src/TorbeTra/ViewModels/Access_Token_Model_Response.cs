/*
 * Token reply; ExpiryDate is a separate field and is not derived from expires_in in this class.
 */
namespace TorbeTra.ViewModels
{
    using System;

    public class Access_Token_Model_Response
    {
        public string access_token { get; set; }
        public long expires_in { get; set; }
        public string token_type { get; set; }
        public DateTime ExpiryDate { get; set; }
    }
}
