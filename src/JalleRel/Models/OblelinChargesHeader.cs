using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// GST charge row; filled only from USP_GetDynamicChargesNew.
    /// </summary>
    public class OblelinChargesHeader
    {
    }
}
