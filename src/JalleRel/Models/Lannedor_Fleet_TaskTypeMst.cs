using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Fleet task type with its expense account; EntryDt is text (style 106).
    /// </summary>
    public class Lannedor_Fleet_TaskTypeMst
    {
        public string TaskTypeID { get; set; }
        public string TaskType { get; set; }
        public string AccCode { get; set; }
        public string AccDesc { get; set; }
        public string ActiveFlag { get; set; }
        public string EntryBy { get; set; }
        public string EntryDt { get; set; }
    }
}
