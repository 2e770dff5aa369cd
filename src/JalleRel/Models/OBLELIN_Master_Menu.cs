using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Menu master row; IsNewPortal marks menus of the new portal.
    /// </summary>
    public class OBLELIN_Master_Menu
    {
        public int MenuId { get; set; }
        public string MenuName { get; set; }
        public bool IsNewPortal { get; set; }
    }
}
