using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Push notification token(s) of a user; TokenNo may hold several, comma separated.
    /// </summary>
    public class OBLELIN_Notification_Token
    {
        public string TokenNo { get; set; }
        public string EntryBy { get; set; }
    }
}
