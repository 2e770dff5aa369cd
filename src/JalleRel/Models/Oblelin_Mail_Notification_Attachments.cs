using System.Xml.Serialization;

namespace JalleRel.Models {
    /// <summary>
    /// One file attached to a queued mail.
    /// </summary>
    public class Oblelin_Mail_Notification_Attachments {
        public string FileName { get; set; }
        public string FilePath { get; set; }
    }
}
