/*
 * Holds one SKU master row entirely as strings, including MatCat_Id, UOM_ID and ActiveFlag, so no
 * numeric or flag parsing happens here. SKU_UDF1 to SKU_UDF5 are five free string slots whose
 * meaning this type does not fix.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Purchase SKU (item) master row.
    /// </summary>
    public class lannedor_PO_SKU_Master
    {
        public string SKU_ID { get; set; }
        public string MatCat_Id { get; set; }
        public string SKU_Desc { get; set; }
        public string Mfg_Desc { get; set; }
        public string SKU_Type { get; set; }
        public string SKU_Size { get; set; }
        public string UOM_ID { get; set; }
        public string SKU_UOM { get; set; }
        public string Sku_Prefix { get; set; }
        public string SKU_Remark { get; set; }
        public string ActiveFlag { get; set; }
        public string SKU_UDF1 { get; set; }
        public string SKU_UDF2 { get; set; }
        public string SKU_UDF3 { get; set; }
        public string SKU_UDF4 { get; set; }
        public string SKU_UDF5 { get; set; }
    }
}
