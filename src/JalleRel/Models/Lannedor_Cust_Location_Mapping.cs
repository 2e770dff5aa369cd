using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Customer to location mapping row; only passed through.
    /// </summary>
    public class Lannedor_Cust_Location_Mapping
    {
    }
}
