using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Docket checked before a POD upload; passed through to the app as the check procedure returns it.
    /// </summary>
    public class Lannedor_FM_Scan_Documents_Android
    {
    }
}
