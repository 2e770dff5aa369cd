/*
 * Holds one qualification of a user, keyed by UserId. PassingYear is kept as a string, so no year
 * range is enforced.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Educational qualification of a user.
    /// </summary>
    public class OBLELIN_User_EducationalDetails
    {
        public string UserId { get; set; }
        public string Qualification { get; set; }
        public string University { get; set; }
        public string PassingYear { get; set; }
    }
}
