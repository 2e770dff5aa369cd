/*
 * Holds one electricity expense line of a branch bill as plain properties; nothing here works out
 * Units or Amount from the readings.
 */
using System;
using System.Collections.Generic;

namespace TorbeTra.Models
{
    /// <summary>
    /// Electricity expense line of a branch bill: premises address, meter readings and amount.
    /// </summary>
    public class OBLELIN_Branch_Electricity_Expenses_DET
    {
        public string BillNo { get; set; }
        public DateTime BillDate { get; set; }
        public int Bill_Status_ID { get; set; }
        public int SrNo { get; set; }
        public string Address { get; set; }
        public string MeterNo { get; set; }
        /// <summary>
        /// FromDate and ToDate are not nullable, so a NULL period mapped through DataRowToObject
        /// reads as DateTime.MinValue.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public decimal PreviousReading { get; set; }
        public decimal CurrentReading { get; set; }
        public decimal Units { get; set; }
        public decimal Rate { get; set; }
        public decimal Amount { get; set; }
        public decimal ApprovedAmount { get; set; }
    }
}
