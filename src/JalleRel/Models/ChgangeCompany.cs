using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Company pick-list row of an employee; filled only from the procedure.
    /// </summary>
    public class ChgangeCompany
    {
        public string CompanyCode { get; set; }
        public string CompanyName { get; set; }
    }
}
