/*
 * Holds one approver matrix row: a location hierarchy code and its description, a jobsheet type, a
 * decimal approval amount, and the approver, CC and updating user ids.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Jobsheet approver matrix row; only passed through.
    /// </summary>
    public class VW_FLEET_JS_APPROVAL_AMT_MATRIX
    {
        public int Approved_Id { get; set; }
        public string LOC_HRCHY_CODE { get; set; }
        public string CODEDESC { get; set; }
        public string JS_TYPE { get; set; }
        public decimal LOC_APPROVE_AMT { get; set; }
        public string Approver_UserId { get; set; }
        public string CC_UserId { get; set; }
        public string UPDATE_BY { get; set; }
    }
}
