/*
 * Carries one docket's figures on a loading sheet, with LTSNo and LTMNo on the same row, as
 * settable properties with no logic.
 */
namespace TorbeTra.Models
{
    using Microsoft.ApplicationBlocks.Data;
    using Newtonsoft.Json;
    using System.Data.SqlClient;
    using System.Xml.Serialization;

    public class OBLELIN_LoadingTellySheet_DocketDetails
    {
        public int Packages { get; set; }
        /// <summary>
        /// Rate, Weight and LoadingAmount are int, so they hold whole numbers only.
        /// </summary>
        public int Rate { get; set; }
        public string DocketNo { get; set; }
        public int Weight { get; set; }
        public string LTMNo { get; set; }
        public string LTSNo { get; set; }
        public int RateType { get; set; }
        public string DocketSF { get; set; }
        public int LoadingAmount { get; set; }
    }
}
