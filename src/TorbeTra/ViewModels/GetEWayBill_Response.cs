/*
 * Shapes for e-way bill replies, with lower-case property names that mirror the reply keys.
 * GetEWayBill_Response and GetEWayBill_Response1 share their first ten fields and differ in
 * message: one holds a single object and the other a list, so each fits only one JSON shape. The
 * nested results and EWayMessageResponse types hold the per-bill status, number and dates.
 */
namespace TorbeTra.ViewModels
{
    using System.Collections.Generic;

    /// <summary>
    /// Fits replies whose message is one object; a JSON array in that position cannot bind to this
    /// property.
    /// </summary>
    public class GetEWayBill_Response
    {
        public EWayMessageResponse message { get; set; }
        public results results { get; set; }
        public string status { get; set; }
        /// <summary>
        /// distance and the date fields are strings, so no parsing or range check happens when they
        /// are filled.
        /// </summary>
        public string distance { get; set; }
        public string statusmessage { get; set; }
        public long code { get; set; }
        /// <summary>
        /// ewayBillNo, eway_bill_number and results.ewayBillNo are unlinked properties, so filling
        /// one leaves the others null.
        /// </summary>
        public string ewayBillNo { get; set; }
        public string eway_bill_valid_date { get; set; }
        public string DOCKNO { get; set; }
        public string eway_bill_number { get; set; }
    }
    /// <summary>
    /// Same first ten fields as GetEWayBill_Response, but message is a list. It also carries the
    /// full bill detail flattened at top level.
    /// </summary>
    public class GetEWayBill_Response1
    {
        public List<EWayMessageResponse> message { get; set; }
        public results results { get; set; }
        public string status { get; set; }
        public string distance { get; set; }
        public string statusmessage { get; set; }
        public long code { get; set; }
        public string ewayBillNo { get; set; }
        public string eway_bill_valid_date { get; set; }
        public string DOCKNO { get; set; }
        public string eway_bill_number { get; set; }


        public string eway_bill_type { get; set; }
        public string eway_bill_date { get; set; }
        public string eway_bill_status { get; set; }
        public string gstin_of_generator { get; set; }
        public string document_number { get; set; }
        public string document_date { get; set; }
        public string pincode_of_delivery { get; set; }
        public string state_name_of_delivery { get; set; }
        public string place_of_delivery { get; set; }
        public string supply_type { get; set; }
        public string sub_supply_type { get; set; }
        public string document_type { get; set; }
        public string legal_name_of_consignor { get; set; }
        public string gstin_of_consignor { get; set; }
        public string address1_of_consignor { get; set; }
        public string address2_of_consignor { get; set; }
        public string place_of_consignor { get; set; }
        public string pincode_of_consignor { get; set; }
        public string state_of_consignor { get; set; }
        public string place_of_consignee { get; set; }
        public string state_of_supply { get; set; }
        public string pincode_of_consignee { get; set; }
        /// <summary>
        /// Only taxable_amount and total_invoice_value are decimal here; cess_amount and
        /// transportation_distance stay strings as received.
        /// </summary>
        public decimal taxable_amount { get; set; }
        public decimal total_invoice_value { get; set; }
        public string cess_amount { get; set; }
        public string transporter_document_number { get; set; }
        public string transportation_mode { get; set; }
        public string transporter_document_date { get; set; }
        public string transportation_distance { get; set; }
        public string vehicle_number { get; set; }
    }

    /// <summary>
    /// Nested status and bill number, used as the type of the results property in both reply
    /// classes.
    /// </summary>
    public class results
    {
        public string status { get; set; }
        public string ewayBillNo { get; set; }
    }
    /// <summary>
    /// One bill entry, either the single message object or an element of the message list;
    /// updatedDate and validUpto are strings and are not parsed here.
    /// </summary>
    public class EWayMessageResponse
    {
        public string eway_bill_number { get; set; }
        public decimal total_invoice_value { get; set; }
        public string eway_bill_status { get; set; }
        public string eway_bill_valid_date { get; set; }
        public string document_number { get; set; }
        public string document_date { get; set; }
        public string updatedDate { get; set; }
        public string validUpto { get; set; }
        public string ewayBillNo { get; set; }
    }
}
