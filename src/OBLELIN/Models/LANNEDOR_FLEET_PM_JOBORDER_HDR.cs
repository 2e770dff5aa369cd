/*
 * Holds a job order header. CLOSE_DT is nullable, so an open order can leave it null. CLOSE_KM is
 * a plain decimal that reads 0 when unset, so a zero closing reading cannot be told apart from no
 * reading.
 */
using System;
using System.Collections.Generic;

namespace OBLELIN.Models
{
    /// <summary>
    /// Workshop job order header.
    /// </summary>
    public class LANNEDOR_FLEET_PM_JOBORDER_HDR
    {
        public string JOB_ORDER_NO { get; set; }
        public DateTime JOB_ORDER_DT { get; set; }
        public string VEHNO { get; set; }
        public string JOB_CARD_TYPE { get; set; }
        public string ORDER_STATUS { get; set; }
        public string SERVICE_CENTER_TYPE { get; set; }
        public string VENDOR_CODE { get; set; }
        public string WS_LOCCODE { get; set; }
        public decimal KM_READING { get; set; }
        public string BRCD { get; set; }
        public DateTime? CLOSE_DT { get; set; }
        public decimal CLOSE_KM { get; set; }
        public string APPROVE_STATUS { get; set; }
    }
}
