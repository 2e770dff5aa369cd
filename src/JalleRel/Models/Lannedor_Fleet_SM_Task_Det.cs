/*
 * Holds one task line with service intervals and advance-notice thresholds, each kept separately
 * in days and in kilometres, plus an estimated-hours figure. The class has no behaviour, so any
 * interval check is done by its callers.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Task line of a scheduled-maintenance task header.
    /// </summary>
    public class Lannedor_Fleet_SM_Task_Det
    {
        public int SMTask_Id { get; set; }
        public int Task_Id { get; set; }
        public string W_GRPCD { get; set; }
        public string TASKDESC { get; set; }
        public string TASKTYP { get; set; }
        public string T_UOM { get; set; }
        /// <summary>
        /// Day and kilometre values are independent decimals, and each reads 0 when not set.
        /// </summary>
        public decimal SERVICE_INTERVALS_DAY { get; set; }
        public decimal SERVICE_INTERVALS_KMS { get; set; }
        public decimal ADV_NOTIFICATION_DAY { get; set; }
        public decimal ADV_NOTIFACATION_KMS { get; set; }
        public string ACTIVE_FLAG { get; set; }
        public string ENTRY_BY { get; set; }
        public decimal Estimated_Hrs { get; set; }
    }
}
