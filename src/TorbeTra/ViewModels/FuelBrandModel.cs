using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Fuel brand with its vendor and fuel type.
    /// </summary>
    public class FuelBrandModel
    {
        public int Fuel_Brand_ID { get; set; }
        public string Fuel_Brand_Name { get; set; }
        public string VendorCode { get; set; }
        public string VENDORNAME { get; set; }
        public string Fuel_Type_ID { get; set; }
        public string Fuel_Type { get; set; }
        public string Active_Flag { get; set; }
    }
}
