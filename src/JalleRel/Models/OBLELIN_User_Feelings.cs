using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Feeling posted by a user; Status 1 pending, 2 shared, 3 rejected.
    /// </summary>
    public class OBLELIN_User_Feelings
    {
        public long FeelingId { get; set; }
        public string UserId { get; set; }
        public string Feeling { get; set; }
        public string Status { get; set; }
        public bool StatusCode { get; set; }
        public string EntryBy { get; set; }
    }
}
