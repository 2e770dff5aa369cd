/*
 * One slip row tied to a trip sheet by TRIPSHEETNO, with quantity, rate and amount held as
 * separate decimals.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Fuel / oil slip entered against a trip sheet.
    /// </summary>
    public class LANNEDOR_FLEET_TRIPSHEET_FUEL_SLIPNO
    {
        public int SRNO { get; set; }
        public string TRIPSHEETNO { get; set; }
        public int SLIPTYPE { get; set; }
        public string FUELSLIPNO { get; set; }
        public string FUELVENDOR { get; set; }
        public decimal QUANTITYINLITER { get; set; }
        public decimal RATE { get; set; }
        /// <summary>
        /// AMOUNT is stored, not computed, so nothing here keeps it equal to QUANTITYINLITER times
        /// RATE.
        /// </summary>
        public decimal AMOUNT { get; set; }
        public string BRCD { get; set; }
    }
}
