using System.Xml.Serialization;

namespace JalleRel.Models {
    /// <summary>
    /// A mail queued for a document (quotation): recipient, subject and body.
    /// </summary>
    public class Oblelin_MailSms_Notification {
        public string DocumentNo { get; set; }
        public string DocumentType { get; set; }
        public string ToMailId { get; set; }
        public string Subject { get; set; }
        public string MailBody { get; set; }
    }
}
