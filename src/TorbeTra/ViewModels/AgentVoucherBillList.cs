using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Agent voucher bill listing row.
    /// </summary>
    public class AgentVoucherBillList
    {
    }
}
