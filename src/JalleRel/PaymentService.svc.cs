/*
 * Serves vendor payment, bill entry, purchase order and GRN, SKU master, octroi agent bill and MR
 * approval requests for IPaymentService. Each method builds one SQL text, either a
 * stored-procedure call or an inline query, and passes it to the shared GF helper. Arguments are
 * either spliced in as quoted literals or passed as trailing values that fill @p0, @p1 and so on
 * in order. The returned DataTable goes back as is or is turned into a typed list by
 * DataRowToObject.CreateListFromTable. Write methods first hand a copy of their command text with
 * every quote doubled to GF.SaveRequestServices, then run the command. No method calls another;
 * the only instance state is GF and folderPath.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using TorbeTra.Classes;
using System.Data.SqlClient;
using System.Data.OleDb;
using JalleRel.ViewModels;
using JalleRel.Models;
using System.Web.UI;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Microsoft.ApplicationBlocks.Data;
using System.Web;
using OBLELIN.Models;
using JalleRel;

namespace JalleRel
{
    /// <summary>
    /// Every operation is a public instance method with no shared mutable state, so the methods can
    /// be called in any order on one instance.
    /// </summary>
    public class PaymentService : IPaymentService
    {
        /// <summary>
        /// Each service instance creates its own helper. Every database call in this class goes
        /// through it; the class opens no connection or transaction itself.
        /// </summary>
        private TorbeTra.Classes.GeneralFuncations GF = new TorbeTra.Classes.GeneralFuncations();


        /// <summary>
        /// This is evaluated when the instance is constructed. Outside an HTTP request
        /// HttpContext.Current is null, so creating the service there throws a
        /// NullReferenceException before any method runs.
        /// </summary>
        public string folderPath = HttpContext.Current.Server.MapPath("~/App_Data/");


        public VendorContractDetails GetVendorContract(string VendorCode)
        {
            string sSQLString = "EXEC [Usp_GetVendorContractDetail] @p0,'',''";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString, VendorCode);
            List<VendorContractDetails> dtResultList = DataRowToObject.CreateListFromTable<VendorContractDetails>(dtResult);
            // FirstOrDefault gives null when the procedure returns no rows, so callers get null
            // rather than an exception for an unknown vendor.
            return dtResultList.FirstOrDefault();
        }

        /// <summary>
        /// billType picks the procedure: "B" uses the BA docket listing and "F" uses the franchise
        /// listing. Both take the same seven arguments in the same order.
        /// </summary>
        public List<BABillEntyGC> GetDocketList(BABillEntyQuery BBQ)
        {
            string sSQLString = "";
            // The comparison is case-sensitive. Any value other than "B" or "F" leaves sSQLString
            // empty, and that empty text is still passed to GF.
            if (BBQ.billType == "B")
                sSQLString = "EXEC [Usp_BA_Docket_Listing] '" + BBQ.VendorCode + "',"
                        + "'" + BBQ.Location + "',"
                        + "'" + BBQ.BookingDelivery + "',"
                        + "'" + BBQ.FromDate.ToString("dd MMM yyyy") + "',"
                        + "'" + BBQ.ToDate.ToString("dd MMM yyyy") + "',"
                        + "'" + BBQ.DocumentNo + "',"
                        + "'" + BBQ.DATETYPE + "'";
            else if (BBQ.billType == "F")
                sSQLString = "EXEC [Usp_Franchise_Docket_Listing] '" + BBQ.VendorCode + "',"
                        + "'" + BBQ.Location + "',"
                        + "'" + BBQ.BookingDelivery + "',"
                        + "'" + BBQ.FromDate.ToString("dd MMM yyyy") + "',"
                        + "'" + BBQ.ToDate.ToString("dd MMM yyyy") + "',"
                        + "'" + BBQ.DocumentNo + "',"
                        + "'" + BBQ.DATETYPE + "'";

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            List<BABillEntyGC> dtResultList = DataRowToObject.CreateListFromTable<BABillEntyGC>(dtResult);
            return dtResultList;
        }


        /// <summary>
        /// Finds the tax row whose startdate..EndDate range contains DocumentDate. SQL BETWEEN
        /// includes both ends, so a date equal to either boundary matches.
        /// </summary>
        public List<OBLELIN_BA_ServiceTax> GetBAStax(string DocumentDate)
        {
            // TOP 1 has no ORDER BY. If two rows' ranges both cover the date, the query itself
            // does not fix which one comes back. The list holds at most one element.
            string sSQLString = "SELECT TOP 1 * FROM OBLELIN_BA_ServiceTax "
                            + " WHERE @p0 BETWEEN startdate AND EndDate";

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString, DocumentDate);
            List<OBLELIN_BA_ServiceTax> dtResultList = DataRowToObject.CreateListFromTable<OBLELIN_BA_ServiceTax>(dtResult);
            return dtResultList;
        }

        /// <summary>
        /// A positive id narrows the result to one SrNo, while 0 or a negative id returns the whole
        /// table. For example, id 3 appends " WHERE SrNo = 3". Being an int, the id cannot carry
        /// quote characters into the text.
        /// </summary>
        public List<OBLELIN_BA_ServiceTax> GetBAStaxList(int id)
        {
            string sSQLString = "SELECT * FROM OBLELIN_BA_ServiceTax";

            if (id > 0)
                sSQLString = sSQLString + " WHERE SrNo = " + id.ToString();

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            List<OBLELIN_BA_ServiceTax> dtResultList = DataRowToObject.CreateListFromTable<OBLELIN_BA_ServiceTax>(dtResult);
            return dtResultList;
        }


        /// <summary>
        /// Returns the procedure's table unmapped, so callers read columns by name themselves.
        /// </summary>
        public DataTable GetVendorServiceNoAndPanNo(string VendorCode)
        {
            string sSQLString = "EXEC [Usp_GetVendorServiceNoAndPanNo] '" + VendorCode + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return dtResult;
        }

        /// <summary>
        /// A null id makes the lifted comparison id &gt; 0 false, so null behaves like 0 and
        /// returns every row. An int argument binds to the int overload above instead of this one.
        /// </summary>
        public List<OBLELIN_BA_ServiceTax> GetBAStaxList(int? id)
        {
            string sSQLString = "SELECT * FROM OBLELIN_BA_ServiceTax";

            if (id > 0)
                sSQLString = sSQLString + " WHERE SrNo = " + id.ToString();

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            List<OBLELIN_BA_ServiceTax> dtResultList = DataRowToObject.CreateListFromTable<OBLELIN_BA_ServiceTax>(dtResult);
            return dtResultList;
        }

        /// <summary>
        /// The columns are aliased to CodeId and CodeDesc before the rows are handed to
        /// CreateListFromTable for Lannedor_Master_General.
        /// </summary>
        public List<Lannedor_Master_General> GetTDSLedger()
        {
            string sSQLString = "select CodeId=Acccode,CodeDesc=Accdesc from vw_tds_payable";

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            List<Lannedor_Master_General> dtResultList = DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dtResult);
            return dtResultList;
        }

        /// <summary>
        /// Only EntryType "BA_Bill" builds a command. For any other value SqlQuery stays empty, and
        /// that empty text is what goes to SaveRequestServices and then to GF.
        /// </summary>
        public DataTable Insert_BA_BillEntry_Data(string Xml_PAY_Mst, string Xml_PAY_Det, string Xml_GSTCharges, string EntryType, string Location, string FinYear, string CurrentEmployeeID)
        {
            string SqlQuery = "";



            if (EntryType == "BA_Bill")
                SqlQuery = "EXEC [Usp_Doc_BA_BillEntry_NewPortalGST] '" + Location.ToString() + "'"
                            + ",'" + Xml_PAY_Det + "'"
                            + ",'" + Xml_PAY_Mst + "'"
                            + ",'" + Xml_GSTCharges + "'"
                            + ",'" + FinYear + "'"
                            + ",'" + CurrentEmployeeID + "'";


            // Doubling every single quote lets the whole command sit inside a quoted SQL literal.
            // For example, EXEC [P] 'BR01' becomes EXEC [P] ''BR01''. The label
            // "Insert_BillEntry_BA_Bill" is fixed and does not depend on EntryType.
            int outt = GF.SaveRequestServices(SqlQuery.Replace("'", "''"), "Insert_BillEntry_BA_Bill", "", "");

            // The executed call does not reuse SqlQuery for "BA_Bill". The six values fill
            // @p0..@p5 in the same order as the concatenated version, so the XML text is not
            // spliced into the statement.
            DataTable dtResult = GF.GetDataTableFromSP(EntryType == "BA_Bill" ? "EXEC [Usp_Doc_BA_BillEntry_NewPortalGST] @p0,@p1,@p2,@p3,@p4,@p5" : SqlQuery, Location, Xml_PAY_Det, Xml_PAY_Mst, Xml_GSTCharges, FinYear, CurrentEmployeeID);
            return dtResult;

        }




        /// <summary>
        /// Always calls Usp_BillEntryGST, whatever EntryType is. EntryType is passed as the last
        /// procedure argument and also forms the request label.
        /// </summary>
        public DataTable Insert_BillEntry(string Xml_PAY_Mst, string Xml_PAY_Det, string Xml_GST_Det, string EntryType, string LOcation, string BaseYearVal, string FinYear, string CurrentEmployeeID)
        {
            string SqlQuery = "";


            // The text order is location, detail XML, master XML, GST XML, fin year, base year,
            // employee, entry type. The placeholder call below follows the same order.
            SqlQuery = "EXEC [Usp_BillEntryGST] '"
                        + LOcation + "'"

                         + ",'" + Xml_PAY_Det + "'"
                         + ",'" + Xml_PAY_Mst + "'"
                         + ",'" + Xml_GST_Det + "'"
                         + ",'" + FinYear + "'"

                         + ",'" + BaseYearVal + "'"
                         + ",'" + CurrentEmployeeID.ToString() + "'"
                         + ",'" + EntryType + "' ";

            // The label is built from EntryType. For example, EntryType "JOB" gives
            // "Insert_BillEntry_JOB".
            int outt = GF.SaveRequestServices(SqlQuery.Replace("'", "''"), "Insert_BillEntry_" + EntryType, "", "");

            // The eight values fill @p0..@p7 positionally. Reordering them would silently swap
            // procedure arguments, because most of them are plain strings.
            DataTable dtResult = GF.GetDataTableFromSP("EXEC [Usp_BillEntryGST] @p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7", LOcation, Xml_PAY_Det, Xml_PAY_Mst, Xml_GST_Det, FinYear, BaseYearVal, CurrentEmployeeID.ToString(), EntryType);
            return dtResult;

        }

        /// <summary>
        /// The procedure arguments are positional. DocType is sent both first and tenth, and slots
        /// eight, eleven and twelve are empty literals. Dates go through GF.FormateDate before
        /// being quoted.
        /// </summary>
        public List<VW_THC_AdvancePayment> PaymentList(AdvancePaymentFilter APF)
        {


            string sSQLString = "EXEC LANNEDOR_Vendor_Payment_Listing '" + APF.DocType + "','" + APF.Type + "','" + GF.FormateDate(APF.FromDate) + "','" + GF.FormateDate(APF.ToDate) + "','" + APF.VendorCode + "','" + APF.SDocNo + "','" + APF.MDocNo + "','','"
                            + APF.BaseLocation + "','" + APF.DocType + "','',''";


            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            List<VW_THC_AdvancePayment> lst = DataRowToObject.CreateListFromTable<VW_THC_AdvancePayment>(dtResult);
            return lst;
        }

        /// <summary>
        /// The activeflag test uses isnull with 'Y', so rows whose flag is NULL count as active.
        /// The operator column is repeated as operator1 next to the * columns.
        /// </summary>
        public List<lannedor_master_charge> ListCharge(string ChargeType)
        {
            string sSQLString = "SELECT *,operator1=operator FROM lannedor_master_charge where isnull(activeflag,'Y')='Y' and chargetype=@p0";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString, ChargeType);
            List<lannedor_master_charge> lst = DataRowToObject.CreateListFromTable<lannedor_master_charge>(dtResult);
            return lst;
        }

        /// <summary>
        /// Same argument layout as PaymentList for the first ten slots. It then adds
        /// ContractSubtype, an empty slot, GSTType and StateCode for the GST version of the
        /// listing, fourteen arguments in all.
        /// </summary>
        public List<VW_THC_BalancePayment> BalancePaymentList(AdvancePaymentFilter APF)
        {


            string sSQLString = "EXEC LANNEDOR_Vendor_Payment_ListingGST '" + APF.DocType + "','" + APF.Type + "','" + GF.FormateDate(APF.FromDate) + "','" + GF.FormateDate(APF.ToDate) + "','" + APF.VendorCode + "','" + APF.SDocNo + "','" + APF.MDocNo + "','','"
                            + APF.BaseLocation + "','" + APF.DocType + "','" + APF.ContractSubtype + "','','" + APF.GSTType + "','" + APF.StateCode + "'";


            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            List<VW_THC_BalancePayment> lst = DataRowToObject.CreateListFromTable<VW_THC_BalancePayment>(dtResult);
            return lst;
        }

        /// <summary>
        /// Uses the same procedure as GetVendorContract but fills all three arguments, so the
        /// result is scoped to one contract and type. The rows are mapped to
        /// Lannedor_Master_General instead.
        /// </summary>
        public List<Lannedor_Master_General> GetFTLVehiclefromContract(string VendorCode, string ContractId, string ContractType)
        {

            string sSQLString = "EXEC Usp_GetVendorContractDetail '" + VendorCode + "','" + ContractId + "','" + ContractType + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dtResult);

        }

        /// <summary>
        /// All four filters are passed as quoted literals in a fixed order; an empty string is
        /// passed through as ''.
        /// </summary>
        public List<Lannedor_Master_General> LedgerListFromCategory(string Category, string Location, string VehicleNo, string ModuleType)
        {

            string sSQLString = "EXEC USP_GetLedgerListFromCategory '" + Category + "','" + Location + "','" + VehicleNo + "','" + ModuleType + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dtResult);

        }

        /// <summary>
        /// Returns the scalar from the duplicate-check procedure as text. When the procedure yields
        /// no value, countobj is null and the method returns the empty string.
        /// </summary>
        public string Duplicate_ChqNO(string Chqno, string ChqDate)
        {
            string Sqlquery;

            string Msg = "";

            Sqlquery = "EXEC LANNEDOR_Chq_Duplicate_Check '" + Chqno + "','" + ChqDate + "'";

            var countobj = GF.ExecuteScalerQuery(Sqlquery);

            if (countobj != null)
                Msg = countobj.ToString();

            return Msg;
        }


        /// <summary>
        /// Derives two year strings from FinYear. For FinYear "2008", Substring(2,2) gives "08" and
        /// the next year is 8 + 1 = 9. PadLeft turns that into "09", giving SecondFinyr "08_09". A
        /// FinYear shorter than four characters makes Substring throw.
        /// </summary>
        public string DR_VR_Trn_Halt(Double Netamt, string Trn_date, string FinYear, string Location)
        {
            string Msg = "";
            string Curr_date;
            string strSQL;
            string DateValString = "";
            string firstFinyr, SecondFinyr, FinalYr;


            firstFinyr = FinYear.Substring(2, 2);    //15                
            SecondFinyr = FinYear;  //201516
            // Converting to double drops the leading zero, which is why PadLeft restores it. For
            // "99" the next value is 100; PadLeft leaves it as is, giving "99_100".
            double firstFinyr1 = Convert.ToDouble(firstFinyr) + 1;
            SecondFinyr = firstFinyr + "_" + firstFinyr1.ToString().PadLeft(2, '0');
            Curr_date = DateTime.Now.ToString("yyyy");
            FinalYr = FinYear;  //2015,2016

            // This branch runs only when FinYear equals the current four-digit year. In that case
            // Curr_date.Substring(2,2) equals firstFinyr, so both branches produce "01 Apr " plus
            // FinYear's two middle digits.
            if (FinalYr == Curr_date)
                DateValString = "01 Apr " + Curr_date.Substring(2, 2); //16
            else
                DateValString = "01 Apr " + firstFinyr;


            // Netamt.ToString() uses the current culture. Under a culture with a comma decimal
            // separator the amount reaches the procedure with a comma.
            strSQL = "exec LANNEDOR_DR_VR_Trn_Halt '" + Location + "','" + Trn_date + "','" + DateValString + "','" + SecondFinyr + "','" + Netamt.ToString() + "'";

            var countobj = GF.ExecuteScalerQuery(strSQL);

            // A null scalar leaves Msg as the empty string. Otherwise the procedure's value is
            // returned as text.
            if (countobj != null)
                Msg = countobj.ToString();

            return Msg;
        }


        /// <summary>
        /// A document is valid only when it has no 'Bill Entry' row in LANNEDOR_THC_PDC_FIN_DET. A
        /// count of 1 or more means it was already bill-entered and the method returns false.
        /// </summary>
        public bool IsValidDocument(string DocumentNo)
        {
            string query = "SELECT Count(*) FROM LANNEDOR_THC_PDC_FIN_DET WHERE DOCNO=@p0 and TransactionType='Bill Entry'";
            double count = Convert.ToDouble(GF.ExecuteScalerQuery(query, DocumentNo));
            bool IsValid = false;
            if (count > 0)
                IsValid = false;
            else
                IsValid = true;
            return IsValid;
        }







        /// <summary>
        /// EntryType selects one of five procedures: ADV, BAL, BE, BAL_KM and BE_KM. The match is
        /// case-sensitive. Only BE also sends the GST charge XML. Any other value leaves SqlQuery
        /// empty.
        /// </summary>
        public string Insert_Advance_Balance_BillEntry_Data(string Xml_PAY_Det, string EntryType, string xmlDocGSTCha, string CurrentBranchCode, string FinYear, string CurrentEmployeeID)
        {
            string Result = "";
            string SqlQuery = "";

            if (EntryType == "ADV")
                SqlQuery = "EXEC [Usp_Doc_Advance_Payment] '" + CurrentBranchCode + "'"
                            + ",'" + Xml_PAY_Det.ReplaceSpecialCharacters() + "'"
                            + ",'" + FinYear.ToString() + "'"
                            + ",'" + CurrentEmployeeID.ToString() + "'";

            else if (EntryType == "BAL")
                SqlQuery = "EXEC [Usp_Doc_Balance_Payment] '" + CurrentBranchCode + "'"
                            + ",'" + Xml_PAY_Det.ReplaceSpecialCharacters() + "'"
                            + ",'" + FinYear.ToString() + "'"
                            + ",'" + CurrentEmployeeID.ToString() + "'";
            else if (EntryType == "BE")
                SqlQuery = "EXEC [Usp_Doc_BillEntry_NewPortalGST] '" + CurrentBranchCode + "'"
                            + ",'" + Xml_PAY_Det.ReplaceSpecialCharacters() + "'"
                             + ",'" + xmlDocGSTCha.ReplaceSpecialCharacters() + "'"

                            + ",'" + FinYear.ToString() + "'"
                            + ",'" + CurrentEmployeeID.ToString() + "'";

            else if (EntryType == "BAL_KM")
                SqlQuery = "EXEC [Usp_Doc_Balance_Payment_KM_Based] '" + CurrentBranchCode + "'"
                            + ",'" + Xml_PAY_Det.ReplaceSpecialCharacters() + "'"
                            + ",'" + FinYear.ToString() + "'"
                            + ",'" + CurrentEmployeeID.ToString() + "'";

            else if (EntryType == "BE_KM")
                SqlQuery = "EXEC  [Usp_Doc_BillEntry_KM_Based]  '" + CurrentBranchCode + "'"
                            + ",'" + Xml_PAY_Det.ReplaceSpecialCharacters() + "'"
                            + ",'" + FinYear.ToString() + "'"
                            + ",'" + CurrentEmployeeID.ToString() + "'";


            // The doubled-quote copy goes to SaveRequestServices under one fixed label for all
            // five entry types. The label does not record which procedure ran.
            int outt = GF.SaveRequestServices(SqlQuery.Replace("'", "''"), "Insert_Advance_Balance_BillEntry_Data", "", "");

            // The result is always read from Rows[0]. If the procedure returns no rows, the
            // indexing below throws.
            DataTable dtResult = GF.GetDataTableFromSP(SqlQuery);

            // For BE, GeneratedVoucher decides the first field. With "NA", the text before the
            // first '~' of column 0 is used; otherwise the voucher itself is used. For example,
            // column 0 "B1~X", TranXaction "ok" and voucher "NA" give "B1~OK~BE~NA".
            if (EntryType == "BE")
            {
                string GenVoucher = "";
                GenVoucher = dtResult.Rows[0]["GeneratedVoucher"].ToString();
                if (GenVoucher == "NA")
                {
                    Result = dtResult.Rows[0][0].ToString().Split('~')[0] + "~" + dtResult.Rows[0]["TranXaction"].ToString().ToUpper() + "~" + EntryType.ToUpper() + "~" + GenVoucher.ToUpper();
                }
                else
                {
                    Result = GenVoucher + "~" + dtResult.Rows[0]["TranXaction"].ToString().ToUpper() + "~" + EntryType.ToUpper() + "~" + GenVoucher.ToUpper();
                }
            }
            else
            {
                // Non-BE types return column 0 as is, then '~', then TranXaction in upper case.
                // For example, "A7" and "done" give "A7~DONE".
                Result = dtResult.Rows[0][0].ToString() + "~" + dtResult.Rows[0]["TranXaction"].ToString().ToUpper();
            }

            return Result;
        }

        /// <summary>
        /// Passes the raw search term as the single procedure argument and maps the matches to
        /// BABillEntyTripSheet.
        /// </summary>
        public List<BABillEntyTripSheet> GetTripsheetBySearch(string SearchTerm)
        {

            string sSQLString = "exec USP_AUTO_ManualTSNumber '" + SearchTerm + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            List<BABillEntyTripSheet> dtResultList = DataRowToObject.CreateListFromTable<BABillEntyTripSheet>(dtResult);
            return dtResultList;
        }

        /// <summary>
        /// Takes no filter; the procedure decides which vehicles are listed.
        /// </summary>
        public List<Lannedor_Master_General> GetFuelSlipVehicle()
        {

            string sSQLString = "exec USP_FLEET_TRIP_FUEL_SLIP_VEHICLENO";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dtResult);

        }

        /// <summary>
        /// Joins the vendor header to the account head through vendor_type, then to account info
        /// through accthead. The result is the ledger code and description for the vendor's type,
        /// plus the PAN and service tax numbers. The NOLOCK hints let the read see uncommitted
        /// rows.
        /// </summary>
        public List<VendorDetails> GetVendorTypeLedger(string Vendor)
        {

            string sSQLString = "select Acccode,Accdesc,Pan_no,servtaxno,AcctHead  from lannedor_vendor_hdr A With(NOLOCK) Inner join lannedor_AcctHead  B With(NOLOCK) on B.Codeid=A.vendor_type " +
"  Inner join lannedor_acctinfo at  WITH(NOLOCK) on b.accthead=at.acccode where Vendorcode=@p0 ";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString, Vendor);
            return DataRowToObject.CreateListFromTable<VendorDetails>(dtResult);
        }


        /// <summary>
        /// The date range is formatted by GF.FormateDate. Vendor code, service and vehicle number
        /// follow as quoted literals in that order.
        /// </summary>
        public List<FuelSlipBillEntyTripSheet> GetFuelSlipTripSheet(FuelBillEntyQuery FBE)
        {
            string sSQLString = "EXEC USP_FLEET_FUELSLIP_BILLENTRY '" + GF.FormateDate(FBE.FromDate) + "'," +
                               "'" + GF.FormateDate(FBE.ToDate) + "'," +
                               "'" + FBE.VendorCode + "'," +
                               "'" + FBE.VendorService + "'," +
                               "'" + FBE.VehicleNo + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<FuelSlipBillEntyTripSheet>(dtResult);
        }

        /// <summary>
        /// Note the argument order: PO number first, then vendor, dates and location.
        /// </summary>
        public List<POBillEntry> GetPOForBillEntry(FuelBillEntyQuery FBE)
        {
            string sSQLString = "EXEC usp_PO_Listing_BillEntryGST '" + FBE.PoNo + "', '" + FBE.VendorCode + "',  '" + GF.FormateDate(FBE.FromDate) + "','" + GF.FormateDate(FBE.ToDate) + "','" + FBE.Location + "'";

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<POBillEntry>(dtResult);
        }
        /// <summary>
        /// The second procedure argument is always the literal '1'.
        /// </summary>
        public List<lannedor_acctinfo> GetLedgerBySerach(string SerachTerm)
        {
            string sSQLString = " exec USP_GetLedgerList '" + SerachTerm + "','1' ";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<lannedor_acctinfo>(dtResult);
        }


        /// <summary>
        /// Takes no search term; compare GetLedgerByother_new, which calls a different procedure.
        /// </summary>
        public List<lannedor_acctinfo> GetLedgerByother()
        {
            string sSQLString = " exec USP_GetLedgerList_Other ";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<lannedor_acctinfo>(dtResult);
        }


        /// <summary>
        /// Sends the uploaded XML to the check procedure and returns whatever rows it reports,
        /// mapped to OtherBillEntryLedger. The same text is passed to SaveRequestServices first.
        /// </summary>
        public List<OtherBillEntryLedger> InsertSundryFTLExcel(string xmlDoc)
        {
            string sSQLString = "exec OBLELIN_USP_CheckOtherUploadExcelData '" + xmlDoc + "'";

            int outt = GF.SaveRequestServices(sSQLString.Replace("'", "''"), "OBLELIN_USP_CheckOtherUploadExcelData", "", "");

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);

            var outputList = DataRowToObject.CreateListFromTable<OtherBillEntryLedger>(dtResult);

            return outputList;
        }



        /// <summary>
        /// Same shape as GetLedgerByother but calls USP_GetLedgerList_Other_New.
        /// </summary>
        public List<lannedor_acctinfo> GetLedgerByother_new()
        {
            string sSQLString = " exec USP_GetLedgerList_Other_New ";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<lannedor_acctinfo>(dtResult);
        }

        /// <summary>
        /// Vehicle number comes first, then the date range, vendor, state code and GST type.
        /// </summary>
        public List<JOBBillEntryDetails> GetJOBForBillEntry(FuelBillEntyQuery FBE)
        {
            string sSQLString = "EXEC usp_JobOrderListForBillGenGST '" + FBE.VehicleNo + "',  '" + GF.FormateDate(FBE.FromDate) + "','" + GF.FormateDate(FBE.ToDate) + "', '" + FBE.VendorCode + "','" + FBE.StateCode + "','" + FBE.GSTType + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<JOBBillEntryDetails>(dtResult);
        }




        /// <summary>
        /// BRCD and CompanyCode are read with ToString(), so a null value for either throws before
        /// any query runs.
        /// </summary>
        public List<GRNBillEntryDetails> GetGRNForBillEntry(FuelBillEntyQuery FBE, string BRCD, string CompanyCode)
        {
            string sSQLString = "EXEC USP_GetPO_BillEntryListGST '" + FBE.VehicleNo + "','" + FBE.ManualPONo + "','" + FBE.VendorCode + "','" + GF.FormateDate(FBE.FromDate) + "','" + GF.FormateDate(FBE.ToDate) + "','" + FBE.MatCat + "','" + BRCD.ToString() + "','" + FBE.StateCode + "','" + CompanyCode.ToString() + "'";

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<GRNBillEntryDetails>(dtResult);
        }



        /// <summary>
        /// Calls usp_GRN_Listing_BillEntry_Ver1. GetPOGRNForBillEntry below takes the same PO
        /// number but calls a different procedure.
        /// </summary>
        public List<GRNBillEntryDetails> GetPOGRNForBillEntryDetails(string PONo)
        {
            string sSQLString = "EXEC usp_GRN_Listing_BillEntry_Ver1 '" + PONo + "'";

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<GRNBillEntryDetails>(dtResult);
        }


        /// <summary>
        /// Maps into the same GRNBillEntryDetails type as GetPOGRNForBillEntryDetails, from the GST
        /// listing procedure.
        /// </summary>
        public List<GRNBillEntryDetails> GetPOGRNForBillEntry(string PONo)
        {
            string sSQLString = "EXEC usp_GET_POGRN_BillEntry_ListingGST '" + PONo + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<GRNBillEntryDetails>(dtResult);
        }

        /// <summary>
        /// Percentage.ToString() uses the current culture, so the decimal separator in the text
        /// depends on the server's culture.
        /// </summary>
        public List<OblelinChargesHeader> GetGSTDynamicCharges(string DocumentType, string GSTType, decimal Percentage)
        {
            string sSQLString = "EXEC USP_GetDynamicChargesNew '" + DocumentType + "','" + GSTType + "','" + Percentage.ToString() + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<OblelinChargesHeader>(dtResult);
        }

        /// <summary>
        /// Besides the filters, three arguments are fixed: the first is 'BILLING', the seventh is
        /// '0' and the tenth is '1'.
        /// </summary>
        public List<FinalizeBillDetails> FinalizeBillList(FinalizeBillQuery FBQ, string FinYear)
        {
            string sSQLString = "EXEC [USP_THC_PDC_FOR_FINALIZATION_NewPortal] 'BILLING', '" + GF.FormateDate(FBQ.FromDate) + "'"
                                + ",'" + GF.FormateDate(FBQ.ToDate) + "'"
                                + ",'" + FBQ.VendorCode + "'"
                                + ",'" + FBQ.DocumentNo + "'"
                                + ",'" + FinYear + "'"
                                + ",'0'"
                                + ",'" + FBQ.Location + "'"
                                + ",'" + FBQ.LocationLevel + "'"
                                + ",'1'"
                                ;


            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<FinalizeBillDetails>(dtResult);
        }

        /// <summary>
        /// Lists load/unload bills for the range, vendor, bill type and branch.
        /// GetMonthlyLoadBillEntry takes the same arguments for the monthly procedure.
        /// </summary>
        public List<JOBBillEntryDetails> GetLoadBillEntry(FuelBillEntyQuery FBE)
        {
            string sSQLString = "EXEC usp_LoadUnloadBill_Listing '" + GF.FormateDate(FBE.FromDate) + "'," +
                                "'" + GF.FormateDate(FBE.ToDate) + "'," +
                                "'" + FBE.VendorCode + "',  " +
                                "'" + FBE.BillType + "',  " +
                                "'" + FBE.Branch + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<JOBBillEntryDetails>(dtResult);
        }


        /// <summary>
        /// Identical to GetLoadBillEntry except for the procedure name.
        /// </summary>
        public List<JOBBillEntryDetails> GetMonthlyLoadBillEntry(FuelBillEntyQuery FBE)
        {
            string sSQLString = "EXEC usp_MonthlyLoadUnloadBill_Listing '" + GF.FormateDate(FBE.FromDate) + "'," +
                                "'" + GF.FormateDate(FBE.ToDate) + "'," +
                                "'" + FBE.VendorCode + "',  " +
                                "'" + FBE.BillType + "',  " +
                                "'" + FBE.Branch + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<JOBBillEntryDetails>(dtResult);
        }



        /// <summary>
        /// Takes no arguments and maps every row into lannedor_acctrans_Model.
        /// </summary>
        public List<TorbeTra.ViewModels.lannedor_acctrans_Model> GetCBSReport()
        {
            string sSQLString = "exec USP_Get_CBSDetails";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.lannedor_acctrans_Model>(dtResult);
        }


        /// <summary>
        /// The branch comes from BaseLocationCode, not from the query object.
        /// </summary>
        public List<ConnectivityBillEntryDetails> GetVendorWiseTHCforConnectivityBillEntry(FuelBillEntyQuery FBE, string BaseLocationCode)
        {
            string sSQLString = "EXEC USP_GetVendorWiseTHCListforConnectivityBill '" + GF.FormateDate(FBE.FromDate) + "'," +
                               "'" + GF.FormateDate(FBE.ToDate) + "'," +
                               "'" + FBE.VendorCode + "'," +
                               "'" + BaseLocationCode + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<ConnectivityBillEntryDetails>(dtResult);
        }

        /// <summary>
        /// Same arguments and order as BillEntryList; only the procedure differs (the exception
        /// listing).
        /// </summary>
        public List<BillList> BillEntryListEXE(BillEntryPaymentFilter BEPF, string Fromdate, string Todate, string BillType)
        {

            string sSQLString = "EXEC usp_Bill_Listing_EXception '" + BEPF.BillNo + "','" + BEPF.VendorCode + "','" + Fromdate + "',"
                                + "'" + Todate + "','" + BEPF.LocationCode + "','" + BEPF.VBillNo + "','" + BillType + "'";

            return DataRowToObject.CreateListFromTable<BillList>(GF.GetDataTableFromSP(sSQLString));
        }

        /// <summary>
        /// Dates arrive already formatted as strings and are quoted unchanged, unlike the
        /// FuelBillEntyQuery methods that call GF.FormateDate.
        /// </summary>
        public List<BillList> BillEntryList(BillEntryPaymentFilter BEPF, string Fromdate, string Todate, string BillType)
        {

            string sSQLString = "EXEC usp_Bill_Listing '" + BEPF.BillNo + "','" + BEPF.VendorCode + "','" + Fromdate + "'," +
                                "'" + Todate + "','" + BEPF.LocationCode + "','" + BEPF.VBillNo + "','" + BillType + "'";

            return DataRowToObject.CreateListFromTable<BillList>(GF.GetDataTableFromSP(sSQLString));
        }

        /// <summary>
        /// Filters only by vendor; the other BillEntryPaymentFilter fields are not sent.
        /// </summary>
        public List<TorbeTra.ViewModels.DNM_DNCancellationList> DebitNoteEntryList(BillEntryPaymentFilter BEPF)
        {

            string sSQLString = "EXEC Usp_DebitNote_Listing '" + BEPF.VendorCode + "'";

            return DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.DNM_DNCancellationList>(GF.GetDataTableFromSP(sSQLString));
        }


        /// <summary>
        /// Returns the outstanding table unmapped for the vendor and fin year.
        /// </summary>
        public DataTable GetVendorOutStanding(string VendorCode, string FinYear)
        {
            string sSQLString = "EXEC USP_GetVendorOutStanding '" + VendorCode + "','" + FinYear + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return dtResult;
        }


        public DataTable Insert_BillEntry_Payment_Data(string Xml_PAY_MST, string Xml_PAY_Det, string EntryType, string BaseLocationCode, string BaseUserName, string BaseFinYear, string Xml_DebitNote)
        {

            string SqlQuery = "EXEC Usp_BillEntry_PaymentGST'" + BaseLocationCode + "'"

                       + ",'" + Xml_PAY_Det + "'"
                        + ",'" + Xml_PAY_MST + "'"

                       + ",'" + BaseFinYear + "'"
                        + ",'" + BaseUserName + "'"
                         + ",'" + Xml_DebitNote + "'";

            // The label is the same one Insert_BillEntry_Payment_Data_Exe uses, so the two cannot
            // be told apart by label alone.
            int outt = GF.SaveRequestServices(SqlQuery.Replace("'", "''"), "Insert_BillEntry_Payment_Data", "", "");

            DataTable dtResult = GF.GetDataTableFromSP("EXEC Usp_BillEntry_PaymentGST @p0,@p1,@p2,@p3,@p4,@p5", BaseLocationCode, Xml_PAY_Det, Xml_PAY_MST, BaseFinYear, BaseUserName, Xml_DebitNote);
            return dtResult;
        }

        /// <summary>
        /// Mirrors Insert_BillEntry_Payment_Data, with the same values in the same order, but runs
        /// Usp_BillEntry_PaymentGSTExe.
        /// </summary>
        public DataTable Insert_BillEntry_Payment_Data_Exe(string Xml_PAY_MST, string Xml_PAY_Det, string EntryType, string BaseLocationCode, string BaseUserName, string BaseFinYear, string Xml_DebitNote)
        {


            string SqlQuery = "EXEC Usp_BillEntry_PaymentGSTExe'" + BaseLocationCode + "'"

                       + ",'" + Xml_PAY_Det + "'"
                        + ",'" + Xml_PAY_MST + "'"

                       + ",'" + BaseFinYear + "'"
                        + ",'" + BaseUserName + "'"
                         + ",'" + Xml_DebitNote + "'";

            int outt = GF.SaveRequestServices(SqlQuery.Replace("'", "''"), "Insert_BillEntry_Payment_Data", "", "");

            DataTable dtResult = GF.GetDataTableFromSP("EXEC Usp_BillEntry_PaymentGSTExe @p0,@p1,@p2,@p3,@p4,@p5", BaseLocationCode, Xml_PAY_Det, Xml_PAY_MST, BaseFinYear, BaseUserName, Xml_DebitNote);


            return dtResult;
        }


        /// <summary>
        /// The text names the procedure without EXEC. SQL Server accepts that only when the call is
        /// the first statement of the batch, as it is here.
        /// </summary>
        public DataTable Get_BillNo(string Brcd, string date)
        {
            string Sqlquery;

            Sqlquery = "usp_next_vendorbillentry_code  '" + Brcd + "','" + date + "'";

            DataTable dtResult = GF.GetDataTableFromSP(Sqlquery);
            return dtResult;

        }


        public DataTable Insert_Agent_BillEntry(string userName, string brcd, string XML)

        {
            string sSQLString = "exec sp_Insert_BillEntry  @p0,@p1,@p2";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString, userName, brcd, XML);
            return dtResult;
        }



        /// <summary>
        /// Despite its name this only counts rows in lannedor_oct_det for the docket. The
        /// single-row table has a column named count.
        /// </summary>
        public DataTable Insert_lannedor_oct_det_0(string DocNo)
        {
            string sSQLString;
            sSQLString = "select count(*) as count from lannedor_oct_det where dockno='" + DocNo + "' ";

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return dtResult;
        }
        /// <summary>
        /// Returns the bill number only if a non-cancelled header (cancel_yn 'N') exists. No row
        /// means the bill number is free or only cancelled.
        /// </summary>
        public DataTable Insert_lannedor_oct_det_1(string BillNo)
        {
            string sSQLString;
            sSQLString = "select isnull(ocbillno,'') as ocbillno  from lannedor_oct_hdr where ocbillno=@p0 and cancel_yn='N'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString, BillNo);
            return dtResult;
        }
        /// <summary>
        /// Looks up by docket number even though the parameter is named OBillNo. It returns the
        /// docket's bill and voucher numbers, with NULLs turned into empty strings.
        /// </summary>
        public DataTable Insert_lannedor_oct_det_2(string OBillNo)
        {
            string sSQLString;

            sSQLString = "select isnull(ocbillno,'') as ocbillno , isnull(voucherno,'') as voucherno  from lannedor_oct_det where dockno=@p0";

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString, OBillNo);
            return dtResult;
        }

        public DataTable Insert_lannedor_oct_det_3(string BillNo, string DocNo, decimal OCtAmount, string ReciptNo, string Reciptdt, decimal Hnd_Declval, string DrpAgent, string BillDate)
        {
            string sSQLString;

            sSQLString = "insert into lannedor_oct_det(ocbillno,dockno,octamt,recptno,recptdt,DOCKSF, DECLVAL,oct_vendorcd,oct_vendornm,vendor_paiddt) values (@p0,@p1,@p2,@p3,@p4,'.',@p5,"
                            + "@p6,@p6,@p7)";

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString, BillNo, DocNo, OCtAmount, ReciptNo, Reciptdt, Hnd_Declval, DrpAgent, BillDate);
            return dtResult;
        }

        public DataTable Insert_lannedor_oct_det_4(string BillNo, string DocNo, decimal OCtAmount, string ReciptNo, string Reciptdt, string DrpAgent, string BillDate)
        {
            string sSQLString;

            sSQLString = "Update lannedor_OCT_DET set ocbillno=@p0 ,OCTAMT=@p1,RECPTNO=@p2,RECPTDT=@p3 "
                                + " ,oct_vendorcd=@p4,oct_vendornm=@p4,vendor_paiddt=@p5  where DOCKNO=@p6";

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString, BillNo, OCtAmount, ReciptNo, Reciptdt, DrpAgent, BillDate, DocNo);
            return dtResult;
        }

        /// <summary>
        /// Flags the docket's status row with OCTROI 'Y'. It returns whatever table GF produces for
        /// an UPDATE.
        /// </summary>
        public DataTable Insert_lannedor_oct_det_5(string DocNo)
        {
            string sSQLString;

            sSQLString = "Update lannedor_trans_docket_status set OCTROI='Y' where DOCKNO=@p0";

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString, DocNo);
            return dtResult;
        }

        public DataTable Insert_lannedor_oct_det_6(string BillNo, string FinYear)
        {
            string sSQLString;

            sSQLString = "exec usp_Octroi_Agentbill_Transaction 1,@p0,@p1";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString, BillNo, FinYear);
            return dtResult;
        }




        /// <summary>
        /// Returns a '|'-delimited status string that ends with '|' in every non-empty case. The
        /// result is empty when the validation procedure returns no rows.
        /// </summary>
        public string checkDocketNo(string DockNo, string Finear, string FirstFinear)
        {
            string Msg = "";
            string sSQLString = "exec USP_Oct_Docket_Validation '" + DockNo + "','Vend','',''";

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);

            if (dtResult.Rows.Count > 0)
            {
                // An 'F' in column 0 means the docket failed validation. Column 1's text is
                // returned as the reason, for example "InValidDocket|reason|".
                if (dtResult.Rows[0][0].ToString() == "F")
                {
                    Msg = "InValidDocket|" + dtResult.Rows[0][1].ToString() + "|";
                }
                else
                {
                    string sSQLString1 = "exec USP_Get_Oct_Docket_FinYear '" + DockNo + "'";
                    DataTable dtResult1 = GF.GetDataTableFromSP(sSQLString1);
                    // This reads Rows[0] without checking the row count, so an empty fin-year
                    // result throws. Only FirstFinear is compared.
                    if (dtResult1.Rows[0]["Finyear"].ToString() == FirstFinear)
                    {
                        string sSQLString2 = "exec usp_get_AgentBill_GridDetails_NewPortal '" + DockNo + "'";
                        DataTable dtResult2 = GF.GetDataTableFromSP(sSQLString2);
                        if (dtResult2.Rows.Count > 0)
                        {
                            // With existing grid details the result is "true|" followed by OCTAMT,
                            // RECPTNO, RECPTDT, DOCKDT and STATUS, each ending in '|'.
                            Msg = "true|" + dtResult2.Rows[0]["OCTAMT"].ToString() + "|" + dtResult2.Rows[0]["RECPTNO"].ToString() + "|" + dtResult2.Rows[0]["RECPTDT"].ToString() + "|" + dtResult2.Rows[0]["DOCKDT"].ToString() + "|" + dtResult2.Rows[0]["STATUS"].ToString() + "|";
                        }
                        else
                        {
                            // Style 103 formats DOCKDT as dd/mm/yyyy. The "false" answer carries
                            // this date plus the fixed status N; if no master docket exists, the
                            // answer is "InValid|".
                            string sSQLString3 = "select DOCKDT = convert(varchar(50),DOCKDT,103) from LanneDor_Master_Docket where DOCKNO = '" + DockNo + "'";
                            DataTable dtResult3 = GF.GetDataTableFromSP(sSQLString3);
                            if (dtResult3.Rows.Count > 0)
                            {
                                Msg = "false|" + dtResult3.Rows[0]["DOCKDT"].ToString() + "|N|";
                            }
                            else
                            {
                                Msg = "InValid|";
                            }
                        }
                    }
                    else
                    {
                        Msg = "InValidFinYear|";
                    }
                }

            }

            return Msg;


        }


        /// <summary>
        /// The prefix is quoted directly after the procedure name with no space, which T-SQL reads
        /// as the first argument.
        /// </summary>
        public List<Lannedor_Master_General> GeTOctroiVendor(string Prefix)
        {

            string sSQLString = "exec USP_GETOctroi_Vendor'" + Prefix + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dtResult);
        }

        public DataTable InsertOctroiBillPayment(string BaseLocationCode, string Xml_OctBillHeader, string Xml_OctBillDetail, string BaseFinYear, string Businesstype)
        {

            string sSQLString = "exec usp_Prepare_Agent_Bill_Entry '" + BaseLocationCode + "','"
                                + Xml_OctBillHeader + "','"
                                + Xml_OctBillDetail + "',"
                                + "'" + BaseFinYear + "','N'";

            int oute = GF.SaveRequestServices(sSQLString.Replace("'", "''"), "InsertOctroiBillPayment", "", "");


            DataTable dtResult = GF.GetDataTableFromSP("exec usp_Prepare_Agent_Bill_Entry @p0,@p1,@p2,@p3,'N'", BaseLocationCode, Xml_OctBillHeader, Xml_OctBillDetail, BaseFinYear);


            return dtResult;
        }


        /// <summary>
        /// All nine filters are quoted in order. BillType and BillTyp are separate arguments and
        /// fill adjacent slots.
        /// </summary>
        public List<BillEntryPaymentList> Get_VendorBillPaymentListView(string BillNo, string VendorCode, string FromDate, string ToDate, string BaseLocationCode, string VBillNo, string BillType, string BillTyp, string VoucherNo)
        {
            string sSQLString = "exec usp_VendorBillPaymentListView '" + BillNo + "','" + VendorCode + "','" + FromDate +
                "','" + ToDate + "','" + BaseLocationCode + "','" + VBillNo + "','" + BillType + "','" + BillTyp + "','" + VoucherNo + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<BillEntryPaymentList>(dtResult);
        }

        /// <summary>
        /// Type picks the filter: "0" uses vendor and date range, "1" uses GRNCode, "2" uses
        /// ManualGRNCode. Unused slots are sent as 'NA'. The checks are separate ifs, and any other
        /// Type leaves the text empty.
        /// </summary>
        public List<TorbeTra.ViewModels.GRNViewPrintList> Get_GRNViewList(string Type, string VendorCode, string FromDate, string ToDate, string GRNCode, string ManualGRNCode)
        {
            string sSQLString = "";
            if (Type == "0")
            {
                sSQLString = "exec USP_GRN_Listing_For_View_Print '" + Type + "','" + VendorCode + "'," +
                          "'" + FromDate + "','" + ToDate + "','NA','NA'";

            }
            if (Type == "1")
            {
                sSQLString = "exec USP_GRN_Listing_For_View_Print '" + Type + "','NA'," +
                       "'NA','NA','" + GRNCode + "','NA'";

            }
            if (Type == "2")
            {
                sSQLString = "exec USP_GRN_Listing_For_View_Print '" + Type + "','NA'," +
                    "'NA','NA','NA','" + ManualGRNCode + "'";

            }
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);

            return DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.GRNViewPrintList>(dtResult);
        }



        /// <summary>
        /// "HQTR" is rewritten to "All" before the query is built, so the head-office location is
        /// not used as a location filter. Only Type "0" (vendor and dates) and "1" (code) build a
        /// command.
        /// </summary>
        public List<lannedor_GENERAL_POASSET_HDR> Get_POViewList(string Type, string VendorCode, string FromDate, string ToDate, string GRNCode, string BaseLocationCode)
        {
            string sSQLString = "";
            if (BaseLocationCode == "HQTR")
            {
                BaseLocationCode = "All";
            }
            if (Type == "0")
            {
                sSQLString = "exec USP_GPO_Listing_For_View_Print '" + Type + "','" + VendorCode + "'," +
                          "'" + FromDate + "','" + ToDate + "','NA','" + BaseLocationCode + "'";

            }
            if (Type == "1")
            {
                sSQLString = "exec USP_GPO_Listing_For_View_Print '" + Type + "','NA'," +
                       "'NA','NA','" + GRNCode + "','" + BaseLocationCode + "'";

            }


            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<lannedor_GENERAL_POASSET_HDR>(dtResult);
        }


        /// <summary>
        /// Returns the SKU master columns for one SKU_ID as an unmapped table; an unknown id gives
        /// an empty table.
        /// </summary>
        public DataTable GetSKUItemDetails(string SKUID)
        {
            string sSQLString = "select SKU_ID,MatCat_Id,SKU_Desc,Mfg_Desc,SKU_Type,SKU_Size,UOM_ID,SKU_Remark,ActiveFlag,SKU_UDF1,SKU_UDF2,SKU_UDF3,SKU_UDF4,SKU_UDF5 from Lannedor_PO_SKU_Master where SKU_ID='" + SKUID + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return dtResult;
        }

        /// <summary>
        /// Returns the procedure's SKU id result as is.
        /// </summary>
        public DataTable GetSKUID()
        {
            string sSQLString = "exec Usp_GetSKU_ID_Newportal ";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return dtResult;
        }


        public DataTable InsertSKUMASTERADD(string XML, string EntryBy, string SKUID)
        {
            string sSQLString = "exec Usp_Insert_SKUMASTERADD_NewPortal '" + XML + "','" + EntryBy + "','" + SKUID + "'";

            int outt = GF.SaveRequestServices(sSQLString.Replace("'", "''"), "InsertSKUMASTERADD", "", "");

            DataTable dtResult = GF.GetDataTableFromSP("exec Usp_Insert_SKUMASTERADD_NewPortal @p0,@p1,@p2", XML, EntryBy, SKUID);
            return dtResult;
        }

        /// <summary>
        /// Same pattern as InsertSKUMASTERADD but without an SKU id; the record to update is
        /// carried inside the XML.
        /// </summary>
        public DataTable UpdateSKUMASTERADD(string XML, string EntryBy)
        {
            string sSQLString = "exec Usp_Update_SKUMASTERADD_NewPortal '" + XML + "','" + EntryBy + "'";

            int outt = GF.SaveRequestServices(sSQLString.Replace("'", "''"), "UpdateSKUMASTERADD", "", "");

            DataTable dtResult = GF.GetDataTableFromSP("exec Usp_Update_SKUMASTERADD_NewPortal @p0,@p1", XML, EntryBy);
            return dtResult;
        }

        /// <summary>
        /// The second procedure argument is always an empty literal.
        /// </summary>
        public List<lannedor_PO_SKU_Master> GetSKUItemListFromSearch(string Serach)
        {
            string sSQLString = "exec USP_GetSKUItemListFromChar '" + Serach + "',''";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<lannedor_PO_SKU_Master>(dtResult);
        }


        /// <summary>
        /// Seven positional arguments: filter type, vendor, the two dates, PO code, manual PO and
        /// location.
        /// </summary>
        public List<lannedor_GENERAL_POASSET_HDR> GetPOData(string FilterType, string VendorCode, string FirstDate1,
            string LastDate1, string POCode, string ManualPO, string BaseLocationCode)
        {

            string sSQLString = "";
            sSQLString = "EXEC USP_PO_Listing_For_Approval_NewPortal" + " '" + FilterType + "'" +
                        ",'" + VendorCode + "'" +
                        ",'" + FirstDate1 + "'" +
                        ",'" + LastDate1 + "'" +
                        ",'" + POCode + "'" +
                        ",'" + ManualPO + "'" +
                        ",'" + BaseLocationCode + "'";

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<lannedor_GENERAL_POASSET_HDR>(dtResult);
        }

        /// <summary>
        /// Same argument layout as GetPOData, sent to the work-order approval listing.
        /// </summary>
        public List<lannedor_GENERAL_POASSET_HDR> GetWOData(string FilterType, string VendorCode, string FirstDate1,
            string LastDate1, string POCode, string ManualPO, string BaseLocationCode)
        {

            string sSQLString = "";
            sSQLString = "EXEC USP_WO_Listing_For_Approval_NewPortal" + " '" + FilterType + "'" +
                        ",'" + VendorCode + "'" +
                        ",'" + FirstDate1 + "'" +
                        ",'" + LastDate1 + "'" +
                        ",'" + POCode + "'" +
                        ",'" + ManualPO + "'" +
                        ",'" + BaseLocationCode + "'";

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<lannedor_GENERAL_POASSET_HDR>(dtResult);
        }
        /// <summary>
        /// Returns the user's PO approval limit table as is.
        /// </summary>
        public DataTable GetPOAprovalLimit(string UserName)
        {
            string sSQLString = "";
            sSQLString = "EXEC Usp_CheckPOLimit" + " '" + UserName + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return dtResult;
        }
        public DataTable ApprovePO(string POcodeList, string UserName, string approveDate, string POorWo)
        {
            string sSQLString = "";
            sSQLString = "EXEC usp_POApprove_NewPortal" + " " +
                "@p0" +
                ",@p1" +
                 ",@p2" +
                 ",@p3";

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString, POcodeList, UserName, approveDate, POorWo);
            return dtResult;
        }


        /// <summary>
        /// An empty literal fills the first procedure slot, so FromDate is the second argument and
        /// CompanyCode the tenth.
        /// </summary>
        public List<lannedor_GENERAL_POASSET_HDR> GETPOForGRNGENERATION(string FromDate, string ToDate, string POCode, string ManualPOCode, string VendCd, string POType, string Approval_YN, string BranchCode, string CompanyCode)
        {
            string sSQLString = "";
            sSQLString = "EXEC USP_GETPO_For_GRN_GENERATION_SRNO" + " '','" + FromDate + "'" +
                        ",'" + ToDate + "'" +
                        ",'" + POCode + "'" +
                        ",'" + ManualPOCode + "'" +
                        ",'" + VendCd + "'" +
                        ",'" + POType + "'" +
                        ",'" + Approval_YN + "'" +
                        ",'" + BranchCode + "'" +
                        ",'" + CompanyCode + "'";

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<lannedor_GENERAL_POASSET_HDR>(dtResult);
        }

        /// <summary>
        /// Same filters as GETPOForGRNGENERATION minus the leading empty slot and the company code,
        /// for the portable-home procedure.
        /// </summary>
        public List<lannedor_GENERAL_POASSET_HDR> GETPOForGRNGENERATIONForPH(string FromDate, string ToDate, string POCode, string ManualPOCode, string VendCd, string POType, string Approval_YN, string BranchCode)
        {
            string sSQLString = "";
            sSQLString = "EXEC USP_GETPO_For_Portable_Home_GRN_GENERATION_NewPortal" + " '" + FromDate + "'" +
                            ",'" + ToDate + "'" +
                            ",'" + POCode + "'" +
                            ",'" + ManualPOCode + "'" +
                            ",'" + VendCd + "'" +
                            ",'" + POType + "'" +
                            ",'" + Approval_YN + "'" +
                            ",'" + BranchCode + "'";


            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<lannedor_GENERAL_POASSET_HDR>(dtResult);
        }

        /// <summary>
        /// Returns the PO's detail lines for GRN entry.
        /// </summary>
        public List<lannedor_GENERAL_POASSET_det> GetPODetData(string pocode)
        {
            string sSQLString = "";
            sSQLString = "EXEC USP_GENERAL_PO_LIST_FOR_GRN_NewPortal" + " " + "'" + pocode + "'";

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<lannedor_GENERAL_POASSET_det>(dtResult);
        }

        /// <summary>
        /// Returns header rows for one PO code, mapped to lannedor_GENERAL_POASSET_HDR.
        /// </summary>
        public List<lannedor_GENERAL_POASSET_HDR> GetPODetailFromPocode(string pocode)
        {
            string sSQLString = "";
            sSQLString = "EXEC GetPODetailFromPocode" + " " + "'" + pocode + "'";

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<lannedor_GENERAL_POASSET_HDR>(dtResult);
        }


        /// <summary>
        /// Each XML is cleaned before quoting: '&amp;' becomes "&amp;amp;" and an en dash becomes
        /// '-'. For example, "A&amp;B's" in the detail XML becomes "A&amp;amp;B s". Any entity
        /// already present is escaped again, so "&amp;lt;" becomes "&amp;amp;lt;".
        /// </summary>
        public DataTable InsertGRN(string Xml_ReqMST, string Xml_ReqDET, string Xml_StkDET, string LocationCode, string finYear, string type)
        {
            string sSQLString = "";

            // In the master XML apostrophes are removed. In the detail and stock XML they first
            // become spaces, so the following Replace that removes them finds none left. Trim then
            // drops leading and trailing whitespace.
            sSQLString = "EXEC Usp_InsertSrNoGRN " + "'" + Xml_ReqMST.Replace("&", "&amp;").Replace("–", "-").Replace("'", "").Trim() + "'," +
                                                        "'" + Xml_ReqDET.Replace("&", "&amp;").Replace("–", "-").Replace("'", " ").Replace("'", "").Trim() + "'," +
                                                        "'" + Xml_StkDET.Replace("&", "&amp;").Replace("–", "-").Replace("'", " ").Replace("'", "").Trim() + "'," +
                                                        "'" + LocationCode + "'," +
                                                        "'" + finYear + "'," +
                                                        "'" + type + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return dtResult;
        }

        /// <summary>
        /// Calls the same procedure with the same cleaning and argument order as InsertGRN; only
        /// the parameter names differ.
        /// </summary>
        public DataTable InsertSTNGRNData(string Xml_ReqMST, string Xml_ReqDET, string Xml_StockDET, string BaseLocationCode, string BaseFinYear, string type)
        {
            string sSQLString = "";

            sSQLString = "EXEC Usp_InsertSrNoGRN'" + Xml_ReqMST.Replace("&", "&amp;").Replace("–", "-").Replace("'", "").Trim() + "'," +
                                            "'" + Xml_ReqDET.Replace("&", "&amp;").Replace("–", "-").Replace("'", " ").Replace("'", "").Trim() + "'," +
                                            "'" + Xml_StockDET.Replace("&", "&amp;").Replace("–", "-").Replace("'", " ").Replace("'", "").Trim() + "'," +
                                            "'" + BaseLocationCode + "'," +
                                            "'" + BaseFinYear + "'," +
                                            "'" + type + "'";

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return dtResult;
        }



        /// <summary>
        /// NO is converted to text and sent as the second argument, between the SKU id and the
        /// company code.
        /// </summary>
        public DataTable CheckExistanceBox(string SKUID, string BaseCompanyCode, int NO)
        {
            string sSQLString = "";
            sSQLString = "exec usp_check_SrNo_ONGRN " + "'" + SKUID + "','" + NO.ToString() + "','" + BaseCompanyCode + "'";

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return dtResult;
        }

        /// <summary>
        /// Returns "prefix~description", with NULL parts becoming empty, so a row with neither
        /// gives "~". An unknown ItemCode returns no row and the Rows[0] access throws.
        /// </summary>
        public string GetPrefix(string ItemCode)
        {
            string sSQLString = "SELECT isnull(Sku_Prefix,'')+'~'+isnull(SKU_Desc,'') FROM Lannedor_PO_SKU_Master where SKU_ID= '" + ItemCode + "'";

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);


            return dtResult.Rows[0][0].ToString();

        }

        /// <summary>
        /// Returns "name~code" for the PO header, or the empty string when no row matches. A NULL
        /// name or code makes the concatenated column NULL, which reads back as an empty string.
        /// </summary>
        public string GetVenderCodeFromSTN(string STNNO)
        {

            string sSQLString = "";
            string Msg = "";

            sSQLString = "SELECT Vendorname+'~'+Vendorcode FROM lannedor_GENERAL_POASSET_HDR WHERE POCode='" + STNNO + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            if (dtResult.Rows.Count > 0)
            {
                Msg = dtResult.Rows[0][0].ToString();
            }
            return Msg;
        }

        /// <summary>
        /// Seven positional filters; VendorName is sent where the other listings send a vendor
        /// code.
        /// </summary>
        public List<BillUnSubmissionModel> Get_BillUnSubmissionList(string BillNo, string VendorName, string BillType, string FromDate, string ToDate, string BaseLocationCode, string VBillNo)
        {
            string sSQLString = "exec lannedor_BillUnSubmission '" + BillNo + "','" + VendorName + "','" + BillType + "','" + FromDate +
          "','" + ToDate + "','" + BaseLocationCode + "','" + VBillNo + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<BillUnSubmissionModel>(dtResult);
        }

        public DataTable BillUnSubmissionSubmit(string billno, string BaseUserName, string VoucherDate)
        {

            string Sqlquery;

            Sqlquery = "UPDATE DBO.lannedor_BILLMST WITH(ROWLOCK) SET BSBDT = NULL,BillStatus = 'Bill Generated',";
            Sqlquery = Sqlquery + "BILLSUBTO = NULL, SUBTOTEL=NULL,Bill_UnSubmit_By=@p0,Bill_UnSubmit_On=@p1";
            Sqlquery = Sqlquery + " WHERE BillNO=@p2";
            DataTable dtResult = GF.GetDataTableFromSP(Sqlquery, BaseUserName, VoucherDate, billno);
            return dtResult;
        }


        /// <summary>
        /// The date range and GRN code are quoted unchanged, in that order.
        /// </summary>
        public List<lannedor_GENERAL_POASSET_HDR> Get_GRNBillEntryList(string FromDate, string ToDate, string GRNCode)
        {
            string sSQLString = "exec USP_GRNBillEntry_Listing_For_View_Print '" + FromDate + "','" + ToDate + "','" + GRNCode + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);

            return DataRowToObject.CreateListFromTable<lannedor_GENERAL_POASSET_HDR>(dtResult);
        }




        /// <summary>
        /// Six positional filters, ending with the customer code.
        /// </summary>
        public DataTable GetMRApprovalDT(string FromDate, string ToDate, string MRNo, string FinYear, string BRCD, string CustomeCode)
        {
            string sSQLString = "exec [USP_MRApprovalList] '" + FromDate + "','" + ToDate + "','" + MRNo + "','" + FinYear + "','" + BRCD + "','" + CustomeCode + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return dtResult;
        }




        /// <summary>
        /// The command is passed to SaveRequestServices with quotes doubled and then executed as
        /// the same concatenated text. The XML is quoted directly into the statement.
        /// </summary>
        public DataTable MRApproval(string XML, string BRCD, string UserName, string FinYear)
        {
            string sSQLString = "exec [USP_MRApproval] '" + XML + "','" + BRCD + "','" + UserName + "','" + FinYear + "'";

            int outt = GF.SaveRequestServices(sSQLString.Replace("'", "''"), "MRApproval", "", "");

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return dtResult;
        }


        /// <summary>
        /// Same shape as MRApproval, but for the rejection procedure and label.
        /// </summary>
        public DataTable MRRejection(string XML, string BRCD, string UserName, string FinYear)
        {
            string sSQLString = "exec [USP_MRRejection] '" + XML + "','" + BRCD + "','" + UserName + "','" + FinYear + "'";

            int outt = GF.SaveRequestServices(sSQLString.Replace("'", "''"), "MRRejection", "", "");

            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return dtResult;
        }

        /// <summary>
        /// Id is passed as the seventh and last argument, after the query's dates, vendor, document
        /// type, bill type and branch.
        /// </summary>
        public List<lannedor_pdchdr> GetPRSDRSAttachedVendorBillEntry(FuelBillEntyQuery FBE, string Id)
        {
            string sSQLString = "EXEC usp_PRSDRS_AttechedContraVendorbill_Listing '" + GF.FormateDate(FBE.FromDate) + "'," +
                               "'" + GF.FormateDate(FBE.ToDate) + "'," +
                               "'" + FBE.VendorCode + "'," +
                               "'" + FBE.DocType + "'," +
                               "'" + FBE.BillType + "'," +
                               "'" + FBE.Branch + "'," +
                               "'" + Id + "'";
            DataTable dtResult = GF.GetDataTableFromSP(sSQLString);
            return DataRowToObject.CreateListFromTable<lannedor_pdchdr>(dtResult);
        }
    }
}
