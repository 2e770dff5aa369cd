using System;
using System.Collections.Generic;

namespace TorbeTra.Models
{
    /// <summary>
    /// Tripsheet disputed-amount particular; filled only from GET_PARTICULAR_TripsheetDisputedAmount, whose columns no job here reads.
    /// </summary>
    public class OBLELIN_Tripsheet_Disputed_Amount_DET
    {
    }
}
