using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Customer pickup address; passed through to the app as the procedure returns it.
    /// </summary>
    public class OBLELINPickupRequest_Address
    {
    }
}
