/*
 * Holds one checklist master item with its category name.
 */
using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Checklist master item with its category.
    /// </summary>
    public class LANNEDOR_FLEET_CHECKLIST_MST
    {
        /// <summary>
        /// A decimal id: an int column converts through Convert.ChangeType, so 7 becomes 7m.
        /// </summary>
        public decimal Chk_Id { get; set; }
        public string Chk_Cat { get; set; }
        public string Category { get; set; }
        public string Chk_Desc { get; set; }
        public string Chk_Document_Shown { get; set; }
        public string ActiveFlag { get; set; }
    }
}
