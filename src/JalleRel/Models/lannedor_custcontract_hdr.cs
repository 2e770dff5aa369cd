using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Customer contract header; the contract lists add the customer name, status and dates formatted for display.
    /// </summary>
    public class lannedor_custcontract_hdr
    {
        public string Name { get; set; }
        public string Custcode { get; set; }
        public string ContractId { get; set; }
        public string activeflag { get; set; }
        public string Status { get; set; }
        public string Nstartdate { get; set; }
        public string Nenddate { get; set; }
        public string Image_Path { get; set; }
        public string Contract_Type { get; set; }
        public string contracttype { get; set; }
        public DateTime Contract_Stdate { get; set; }
        public DateTime Contract_Eddate { get; set; }
        public DateTime Contract_Effectdate { get; set; }
    }
}
