using System;
using System.Collections.Generic;

namespace TorbeTra.Models
{
    /// <summary>
    /// Travelling tour advance row; filled only from USP_Get_Travelling_Expense_Advance_List / _BillList, whose columns no job here reads.
    /// </summary>
    public class OBLELIN_Branch_Travelling_Tour_HDR
    {
    }
}
