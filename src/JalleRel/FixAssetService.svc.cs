/*
 * Serves fixed-asset data for a web service: asset accounts, the asset master, purchase orders for
 * assets, GRN bill entry, asset assignment, and dump and write-off listings. Almost every method
 * builds one T-SQL text, with most string arguments passed through EscapeSql, and runs it through
 * the shared GF helper. It then either maps the resulting DataTable onto a model list with
 * DataRowToObject.CreateListFromTable or returns the table as is. The write paths are linked:
 * InsertUpdateAccount creates master rows whose codes come from getnewassetcd, and
 * InsertUpdateBill later reads each master row's prefix, group and depreciation to create one
 * allotment row per received unit. No state is kept between calls apart from the GF instance and
 * folderPath.
 */
using TorbeTra.Classes;
using TorbeTra.ViewModels;
using JalleRel.Models;
using JalleRel.ViewModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
namespace JalleRel {
	public class FixAssetService : IFixAssetService {
		/// <summary>
		/// One helper instance per service object, shared by every method here for running SQL,
		/// formatting dates and saving requests.
		/// </summary>
		GeneralFuncations GF = new GeneralFuncations();
		public System.Collections.Generic.List<JalleRel.Models.lannedor_acctinfo> GetAccountInfoList() {
			// Under SQL Server's default concatenation rules, a NULL Accdesc or Company_Acccode
			// makes the combined Accdesc NULL. Otherwise the description and company code come
			// back joined by a tilde.
			string sqlQuery = "SELECT Acccode ,Accdesc+'~'+Company_Acccode AS Accdesc FROM lannedor_acctinfo WITH(NOLOCK) WHERE Acccategory='Fixed Assets'";
			DataTable dtdocOutVendor = GF.GetDataTableFromSP(sqlQuery);
			List<JalleRel.Models.lannedor_acctinfo> lstDocumentOutVendor = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_acctinfo>(dtdocOutVendor);
			return lstDocumentOutVendor;
		}
		/// <summary>
		/// This initializer runs when the service object is constructed, so HttpContext.Current
		/// must be set at that point or construction throws a NullReferenceException.
		/// </summary>
		public string folderPath = HttpContext.Current.Server.MapPath("~/App_Data/");
		
		public List<TorbeTra.ViewModels.LannedorAssetmaster> GetAccountWiseRecord(string AccountCode, string AccountGroup) {
			// The procedure receives the account code and group by position, so their order must
			// match USP_Asset_Listing.
			string Sqlquery = "Exec USP_Asset_Listing '" + EscapeSql(AccountCode) + "','" + EscapeSql(AccountGroup) + "'";
			DataTable dtdocOutVendor = GF.GetDataTableFromSP(Sqlquery);
			List<TorbeTra.ViewModels.LannedorAssetmaster> lstDocumentOutVendor = DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.LannedorAssetmaster>(dtdocOutVendor);
			return lstDocumentOutVendor;
		}
		
		public string getnewassetcd() {
			string sql = "";
			// Skips the two-character prefix and takes the numeric part of each code, then returns
			// the highest number plus one (1 while there is no code yet).
			sql = "Select isnull(max(convert(int,substring(assetcd,3,6))),0)+1 as maxOCAGCD from lannedor_assetmaster";
			DataTable dt = GF.GetDataTableFromSP(sql);
			// The query always returns one row, so Rows[0] is present even for an empty table. The
			// value is the next number as text, with no padding.
			string Newcode = dt.Rows[0]["maxOCAGCD"].ToString();
			// The number is left-padded to five digits behind "FA". For example, a highest
			// existing code of FA00041 gives 42, which has length 2 and becomes "FA00042". A
			// number with six or more digits is returned with no prefix at all.
			if (Newcode.Length == 1) {
				Newcode = "FA0000" + Newcode;
			} else if (Newcode.Length == 2) {
				Newcode = "FA000" + Newcode;
			} else if (Newcode.Length == 3) {
				Newcode = "FA00" + Newcode;
			} else if (Newcode.Length == 4) {
				Newcode = "FA0" + Newcode;
			} else if (Newcode.Length == 5) {
				Newcode = "FA" + Newcode;
			}
			return Newcode;
		}
		public DataTable InsertUpdateAccount(decimal Srno, string DEPMETHOD, string DEPRATE, string dec, string GRPASSTCD, string unit, string category, string username, string prefix, string assetcd, string ExpiryDate) {
			DataTable dt = new DataTable("Table");
			try {
				string sql = "";
				// Srno only picks the branch and is not written anywhere. A positive value updates
				// the row matched by assetcd. Zero or a negative value inserts a new row under a
				// fresh code from getnewassetcd, and the assetcd argument is not used in that
				// case.
				if (Srno > 0) {
					sql = "Update lannedor_assetmaster set DEPMETHOD ='" + EscapeSql(DEPMETHOD) + "',DEPRATE ='" + EscapeSql(DEPRATE) + "', assetname='" + EscapeSql(dec) + "',GRPASSTCD='" + EscapeSql(GRPASSTCD) + "',UNITS='" + EscapeSql(unit) + "',CATEGORY='" + EscapeSql(category) + "',updtBY='" + EscapeSql(username) + "',updtON=getdate(),prefix='" + EscapeSql(prefix) + "',ExpiryDate='" + EscapeSql(ExpiryDate) + "' where assetcd='" + EscapeSql(assetcd) + "' ";
					DataTable dtoldName = GF.GetDataTableFromSP(sql);
				} else {
					string newAssetCode = getnewassetcd();
					sql = "Insert into lannedor_assetmaster(assetcd,DEPMETHOD,DEPRATE,assetname,GRPASSTCD,UNITS,CATEGORY,ENTRYBY,ENTRYON,prefix,ExpiryDate) values('" + EscapeSql(newAssetCode) + "','" + EscapeSql(DEPMETHOD) + "','" + EscapeSql(DEPRATE) + "','" + EscapeSql(dec) + "','" + EscapeSql(GRPASSTCD) + "','" + EscapeSql(unit) + "','" + EscapeSql(category) + "','" + EscapeSql(username) + "',getdate(),'" + EscapeSql(prefix) + "','" + EscapeSql(ExpiryDate) + "')";
					DataTable dtNew = GF.GetDataTableFromSP(sql);
				}
			} catch (Exception objE) {
				// A bare throw rethrows the same exception with its original stack trace.
				throw;
			}
			// The caller gets this empty table when the statement succeeded; a failure reaches it
			// as the exception.
			return dt;
		}
		public List<TorbeTra.ViewModels.LannedorAssetmaster> ListAsserMaster() {
			DataTable dt = new DataTable();
			// Only assets that have no expiry date, or whose expiry date is still in the future,
			// are listed.
			string sql = "select assetcd,assetname from lannedor_assetmaster WHERE ExpiryDate > GETDATE() OR ExpiryDate is NULL";
			dt = GF.GetDataTableFromSP(sql);
			List<TorbeTra.ViewModels.LannedorAssetmaster> lstDocumentOutVendor = DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.LannedorAssetmaster>(dt);
			return lstDocumentOutVendor;
		}
		public DataTable InsertFAPoList(string XML_HDR, string XML_Det, string BaseUserName, string BaseLocationCode, string BaseFinYear) {
			// The header and detail XML travel as two single-quoted literals, so any quote inside
			// the XML must be doubled by EscapeSql.
			string sql = "exec USP_InsertPoListGST '" + EscapeSql(XML_HDR) + "','" + EscapeSql(XML_Det) + "','" + EscapeSql(BaseUserName) + "','" + EscapeSql(BaseLocationCode) + "','" + EscapeSql(BaseFinYear) + "'";
			// The finished statement is handed to GF.SaveRequestServices before it runs, with
			// every quote doubled once more. For example, O'Neil already appears as O''Neil in sql
			// and becomes O''''Neil here, which keeps the whole statement inside one literal.
			int returnId = GF.SaveRequestServices(sql.Replace("'", "''"), "InsertPoListGST", "", "");
			DataTable dt = GF.GetDataTableFromSP(sql);
			return dt;
		}
		public List<TorbeTra.ViewModels.vm_FixAssetList> Get_PO_Listing_For_View_Print(string Type, string VendorCode, string FromDate, string ToDate, string GRNCode) {
			string sql = "";
			// Type "0" searches by vendor and date range with the GRN set to 'NA'. Type "1"
			// searches by GRN code with the other three arguments set to 'NA'. For any other Type,
			// sql stays an empty string.
			if (Type == "0") {
				// Type is inserted without EscapeSql, but it can only reach this line as "0".
				sql = "exec USP_PO_Listing_For_View_Print '" + Type + "','" + EscapeSql(VendorCode) + "','" + EscapeSql(FromDate) + "','" + EscapeSql(ToDate) + "','NA'";
			}
			if (Type == "1") {
				sql = "exec USP_PO_Listing_For_View_Print '" + Type + "','NA','NA','NA','" + EscapeSql(GRNCode) + "'";
			}
			DataTable dtdocOutVendor = GF.GetDataTableFromSP(sql);
			List<TorbeTra.ViewModels.vm_FixAssetList> lstDocumentOutVendor = DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.vm_FixAssetList>(dtdocOutVendor);
			return lstDocumentOutVendor;
		}
		public List<TorbeTra.ViewModels.vm_PoCancellationList> Get_PO_Listing_For_Cancellation(string BillNo, string VendorCode, string FromDate, string ToDate, string location) {
			string sql = "";
			sql = "exec usp_PO_Listing_For_Cancellation '" + EscapeSql(BillNo) + "','" + EscapeSql(VendorCode) + "','" + EscapeSql(FromDate) + "','" + EscapeSql(ToDate) + "','" + EscapeSql(location) + "'";
			DataTable dtdocOutVendor = GF.GetDataTableFromSP(sql);
			List<TorbeTra.ViewModels.vm_PoCancellationList> lstDocumentOutVendor = DataRowToObject.CreateListFromTable<TorbeTra.ViewModels.vm_PoCancellationList>(dtdocOutVendor);
			return lstDocumentOutVendor;
		}
		
		public DataTable POCancellationSubmit(string selectDate, string pocode, string BaseFinYear, string BaseUserName) {
			// The header update and the usp_PO_Transaction call are sent as one batch. The PO is
			// marked cancelled first, and only then is transaction mode 3 run for the same pocode
			// and year.
			string sql = "UPDATE DBO.lannedor_POASSET_HDR WITH(ROWLOCK) SET POSTATUS='PO Cancelled',cancelled ='Y',cancelled_by='" + EscapeSql(BaseUserName);
			sql += "',cancelled_dt= '" + EscapeSql(selectDate) + "' WHERE pocode='" + EscapeSql(pocode) + "';";
			sql += " Exec usp_PO_Transaction 3,'" + EscapeSql(pocode) + "','" + EscapeSql(BaseFinYear) + "'";
			DataTable dtdocinvoice = GF.GetDataTableFromSP(sql);
			return dtdocinvoice;
		}
		public List<JalleRel.ViewModels.POBillEntry> GetPOForBillEntry(JalleRel.ViewModels.FuelBillEntyQuery FBE) {
			// The dates go through GF.FormateDate instead of EscapeSql. The vehicle number,
			// vendor, dates and location are passed to the procedure by position.
			string sql = "EXEC usp_PO_ListingGST '" + EscapeSql(FBE.VehicleNo) + "', '" + EscapeSql(FBE.VendorCode) + "',  '" + GF.FormateDate(FBE.FromDate) + "','" + GF.FormateDate(FBE.ToDate) + "','" + EscapeSql(FBE.Location) + "'";
			DataTable dtMenus = GF.GetDataTableFromSP(sql);
			List<JalleRel.ViewModels.POBillEntry> lstPoBillEntryList = DataRowToObject.CreateListFromTable<JalleRel.ViewModels.POBillEntry>(dtMenus);
			return lstPoBillEntryList;
		}
		public List<JalleRel.ViewModels.POBillEntry> GetPOPendingList(string PoCode) {
			string sql = "EXEC usp_PO_Asset_Listing '" + EscapeSql(PoCode) + "'";
			DataTable dtMenus = GF.GetDataTableFromSP(sql);
			List<JalleRel.ViewModels.POBillEntry> lstPoBillEntryList = DataRowToObject.CreateListFromTable<JalleRel.ViewModels.POBillEntry>(dtMenus);
			return lstPoBillEntryList;
		}
		
		/// <summary>
		/// The method records a GRN against one PO line in three steps. It inserts the received
		/// line, with the whole quantity still open as balanceqty. It marks the PO header and that
		/// PO detail line as received. It then creates one allotment row for each unit. The
		/// statements run separately, so a failure part-way leaves the earlier ones written.
		/// </summary>
		public DataTable InsertUpdateBill(string GRNNO, string pocd, string actcd, string narration, string POCode, decimal qt, decimal rt, decimal OtherCharge, decimal tot, string usernmae, string brcd) {
			string sql = "";
			double amt = 0;
			double qty = 0;
			DataTable dt = new DataTable();
			amt = amt + Convert.ToDouble(tot);
			qty = qty + Convert.ToDouble(qt);
			// The decimals use ToString() with the current culture, and each one lands unquoted in
			// the VALUES list.
			sql = "INSERT INTO lannedor_fixedassets_det(FIXEDASSETCD,fixedassetdt,grpcd,qty,rate,OtherCharge,billamt,ENTRYBY,ENTRYdt,balanceqty,location,assign)VALUES('" + EscapeSql(GRNNO) + "',GETDATE(),'" + EscapeSql(actcd) + "'," + qt.ToString() + "," + rt.ToString() + "," + OtherCharge.ToString() + "," + tot.ToString() + ",'" + EscapeSql(usernmae) + "',GETDATE()," + qt.ToString() + ",'" + EscapeSql(brcd) + "','N')";
			dt = GF.GetDataTableFromSP(sql);
			sql = "UPDATE lannedor_POASSET_HDR SET POSTATUS='PO GRN GENERATED',GRNNO='" + EscapeSql(GRNNO) + "' WHERE pocode='" + EscapeSql(pocd) + "' ";
			dt = GF.GetDataTableFromSP(sql);
			sql = "UPDATE lannedor_POASSET_det SET activeflag='Y' WHERE pocode='" + EscapeSql(pocd) + "' AND assetcd='" + EscapeSql(actcd) + "'";
			dt = GF.GetDataTableFromSP(sql);
			// Each lookup takes Rows[0], so the asset code must exist in lannedor_ASSETMASTER or
			// the method throws, after the GRN row and PO updates above have already been written.
			sql = "SELECT prefix FROM lannedor_ASSETMASTER WITH(NOLOCK) WHERE ASSETCD ='" + EscapeSql(actcd) + "'";
			dt = GF.GetDataTableFromSP(sql);
			string prefix = dt.Rows[0]["prefix"].ToString();
			sql = "SELECT GRPASSTCD FROM lannedor_ASSETMASTER WITH(NOLOCK) WHERE ASSETCD ='" + EscapeSql(actcd) + "'";
			dt = GF.GetDataTableFromSP(sql);
			string grpasscd = dt.Rows[0]["GRPASSTCD"].ToString();
			sql = "SELECT ISNULL(DEPRATE,0) AS deprate FROM lannedor_ASSETMASTER WITH(NOLOCK) WHERE ASSETCD ='" + EscapeSql(actcd) + "'";
			dt = GF.GetDataTableFromSP(sql);
			string Depreciation = dt.Rows[0]["deprate"].ToString();
			sql = "SELECT ISNULL(DEPMETHOD,'') AS depmethod FROM lannedor_ASSETMASTER WITH(NOLOCK) WHERE ASSETCD ='" + EscapeSql(actcd) + "'";
			dt = GF.GetDataTableFromSP(sql);
			string DEPMETHOD = dt.Rows[0]["depmethod"].ToString();
			// The bill total is split evenly across the units. For example, tot 900 and qt 3 gives
			// 300 per allotment row.
			double billAmount = Convert.ToDouble(tot) / Convert.ToDouble(qt);
			// The loop runs once for each whole or started unit. For example, qt 3 gives 3 rows
			// and qt 2.5 gives 3 rows, because i = 0, 1 and 2 are all below 2.5. With qt 0 no row
			// is inserted, and the method returns the last lookup table.
			for (int i = 0; i < Convert.ToDouble(qt); i++) {
				string RCCcd = prefix;
				int RCCLEn = RCCcd.Length;
				// This finds the highest five-digit suffix among allotment codes that start with
				// this asset's prefix, plus one. The lookup runs again on each pass, so it picks
				// up the row inserted on the previous pass. When no code has the prefix yet,
				// ISNULL yields 0.
				sql = "SELECT ISNULL(MAX(RIGHT(allotcd,5)+1),0) AS Maxcode FROM lannedor_FAALLOT_DET WITH(NOLOCK) WHERE SUBSTRING(allotcd,1," + RCCLEn.ToString() + ")='" + EscapeSql(RCCcd) + "'";
				dt = GF.GetDataTableFromSP(sql);
				string Maxcode = dt.Rows[0]["Maxcode"].ToString();
				double b = 1;
				string ZerosStr = "";
				if (Maxcode == "") {
					ZerosStr = "00001";
				} else {
					// The suffix is left-padded to five digits. For example, with prefix "LP" and
					// highest code LP00007, the query gives 8, the padding is "0000", and the new
					// code is LP00008. With no earlier code it gives 0, so the first code is
					// LP00000.
					if (Maxcode.Length == 1) {
						ZerosStr = "0000";
					} else if (Maxcode.Length == 2) {
						ZerosStr = "000";
					} else if (Maxcode.Length == 3) {
						ZerosStr = "00";
					} else if (Maxcode.Length == 4) {
						ZerosStr = "0";
					} else if (Maxcode.Length >= 5) {
						ZerosStr = "";
					}
					b = Convert.ToDouble(Maxcode) + 1;
				}
				Maxcode = RCCcd + ZerosStr + Maxcode;
				// The code is stored upper-cased. Each unit gets the per-unit billAmount, the
				// narration, and the asset's group, depreciation rate and method. Depreciation is
				// inserted unquoted and defaults to 0 through ISNULL.
				sql = "INSERT INTO lannedor_faallot_det(allotcd,assetcd,loccode,ENTRYBY,ENTRYON,FIXEDASSETCD,activeflag,billamt,description_detail,grpcd,DEPRATE,DEPmethod) VALUES('" + EscapeSql(Maxcode.ToUpper()) + "','" + EscapeSql(actcd) + "','" + EscapeSql(brcd) + "','" + EscapeSql(usernmae) + "',GETDATE(),'" + EscapeSql(GRNNO) + "','N'," + billAmount.ToString() + ",'" + EscapeSql(narration) + "','" + EscapeSql(grpasscd) + "'," + Depreciation + ",'" + EscapeSql(DEPMETHOD) + "')";
				dt = GF.GetDataTableFromSP(sql);
			}
			return dt;
		}
		public List<JalleRel.ViewModels.POBillEntry> GetAssignAssect(JalleRel.ViewModels.FuelBillEntyQuery FBE) {
			string sql = "EXEC USP_Asset_Listing_For_Assign '" + EscapeSql(FBE.VehicleNo) + "', '" + EscapeSql(FBE.VendorCode) + "',  '" + GF.FormateDate(FBE.FromDate) + "','" + GF.FormateDate(FBE.ToDate) + "','" + EscapeSql(FBE.Location) + "'";
			DataTable dtMenus = GF.GetDataTableFromSP(sql);
			List<JalleRel.ViewModels.POBillEntry> lstPoBillEntryList = DataRowToObject.CreateListFromTable<JalleRel.ViewModels.POBillEntry>(dtMenus);
			return lstPoBillEntryList;
		}
		
		public string InsertUpdateAssets(string AssignLoc, string GRCD, string dpartname, string empcode, string instdate, string allocd, string Employee, string desc, string MFGSrNo, string DALDAZASrNo) {
			string sql = "";
			string qstr = "";
			// The parameter order sent to the procedure differs from the method's parameter order.
			// empcode, DALDAZASrNo and the positional pairing must be kept in step with
			// usp_InsertUpdateAssets.
			sql = "exec usp_InsertUpdateAssets   '" + EscapeSql(AssignLoc) + "','" + EscapeSql(dpartname) + "','" + EscapeSql(Employee) + "','" + EscapeSql(instdate) + "','" + EscapeSql(desc) + "','" + EscapeSql(MFGSrNo) + "','" + EscapeSql(allocd) + "','" + EscapeSql(GRCD) + "'";
			DataTable dt = GF.GetDataTableFromSP(sql);
			// qstr starts empty, so the method returns GRCD wrapped in single quotes without
			// escaping. For example, G1 becomes 'G1'. The result of the procedure itself is not
			// returned.
			if (qstr == "") {
				qstr = "'" + GRCD + "'";
			} else {
				qstr = qstr + ",'" + GRCD + "'";
			}
			return qstr;
		}
		
		public List<JalleRel.Models.lannedor_FAALLOT_DET> GetDumpDetail(string FromDate, string ToDate, string ITEMCODE, string LocCode) {
			// The dates are passed as the caller's text without reformatting, unlike the methods
			// that take a FuelBillEntyQuery.
			string sql = "EXEC Usp_GetDumpDetail '" + EscapeSql(FromDate) + "','" + EscapeSql(ToDate) + "','" + EscapeSql(ITEMCODE) + "','" + EscapeSql(LocCode) + "'";
			DataTable dtMenus = GF.GetDataTableFromSP(sql);
			List<JalleRel.Models.lannedor_FAALLOT_DET> lstPoBillEntryList = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_FAALLOT_DET>(dtMenus);
			return lstPoBillEntryList;
		}
		public DataTable InsertFixAssetType(string XML1, string BaseLocationCode, string UserName, string BaseYearVal, string assetcd, string FIXEDASSETCD, string Dump, string IsDump, string ReassignToLocation, string Type) {
			// FIXEDASSETCD is sent before assetcd, the reverse of the method's parameter order.
			// The procedure reads them by position.
			string sql = "exec Usp_Insert_FixAssetType '" + EscapeSql(XML1) + "','" + EscapeSql(BaseLocationCode) + "','" + EscapeSql(UserName) + "','" + EscapeSql(BaseYearVal) + "','" + EscapeSql(FIXEDASSETCD) + "','" + EscapeSql(assetcd) + "','" + EscapeSql(Dump) + "','" + EscapeSql(IsDump) + "','" + EscapeSql(ReassignToLocation) + "','" + EscapeSql(Type) + "'";
			// As in InsertFAPoList, the statement with its quotes doubled again is passed to
			// GF.SaveRequestServices under the procedure name before it is executed.
			int returnId = GF.SaveRequestServices(sql.Replace("'", "''"), "Usp_Insert_FixAssetType", "", "");
			DataTable dt = GF.GetDataTableFromSP(sql);
			return dt;
		}
		public List<JalleRel.Models.LANNEDOR_GENERAL_ASSETMASTER> GetAssetCode() {
			string sql = "Exec USP_GetASSETCODE ";
			// Unlike the other lookups, this one goes through GF.GetdatetablefromQuery, and the
			// procedure takes no arguments.
			DataTable dtMenus = GF.GetdatetablefromQuery(sql);
			List<JalleRel.Models.LANNEDOR_GENERAL_ASSETMASTER> lstLANNEDOR_ASSETMASTER = DataRowToObject.CreateListFromTable<JalleRel.Models.LANNEDOR_GENERAL_ASSETMASTER>(dtMenus);
			return lstLANNEDOR_ASSETMASTER;
		}
		public List<JalleRel.Models.OBLELIN_FixAssetType> GetFixAssetDetail(JalleRel.ViewModels.AssetUTILITYViewModel objViewModel) {
			// FromDate and ToDate are formatted by GF.FormateDate. The location and type are
			// escaped and passed by position.
			string sql = "EXEC Usp_GetFixAssetDetail '" + GF.FormateDate(objViewModel.FromDate) + "','" + GF.FormateDate(objViewModel.ToDate) + "','" + EscapeSql(objViewModel.LocCode) + "','" + EscapeSql(objViewModel.TYPE) + "'";
			DataTable dtMenus = GF.GetDataTableFromSP(sql);
			List<JalleRel.Models.OBLELIN_FixAssetType> lstOBLELIN_FixAssetType = DataRowToObject.CreateListFromTable<JalleRel.Models.OBLELIN_FixAssetType>(dtMenus);
			return lstOBLELIN_FixAssetType;
		}
		public List<JalleRel.Models.lannedor_location> GetReassignLocations(string Prefix) {
			string sql = "exec USP_Get_Location'" + EscapeSql(Prefix) + "'";
			DataTable dtMenus = GF.GetDataTableFromSP(sql);
			List<JalleRel.Models.lannedor_location> lstwebx_location = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_location>(dtMenus);
			return lstwebx_location;
		}
		public List<JalleRel.ViewModels.POBillEntry> GetAssignAssectViewPrint(JalleRel.ViewModels.FuelBillEntyQuery FBE) {
			string sql = "EXEC USP_Asset_Listing_For_Assign_ViewPrint '" + EscapeSql(FBE.VehicleNo) + "', '" + EscapeSql(FBE.VendorCode) + "',  '" + GF.FormateDate(FBE.FromDate) + "','" + GF.FormateDate(FBE.ToDate) + "','" + EscapeSql(FBE.Location) + "'";
			DataTable dtMenus = GF.GetDataTableFromSP(sql);
			List<JalleRel.ViewModels.POBillEntry> lstPoBillEntryList = DataRowToObject.CreateListFromTable<JalleRel.ViewModels.POBillEntry>(dtMenus);
			return lstPoBillEntryList;
		}
		public List<JalleRel.Models.OBLELIN_FixAssetType> Get_FixAssetViewPrintListView(string DocumentNo, string GRNNo, string FromDate, string ToDate, string TYPE) {
			// DocumentNo, GRNNo, the two dates and TYPE are passed in this fixed order, and all
			// are escaped without reformatting.
			string sql = "exec USP_GetFIXASSETVIEWPRINTDETAILS '" + EscapeSql(DocumentNo) + "','" + EscapeSql(GRNNo) + "','" + EscapeSql(FromDate) + "','" + EscapeSql(ToDate) + "','" + EscapeSql(TYPE) + "'";
			DataTable dtMenus = GF.GetDataTableFromSP(sql);
			List<JalleRel.Models.OBLELIN_FixAssetType> lstOBLELIN_FixAssetType = DataRowToObject.CreateListFromTable<JalleRel.Models.OBLELIN_FixAssetType>(dtMenus);
			return lstOBLELIN_FixAssetType;
		}
		public List<JalleRel.Models.OBLELIN_FixAssetType> Get_GRNViewPrintListView(string GRNNo, string FromDate, string ToDate, string VENCD) {
			string sql = "exec USP_Get_GrnViewPrintList '" + EscapeSql(GRNNo) + "','" + EscapeSql(FromDate) + "','" + EscapeSql(ToDate) + "','" + EscapeSql(VENCD) + "'";
			DataTable dtMenus = GF.GetDataTableFromSP(sql);
			List<JalleRel.Models.OBLELIN_FixAssetType> lstOBLELIN_FixAssetType = DataRowToObject.CreateListFromTable<JalleRel.Models.OBLELIN_FixAssetType>(dtMenus);
			return lstOBLELIN_FixAssetType;
		}
		public List<JalleRel.Models.lannedor_FAALLOT_DET> GetWaveList(string ITEMCODE, string LocCode, string empcode) {
			// The item, location and employee codes are passed by position to the write-off detail
			// procedure.
			string sql = "EXEC Usp_GetWaveOffDetail '" + EscapeSql(ITEMCODE) + "','" + EscapeSql(LocCode) + "','" + EscapeSql(empcode) + "'";
			DataTable dtMenus = GF.GetDataTableFromSP(sql);
			List<JalleRel.Models.lannedor_FAALLOT_DET> lstPoBillEntryList = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_FAALLOT_DET>(dtMenus);
			return lstPoBillEntryList;
		}
		public DataTable usp_XML_Wave_Submmit(string xml) {
			// The whole XML document is sent as one literal, so EscapeSql must double any quote
			// inside it. The table the procedure returns goes straight back to the caller.
			string sql = "EXEC [usp_Update_Wava_Change] '" + EscapeSql(xml) + "'";
			DataTable dtdocOutVendor = GF.GetDataTableFromSP(sql);
			return dtdocOutVendor;
		}
		public DataTable CheckMFGSrNoDuplicate(string DocNo) {
			// The procedure's result table is returned unchanged for the caller to inspect.
			string str = "EXEC CheckMFGSrNoDuplicate '" + EscapeSql(DocNo) + "'";
			return GF.GetDataTableFromSP(str);

		}
		
		/// <summary>
		/// Doubles every single quote so that a value stays inside one T-SQL string literal. For
		/// example, O'Neil becomes O''Neil. A null stays null, and C# concatenation turns it into
		/// an empty string, so it arrives as ''.
		/// </summary>
		private static string EscapeSql(string value) {
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
