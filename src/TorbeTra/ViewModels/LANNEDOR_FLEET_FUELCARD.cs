/*
 * Holds one vehicle fuel card as plain properties.
 */
using System;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Fuel card of a vehicle.
    /// </summary>
    public class LANNEDOR_FLEET_FUELCARD
    {
        public int Fuel_Card_ID { get; set; }
        public string Manual_Fuel_Card_No { get; set; }
        public string VendorCode { get; set; }
        /// <summary>
        /// Dates are strings, so a DateTime column mapped by DataRowToObject arrives as yyyy-MM-dd
        /// HH:mm:ss text.
        /// </summary>
        public string Issue_Date { get; set; }
        public string Expiry_Date { get; set; }
        public string Vehicle_No { get; set; }
        /// <summary>
        /// Fuel_Type_ID is a string while Fuel_Brand_ID is an int, so a NULL type gives null but a
        /// NULL brand gives 0.
        /// </summary>
        public string Fuel_Type_ID { get; set; }
        public int Fuel_Brand_ID { get; set; }
        public string Fuel_Brand_Name { get; set; }
        public string Active_Flag { get; set; }
        public string acccode { get; set; }
    }
}
