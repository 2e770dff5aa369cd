using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Search criteria of the non-delivery reason update; the code names none of its members.
    /// </summary>
    public class CNoteNonDeliveryCriteria
    {
    }
}
