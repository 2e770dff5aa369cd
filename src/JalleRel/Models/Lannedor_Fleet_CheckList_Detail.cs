using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Trip checklist line (rows of the view VW_Fleet_CheckList_Module).
    /// </summary>
    public class Lannedor_Fleet_CheckList_Detail
    {
        public decimal Chk_Id { get; set; }
        public string Chk_Cat { get; set; }
        public string Category { get; set; }
        public string Chk_Desc { get; set; }
        public string Chk_Document_Shown { get; set; }
    }
}
