using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Active checklist item with its category, as the view VW_Fleet_CheckList_Module gives it.
    /// </summary>
    public class VW_Fleet_CheckList_Module
    {
        public decimal Chk_Id { get; set; }
        public string Chk_Cat { get; set; }
        public string Category { get; set; }
        public string Chk_Desc { get; set; }
        public string Chk_Document_Shown { get; set; }
    }
}
