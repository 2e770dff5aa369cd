using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Trip rule: the rule header and whether the other-expense file attachment is mandatory.
    /// </summary>
    public class Lannedor_Fleet_Triprule
    {
        public int ID { get; set; }
        public string Rule_Header { get; set; }
        public string OtherExp_Attachment_Mandatory { get; set; }
    }
}
