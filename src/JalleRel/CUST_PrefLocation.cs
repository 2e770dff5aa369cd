using System;
using System.Collections.Generic;

namespace JalleRel
{
    /// <summary>
    /// Preferred location submitted by the customer app.
    /// </summary>
    public class CUST_PrefLocation
    {
        public Models.OBLELIN_Customer_PreferedLocation Obj_CCPL { get; set; }
    }
}
