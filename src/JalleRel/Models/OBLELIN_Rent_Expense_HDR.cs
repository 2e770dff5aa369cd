using System;
using System.Collections.Generic;

namespace JalleRel.Models
{
    /// <summary>
    /// Monthly rent expense of a branch; BillNo is set once the landlord's bill is entered.
    /// </summary>
    public class OBLELIN_Rent_Expense_HDR
    {
        public int ID { get; set; }
        public string RentNo { get; set; }
        public string BRCD { get; set; }
        public string VendorCode { get; set; }
        public string VendorName { get; set; }
        public DateTime RentDate { get; set; }
        public decimal Amount { get; set; }
        public string Remarks { get; set; }
        public string BillNo { get; set; }
    }
}
