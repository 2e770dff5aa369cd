using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Jobsheet approver matrix row; only passed through.
    /// </summary>
    public class VW_FLEET_JS_APPROVAL_AMT_MATRIX
    {
    }
}
