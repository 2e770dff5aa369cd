/*
 * Holds one docket's tracking header for the tracking API. Every property is a string, so all
 * values reach the caller as text.
 */
using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Tracking header of a docket (website tracking API).
    /// </summary>
    public class TrackingViewModel
    {
        public string DOCKNO { get; set; }
        /// <summary>
        /// Through DataRowToObject, a date column becomes invariant text such as 2020-03-05
        /// 09:30:00, and a NULL becomes null rather than a placeholder date.
        /// </summary>
        public string PICKUP_DATE { get; set; }
        public string ORDER_NO { get; set; }
        public string CURRENT_STATUS { get; set; }
        public string CURRENT_STATUS_CODE { get; set; }
        public string CURRENT_LOCATION { get; set; }
        public string DELIVERED_ON { get; set; }
        public string DELIVERED_TIME { get; set; }
        public string DELIVERED_TO { get; set; }
        public string REMARKS { get; set; }
        public string CSGE_NAME { get; set; }
        public string CONTACT_NO { get; set; }
        public string CSGE_ADDR { get; set; }
        public string CITY { get; set; }
        public string PINCODE { get; set; }
        public string PAYMENT { get; set; }
        public string VALUE_OF_SHIPMENT { get; set; }
        public string SAID_TO_CONTAIN { get; set; }
        public string ORIGIN { get; set; }
        public string DESTINATION { get; set; }
        /// <summary>
        /// Numbers come out in invariant culture: 3 pieces give 3, and a weight of 12.50 gives
        /// 12.50, with a point as the separator whatever the server culture.
        /// </summary>
        public string NO_OF_PIECES { get; set; }
        public string WEIGHT { get; set; }
        public string RTO_ON { get; set; }
        public string RTO_REASON { get; set; }
        public string NDR_REASON { get; set; }
        public string NDR_DATE { get; set; }
        public string RELATION { get; set; }
        public string CLIENTCODE { get; set; }
        public string CLIENTNAME { get; set; }
    }
}
