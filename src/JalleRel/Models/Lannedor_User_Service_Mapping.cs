using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// User to service mapping row; only passed through.
    /// </summary>
    public class Lannedor_User_Service_Mapping
    {
    }
}
