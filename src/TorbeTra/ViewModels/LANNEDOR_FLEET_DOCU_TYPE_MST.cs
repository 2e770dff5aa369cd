/*
 * Holds one vehicle document type with its renewal authority as plain properties.
 */
using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Vehicle document type with its renewal authority.
    /// </summary>
    public class LANNEDOR_FLEET_DOCU_TYPE_MST
    {
        public int DOCU_TYPE_ID { get; set; }
        public string DOCU_TYPE { get; set; }
        public string DECS { get; set; }
        public string APPLICABLE_STATE { get; set; }
        public int RENEW_AUTH_ID { get; set; }
        public string RENEW_AUTH { get; set; }
        /// <summary>
        /// COST_CAPTURED and ACTIVE_FLAG are strings, so flag values pass through as stored.
        /// </summary>
        public string COST_CAPTURED { get; set; }
        public string ACTIVE_FLAG { get; set; }
    }
}
