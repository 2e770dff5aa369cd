using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Customer to service mapping row; only passed through.
    /// </summary>
    public class Lannedor_Cust_Service_Mapping
    {
    }
}
