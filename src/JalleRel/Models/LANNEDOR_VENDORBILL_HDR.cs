using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Vendor bill header chosen in the octroi bill vendor change; the code names none of its members.
    /// </summary>
    public class LANNEDOR_VENDORBILL_HDR
    {
    }
}
