using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Delivery status of a docket; passed through to the app as the procedure returns it.
    /// </summary>
    public class Lannedor_DocketNo_Del_Status
    {
    }
}
