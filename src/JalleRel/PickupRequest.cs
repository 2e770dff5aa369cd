using System;
using System.Collections.Generic;

namespace JalleRel
{
    /// <summary>
    /// Pickup request submitted by the customer app.
    /// </summary>
    public class PickupRequest
    {
        public Models.OBLELINPickupRequest Obj_CPR { get; set; }
    }
}
