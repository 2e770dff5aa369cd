using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// User pick list for user/module mapping, sorted by Name.
    /// </summary>
    public class vw_UserList_Mapping
    {
        public string UserId { get; set; }
        public string Name { get; set; }
    }
}
