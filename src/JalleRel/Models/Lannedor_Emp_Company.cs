using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Company an employee works for.
    /// </summary>
    public class Lannedor_Emp_Company
    {
        public string EmpCode { get; set; }
        public string CompanyCode { get; set; }
        public string CompanyName { get; set; }
    }
}
