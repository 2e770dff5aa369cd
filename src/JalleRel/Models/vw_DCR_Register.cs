/*
 * Holds one book series row. DOC_SR_FROM and DOC_SR_TO are strings, while TOT_LEAF is an int
 * stored on its own, so the leaf count is not derived from the series bounds here.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// DCR (document book) series row.
    /// </summary>
    public class vw_DCR_Register
    {
        public int DOC_KEY { get; set; }
        public string DOC_TYPE { get; set; }
        public string BookCode { get; set; }
        public string DOC_SR_FROM { get; set; }
        public string DOC_SR_TO { get; set; }
        public int TOT_LEAF { get; set; }
        public string Suffix { get; set; }
        public string Alloted_Type { get; set; }
        public string Alloted_To { get; set; }
        public string Alloted_By { get; set; }
    }
}
