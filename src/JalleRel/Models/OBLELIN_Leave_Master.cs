using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Leave request of a user; Status P pending, A approved, R rejected.
    /// </summary>
    public class OBLELIN_Leave_Master
    {
        public int Id { get; set; }
        public string UserId { get; set; }
        public string LeaveType { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string Reason { get; set; }
        public string Status { get; set; }
        public string ApprovRejectBy { get; set; }
    }
}
