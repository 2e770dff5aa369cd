using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Vendor type allowed for loading or unloading of a document type at a location.
    /// </summary>
    public class OBLELIN_LoadingUnLoading_VendorType_Mapping
    {
        public string Loadingtype { get; set; }
        public string Location { get; set; }
        public string DocumentType { get; set; }
        public string VendorType { get; set; }
    }
}
