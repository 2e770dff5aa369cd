/*
 * Holds one travelling advance header as plain properties. BillDate is a non-nullable DateTime, so
 * a NULL date maps to DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace TorbeTra.Models
{
    /// <summary>
    /// Travelling advance (an open travelling expense bill).
    /// </summary>
    public class OBLELIN_Branch_Travelling_Tour_HDR
    {
        public string BillNo { get; set; }
        public DateTime BillDate { get; set; }
        public string BRCD { get; set; }
        public string EmpCode { get; set; }
        public string EmpName { get; set; }
        public string Remarks { get; set; }
        public decimal TotalAmount { get; set; }
        public int Bill_Status_ID { get; set; }
    }
}
