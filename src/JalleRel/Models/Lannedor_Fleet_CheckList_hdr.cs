using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Checklist header of a trip; the code names none of its columns.
    /// </summary>
    public class Lannedor_Fleet_CheckList_hdr
    {
    }
}
