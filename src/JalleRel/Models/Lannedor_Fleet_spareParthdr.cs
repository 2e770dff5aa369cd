using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Spare part header. The numeric fields are sent to the save procedure as quoted text.
    /// </summary>
    public class Lannedor_Fleet_spareParthdr
    {
        public string Part_Id { get; set; }
        public string Part_Type { get; set; }
        public string Part_Category { get; set; }
        public decimal Selling_Price { get; set; }
        public decimal Avg_Cost { get; set; }
        public string Description { get; set; }
        public string Unit_Of_Inventory { get; set; }
        public string Reorder_Point { get; set; }
        public decimal Reorder_Qty { get; set; }
        public int ExpDt { get; set; }
        public int ExpKms { get; set; }
        public int W_GRPDC { get; set; }
        public string SKU_GRPDC { get; set; }
        public int TaskTypeId { get; set; }
    }
}
