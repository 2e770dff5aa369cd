using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Main category of the account groups.
    /// </summary>
    public class lannedor_Groups
    {
        public string Main_Category { get; set; }
    }
}
