using System;
using System.Collections.Generic;

namespace JalleRel.ViewModels
{
    /// <summary>
    /// Payment control of a trip opening; the code names none of its members.
    /// </summary>
    public class PaymentControl
    {
    }
}
