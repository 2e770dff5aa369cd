/*
 * Checklist row for one driver, keyed by Driver_Id: two verification flags with a date and a file,
 * then pairs of a _YN string and a _File name for each document. The flags are strings, not bool,
 * so any value can be stored and the class checks none of them.
 */
using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Driver document checklist: verification flags, the documents held (Y/N) and their file names.
    /// </summary>
    public class LANNEDOR_FLEET_DRIVER_DOCDET
    {
        public int Driver_Id { get; set; }
        public string License_Verified { get; set; }
        public string Address_Verified { get; set; }
        /// <summary>
        /// Non-nullable, so when no verification date is set it reads as DateTime.MinValue.
        /// </summary>
        public DateTime License_Verified_Dt { get; set; }
        public string License_Verified_File { get; set; }
        /// <summary>
        /// Each _YN field pairs with the _File after it; nothing here ties a file name to a Y flag,
        /// so both must be set together.
        /// </summary>
        public string Electricity_Bill_YN { get; set; }
        public string Electricity_Bill_File { get; set; }
        public string Telephone_Bill_YN { get; set; }
        public string Telephone_Bill_File { get; set; }
        public string BankAcc_YN { get; set; }
        public string BankAcc_File { get; set; }
        public string Passport_YN { get; set; }
        public string Passport_File { get; set; }
        public string Rationcard_YN { get; set; }
        public string Rationcard_File { get; set; }
        public string ID_Passport_YN { get; set; }
        public string ID_Passport_File { get; set; }
        public string Driving_lic_YN { get; set; }
        public string Driving_lic_File { get; set; }
        public string VoterId_YN { get; set; }
        public string VoterId_File { get; set; }
        public string PAN_YN { get; set; }
        public string PAN_File { get; set; }
        public string Thumb_Impression_YN { get; set; }
        public string Thumb_Impression_File { get; set; }
        public string Driver_Registration_Form_YN { get; set; }
        public string Driver_Registration_Form_File { get; set; }
    }
}
