using System;
using System.Collections.Generic;

namespace OBLELIN.Models
{
    /// <summary>
    /// Calendar event of a docket for the customer mail; the code names none of its members.
    /// </summary>
    public class CalenderEvent
    {
    }
}
