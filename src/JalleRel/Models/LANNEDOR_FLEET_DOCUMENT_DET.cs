using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Vehicle document (permit, insurance, ...) with its validity; also the shape of the document-type, state and vehicle pick lists.
    /// </summary>
    public class LANNEDOR_FLEET_DOCUMENT_DET
    {
        public int DOCU_ID { get; set; }
        public int VEH_INTERNAL_NO { get; set; }
        public string VEHNO { get; set; }
        public int DOCU_TYPE_ID { get; set; }
        public string DOCU_TYPE { get; set; }
        public string RENEWAL_AUTU_NAME { get; set; }
        public string DOCUMENT_NO { get; set; }
        public DateTime START_DT { get; set; }
        public DateTime EXPRITY_DT { get; set; }
        public decimal REMINDER_IN_DAYS { get; set; }
        public string APPLICABLE_STATE { get; set; }
        public string DOCU_COST { get; set; }
        public string REMARKS { get; set; }
        public string FILENAME { get; set; }
    }
}
