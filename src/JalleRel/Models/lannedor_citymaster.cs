using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// City master row; filled only from the city list procedures.
    /// </summary>
    public class lannedor_citymaster
    {
    }
}
