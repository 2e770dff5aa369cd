using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Octroi agent bill listing row.
    /// </summary>
    public class AgentBillList
    {
    }
}
