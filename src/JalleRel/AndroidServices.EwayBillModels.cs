/*
 * Declares plain data holders nested inside the partial AndroidServices class: an item line, the
 * request and reply shapes for extending validity, a two-string action and data envelope, docket
 * lookup results, and two log row shapes. None of these types has methods or constructors. The
 * only type that refers to another is DocketDetailsResponse, which holds one DocketDetails. Values
 * go in and out only through public get/set properties, so any checking, conversion or storage is
 * left to the code that fills and reads them.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.Web;
using System.Drawing.Imaging;
using Newtonsoft.Json.Linq;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.ApplicationBlocks.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace JalleRel
{
    public partial class AndroidServices : IAndroidServices
    {
        public partial class ItemsList
        {


            /// <summary>
            /// ItemsList is declared partial, so this file may not hold all its members. Every
            /// amount, rate and quantity here is decimal and starts at 0, while the string fields
            /// start as null, so an unset amount looks the same as a real zero.
            /// </summary>
            public string is_service { get; set; }
            public string hsn_code { get; set; }
            public string bar_code { get; set; }
            public string dockno { get; set; }
            public decimal quantity { get; set; }
            public decimal free_quantity { get; set; }
            public decimal unit { get; set; }
            public decimal unit_price { get; set; }
            public decimal total_amount { get; set; }
            public decimal pre_tax_value { get; set; }
            public decimal discount { get; set; }
            public decimal other_charge { get; set; }
            public decimal assessable_value { get; set; }
            public decimal gst_rate { get; set; }
            public decimal igst_amount { get; set; }
            public decimal cgst_amount { get; set; }
            public decimal sgst_amount { get; set; }
            public decimal cess_rate { get; set; }
            public decimal cess_amount { get; set; }
            public decimal cess_nonadvol_amount { get; set; }
            public decimal state_cess_rate { get; set; }
            public decimal state_cess_amount { get; set; }
            public decimal state_cess_nonadvol_amount { get; set; }
            public decimal total_item_value { get; set; }
            public string country_origin { get; set; }
            public string order_line_reference { get; set; }
            public string product_serial_number { get; set; }

        }//ITEMS LIST CLASS CLOSED
        //----------------------------------------------
        //---------------EWAY BILL EXTEND VALIDITY
        public class ExtendValidity
        {
            /// <summary>
            /// All four members are strings, so whatever sits in data stays raw text that a caller
            /// has to parse itself.
            /// </summary>
            public string status { get; set; }
            public string data { get; set; }
            public string info { get; set; }
            public string error { get; set; }
        }

        public class ExtendValidityResponse
        {
            /// <summary>
            /// Both dates are held as strings with no parsing, so their format is whatever the
            /// sender supplied.
            /// </summary>
            public string ewayBillNo { get; set; }
            public string updatedDate { get; set; }
            public string validUpto { get; set; }

        }

        public class Error
        {
            public string errorCodes { get; set; }

        }

        public class ExtendValidityRequest
        {
            /// <summary>
            /// ewbNo is a long, while fromState, remainingDistance, extnRsnCode and fromPincode are
            /// int and default to 0. A request built without them therefore carries zeros rather
            /// than empty values.
            /// </summary>
            public long ewbNo { get; set; }
            public string vehicleNo { get; set; }
            public string fromPlace { get; set; }
            public int fromState { get; set; }
            public int remainingDistance { get; set; }



            public string transDocNo { get; set; }
            public string transDocDate { get; set; }

            public string transMode { get; set; }
            public int extnRsnCode { get; set; }
            public string extnRemarks { get; set; }
            public int fromPincode { get; set; }
            public string consignmentStatus { get; set; }

            public string transitType { get; set; }
            public string addressLine1 { get; set; }
            public string addressLine2 { get; set; }
            public string addressLine3 { get; set; }
        }

        //-------------REQUEST PAYLOAD
        public class RequestPayload
        {
            /// <summary>
            /// data is a string, so a structured request has to be turned into text before it is
            /// placed in this envelope.
            /// </summary>
            public string action { get; set; }
            public string data { get; set; }
        }
        public class DocketDetailsResponse
        {

            /// <summary>
            /// Status is a non-nullable Boolean that defaults to false. docketDetails stays null
            /// until it is assigned, so a failed or empty lookup may arrive with no details object.
            /// </summary>
            public String Message { get; set; }
            public Boolean Status { get; set; }
            public DocketDetails docketDetails { get; set; }
        }
        public class DocketDetails
        {

            public string TRNS_CODE { get; set; }
            public string TRANS_NAME { get; set; }
            public string SHIP_DATE { get; set; }
            public string DEALER { get; set; }
            public string CURRENT_STATUS { get; set; }

            public string DELIVERY_DATE { get; set; }

            public string LR_NUMBER { get; set; }
            public string FROM_LOCATION { get; set; }
            public string TO_LOCATION { get; set; }
            public string CURRENT_LOCATION { get; set; }
            /// <summary>
            /// TRANSDAYS and PKGSNO are the only numeric members and default to 0. SHIP_DATE and
            /// DELIVERY_DATE are kept as plain strings.
            /// </summary>
            public Int32 TRANSDAYS { get; set; }

            public Int32 PKGSNO { get; set; }
        }

        public class EWAYBILL_ExpiryList
        {
            public string Mode { get; set; }
            /// <summary>
            /// CNT is a string, not a number, so any counting or sorting on it needs a conversion
            /// first.
            /// </summary>
            public string CNT { get; set; }

        }

        public class EWayBillAuthLog
        {
            public string Error { get; set; }
            /// <summary>
            /// EntryDate is text, so entries cannot be ordered by time without parsing it.
            /// </summary>
            public string EntryDate { get; set; }
            public string DockNo { get; set; }
            public string RequestJSON { get; set; }
        }


        public class ExpiryUpdate_Log
        {
            /// <summary>
            /// Id is a string, and both RequestJSON and ResponseJSON hold whole payloads as
            /// unparsed text.
            /// </summary>
            public string Id { get; set; }
            public string EWBNo { get; set; }
            public string DockNo { get; set; }
            public string RequestJSON { get; set; }
            public string ResponseJSON { get; set; }
            public string EntryDate { get; set; }
        }


    }
}
