using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// User to module mapping row; only passed through.
    /// </summary>
    public class Lannedor_User_Module_Mapping
    {
    }
}
