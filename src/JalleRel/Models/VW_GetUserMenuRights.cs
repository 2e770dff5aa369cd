using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Menu the user has rights to; IsNewPortal marks menus of the new portal.
    /// </summary>
    public class VW_GetUserMenuRights
    {
        public int MenuId { get; set; }
        public string MenuName { get; set; }
        public bool IsNewPortal { get; set; }
    }
}
