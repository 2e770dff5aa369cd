using System;
using System.Collections.Generic;

namespace TorbeTra.Models
{
    /// <summary>
    /// Branch advance row; filled only from USP_BR_Advance_List, whose columns no job here reads.
    /// </summary>
    public class OBLELIN_BR_Advance_Entry
    {
    }
}
