using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Rented premises of a branch: landlord vendor, address, monthly rent and agreement period.
    /// </summary>
    public class OBLELIN_Rent_Expense_Master
    {
        public int ID { get; set; }
        public string BRCD { get; set; }
        public string VendorCode { get; set; }
        public string VendorName { get; set; }
        public string Address { get; set; }
        public decimal MonthlyRent { get; set; }
        public DateTime AgreementFrom { get; set; }
        public DateTime AgreementTo { get; set; }
        public string ActiveFlag { get; set; }
    }
}
