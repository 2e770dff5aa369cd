using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Customer bill cycle setting row; only passed through.
    /// </summary>
    public class Oblelin_CustomerBillCycleSetting
    {
    }
}
