/*
 * Holds one LPN document row as plain settable properties, linking it to a docket, a branch, a
 * user and a company.
 */
namespace JalleRel.Models {
    public class LPNDocumentList {
        public int ID { get; set; }
        public string DocumentNo { get; set; }
        public string LPN_No { get; set; }
        public string Items { get; set; }
        public string DocketNo { get; set; }
        public string BRCD { get; set; }
        public string UserName { get; set; }
        public string CompanyCode { get; set; }
    }
}
