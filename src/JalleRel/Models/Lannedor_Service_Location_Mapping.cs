using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Service to location mapping row; only passed through.
    /// </summary>
    public class Lannedor_Service_Location_Mapping
    {
    }
}
