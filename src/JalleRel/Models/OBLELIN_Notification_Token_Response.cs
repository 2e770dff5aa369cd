using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Reply to a notification token registration.
    /// </summary>
    public class OBLELIN_Notification_Token_Response
    {
        public string STATUS { get; set; }
        public string MESSAGE { get; set; }
    }
}
