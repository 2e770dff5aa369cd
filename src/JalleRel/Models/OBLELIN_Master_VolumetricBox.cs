using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Volumetric box master row; dimensions of one box.
    /// </summary>
    public class OBLELIN_Master_VolumetricBox
    {
        public string BoxCode { get; set; }
        public string BoxName { get; set; }
        public decimal Length { get; set; }
        public decimal Breadth { get; set; }
        public decimal Height { get; set; }
    }
}
