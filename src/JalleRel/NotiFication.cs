using System;
using System.Collections.Generic;

namespace JalleRel
{
    /// <summary>
    /// Push notification token registered by an app.
    /// </summary>
    public class NotiFication
    {
        public Models.OBLELIN_Notification_Token Obj_NotiFication { get; set; }
    }
}
