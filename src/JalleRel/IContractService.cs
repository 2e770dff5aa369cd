/*
 * Declares the WCF service contract for customer contracts. It covers reading contract headers,
 * charges and rate matrices, and writing matrix slabs, handling charges, freight, sundry, ODA,
 * zone and diesel-hike data. Every member carries [OperationContract], so each one is a separate
 * request-reply call on whatever class implements the interface. The contract holds no state and
 * imposes no call order. Many reads return typed lists, while writes and several lookups return a
 * DataTable whose columns only the implementation defines. Bulk writes take their rows as XML text
 * whose shape the contract leaves open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using JalleRel.Models;

namespace JalleRel
{
    /// <summary>
    /// Marks the interface as a WCF contract. Interface, method and parameter names all become part
    /// of the messages clients exchange. Spellings such as CoustomerCode or ContarctID must
    /// therefore stay as they are, or existing clients stop binding.
    /// </summary>
    [ServiceContract]
    public interface IContractService
    {
        /// <summary>
        /// DoWork has no input and no result. It is still request-reply, because IsOneWay is not
        /// set, so the caller waits for the reply and receives any fault raised by the
        /// implementation.
        /// </summary>
        [OperationContract]
        void DoWork();

        [OperationContract]
        List<lannedor_custcontract_hdr> GetCustCont(string Name, string contractType);

        /// <summary>
        /// Unlike GetCustCont and GetCustContList, this lookup returns an untyped DataTable, so
        /// callers read its columns by name rather than through a model type.
        /// </summary>
        [OperationContract]
        DataTable GetCustContName(string CoustomerCode, string contractID);

        [OperationContract]
        List<lannedor_custcontract_hdr> GetCustContList(string CoustomerCode);

        [OperationContract]
        List<lannedor_custcontract_hdr> GetCustomerCodeList(string CoustomerCode);

        /// <summary>
        /// The XML argument is an opaque string to the contract. Its element names are agreed only
        /// between caller and implementation, and nothing here validates it before it reaches the
        /// service.
        /// </summary>
        [OperationContract]
        DataTable UpdateCustomerCode(string CoustomerCode, string XML);

        [OperationContract]
        DataTable AddUploadFile(string ContractId, string DocumentUploadedPath);

        [OperationContract]
        List<lannedor_custcontract_charge> GetContractchargeList(string contractid);

        [OperationContract]
        List<lannedor_custcontract_hdr> GetCustomerContract(string str);

        [OperationContract]
        List<lannedor_CUSTHDR> Getwebx_CUSTHDR();

        [OperationContract]
        DataTable AddContractService(string Contractid, string XML, string Username);

        /// <summary>
        /// Takes the same Contractid and Risktype pair that InsertCustContMatrix and GetMatrixList
        /// use. This lets a caller clear one risk type's slabs and then add slabs one call at a
        /// time.
        /// </summary>
        [OperationContract]
        DataTable DeleteCustContMatrix(string Contractid, string Risktype);

        /// <summary>
        /// Has the same signature as DeleteCustContMatrix but is a distinct operation. Callers
        /// choose between the two by name, and the contract does not relate them.
        /// </summary>
        [OperationContract]
        DataTable DeleteCustContMatrix_Servicewise(string Contractid, string Risktype);

        /// <summary>
        /// Each call carries exactly one slab. SlabFrom, SlabTo and FOVRate are decimals, so they
        /// cross the wire as exact decimal values; a rate such as 0.15 arrives unchanged.
        /// </summary>
        [OperationContract]
        DataTable InsertCustContMatrix(string Contractid, string Risktype, decimal SlabFrom, decimal SlabTo, decimal FOVRate, string RateType);

        /// <summary>
        /// This variant adds transitmode to the key. The insert, delete and list operations for
        /// transit-mode matrices all take the same three strings, Contractid, Risktype and
        /// transitmode.
        /// </summary>
        [OperationContract]
        DataTable InsertCustContMatrix_TransitMode(string Contractid, string Risktype, decimal SlabFrom, decimal SlabTo, decimal FOVRate, string RateType, string transitmode);

        [OperationContract]
        DataTable DeleteCustContMatrix_TransitMode(string Contractid, string Risktype, string transitmode);

        [OperationContract]
        List<lannedor_custcontract_fovmatrix> GetMatrixList_TransitMode(string Contractid, string Risktype, string transitmode);

        [OperationContract]
        List<lannedor_custcontract_fovmatrix> GetMatrixList(string Contractid, string Risktype);

        [OperationContract]
        List<OBLELIN_DIESEL_HIKE_HDR> GetDieselrateList(string Contractid);

        [OperationContract]
        DataTable DeleteHandlingChrge(string Contractid, string Type);

        /// <summary>
        /// The numeric arguments are decimal and date is a DateTime. Both are value types, so none
        /// of them can be null: a caller with no amount must send 0, and the service cannot tell
        /// that apart from a real zero.
        /// </summary>
        [OperationContract]
        DataTable InsertHandlingChrge(string Contractid, string Type, string ContractType, string LoadingBy, string RateType, decimal Rate, decimal Wt_Pkg, decimal TotalCharge, decimal MaxAmount, string username, DateTime date);

        [OperationContract]
        List<lannedor_HandlingCharge> GetHandlingChrge(string Contractid, string Type);

        [OperationContract]
        List<Lannedor_Master_General> GetContractTransMode(string contractid);

        [OperationContract]
        List<lannedor_custcontract_servicecharges> GetListModeService(string ContractID, string TransMode);

        [OperationContract]
        List<Lannedor_Master_General> GetContractMatrixType(string contractid);

        [OperationContract]
        List<Lannedor_Master_General> GetContractRateType(string contractid);

        [OperationContract]
        string CustomerCharge();

        /// <summary>
        /// Takes criteria XML, three separate ODA base-detail strings and an output XML string. All
        /// five are plain text, so their content and format are fixed only by the implementation.
        /// </summary>
        [OperationContract]
        DataTable AddContractModeViceService(string strXMLCriteria, string ODA1BaseDetails, string ODA2BaseDetails, string ODA3BaseDetails, string strXMLOutPut);

        [OperationContract]
        List<lannedor_custcontract_charge_constraint> GetchargeMatrixList(string Contractid, string drpval);

        [OperationContract]
        DataTable InsertChargeMatrix(string str);

        [OperationContract]
        DataTable DeleteChargeMatrix(string str);

        [OperationContract]
        List<lannedor_pincode_master> GetSinglePincodeMasterObject();

        [OperationContract]
        List<lannedor_master_charge> GetChargeMatrixCriteria();

        /// <summary>
        /// Every filter is a string, including From and To. Range bounds therefore reach the
        /// service as text rather than as numbers.
        /// </summary>
        [OperationContract]
        List<Lannedor_CustContract_FRTMatrix_SingleSlab> GetSinlgeslab(string ContractID, string BasedOn1, string BaseCode1, string BasedOn2, string BaseCode2, string ChargeType, string ChargeCode, string MatrixType, string TransMode, string From, string To, string ItemCode);

        [OperationContract]
        List<Lannedor_Master_General> Getlocationlist(string Name);

        [OperationContract]
        DataTable AddFreightCharge(string XML);

        [OperationContract]
        DataTable AddFreightChargeChargeMatrix(string XML, string SavingBy, string OutPut);

        [OperationContract]
        List<lannedor_custcontract_charge_constraint> Getfreightcharge(string contractid, string chargecode, string chargetype);

        [OperationContract]
        List<Lannedor_CustContract_FRTMatrix_SingleSlab> getstandardCharge(string ContractID);

        [OperationContract]
        List<Lannedor_CustContract_FRTMatrix_SingleSlab> GetFreightlab(string ContractID, string BasedOn1, string BaseCode1, string BasedOn2, string BaseCode2, string MatrixType, string TransMode, string From, string To);

        [OperationContract]
        List<lannedor_custcontract_frtmatrix_slabhdr> GetMultiSlabList(string ContarctID, string TranMode);

        [OperationContract]
        DataTable InsertContractfrtmatrix_slabhdr(string conatctId, decimal slab_from, decimal slab_to, string rate_type, string slab_code, string Trans_Type);

        /// <summary>
        /// Deletes a row by its int ID. The location, company and user strings are passed
        /// alongside; Delete_Single_Slab_Rates and Delete_Sundry_Single_Slab_Rates share this exact
        /// parameter list.
        /// </summary>
        [OperationContract]
        DataTable DeletefreightSlabZoneWise(int ID, string Location, string CompanyCode, string UserId);

        [OperationContract]
        DataTable DeleteContractfrtmatrix_slabhdr(string str);

        [OperationContract]
        DataTable USP_INSERT_CUSTCONTRACT_SUNDRY_MULTISLAB_DETAILS(string XML);

        [OperationContract]
        List<Lannedor_Master_General> Get_ContractPaymentBasis(string CustCode);

        /// <summary>
        /// StartDate and EndDate travel as strings, not DateTime. Their date format is therefore
        /// whatever caller and implementation agree on, and no conversion happens in the contract.
        /// </summary>
        [OperationContract]
        DataTable AddUpdateContract(string PaymentBasis, string StartDate, string EndDate, string CustCode);

        [OperationContract]
        DataTable Delete_Single_Slab_Rates(int ID, string Location, string CompanyCode, string UserId);

        [OperationContract]
        DataTable CustomerChnageStatus(string CostCode, string ContractID, string Flag, string BaseUserName);

        [OperationContract]
        List<Lannedor_Master_General> Getcontactpay(string CustCode);

        [OperationContract]
        DataTable GetVendorName(string vendorcode);

        [OperationContract]
        DataTable GetCustomerName(string CustomerCode);

        /// <summary>
        /// Takes no input and returns a plain string rather than a DataTable.
        /// </summary>
        [OperationContract]
        string getCodeContractID();

        /// <summary>
        /// Dates are again passed as strings here, next to the customer code, payment basis and the
        /// contract id supplied by the caller.
        /// </summary>
        [OperationContract]
        DataTable AddNewContract(string custcode, string Paybas, string startdate, string enddate, string ContarctID);

        [OperationContract]
        DataTable GetSundrySlabType(string contractid);

        [OperationContract]
        DataTable GetServiceType(string CustCode, string ContractID);

        [OperationContract]
        DataTable Getservicecharge(string contractid);

        [OperationContract]
        DataTable GetServiceTypeContractID(string ContractID);

        [OperationContract]
        DataTable GetservicechargeItemrate(string contractid);

        [OperationContract]
        string GetDefaultValue(string code);

        [OperationContract]
        List<Lannedor_CustContract_FRTMatrix_SingleSlab> ListSundryFTL(string MatrixType, string ftltype, string ConntractId, string TranMode, string From, string To);

        [OperationContract]
        DataTable InsertSundryFTL(string XML, string UserName);

        [OperationContract]
        DataTable Delete_Sundry_Single_Slab_Rates(int ID, string Location, string CompanyCode, string UserId);

        [OperationContract]
        DataTable DeleteSlabHDR(string ContractID);

        /// <summary>
        /// Slab bounds are strings in this operation, while InsertContractfrtmatrix_slabhdr takes
        /// its slab_from and slab_to as decimals.
        /// </summary>
        [OperationContract]
        DataTable InsertSlabHDR(string ContractID, string RateType, string SabCode, string fromsalb, string toslab);

        [OperationContract]
        DataTable DeleteODASlabHDR(string ContractID);

        [OperationContract]
        DataTable InsertODASlabHDR(string ContractID, string RateType, decimal ODAChrage, string SabCode, string fromsalb, string toslab);

        [OperationContract]
        DataTable DeleteESSCodeSlabHDR(string ContractID);

        /// <summary>
        /// Takes six slab values as separate string parameters, Slab1 to Slab6. A seventh slab
        /// cannot be passed without changing the contract.
        /// </summary>
        [OperationContract]
        DataTable InsertESSCodeSlabHDR(string ContractID, string ESS_code, string trdays, string Slab1, string Slab2, string Slab3, string Slab4, string Slab5, string Slab6);

        [OperationContract]
        List<lannedor_custcontract_frtmatrix_slabhdr> GetSLABHDRList(string ContractID);

        [OperationContract]
        List<lannedor_custcontract_frtmatrix_slabhdr> GetDistHdrList(string ContractID);

        [OperationContract]
        List<lannedor_custcontract_frtmatrix_slabhdr> GetMatrixChargeList(string ContractID);

        [OperationContract]
        List<Oblelin_Custcontract_locaton_zone_transmode_wise_master> GetCustconzonelocationtransmodewisemaster(string Loccode);

        /// <summary>
        /// Returns only a bool, so the caller learns success or failure but gets back no rows or
        /// messages.
        /// </summary>
        [OperationContract]
        bool InsertCustcon_zonelocationtransmodewisemaster(string XML, string branch);

        [OperationContract]
        List<OBLELIN_Charges_Customer_Template> GetChargeMatrixForContractTemplate();

        /// <summary>
        /// Takes three separate XML payloads, for the template, customer charges and contract
        /// terms, together with the acting user and location.
        /// </summary>
        [OperationContract]
        DataTable InsertCustomerContractTemplate(string XML, string CustChargesXML, string ContractTermsXML, string BaseUserName, string BaseLocationCode);

        [OperationContract]
        List<ContractTemplateRates> GetContractTemplateRates(string CustCD, string TransitMode, string Matrix, string RateType);

        /// <summary>
        /// Returns a single charge object rather than a list, so at most one record comes back for
        /// a customer code.
        /// </summary>
        [OperationContract]
        lannedor_custcontract_charge CheckCustomerForDieselHikeProcess(string CustCode);

        [OperationContract]
        DataTable InsertCustomerContractDieselHikeProcess(string XML);

        /// <summary>
        /// The ODA rate list is filtered by contract, ODA type and transit type, all passed as
        /// strings.
        /// </summary>
        [OperationContract]
        List<OBLELIN_ODA_CHARGES_RATE> GetListODA1Rate(string ContractID, string ODAType, string TransType);
    }
}
