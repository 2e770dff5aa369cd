using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Company pick-list row of an employee; filled only from the procedure.
    /// </summary>
    public class ChgangeCompany
    {
    }
}
