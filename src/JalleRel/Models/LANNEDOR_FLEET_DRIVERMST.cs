/*
 * Mutable row for one fleet driver covering identity, vehicle, licence, bank, two address blocks,
 * category, birth and licence dates, guarantor and the EntryBy and UpdatedBy names. It only stores
 * values and checks none of them.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Fleet driver master row. Driver_Id is 0 for a driver not saved yet.
    /// </summary>
    public class LANNEDOR_FLEET_DRIVERMST
    {
        public int Driver_Id { get; set; }
        public string Driver_Name { get; set; }
        public string Manual_Driver_Code { get; set; }
        public string DFather_Name { get; set; }
        public string VEHNO { get; set; }
        public string License_No { get; set; }
        /// <summary>
        /// The DateTime fields here and below cannot be null; one left unset reads as
        /// DateTime.MinValue, so a caller that needs "no date" must test for that value.
        /// </summary>
        public DateTime Valdity_dt { get; set; }
        public string ActiveFlag { get; set; }
        public string Issue_By_RTO { get; set; }
        public string Name_Of_bank { get; set; }
        public string Bank_AC_Number { get; set; }
        public string IFSC_Code { get; set; }
        public string Driver_Location { get; set; }
        public string Mobileno { get; set; }
        /// <summary>
        /// The P_ and C_ fields form two parallel blocks of address, city and pincode, all held as
        /// strings.
        /// </summary>
        public string P_Address { get; set; }
        public string P_City { get; set; }
        public string P_Pincode { get; set; }
        public string C_Address { get; set; }
        public string C_City { get; set; }
        public string C_Pincode { get; set; }
        public string D_category { get; set; }
        public DateTime D_DOB { get; set; }
        public string D_Ethnicity_Id { get; set; }
        public DateTime D_Lic_Initial_Issuance_Date { get; set; }
        public DateTime D_Lic_Current_Issuance_Date { get; set; }
        public string Guarantor_Name { get; set; }
        public string EntryBy { get; set; }
        public string UpdatedBy { get; set; }
    }
}
