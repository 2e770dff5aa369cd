using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Tablet (fixed asset) allotted to an employee at a branch.
    /// </summary>
    public class AssignAssetBranchWise
    {
        public string allotcd { get; set; }
        public string assetcd { get; set; }
        public string assetname { get; set; }
        public string loccode { get; set; }
        public string EmpCode { get; set; }
        public DateTime AllotDate { get; set; }
    }
}
