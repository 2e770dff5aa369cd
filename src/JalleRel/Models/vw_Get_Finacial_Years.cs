using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Financial year row; filled only from the view.
    /// </summary>
    public class vw_Get_Finacial_Years
    {
        public string FinYear { get; set; }
        public string YearVal { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string CurrentFinYear { get; set; }
    }
}
