/*
 * Holds one manifest row under a loading sheet, identified by LTMNo and carrying LTSNo. Its
 * loading, unloading and Mathadi charges are plain settable properties, and nothing computes one
 * from another.
 */
namespace TorbeTra.Models
{
    using Microsoft.ApplicationBlocks.Data;
    using Newtonsoft.Json;
    using System;
    using System.Data.SqlClient;
    using System.Xml.Serialization;

    public class OBLELIN_LoadingTellySheet_MFDetails
    {
        /// <summary>
        /// Rates, charges, counts and weights are int here, unlike the decimal fields on the
        /// header, so they keep whole numbers only.
        /// </summary>
        public int LoadingRate { get; set; }
        public string UnLoadedRateType { get; set; }
        public string UnLoading_VendorCode { get; set; }
        public int DocketWeight { get; set; }
        /// <summary>
        /// IsMathadi does not gate MathadiAmt, MathadiDate or MathadiSlipNo; each can be set either
        /// way.
        /// </summary>
        public bool IsMathadi { get; set; }
        public int DocketCount { get; set; }
        public int HandlingCharge { get; set; }
        public string Loading_VendorName { get; set; }
        public string LTMToLocation { get; set; }
        public string LTMFromLocation { get; set; }
        public string Loading_VendorCode { get; set; }
        public int MathadiAmt { get; set; }
        public string UnLoadedBy { get; set; }
        public int UnLoadingCharge { get; set; }
        public int DocketPackages { get; set; }
        public string UnLoading_VendorName { get; set; }
        public int UnLoadingRate { get; set; }
        public bool IsCancelled { get; set; }
        public DateTime MathadiDate { get; set; }
        public string LTMSF { get; set; }
        public string LTMNo { get; set; }
        /// <summary>
        /// Non-nullable, so an uncancelled row reads DateTime.MinValue here unless a value is set.
        /// </summary>
        public DateTime CancelledDate { get; set; }
        public int LoadingCharge { get; set; }
        public string CancelledBy { get; set; }
        public string MathadiSlipNo { get; set; }
        public string LTSNo { get; set; }
        public string LoadedRateType { get; set; }
        public string LoadedBy { get; set; }
    }
}
