using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Docket on a DRS that still waits for its delivery update.
    /// </summary>
    public class vw_dockets_for_drs_updation_New
    {
        public string dlypdcno { get; set; }
        public string dockno { get; set; }
        public string docksf { get; set; }
        public DateTime dockdt { get; set; }
        public string orgncd { get; set; }
        public string destcd { get; set; }
        public int pkgsno { get; set; }
        public decimal actuwt { get; set; }
        public string csgenm { get; set; }
        public string Delivery_Control_Loc { get; set; }
    }
}
