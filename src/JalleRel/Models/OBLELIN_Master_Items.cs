/*
 * Carries an item's code and name as two settable string properties, with no logic or validation.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Item master row.
    /// </summary>
    public class OBLELIN_Master_Items
    {
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
    }
}
