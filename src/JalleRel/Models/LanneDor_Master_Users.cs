using System.Xml.Serialization;

namespace JalleRel.Models {
    /// <summary>
    /// User master row; Message carries the login outcome text for the mobile app.
    /// </summary>
    public class LanneDor_Master_Users {
        public string UserId { get; set; }
        public string Name { get; set; }
        public string User_Type { get; set; }
        public string BranchCode { get; set; }
        public string BrachName { get; set; }
        public string EmpId { get; set; }
        public string EmailId { get; set; }
        public string PhoneNo { get; set; }
        public string CompanyCode { get; set; }
        public string Menu_1 { get; set; }
        public string Menu_2 { get; set; }
        public string Menu_3 { get; set; }
        public string Message { get; set; }
    }
}
