using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// General master code row (code and description), also the shape of many code/description pick lists.
    /// </summary>
    public class Lannedor_Master_General
    {
        public string CodeType { get; set; }
        public string CodeId { get; set; }
        public string CodeDesc { get; set; }
        public string Id { get; set; }
        public string chargecode { get; set; }
        public string chargename { get; set; }
        public string chargetype { get; set; }
    }
}
