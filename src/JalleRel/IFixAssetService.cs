/*
 * Declares the WCF contract for fixed assets. It covers account lookups, the asset master,
 * purchase orders for assets, bill entry against them, assignment to locations or employees,
 * dumping, and printable listings. Each [OperationContract] member is a separate request-reply
 * call with no shared state in the contract. The contract mixes model and view-model types from
 * several namespaces and refers to them by full name. Multi-row writes receive header and detail
 * rows as XML strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

namespace JalleRel
{
    [ServiceContract]
    public interface IFixAssetService
    {
        [OperationContract]
        List<JalleRel.Models.lannedor_acctinfo> GetAccountInfoList();

        [OperationContract]
        List<TorbeTra.ViewModels.LannedorAssetmaster> GetAccountWiseRecord(string AccountCode, string AccountGroup);

        [OperationContract]
        string getnewassetcd();

        /// <summary>
        /// Srno is a decimal, while the depreciation rate and ExpiryDate travel as strings. The
        /// contract therefore does no numeric or date conversion for those values.
        /// </summary>
        [OperationContract]
        DataTable InsertUpdateAccount(decimal Srno, string DEPMETHOD, string DEPRATE, string dec, string GRPASSTCD, string unit, string category, string username, string prefix, string assetcd, string ExpiryDate);

        [OperationContract]
        List<TorbeTra.ViewModels.LannedorAssetmaster> ListAsserMaster();

        /// <summary>
        /// Header and detail rows arrive as two separate XML strings, together with the acting
        /// user, location and financial year.
        /// </summary>
        [OperationContract]
        DataTable InsertFAPoList(string XML_HDR, string XML_Det, string BaseUserName, string BaseLocationCode, string BaseFinYear);

        [OperationContract]
        List<TorbeTra.ViewModels.vm_FixAssetList> Get_PO_Listing_For_View_Print(string Type, string VendorCode, string FromDate, string ToDate, string GRNCode);

        [OperationContract]
        List<TorbeTra.ViewModels.vm_PoCancellationList> Get_PO_Listing_For_Cancellation(string BillNo, string VendorCode, string FromDate, string ToDate, string location);

        [OperationContract]
        DataTable POCancellationSubmit(string selectDate, string pocode, string BaseFinYear, string BaseUserName);

        /// <summary>
        /// Takes a whole query object instead of loose strings. Its type must be serializable by
        /// WCF. The same query type also drives GetAssignAssect and GetAssignAssectViewPrint.
        /// </summary>
        [OperationContract]
        List<JalleRel.ViewModels.POBillEntry> GetPOForBillEntry(JalleRel.ViewModels.FuelBillEntyQuery FBE);

        [OperationContract]
        List<JalleRel.ViewModels.POBillEntry> GetPOPendingList(string PoCode);

        [OperationContract]
        DataTable InsertUpdateBill(string GRNNO, string pocd, string actcd, string narration, string POCode, decimal qt, decimal rt, decimal OtherCharge, decimal tot, string usernmae, string brcd);

        [OperationContract]
        List<JalleRel.ViewModels.POBillEntry> GetAssignAssect(JalleRel.ViewModels.FuelBillEntyQuery FBE);

        /// <summary>
        /// Unlike the other writes, which return a DataTable, this one returns a plain string, and
        /// all ten of its inputs are strings too.
        /// </summary>
        [OperationContract]
        string InsertUpdateAssets(string AssignLoc, string GRCD, string dpartname, string empcode, string instdate, string allocd, string Employee, string desc, string MFGSrNo, string DALDAZASrNo);

        [OperationContract]
        List<JalleRel.Models.lannedor_FAALLOT_DET> GetDumpDetail(string FromDate, string ToDate, string ITEMCODE, string LocCode);

        /// <summary>
        /// Dump, IsDump and Type are passed as strings rather than bools or enums. Their accepted
        /// values are therefore fixed only by the implementation.
        /// </summary>
        [OperationContract]
        DataTable InsertFixAssetType(string XML1, string BaseLocationCode, string UserName, string BaseYearVal, string assetcd, string FIXEDASSETCD, string Dump, string IsDump, string ReassignToLocation, string Type);

        [OperationContract]
        List<JalleRel.Models.LANNEDOR_GENERAL_ASSETMASTER> GetAssetCode();

        [OperationContract]
        List<JalleRel.Models.OBLELIN_FixAssetType> GetFixAssetDetail(JalleRel.ViewModels.AssetUTILITYViewModel objViewModel);

        [OperationContract]
        List<JalleRel.Models.lannedor_location> GetReassignLocations(string Prefix);

        [OperationContract]
        List<JalleRel.ViewModels.POBillEntry> GetAssignAssectViewPrint(JalleRel.ViewModels.FuelBillEntyQuery FBE);

        [OperationContract]
        List<JalleRel.Models.OBLELIN_FixAssetType> Get_FixAssetViewPrintListView(string DocumentNo, string GRNNo, string FromDate, string ToDate, string TYPE);

        [OperationContract]
        List<JalleRel.Models.OBLELIN_FixAssetType> Get_GRNViewPrintListView(string GRNNo, string FromDate, string ToDate, string VENCD);

        [OperationContract]
        List<JalleRel.Models.lannedor_FAALLOT_DET> GetWaveList(string ITEMCODE, string LocCode, string empcode);

        [OperationContract]
        DataTable usp_XML_Wave_Submmit(string xml);

        [OperationContract]
        DataTable CheckMFGSrNoDuplicate(string DocNo);
    }
}
