/*
 * Three strings give one field's code, name and visibility; IsVisible is a string, not a bool.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Field configuration row.
    /// </summary>
    public class OBLELIN_Manage_Modules
    {
        public string FieldCode { get; set; }
        public string FieldName { get; set; }
        public string IsVisible { get; set; }
    }
}
