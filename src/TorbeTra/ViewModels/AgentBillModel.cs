using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Octroi agent bill header.
    /// </summary>
    public class AgentBillModel
    {
    }
}
