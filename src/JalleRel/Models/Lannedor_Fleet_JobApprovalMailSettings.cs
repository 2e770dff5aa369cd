using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Mail settings of the jobsheet approval mails (stored only; no mail is sent here).
    /// </summary>
    public class Lannedor_Fleet_JobApprovalMailSettings
    {
        public string SMTP_Server { get; set; }
        public string From_Address { get; set; }
        public string From_To { get; set; }
        public string Update_By { get; set; }
    }
}
