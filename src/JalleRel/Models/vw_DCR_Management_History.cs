/*
 * Holds one action on a book. Action_Date is non-nullable, so it reads DateTime.MinValue when
 * unset, and FROM_TO and the allotment fields are plain strings.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Action on a DCR book.
    /// </summary>
    public class vw_DCR_Management_History
    {
        public string Action_Desc { get; set; }
        public DateTime Action_Date { get; set; }
        public string Book_Number { get; set; }
        public string FROM_TO { get; set; }
        public string Alloted_Type_Desc { get; set; }
        public string Alloted_Loc { get; set; }
        public string Alloted_To { get; set; }
    }
}
