using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Fleet work group row; also cached as LANNEDOR_FLEET_WORKGROUPMST.xml.
    /// </summary>
    public class LANNEDOR_FLEET_WORKGROUPMST
    {
        public string W_GRPCD { get; set; }
        public string W_GRPDESC { get; set; }
        public string ENTRY_BY { get; set; }
        public string Asset_Type { get; set; }
        public string Asset_Type_desc { get; set; }
        public string ACTIVE_FLAG { get; set; }
    }
}
