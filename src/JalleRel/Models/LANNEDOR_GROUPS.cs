/*
 * Account group record of three strings, Groupcode, Groupdesc and GroupdescMain, with no logic.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Account group.
    /// </summary>
    public class LANNEDOR_GROUPS
    {
        public string Groupcode { get; set; }
        public string Groupdesc { get; set; }
        public string GroupdescMain { get; set; }
    }
}
