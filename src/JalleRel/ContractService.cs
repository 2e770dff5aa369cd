/*
 * Exposes customer-contract data operations: contract headers, FOV (risk) matrices, handling
 * charges, freight and ODA slabs, FTL rates, contract templates and diesel-hike data. Each method
 * builds one T-SQL statement or procedure call as text, passes every string argument through
 * SqlText, and hands the text to GF.GetDataTableFromSP. Most results are mapped into model lists
 * with DataRowToObject.CreateListFromTable; the rest return the DataTable as is. Most write
 * operations first pass a quote-doubled copy of the same statement, labelled with the method's
 * name, to GF.SaveRequestServices, and then pass the original statement to GF.GetDataTableFromSP.
 * The instance holds no state between calls apart from folderPath and GF, both set when it is
 * constructed.
 */
using System.IO;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Data;
using System.Web.Configuration ;
using System.Web ;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using TorbeTra.Classes;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using Newtonsoft.Json;
using JalleRel.Models;


namespace JalleRel
{
    /// <summary>
    /// Implements IContractService; every public method is stateless apart from the GF field and
    /// the folderPath computed at construction.
    /// </summary>
    public class ContractService : IContractService
    {
        /// <summary>
        /// Writes the list as XML into a fresh XDocument and then saves it to the given path;
        /// folderPath here is a full file path, not a directory.
        /// </summary>
        void SerializeParams<T>(List<T> paramList, string folderPath)
        {
            XDocument xdoc = new XDocument();
            // For a List<T>, the runtime type is List<T>, so this serializer matches the
            // typeof(List<T>) serializer that DeserializeParams uses to read the file back.
            var serializer = new XmlSerializer(paramList.GetType());
            var xmlstream = xdoc.CreateWriter();
            // The writer must be closed before Save; until then the serialized nodes may not have
            // been flushed into xdoc, and the saved file could be empty or incomplete.
            serializer.Serialize(xmlstream, paramList); xmlstream.Close(); xdoc.Save(folderPath);

        }
        /// <summary>
        /// Reads a file written by SerializeParams back into a List&lt;T&gt;; the element type must
        /// match the one used when writing, or XmlSerializer throws while deserializing.
        /// </summary>
        List<T> DeserializeParams<T>(string folderPath)
        {
            XDocument xdoc;
            // DTDs are rejected and no resolver is set, so the file is parsed without fetching
            // external entities; a file that contains a DOCTYPE makes XmlReader throw.
            using (XmlReader fileReader = XmlReader.Create(folderPath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                xdoc = XDocument.Load(fileReader);
            var serializer = new XmlSerializer(typeof(List<T>));
            var xmlstream = xdoc.CreateReader();
            List<T> paramslist = (List<T>)serializer.Deserialize(xmlstream);
            xmlstream.Close(); return paramslist;
        }
        /// <summary>
        /// Resolved once per instance from HttpContext.Current, so the service must be constructed
        /// while a web request is in progress; with no current context this initializer throws
        /// NullReferenceException and no instance is created.
        /// </summary>
        public string folderPath = System.Web.HttpContext.Current.Server.MapPath("~/App_Data/");// app data path
        GeneralFuncations GF = new GeneralFuncations();

        /// <summary>
        /// Doubles every single quote so the value stays inside the surrounding '...' literal, e.g.
        /// O'Neil becomes O''Neil; null stays null, and C# concatenation then turns it into an
        /// empty literal ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the trimmed text when it parses as an invariant-culture decimal, otherwise the
        /// bare SQL keyword NULL. For example, " 12.5 " gives "12.5", "1e3" passes because
        /// NumberStyles.Float allows exponents, and "1,000", "abc", empty or null give NULL.
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            // The original trimmed string is returned, not a re-formatted number, so the literal
            // in the SQL is exactly what the caller sent.
            return decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? value.Trim() : "NULL";
        }

        public void DoWork()
        {
        }

        /// <summary>
        /// Calls sp_GetLike_GetCustomer with the name text and contract type as two quoted
        /// arguments and maps the rows onto lannedor_custcontract_hdr.
        /// </summary>
        public List<lannedor_custcontract_hdr> GetCustCont(string Name, string contractType)
        {

            string strproc = "exec sp_GetLike_GetCustomer '" + SqlText(Name) + "','" + SqlText(contractType) + "'";

            return DataRowToObject.CreateListFromTable<lannedor_custcontract_hdr>(GF.GetDataTableFromSP(strproc));

        }

        /// <summary>
        /// Returns one contract's header with the customer's name pulled from lannedor_custhdr and
        /// the contract type's description from the PAYTYP codes.
        /// </summary>
        public DataTable GetCustContName(string CoustomerCode, string contractID)
        {
            // activeflag comes back as 'N' when NULL; status tests the raw column, so both 'N' and
            // NULL read as InActive and only 'Y' reads as Active.
            string strproc = "SELECT (SELECT custnm AS custname FROM lannedor_custhdr WHERE custcd=custcode) as Name, custcode,contractid,ISNULL(activeflag,'N') AS activeflag,status=(CASE activeflag WHEN 'Y' THEN 'Active' ELSE 'InActive' END),";
            // Style 106 formats dates as day, abbreviated month name and four-digit year, so these
            // come back as display strings, not date values.
            strproc = strproc + "CONVERT(VARCHAR,contract_effectdate,106) AS startdate,";
            strproc = strproc + "CONVERT(VARCHAR,contract_eddate,106) AS enddate,";
            strproc = strproc + "contract_type,contracttype=(SELECT codedesc FROM lannedor_master_general WHERE codetype='PAYTYP' AND codeid=contract_type)";
            strproc = strproc + " FROM lannedor_custcontract_hdr WHERE custcode='" + SqlText(CoustomerCode) + "'AND  contractid='" + SqlText(contractID) + "'";
            return GF.GetDataTableFromSP(strproc);

        }
        /// <summary>
        /// Lists every contract of one customer, using Contract_Stdate for the start date where
        /// GetCustContName uses contract_effectdate.
        /// </summary>
        public List<lannedor_custcontract_hdr> GetCustContList(string CoustomerCode)
        {

            string strproc = "SELECT (SELECT custnm AS custname FROM lannedor_custhdr WHERE custcd=custcode) as Name, Custcode,ContractId,ISNULL(activeflag,'N') AS activeflag,Status=(CASE activeflag WHEN 'Y' THEN 'Active' ELSE 'InActive' END),";
            strproc = strproc + "CONVERT(VARCHAR,Contract_Stdate,106) AS Nstartdate,";
            strproc = strproc + "CONVERT(VARCHAR,contract_eddate,106) AS Nenddate,Image_Path,";
            // Contract_Type and contracttype are both filled with the PAYTYP description, so the
            // mapped objects receive the description rather than the code in either property.
            strproc = strproc + "Contract_Type=(SELECT codedesc FROM lannedor_master_general WHERE codetype='PAYTYP' AND codeid=contract_type),contracttype=(SELECT codedesc FROM lannedor_master_general WHERE codetype='PAYTYP' AND codeid=contract_type)";
            strproc = strproc + " FROM lannedor_custcontract_hdr WHERE custcode='" + SqlText(CoustomerCode) + "'";

            DataTable dt = GF.GetDataTableFromSP(strproc);
            List<lannedor_custcontract_hdr> CustContrlist = DataRowToObject.CreateListFromTable<lannedor_custcontract_hdr>(dt); return CustContrlist;


        }

        /// <summary>
        /// The argument is matched against contractid, not custcode, so this returns the header row
        /// or rows of one contract.
        /// </summary>
        public List<lannedor_custcontract_hdr> GetCustomerCodeList(string CoustomerCode)
        {

            string strproc = "SELECT Contract_Stdate,Contract_Eddate,Contract_Effectdate,* FROM lannedor_custcontract_hdr WHERE contractid='" + SqlText(CoustomerCode) + "'";
            return DataRowToObject.CreateListFromTable<lannedor_custcontract_hdr>(GF.GetDataTableFromSP(strproc));




        }

        /// <summary>
        /// Calls Usp_Update_lannedor_custcontract_hdr with the code and the trimmed XML; a null XML
        /// throws NullReferenceException before any call is made.
        /// </summary>
        public DataTable UpdateCustomerCode(string CoustomerCode, string XML)
        {

            string strproc = "exec Usp_Update_lannedor_custcontract_hdr '" + SqlText(CoustomerCode)
                + "','" + SqlText(XML.Trim()) + "'";
            // The copy passed here has every quote doubled again on top of SqlText's doubling, so
            // an embedded O'Neil appears as O''''Neil in this text while the executed statement
            // below keeps O''Neil.
            int retValue = GF.SaveRequestServices(strproc.Replace("'", "''"), "UpdateCustomerCode", "", "");
            DataTable dt = GF.GetDataTableFromSP(strproc);

            return dt;
        }

        /// <summary>
        /// Calls ADD_IMAGECostmorContract with the contract id and the uploaded document's path and
        /// returns the procedure's result table.
        /// </summary>
        public DataTable AddUploadFile(string ContractId, string DocumentUploadedPath)
        {
            string strproc = "";
            strproc = "exec ADD_IMAGECostmorContract '" + SqlText(ContractId) + "','" + SqlText(DocumentUploadedPath) + "'";



            DataTable dt = GF.GetDataTableFromSP(strproc);

            return dt;
        }

        /// <summary>
        /// Returns every charge-configuration row of the contract; WITH(NOLOCK) reads without
        /// taking shared locks, so rows from uncommitted transactions can appear.
        /// </summary>
        public List<lannedor_custcontract_charge> GetContractchargeList(string contractid)
        {

            string strproc = "SELECT * FROM dbo.lannedor_custcontract_charge WITH(NOLOCK) WHERE contractid='" + SqlText(contractid) + "'";
            return DataRowToObject.CreateListFromTable<lannedor_custcontract_charge>(GF.GetDataTableFromSP(strproc));




        }
        /// <summary>
        /// Calls sp_Getwebx_custcontract_hdr with one free-text argument and maps the result onto
        /// contract headers.
        /// </summary>
        public List<lannedor_custcontract_hdr> GetCustomerContract(string str)
        {


            string strproc = "exec sp_Getwebx_custcontract_hdr '" + SqlText(str) + "'";


            DataTable dt = GF.GetDataTableFromSP(strproc);
            List<lannedor_custcontract_hdr> CustContrlist = DataRowToObject.CreateListFromTable<lannedor_custcontract_hdr>(dt);
            return CustContrlist;
        }

        /// <summary>
        /// Takes no arguments; the procedure's rows are mapped onto lannedor_CUSTHDR.
        /// </summary>
        public List<lannedor_CUSTHDR> Getwebx_CUSTHDR()
        {


            string strproc = "exec sp_Getwebx_CUSTHDR ";


            DataTable dt = GF.GetDataTableFromSP(strproc);
            List<lannedor_CUSTHDR> CustContrlist = DataRowToObject.CreateListFromTable<lannedor_CUSTHDR>(dt);
            return CustContrlist;
        }


        /// <summary>
        /// Calls USP_INSERT_CCMSERVICES with the contract id, trimmed XML and user name; the XML
        /// argument must not be null because of Trim.
        /// </summary>
        public DataTable AddContractService(string Contractid, string XML, string Username)
        {
            string strproc = "";
            strproc = "exec USP_INSERT_CCMSERVICES '" + SqlText(Contractid) + "','" + SqlText(XML.Trim()) + "','" + SqlText(Username) + "'";
            int retValue = GF.SaveRequestServices(strproc.Replace("'", "''"), "AddContractService", "", "");
            return GF.GetDataTableFromSP(strproc);
        }

        /// <summary>
        /// Removes every FOV matrix row for the contract and risk type, whatever its TransitMode,
        /// so it also clears the rows the _Servicewise and _TransitMode variants target.
        /// </summary>
        public DataTable DeleteCustContMatrix(string Contractid, string Risktype)
        {
            string strSQL = "DELETE FROM lannedor_custcontract_fovmatrix WHERE ";
            strSQL = strSQL + " contractid='" + SqlText(Contractid) + "'";
            strSQL = strSQL + " AND risktype='" + SqlText(Risktype) + "'";
            return GF.GetDataTableFromSP(strSQL);
        }

        /// <summary>
        /// Removes only the rows with no TransitMode, which are the rows GetMatrixList reads back.
        /// </summary>
        public DataTable DeleteCustContMatrix_Servicewise(string Contractid, string Risktype)
        {
            string strSQL = "DELETE FROM lannedor_custcontract_fovmatrix WHERE ";
            strSQL = strSQL + " contractid='" + SqlText(Contractid) + "'";
            strSQL = strSQL + " AND risktype='" + SqlText(Risktype) + "'";
            strSQL += " AND TransitMode IS NULL";
            return GF.GetDataTableFromSP(strSQL);
        }

        /// <summary>
        /// Adds one slab row with no TransitMode, so GetMatrixList returns it and
        /// GetMatrixList_TransitMode does not.
        /// </summary>
        public DataTable InsertCustContMatrix(string Contractid, string Risktype, decimal SlabFrom, decimal SlabTo, decimal FOVRate, string RateType)
        {
            string strSQL = "INSERT INTO lannedor_custcontract_fovmatrix(contractid,risktype,slabfrom,slabto,fovrate,ratetype)";
            strSQL = strSQL + " VALUES('" + SqlText(Contractid) + "',";
            // The decimals are written with decimal.ToString() under the current thread culture,
            // so the decimal separator in the SQL literal follows that culture.
            strSQL = strSQL + "'" + SqlText(Risktype) + "'," + SlabFrom.ToString() + "," + SlabTo.ToString() + ",";
            strSQL = strSQL + FOVRate.ToString() + ",'" + SqlText(RateType) + "')";
            // This passes the label "InsertCustContMatrix", the same label that
            // InsertCustContMatrix_TransitMode uses.
            int retvalue = GF.SaveRequestServices(strSQL.Replace("'", "''"), "InsertCustContMatrix", "", "");


            return GF.GetDataTableFromSP(strSQL);

        }

        /// <summary>
        /// Same as InsertCustContMatrix but stores a TransitMode, which places the row in the set
        /// read by GetMatrixList_TransitMode and deleted by DeleteCustContMatrix_TransitMode.
        /// </summary>
        public DataTable InsertCustContMatrix_TransitMode(string Contractid, string Risktype, decimal SlabFrom, decimal SlabTo, decimal FOVRate, string RateType, string transitmode)
        {
            string strSQL = "INSERT INTO lannedor_custcontract_fovmatrix(contractid,risktype,slabfrom,slabto,fovrate,ratetype,TransitMode)";
            strSQL = strSQL + " VALUES('" + SqlText(Contractid) + "',";
            strSQL = strSQL + "'" + SqlText(Risktype) + "'," + SlabFrom.ToString() + "," + SlabTo.ToString() + ",";
            strSQL = strSQL + FOVRate.ToString() + ",'" + SqlText(RateType) + "','" + SqlText(transitmode) + "')";
            // Uses the label "InsertCustContMatrix", shared with the variant without a transit
            // mode.
            int retvalue = GF.SaveRequestServices(strSQL.Replace("'", "''"), "InsertCustContMatrix", "", "");


            return GF.GetDataTableFromSP(strSQL);

        }

        /// <summary>
        /// Removes only the rows for one transit mode; rows with a NULL TransitMode never match an
        /// equality test and stay.
        /// </summary>
        public DataTable DeleteCustContMatrix_TransitMode(string Contractid, string Risktype, string transitmode)
        {
            string strSQL = "DELETE FROM lannedor_custcontract_fovmatrix WHERE ";
            strSQL = strSQL + " contractid='" + SqlText(Contractid) + "'";
            strSQL = strSQL + " AND risktype='" + SqlText(Risktype) + "'";
            strSQL = strSQL + " AND TransitMode='" + SqlText(transitmode) + "'";
            return GF.GetDataTableFromSP(strSQL);
        }

        /// <summary>
        /// Reads the slab rows of one transit mode, as written by InsertCustContMatrix_TransitMode.
        /// </summary>
        public List<lannedor_custcontract_fovmatrix> GetMatrixList_TransitMode(string Contractid, string Risktype, string transitmode)
        {
            string strproc = "SELECT risktype,slabfrom,slabto,fovrate,ratetype FROM lannedor_custcontract_fovmatrix";
            strproc = strproc + " WHERE contractid='" + SqlText(Contractid) + "' AND risktype='" + SqlText(Risktype) + "' AND TransitMode='" + SqlText(transitmode) + "'";
            DataTable dt = GF.GetDataTableFromSP(strproc);
            List<lannedor_custcontract_fovmatrix> MatrixList = DataRowToObject.CreateListFromTable<lannedor_custcontract_fovmatrix>(dt);
            return MatrixList;
        }
        /// <summary>
        /// Reads only the rows with a NULL TransitMode, as written by InsertCustContMatrix.
        /// </summary>
        public List<lannedor_custcontract_fovmatrix> GetMatrixList(string Contractid, string Risktype)
        {
            string strproc = "SELECT risktype,slabfrom,slabto,fovrate,ratetype FROM lannedor_custcontract_fovmatrix";
            strproc = strproc + " WHERE contractid='" + SqlText(Contractid) + "' AND TransitMode IS NULL AND risktype='" + SqlText(Risktype) + "'";
            DataTable dt = GF.GetDataTableFromSP(strproc);
            List<lannedor_custcontract_fovmatrix> MatrixList = DataRowToObject.CreateListFromTable<lannedor_custcontract_fovmatrix>(dt);
            return MatrixList;
        }


        /// <summary>
        /// There is no space before the opening quote; T-SQL still reads the quoted literal as the
        /// procedure's first argument.
        /// </summary>
        public List<OBLELIN_DIESEL_HIKE_HDR> GetDieselrateList(string Contractid)
        {

            string strproc = "exec USP_GetDieselrateList'" + SqlText(Contractid) + "'";
            DataTable dt = GF.GetDataTableFromSP(strproc);
            List<OBLELIN_DIESEL_HIKE_HDR> MatrixList = DataRowToObject.CreateListFromTable<OBLELIN_DIESEL_HIKE_HDR>(dt);
            return MatrixList;
        }

        /// <summary>
        /// Deletes the handling-charge rows of one contract and type; the statement is passed to
        /// SaveRequestServices before it is executed.
        /// </summary>
        public DataTable DeleteHandlingChrge(string Contractid, string Type)
        {
            string strSQL = "DELETE FROM OBLELIN_HandlingCharge_Contarct WHERE ";
            strSQL = strSQL + " contractid='" + SqlText(Contractid) + "'";
            strSQL = strSQL + " AND Type='" + SqlText(Type) + "'";
            int retValue = GF.SaveRequestServices(strSQL.Replace("'", "''"), "DeleteHandlingChrge", "", "");
            return GF.GetDataTableFromSP(strSQL);
        }

        /// <summary>
        /// Inserts one handling-charge row with EntryBy set to username and EntryDate set to the
        /// given date.
        /// </summary>
        public DataTable InsertHandlingChrge(string Contractid, string Type, string ContractType, string LoadingBy, string RateType, decimal Rate, decimal Wt_Pkg, decimal TotalCharge, decimal MaxAmount, string username, DateTime date)
        {
            string strSQL = "INSERT INTO OBLELIN_HandlingCharge_Contarct(ContractId,Type,ContractType,LoadingBy,RateType,Rate,Wt_Pkg,TotalCharge,MaxAmount,EntryBy,EntryDate)";
            strSQL = strSQL + " VALUES('" + SqlText(Contractid) + "',";
            // Rate, Wt_Pkg, TotalCharge and MaxAmount use the current culture's decimal ToString,
            // and the date is written as a quoted DateTime.ToString() string, so the server must
            // be able to read that culture's date format.
            strSQL = strSQL + "'" + SqlText(Type) + "','" + SqlText(ContractType) + "','" + SqlText(LoadingBy) + "','" + SqlText(RateType) + "'," + Rate.ToString() + "," + Wt_Pkg.ToString() + "," + TotalCharge.ToString() + "," + MaxAmount.ToString() + ",'" + SqlText(username) + "','" + date.ToString() + "')";
            int retValue = GF.SaveRequestServices(strSQL.Replace("'", "''"), "InsertHandlingChrge", "", "");
            return GF.GetDataTableFromSP(strSQL);

        }

        /// <summary>
        /// Reads back the rows that InsertHandlingChrge stores for a contract and type, as
        /// lannedor_HandlingCharge objects.
        /// </summary>
        public List<lannedor_HandlingCharge> GetHandlingChrge(string Contractid, string Type)
        {
            string strproc = "SELECT * FROM OBLELIN_HandlingCharge_Contarct";
            strproc = strproc + " WHERE ContractId='" + SqlText(Contractid) + "' AND Type='" + SqlText(Type) + "'";
            DataTable dt = GF.GetDataTableFromSP(strproc);
            List<lannedor_HandlingCharge> MatrixList = DataRowToObject.CreateListFromTable<lannedor_HandlingCharge>(dt);
            return MatrixList;
        }

        /// <summary>
        /// Returns the active TRN codes whose id occurs anywhere in the contract's trans_type text,
        /// e.g. a trans_type of "1,2" keeps the codes "1" and "2", and a code "12" would also match
        /// a trans_type of "12".
        /// </summary>
        public List<Lannedor_Master_General> GetContractTransMode(string contractid)
        {
            string strproc = "SELECT CodeId,CodeDesc FROM dbo.lannedor_master_general WHERE codetype='TRN'";
            // The subquery must return at most one row; with no charge row it yields NULL,
            // PATINDEX returns NULL, the > 0 test is not true and the list is empty.
            strproc = strproc + " AND statuscode='Y' AND PATINDEX('%'+ codeid +'%',(SELECT trans_type FROM ";
            strproc = strproc + " lannedor_custcontract_charge WHERE contractid='" + SqlText(contractid) + "'))>0 ";
            DataTable dt = GF.GetDataTableFromSP(strproc);
            List<Lannedor_Master_General> MatrixList = DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);
            return MatrixList;
        }

        /// <summary>
        /// Calls USP_SECOND_STEP_Contract with the contract id and transport mode; the procedure's
        /// rows become lannedor_custcontract_servicecharges objects.
        /// </summary>
        public List<lannedor_custcontract_servicecharges> GetListModeService(string ContractID, string TransMode)
        {
            string strproc = "EXEC USP_SECOND_STEP_Contract" + "'" + SqlText(ContractID) + "'," + "'" + SqlText(TransMode) + "'";
            DataTable dt = GF.GetDataTableFromSP(strproc);
            List<lannedor_custcontract_servicecharges> list = DataRowToObject.CreateListFromTable<lannedor_custcontract_servicecharges>(dt);
            return list;
        }

        /// <summary>
        /// Same substring test as GetContractTransMode, applied to MXTYPE codes against the
        /// contract's matrix_type text.
        /// </summary>
        public List<Lannedor_Master_General> GetContractMatrixType(string contractid)
        {
            string strproc = "SELECT CodeId,CodeDesc FROM dbo.lannedor_master_general WHERE codetype='MXTYPE'";
            strproc = strproc + " AND statuscode='Y' AND PATINDEX('%'+ codeid +'%',(SELECT matrix_type FROM ";
            strproc = strproc + " lannedor_custcontract_charge WHERE contractid='" + SqlText(contractid) + "'))>0 ";
            DataTable dt = GF.GetDataTableFromSP(strproc);
            List<Lannedor_Master_General> MatrixList = DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);
            return MatrixList;
        }
        /// <summary>
        /// Same substring test again, applied to RATETYPE codes against the contract's rate_type
        /// text.
        /// </summary>
        public List<Lannedor_Master_General> GetContractRateType(string contractid)
        {
            string strproc = "SELECT CodeId,CodeDesc FROM dbo.lannedor_master_general WHERE codetype='RATETYPE'";
            strproc = strproc + " AND statuscode='Y' AND PATINDEX('%'+ codeid +'%',(SELECT rate_type FROM ";
            strproc = strproc + " lannedor_custcontract_charge WHERE contractid='" + SqlText(contractid) + "'))>0 ";
            DataTable dt = GF.GetDataTableFromSP(strproc);
            List<Lannedor_Master_General> MatrixList = DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);
            return MatrixList;
        }
        /// <summary>
        /// Reads the FLAG_MULTI_PICKUPDEL rule. A stored NULL becomes 'Y', but if no rule row
        /// exists, Rows[0] throws IndexOutOfRangeException instead of returning a default.
        /// </summary>
        public string CustomerCharge()
        {
            string strproc3 = "SELECT ISNULL(defaultvalue,'Y') AS defaultvalue  FROM lannedor_rules_docket WHERE code='FLAG_MULTI_PICKUPDEL'";
            DataTable dt3 = GF.GetDataTableFromSP(strproc3);
            return dt3.Rows[0]["defaultvalue"].ToString();
        }

        /// <summary>
        /// Calls USP_INSERT_CCMMODEWISE_SERVICECHARGES_NewPortal. Only the first and last XML
        /// arguments are trimmed, so those two must not be null; the three ODA arguments are passed
        /// as given.
        /// </summary>
        public DataTable AddContractModeViceService(string strXMLCriteria, string ODA1BaseDetails, string ODA2BaseDetails, string ODA3BaseDetails, string strXMLOutPut)
        {
            string strproc = "";
            strproc = "exec USP_INSERT_CCMMODEWISE_SERVICECHARGES_NewPortal '" + SqlText(strXMLCriteria.Trim()) + "'," +
             "'" + SqlText(ODA1BaseDetails) + "'," +
            "'" + SqlText(ODA2BaseDetails) + "'," +
            "'" + SqlText(ODA3BaseDetails) + "'," +
             "'" + SqlText(strXMLOutPut.Trim()) + "'";
            int retValue = GF.SaveRequestServices(strproc.Replace("'", "''"), "AddContractModeViceService", "", "");
            return GF.GetDataTableFromSP(strproc);

        }


        /// <summary>
        /// Builds the grid of docket charges for the contract. It starts with one row per active
        /// service type, followed by the active booking-time or delivery-time charges with any
        /// contract-specific rate, then overlays the stored constraint flags on rows whose
        /// chargecode matches.
        /// </summary>
        public List<lannedor_custcontract_charge_constraint> GetchargeMatrixList(string Contractid, string drpval)
        {

            // The use_*, basedon and slab_type columns start as fixed defaults ('N', 'N', 'NONE')
            // and are replaced later only for charges that have a constraint row.
            string strSQL = "SELECT c.chargecode,c.chargename,varybyloc,operator as operator1,isnull(rate,0) as chargerate,'N'AS use_from,'N' AS use_to,";
            strSQL = strSQL + "'N' AS use_trans_type,'N' AS use_rate_type,'NONE' AS basedon,'N' AS slab_type FROM (";
            strSQL = strSQL + " SELECT DISTINCT c.chargecode,c.chargename,c.basedon,c.basecode,c.varybyloc,operator ";
            strSQL = strSQL + " FROM lannedor_master_charge c WHERE c.chargetype='DKT' AND activeflag='Y'";
            // Only the exact value "BKG" selects booking-time charges; any other drpval, including
            // null, selects delivery-time charges.
            if (drpval == "BKG")

                strSQL = strSQL + " AND booktimeflag='Y')C";
            else
                strSQL = strSQL + " AND deltimeflag='Y')C";

            // Because of the WHERE c.chargecode IS NOT NULL below, other-charge rows with no
            // matching master charge are dropped. The FULL JOIN therefore keeps every qualifying
            // master charge, with a contract rate where one matches.
            strSQL = strSQL + " FULL JOIN lannedor_custcontract_othercharges cc  ";
            strSQL = strSQL + " ON c.chargecode=cc.chargecode AND c.basedon=cc.basedon1 AND c.basecode=cc.basecode1 ";
            // These conditions sit in ON rather than WHERE, so a charge that has no matching
            // contract row is still kept, with rate NULL and chargerate 0.
            strSQL = strSQL + " AND cc.contractid='" + SqlText(Contractid) + "' AND C.CHARGECODE IS NOT NULL ";
            strSQL = strSQL + " AND basedon='NONE'";
            strSQL = strSQL + " AND basecode='" + SqlText(drpval) + "' AND basedon2=''";
            strSQL = strSQL + " AND basecode2='NONE' AND fromloc='8888' AND toloc='8888'";
            strSQL = strSQL + " WHERE c.chargecode IS NOT NULL AND c.chargecode NOT IN ('SCHG11','SCHG12','SCHG13','SCHG20','UCHG01','UCHG02','UCHG03','UCHG04') ORDER BY c.chargename";
            DataTable dt = GF.GetDataTableFromSP(strSQL);

            // Service types are fetched in codedesc order and turned into "FREIGHT -
            // <description>" rows placed above the charges.
            string strSQL1 = "SELECT codeid,codedesc FROM lannedor_master_general  WHERE codetype='SVCTYP' AND statuscode='Y' ORDER BY codedesc";
            DataTable dt2 = GF.GetDataTableFromSP(strSQL1);
            // Walking backwards and inserting each row at index 0 keeps codedesc order. For types
            // A, B, C the inserts go C, then B, then A, and the table starts A, B, C.
            for (int i = dt2.Rows.Count - 1; i >= 0; i--)
            {
                // Columns not set on these added rows, such as chargerate and the use_* flags,
                // stay DBNull unless a constraint row with the same code fills the flags below.
                DataRow dr = dt.NewRow();
                dr["chargecode"] = dt2.Rows[i]["codeid"].ToString();
                dr["chargename"] = "FREIGHT - " + dt2.Rows[i]["codedesc"].ToString();
                dr["operator1"] = "+";
                dt.Rows.InsertAt(dr, 0);
            }
            string strSQL3 = "SELECT * FROM lannedor_custcontract_charge_constraint ";
            strSQL3 = strSQL3 + " WHERE contractid='" + SqlText(Contractid) + "' ";

            DataTable dt1 = GF.GetDataTableFromSP(strSQL3);
            // Every pair is compared, so the cost is rows × constraint rows; when several
            // constraint rows share a chargecode, the last one read wins.
            for (int k = 0; k < dt.Rows.Count; k++)
            {
                for (int t = 0; t < dt1.Rows.Count; t++)
                {
                    if (dt1.Rows[t]["chargecode"].ToString() == dt.Rows[k]["chargecode"].ToString())
                    {
                        dt.Rows[k]["use_from"] = dt1.Rows[t]["use_from"].ToString();
                        dt.Rows[k]["use_to"] = dt1.Rows[t]["use_to"].ToString();
                        dt.Rows[k]["use_trans_type"] = dt1.Rows[t]["use_trans_type"].ToString();
                        dt.Rows[k]["use_rate_type"] = dt1.Rows[t]["use_rate_type"].ToString();
                        dt.Rows[k]["slab_type"] = dt1.Rows[t]["slab_type"].ToString();
                        dt.Rows[k]["basedon"] = dt1.Rows[t]["basedon"].ToString();

                    }

                }
            }


            List<lannedor_custcontract_charge_constraint> chargelist = DataRowToObject.CreateListFromTable<lannedor_custcontract_charge_constraint>(dt); return chargelist;
        }

        /// <summary>
        /// Runs whatever statement text the caller supplies, unchanged, and returns its table.
        /// </summary>
        public DataTable InsertChargeMatrix(string str)
        {
            return GF.GetDataTableFromSP(str);
        }

        /// <summary>
        /// Same pass-through as InsertChargeMatrix: the caller's statement goes to
        /// GF.GetDataTableFromSP as given.
        /// </summary>
        public DataTable DeleteChargeMatrix(string str)
        {
            return GF.GetDataTableFromSP(str);
        }

        /// <summary>
        /// Returns each active pincode once, leaving out the zero pincode.
        /// </summary>
        public List<lannedor_pincode_master> GetSinglePincodeMasterObject()
        {
            string strSQL = "SELECT DISTINCT pincode FROM lannedor_pincode_master WITH (NOLOCK)where ActiveFlag='Y' and pincode != 0";
            DataTable dt = GF.GetDataTableFromSP(strSQL);
            List<lannedor_pincode_master> pinlist = DataRowToObject.CreateListFromTable<lannedor_pincode_master>(dt); return pinlist;
        }

        /// <summary>
        /// Returns active docket charges that have no base, apply at booking and not at delivery,
        /// minus the listed excluded codes.
        /// </summary>
        public List<lannedor_master_charge> GetChargeMatrixCriteria()
        {
            string strSQL = "SELECT * FROM dbo.lannedor_master_charge WHERE chargetype='DKT' AND basedon='NONE' AND basecode='NONE' AND booktimeflag='Y' AND deltimeflag='N' AND activeflag='Y' AND ChargeCode NOT IN ('SCHG10','SCHG11','SCHG12','SCHG13','SCHG14','SCHG17','SCHG20','UCHG01','UCHG02','UCHG03','UCHG04')";


            DataTable dt = GF.GetDataTableFromSP(strSQL);
            List<lannedor_master_charge> chargelist = DataRowToObject.CreateListFromTable<lannedor_master_charge>(dt); return chargelist;
        }

        /// <summary>
        /// Reads single-slab freight rates in one of two shapes: ODA rows for SCHG07 and SCHG08,
        /// and location or region rates for every other charge code. In both shapes From and To act
        /// as prefixes, and the query text is passed to SaveRequestServices before it runs.
        /// </summary>
        public List<Lannedor_CustContract_FRTMatrix_SingleSlab> GetSinlgeslab(string ContractID, string BasedOn1, string BaseCode1, string BasedOn2, string BaseCode2, string ChargeType, string ChargeCode, string MatrixType, string TransMode, string From, string To, string ItemCode)
        {
            string strSQL = "SELECT ";
            if (ChargeCode != "SCHG07" && ChargeCode != "SCHG08")
            {
                // A null MatrixType or TransMode is turned into "NA", so a null MatrixType matches
                // rows whose Loc_Reg is 'NA'.
                if (MatrixType == null) MatrixType = "NA";
                if (TransMode == null) TransMode = "NA";
                // Both branches add the same FromLoc and toloc columns.
                if (MatrixType == "R")
                {
                    strSQL = strSQL + "FromLoc,";
                    strSQL = strSQL + "toloc,";
                }
                else
                {
                    strSQL = strSQL + "FromLoc,toloc,";
                }
                strSQL = strSQL + "BillLoc,rate,ratetype,trdays,trans_type,cast(srno as int) as srno,PinCode,isnull(ChargesWight,0) as ChargesWight,isnull(MinFreightCharges,0) MinFreightCharges,";
                strSQL = strSQL + "BillingState = ISNULL(BillLoc,'')";
                strSQL = strSQL + " FROM dbo.Lannedor_CustContract_FRTMatrix_SingleSlab";
                strSQL = strSQL + " WHERE Contractid='" + SqlText(ContractID) + "'";
                strSQL = strSQL + " AND BasedOn1='" + SqlText(BasedOn1) + "' AND BaseCode1='" + SqlText(BaseCode1) + "'";
                strSQL = strSQL + " AND BasedOn2='" + SqlText(BasedOn2) + "' AND BaseCode2='" + SqlText(BaseCode2) + "'";
                strSQL = strSQL + " AND ChargeType='" + SqlText(ChargeType) + "' AND ChargeCode='" + SqlText(ChargeCode) + "'";
                strSQL = strSQL + " AND Loc_Reg='" + SqlText(MatrixType) + "'";
                // The trailing % makes From and To prefixes; an empty or null value matches every
                // location.
                strSQL = strSQL + " AND FromLoc LIKE '" + SqlText(From) + "%'";
                strSQL = strSQL + " AND toloc LIKE '" + SqlText(To) + "%'";
                // For MatrixType "L", both ends must also be active entries in lannedor_location.
                if (MatrixType == "L")
                {
                    strSQL = strSQL + " AND Fromloc in (SELECT LocCode FROM dbo.lannedor_location WHERE ActiveFlag='Y')";
                    strSQL = strSQL + " AND toloc IN (SELECT LocCode FROM dbo.lannedor_location WHERE ActiveFlag='Y')";
                }
                // TransMode "A" adds no transport filter here; any other value, including the "NA"
                // that replaces null, is compared with LIKE without added wildcards, so it must
                // equal the code unless the caller includes %.
                if (TransMode != "A")
                {

                    strSQL = strSQL + " AND Trans_Type LIKE '" + SqlText(TransMode) + "'";

                }
                // A null ItemCode counts as not empty here, so it adds ItemCode LIKE '', which
                // matches only empty item codes.
                if (ItemCode != "")
                {
                    strSQL = strSQL + " AND ItemCode LIKE '" + SqlText(ItemCode) + "'";
                }
                else

                {
                    // With no item code, rows are limited to the transport types listed
                    // comma-separated in the contract's charge row, split by dbo.Split.
                    strSQL = strSQL + " AND Trans_Type in (SELECT * FROM dbo.Split((SELECT Trans_Type FROM LANNEDOR_CUSTCONTRACT_CHARGE WHERE contractid='" + SqlText(ContractID) + "'),','))";
                }

            }
            else
            {

                // StandardCharge.trans_type is qualified because the joined
                // lannedor_custcontract_charge table also has a trans_type column.
                strSQL = strSQL + "ODAType,rate,ratetype,trdays,StandardCharge.trans_type,cast(StandardCharge.srno as int) as srno,PinCode,ODA1Applied,ODA2Applied";
                strSQL = strSQL + ",(select CodeDesc from Lannedor_Master_General where CodeType = 'RATETYPE' and StatusCode = 'Y' and CodeId=ratetype) as ratetypeName" +
                                 ",isnull(ChargesWight,0) as ChargesWight,isnull(MinFreightCharges,0) MinFreightCharges ";
                strSQL = strSQL + "FROM  dbo.Lannedor_CustContract_FRTMatrix_SingleSlab StandardCharge  WITH(NOLOCK) LEFT OUTER JOIN lannedor_custcontract_charge Servicecharge ";
                strSQL = strSQL + "with (NOLOCK) on StandardCharge.ContractId=Servicecharge.contractid";
                strSQL = strSQL + " WHERE StandardCharge.Contractid='" + SqlText(ContractID) + "'";
                strSQL = strSQL + " AND BasedOn1='" + SqlText(BasedOn1) + "' AND BaseCode1='" + SqlText(BaseCode1) + "'";
                strSQL = strSQL + " AND BasedOn2='" + SqlText(BasedOn2) + "' AND BaseCode2='" + SqlText(BaseCode2) + "'";
                strSQL = strSQL + " AND ChargeType='" + SqlText(ChargeType) + "' AND ChargeCode='" + SqlText(ChargeCode) + "'";
                // The ODA shape ignores MatrixType and TransMode and always reads rows with
                // Loc_Reg 'NA'.
                strSQL = strSQL + " AND Loc_Reg='NA'";
                strSQL = strSQL + " AND FromLoc LIKE '" + SqlText(From) + "%'";
                strSQL = strSQL + " AND toloc LIKE '" + SqlText(To) + "%'";
                if (ItemCode != "")
                {
                    strSQL = strSQL + " AND ItemCode LIKE '" + SqlText(ItemCode) + "'";
                }
                // Keeps an ODA1 row only when the contract has ODA1Applied = 1, and an ODA2 row
                // only when it has ODA2Applied = 1; other ODAType values never pass.
                strSQL = strSQL + " AND ((Servicecharge.ODA1Applied = 1 AND ODAType = 'ODA1') OR (Servicecharge.ODA2Applied =1 AND ODAType = 'ODA2'))";
            }

            int retValue = GF.SaveRequestServices(strSQL.Replace("'", "''"), "GetSinlgeslab", "", "");

            DataTable dt = GF.GetDataTableFromSP(strSQL);
            List<Lannedor_CustContract_FRTMatrix_SingleSlab> Matrixlist = DataRowToObject.CreateListFromTable<Lannedor_CustContract_FRTMatrix_SingleSlab>(dt);
            return Matrixlist;
        }

        /// <summary>
        /// Calls GetLocationList with the name text and maps the rows onto Lannedor_Master_General.
        /// </summary>
        public List<Lannedor_Master_General> Getlocationlist(string Name)
        {
            string strproc = "EXEC GetLocationList" + "'" + SqlText(Name) + "'";
            return DataRowToObject.CreateListFromTable<Lannedor_Master_General>(GF.GetDataTableFromSP(strproc));
        }


        /// <summary>
        /// Calls USP_CCM_Validate_MatrixCombination with the XML and returns its table; the text is
        /// passed to SaveRequestServices first.
        /// </summary>
        public DataTable AddFreightCharge(string XML)
        {
            string strproc = "";
            strproc = "exec USP_CCM_Validate_MatrixCombination '" + SqlText(XML) + "'";
            int retValue = GF.SaveRequestServices(strproc.Replace("'", "''"), "AddFreightCharge", "", "");
            return GF.GetDataTableFromSP(strproc);
        }

        /// <summary>
        /// The procedure's third argument is always the literal &lt;root&gt;&lt;/root&gt;, whatever
        /// OutPut holds.
        /// </summary>
        public DataTable AddFreightChargeChargeMatrix(string XML, string SavingBy, string OutPut)
        {
            string strproc = "";
            strproc = "exec Usp_ChargeMatrix_Entry '" + SqlText(XML) + "','" + SqlText(SavingBy) + "','<root></root>'";
            int retValue = GF.SaveRequestServices(strproc.Replace("'", "''"), "AddFreightChargeChargeMatrix", "", "");
            return GF.GetDataTableFromSP(strproc);
        }

        /// <summary>
        /// Returns the constraint rows of one contract, charge code and charge type.
        /// </summary>
        public List<lannedor_custcontract_charge_constraint> Getfreightcharge(string contractid, string chargecode, string chargetype)
        {
            string strproc = "SELECT * FROM dbo.lannedor_custcontract_charge_constraint WITH(NOLOCK)";
            strproc = strproc + " WHERE contractid='" + SqlText(contractid) + "' AND chargecode='" + SqlText(chargecode) + "' AND chargetype='" + SqlText(chargetype) + "'";

            DataTable dt = GF.GetDataTableFromSP(strproc);
            List<lannedor_custcontract_charge_constraint> chargelist = DataRowToObject.CreateListFromTable<lannedor_custcontract_charge_constraint>(dt); return chargelist;
        }
        /// <summary>
        /// Reads the contract's default booking freight (SCHG01), where every base, location and
        /// transport key is the NA or NONE placeholder.
        /// </summary>
        public List<Lannedor_CustContract_FRTMatrix_SingleSlab> getstandardCharge(string ContractID)
        {
            string strSQL = "SELECT FromLoc,toloc,BillLoc,rate,RateType,TrDays,trans_type,chargetype,basecode1,basecode2,basedon1,basedon2,contractid,chargecode FROM dbo.Lannedor_CustContract_FRTMatrix_SingleSlab";
            strSQL = strSQL + " WHERE Contractid='" + SqlText(ContractID) + "' AND BasedOn1='NONE' AND BaseCode1='NONE' AND BasedOn2='NONE'";
            strSQL = strSQL + "AND BaseCode2='NONE' AND ChargeType='BKG' AND ChargeCode='SCHG01' AND Loc_Reg='NA' AND FromLoc LIKE 'NA%' AND ToLoc LIKE 'NA%' AND Trans_Type LIKE 'NA'";

            DataTable dt = GF.GetDataTableFromSP(strSQL);
            List<Lannedor_CustContract_FRTMatrix_SingleSlab> Matrixlist = DataRowToObject.CreateListFromTable<Lannedor_CustContract_FRTMatrix_SingleSlab>(dt);
            return Matrixlist;
        }
        /// <summary>
        /// Builds one row per route with columns Slab1 to Slab6. Slab1 comes from the SLAB1 query,
        /// and each of SLAB2 to SLAB6 is fetched separately and copied into the route row with the
        /// same FromLoc and toloc. For example, SLAB1 (X→Y, 100) and SLAB3 (X→Y, 250) give Slab1
        /// 100, Slab2 0.00 and Slab3 250.
        /// </summary>
        public List<Lannedor_CustContract_FRTMatrix_SingleSlab> GetFreightlab(string ContractID, string BasedOn1, string BaseCode1, string BasedOn2, string BaseCode2, string MatrixType, string TransMode, string From, string To)
        {
            string strSQL = "";
            // For region matrices, FromLoc and toloc are the ids of matching ZONE codes and become
            // NULL when the stored code is not a ZONE code.
            if (MatrixType == "R")
            {
                strSQL = "SELECT slab_code,CONVERT(INT,srno) AS srno,";
                strSQL = strSQL + " (SELECT codeid FROM lannedor_master_general WHERE codetype='ZONE' AND codeid=from_loccode) AS FromLoc,";
                strSQL = strSQL + "(SELECT codeid FROM lannedor_master_general WHERE codetype='ZONE' AND codeid=to_loccode) AS toloc,";
            }
            else
            {
                strSQL = strSQL + "SELECT slab_code,from_loccode as FromLoc,to_loccode as toloc,";
            }
            strSQL = strSQL + " ISNULL(trdays,0) AS trdays,ISNULL(rate,0.00) AS Slab1,0.00 AS Slab2,";
            strSQL = strSQL + " 0.00 AS Slab3,0.00 AS Slab4,0.00 AS Slab5,0.00 AS Slab6";
            strSQL = strSQL + " FROM lannedor_custcontract_frtmatrix_slabdet ";
            strSQL = strSQL + " WHERE contractid='" + SqlText(ContractID) + "'";
            strSQL = strSQL + " AND basedon1='" + SqlText(BasedOn1) + "' AND basecode1='" + SqlText(BaseCode1) + "'";
            strSQL = strSQL + " AND basedon2='" + SqlText(BasedOn2) + "' AND basecode2='" + SqlText(BaseCode2) + "'";
            // MatrixType must not be null: the == test above tolerates null, but CompareTo on null
            // throws NullReferenceException.
            if (MatrixType.CompareTo("R") == 0)
            {
                strSQL = strSQL + " AND (SELECT codeid FROM lannedor_master_general WHERE codetype='ZONE' AND codeid=from_loccode) LIKE '" + SqlText(From) + "%'";
                strSQL = strSQL + " AND (SELECT codeid FROM lannedor_master_general WHERE codetype='ZONE' AND codeid=TO_loccode) LIKE '" + SqlText(To) + "%'";
            }
            else
            {
                strSQL = strSQL + " AND from_loccode LIKE '" + SqlText(From) + "%'";
                strSQL = strSQL + " AND to_loccode LIKE '" + SqlText(To) + "%'";
            }
            strSQL = strSQL + " AND loc_reg='" + SqlText(MatrixType) + "'";
            strSQL = strSQL + " AND trans_type='" + SqlText(TransMode) + "' AND slab_code IS NOT NULL";
            // SLAB1 supplies the base rows; a route that exists only under SLAB2 to SLAB6 never
            // appears in the result.
            string strSQL1 = strSQL + " AND slab_code='SLAB1' ORDER BY srno,slab_code";
            DataTable dt = GF.GetDataTableFromSP(strSQL1);
            DataTable dt1 = new DataTable();

            // i runs from 2 to 6, one query per slab code, each reusing the same filter text with
            // a different slab_code appended.
            for (int i = 2; i < 7; i++)
            {
                strSQL1 = strSQL + " AND slab_code='SLAB" + i.ToString() + "' ORDER BY srno,slab_code";
                dt1 = GF.GetDataTableFromSP(strSQL1);
                for (int k = 0; k < dt1.Rows.Count; k++)
                {
                    for (int t = 0; t < dt.Rows.Count; t++)
                    {
                        if (dt.Rows[t]["FromLoc"].ToString() == dt1.Rows[k]["FromLoc"].ToString() && dt.Rows[t]["toloc"].ToString() == dt1.Rows[k]["toloc"].ToString())
                        {
                            // The rate comes from the query's Slab1 alias; the DataTable column
                            // lookup ignores case, so "slab1" and "slab" + i resolve to Slab1 and
                            // Slab2 to Slab6.
                            dt.Rows[t]["slab" + i.ToString()] = dt1.Rows[k]["slab1"].ToString();
                        }
                    }
                }
            }
            List<Lannedor_CustContract_FRTMatrix_SingleSlab> MatrixList = DataRowToObject.CreateListFromTable<Lannedor_CustContract_FRTMatrix_SingleSlab>(dt);
            return MatrixList;
        }
        /// <summary>
        /// Returns the contract's multi-slab headers for one transport type, ordered by srno.
        /// </summary>
        public List<lannedor_custcontract_frtmatrix_slabhdr> GetMultiSlabList(string ContarctID, string TranMode)
        {
            string strSQL = "SELECT slab_code,slab_from,slab_to,rate_type FROM lannedor_custcontract_frtmatrix_slabhdr ";
            strSQL = strSQL + " WHERE contractid='" + SqlText(ContarctID) + "' AND trans_type='" + SqlText(TranMode) + "' ORDER BY srno";
            DataTable dt = GF.GetDataTableFromSP(strSQL);
            List<lannedor_custcontract_frtmatrix_slabhdr> FreightList = DataRowToObject.CreateListFromTable<lannedor_custcontract_frtmatrix_slabhdr>(dt);
            return FreightList;
        }

        /// <summary>
        /// slab_from and slab_to use the current culture's decimal ToString, like the other decimal
        /// literals in this class.
        /// </summary>
        public DataTable InsertContractfrtmatrix_slabhdr(string conatctId, decimal slab_from, decimal slab_to, string rate_type, string slab_code, string Trans_Type)
        {
            string strproc = "";
            strproc = "exec Insert_custcontract_frtmatrix_slabhdr '" + SqlText(conatctId) + "'," + slab_from.ToString() + "," + slab_to.ToString() + ",'" + SqlText(rate_type) + "','" + SqlText(slab_code) + "','" + SqlText(Trans_Type) + "'";
            int retValue = GF.SaveRequestServices(strproc.Replace("'", "''"), "InsertContractfrtmatrix_slabhdr", "", "");
            return GF.GetDataTableFromSP(strproc);
        }


        /// <summary>
        /// ID is sent as a quoted literal; the procedure also receives the location, company code
        /// and user id.
        /// </summary>
        public DataTable DeletefreightSlabZoneWise(int ID, string Location, string CompanyCode, string UserId)
        {
            string strproc = "";
            strproc = "exec Delete_freightSlab_ZoneWise '" + ID.ToString() + "','" + SqlText(Location) + "','" + SqlText(CompanyCode) + "','" + SqlText(UserId) + "'";
            int retValue = GF.SaveRequestServices(strproc.Replace("'", "''"), "DeletefreightSlabZoneWise", "", "");
            return GF.GetDataTableFromSP(strproc);
        }

        /// <summary>
        /// Takes the complete statement from the caller and passes a quote-doubled copy to
        /// SaveRequestServices before running it unchanged.
        /// </summary>
        public DataTable DeleteContractfrtmatrix_slabhdr(string str)
        {
            int retValue = GF.SaveRequestServices(str.Replace("'", "''"), "DeleteContractfrtmatrix_slabhdr", "", "");
            return GF.GetDataTableFromSP(str);

        }


        /// <summary>
        /// Calls the procedure of the same name with the multi-slab XML; the text is passed to
        /// SaveRequestServices first.
        /// </summary>
        public DataTable USP_INSERT_CUSTCONTRACT_SUNDRY_MULTISLAB_DETAILS(string XML)
        {
            string strproc = "";
            strproc = "exec USP_INSERT_CUSTCONTRACT_SUNDRY_MULTISLAB_DETAILS '" + SqlText(XML) + "'";
            int retValue = GF.SaveRequestServices(strproc.Replace("'", "''"), "USP_INSERT_CUSTCONTRACT_SUNDRY_MULTISLAB_DETAILS", "", "");
            return GF.GetDataTableFromSP(strproc);
        }

        /// <summary>
        /// Calls Get_ContractPaymentBasis with the customer code and maps the rows onto
        /// Lannedor_Master_General.
        /// </summary>
        public List<Lannedor_Master_General> Get_ContractPaymentBasis(string CustCode)
        {
            string strproc = "EXEC Get_ContractPaymentBasis" + "'" + SqlText(CustCode) + "'";
            return DataRowToObject.CreateListFromTable<Lannedor_Master_General>(GF.GetDataTableFromSP(strproc));
        }


        /// <summary>
        /// Dates are passed as the caller's strings, so their format is whatever the procedure
        /// accepts.
        /// </summary>
        public DataTable AddUpdateContract(string PaymentBasis, string StartDate, string EndDate, string CustCode)
        {
            string strproc = "";
            strproc = "exec AddUpdateContract '" + SqlText(PaymentBasis) + "','" + SqlText(StartDate) + "','" + SqlText(EndDate) + "','" + SqlText(CustCode) + "'";

            return GF.GetDataTableFromSP(strproc);

        }

        /// <summary>
        /// Same argument layout as DeletefreightSlabZoneWise, but calls
        /// USP_Delete_Single_Slab_Rates and does not call SaveRequestServices.
        /// </summary>
        public DataTable Delete_Single_Slab_Rates(int ID, string Location, string CompanyCode, string UserId)
        {
            string strproc = "";
            strproc = "exec USP_Delete_Single_Slab_Rates '" + ID.ToString() + "','" + SqlText(Location) + "','" + SqlText(CompanyCode) + "','" + SqlText(UserId) + "'";
            return GF.GetDataTableFromSP(strproc);
        }

        /// <summary>
        /// Both branches build the same call, with the flag passed through as given.
        /// </summary>
        public DataTable CustomerChnageStatus(string CostCode, string ContractID, string Flag, string BaseUserName)
        {
            string strproc = "";


            // There is no EXEC keyword; SQL Server accepts a bare procedure name only when it is
            // the first statement of the batch, so nothing may be put in front of it.
            if (Flag == "Active")
                strproc = "USP_Customer_Contract_Active_Deactive '" + SqlText(CostCode) + "','" + SqlText(ContractID) + "','" + SqlText(Flag) + "','" + SqlText(BaseUserName) + "'";
            else
                strproc = "USP_Customer_Contract_Active_Deactive '" + SqlText(CostCode) + "','" + SqlText(ContractID) + "','" + SqlText(Flag) + "','" + SqlText(BaseUserName) + "'";



            return GF.GetDataTableFromSP(strproc);

        }
        /// <summary>
        /// Returns the PAYTYP codes listed in the customer's comma-separated custcat by building
        /// and executing a dynamic IN list on the server.
        /// </summary>
        public List<Lannedor_Master_General> Getcontactpay(string CustCode)
        {

            // CHAR(39) is a single quote, so a custcat of X,Y becomes 'X','Y'. If the customer is
            // missing or custcat is NULL, @b stays NULL.
            string strproc = "declare @a varchar(max),@b varchar(max) SELECT @b=" +
           "(Char(39)+ REPLACE (custcat,',',''',''') + Char(39)) FROM lannedor_custhdr WHERE custcd='" + SqlText(CustCode) + "' ";


            // In T-SQL this reads select ... IN (' + @b + ') and runs it with exec; a NULL @b
            // makes @a NULL, so no query text is produced.
            strproc = strproc + " select @a='select CodeId,CodeDesc from lannedor_master_general where codetype=''PAYTYP'' AND codeID IN ('" + " + @b + " + "')' exec( @a)";

            DataTable dt = GF.GetDataTableFromSP(strproc);
            List<Lannedor_Master_General> MatrixList = DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt);
            return MatrixList;
        }

        /// <summary>
        /// Looks up a vendor's name by code, returned in a column named CustName.
        /// </summary>
        public DataTable GetVendorName(string vendorcode)
        {
            DataTable dtDescription = new DataTable();
            string strSQL = "SELECT vendorname AS CustName FROM lannedor_vendor_hdr ";
            strSQL = strSQL + " WHERE vendorcode='" + SqlText(vendorcode) + "'";
            try
            {
                return GF.GetDataTableFromSP(strSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Looks up a customer's name by code, returned in a column named CustName.
        /// </summary>
        public DataTable GetCustomerName(string CustomerCode)
        {
            DataTable dtDescription = new DataTable();
            string strSQL = "SELECT custnm AS CustName FROM lannedor_custhdr ";
            strSQL = strSQL + " WHERE custcd='" + SqlText(CustomerCode) + "'";
            try
            {
                return GF.GetDataTableFromSP(strSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Generates the next contract id from the highest stored id that is longer than eight
        /// characters and does not start with P0. For example, CN0000001234 gives 1234, incremented
        /// to 1235 and returned as CN0000001235.
        /// </summary>
        public string getCodeContractID()
        {
            string strType = "";
            // MAX compares strings, so the padding to a fixed width is what keeps string order
            // equal to numeric order.
            string strSql = "SELECT MAX(contractid) FROM lannedor_custcontract_hdr WHERE contractid NOT LIKE 'P0%' AND LEN(CONTRACTID)>8";
            DataTable dt = GF.GetDataTableFromSP(strSql);
            string strTypeID = "";
            // The unnamed MAX column is read as column1. If no id qualifies, MAX is NULL, ToString
            // gives an empty string and the Substring below throws ArgumentOutOfRangeException.
            strType = dt.Rows[0]["column1"].ToString();

            // The first two characters are dropped whatever they are, and the rest must be digits,
            // or Convert.ToInt64 throws FormatException.
            long contractid = Convert.ToInt64(strType.Substring(2, strType.Length - 2));
            contractid++;
            // PadLeft(10) only pads; a number above ten digits makes the id longer instead of
            // being cut.
            strTypeID = "CN" + contractid.ToString().PadLeft(10, '0');

            return strTypeID;
        }

        /// <summary>
        /// Inserts an active contract header; startdate fills both Contract_Stdate and
        /// Contract_Effectdate.
        /// </summary>
        public DataTable AddNewContract(string custcode, string Paybas, string startdate, string enddate, string ContarctID)
        {
            string strSQL = "";
            {
                strSQL = "INSERT INTO lannedor_custcontract_hdr";
                strSQL = strSQL + "(contractid,custcode,contract_type,";
                strSQL = strSQL + "Contract_Eddate,Contract_Stdate,Contract_Effectdate,activeflag)";
                strSQL = strSQL + " VALUES('" + SqlText(ContarctID) + "','" + SqlText(custcode) + "',";
                strSQL = strSQL + "'" + SqlText(Paybas) + "','" + SqlText(enddate) + "',";
                strSQL = strSQL + "'" + SqlText(startdate) + "',";
                strSQL = strSQL + "'" + SqlText(startdate) + "','Y')";
            }
            int retValue = GF.SaveRequestServices(strSQL.Replace("'", "''"), "AddNewContract", "", "");

            return GF.GetDataTableFromSP(strSQL);

        }

        /// <summary>
        /// Reads the slab_type of the contract's booking constraint stored under chargecode '1'.
        /// </summary>
        public DataTable GetSundrySlabType(string contractid)
        {
            string strproc = "SELECT slab_type FROM dbo.lannedor_custcontract_charge_constraint";
            strproc = strproc + " WHERE contractid='" + SqlText(contractid) + "' AND chargetype='BKG' AND chargecode='1'";
            return GF.GetDataTableFromSP(strproc);
        }
        /// <summary>
        /// Reads service_type for one customer and contract pair.
        /// </summary>
        public DataTable GetServiceType(string CustCode, string ContractID)
        {
            string strproc = "SELECT service_type FROM dbo.lannedor_custcontract_charge";
            strproc = strproc + " WHERE Custcode='" + SqlText(CustCode) + "'" + "AND ContractID='" + SqlText(ContractID) + "'";
            return GF.GetDataTableFromSP(strproc);
        }
        /// <summary>
        /// Returns at most one non-empty isNewZoneContractApplied value; an empty table means no
        /// row of the contract has it set.
        /// </summary>
        public DataTable Getservicecharge(string contractid)
        {
            string strproc = "SELECT top 1 isNewZoneContractApplied FROM dbo.lannedor_custcontract_servicecharges WITH(NOLOCK)";
            strproc = strproc + " WHERE contractid='" + SqlText(contractid) + "' and isnull(isNewZoneContractApplied,'') !='' ";
            return GF.GetDataTableFromSP(strproc);
        }
        /// <summary>
        /// IsPerPieceRate comes back as 0 when it is NULL.
        /// </summary>
        public DataTable GetServiceTypeContractID(string ContractID)
        {
            string strproc = "SELECT isnull(IsPerPieceRate,0) as IsPerPieceRate FROM dbo.lannedor_custcontract_charge";
            strproc = strproc + " WHERE ContractID='" + SqlText(ContractID) + "'";
            return GF.GetDataTableFromSP(strproc);
        }
        /// <summary>
        /// Returns the first single-slab row of the contract that has an item code; rate,
        /// ChargesWight and MinFreightCharges are given 0 in place of NULL.
        /// </summary>
        public DataTable GetservicechargeItemrate(string contractid)
        {
            string strproc = "SELECT TOP 1 isnull(rate,0) as rate,isnull(ChargesWight,0)  as ChargesWight,isnull(MinFreightCharges,0)  as MinFreightCharges,* FROM lannedor_custcontract_frtmatrix_singleslab WITH(NOLOCK)";
            strproc = strproc + " WHERE ContractId='" + SqlText(contractid) + "' AND ISNULL(ItemCode,'')<>''";
            return GF.GetDataTableFromSP(strproc);
        }
        /// <summary>
        /// Returns the docket rule's value, 'Y' when the stored value is NULL, and an empty string
        /// if the query fails or no row exists, because the exception is swallowed.
        /// </summary>
        public string GetDefaultValue(string code)
        {
            string strValue = "";
            try
            {
                string strSQL = "SELECT ISNULL(defaultvalue,'Y') AS defaultvalue FROM lannedor_rules_docket WHERE code='" + SqlText(code) + "'";
                DataTable dtrules = GF.GetDataTableFromSP(strSQL);
                strValue = dtrules.Rows[0]["defaultvalue"].ToString();

            }
            catch (Exception)
            {
            }
            return strValue;
        }

        /// <summary>
        /// Lists FTL trip rates. MatrixType chooses both the location columns and the location
        /// filter, TranMode "A" means every transport type listed on the contract, and ftltype "A"
        /// means every FTL type.
        /// </summary>
        public List<Lannedor_CustContract_FRTMatrix_SingleSlab> ListSundryFTL(string MatrixType, string ftltype, string ConntractId, string TranMode, string From, string To)
        {

            string strSQL = "";
            strSQL = "SELECT ";
            // In the region shape, the zone descriptions come back under the names from_loccode
            // and to_loccode rather than FromLoc and toloc, and srno is selected twice.
            if (MatrixType == "R")
            {
                strSQL = strSQL + "CAST(srno AS int) AS srno,(SELECT codedesc FROM lannedor_master_general WHERE codetype='ZONE' AND codeid=from_loccode) AS from_loccode,";

                strSQL = strSQL + "CAST(srno AS int) AS srno,(SELECT codedesc FROM lannedor_master_general WHERE codetype='ZONE' AND codeid=to_loccode) AS to_loccode,";
            }
            else
            {
                strSQL = strSQL + "CAST(srno AS int) AS srno,from_loccode as FromLoc,to_loccode as toloc,";
            }
            strSQL = strSQL + "ftl1_trip_rate as rate,ftl1_trip_ratetype as ratetype,ftl1_trdays as trdays,trans_type as TransMode,ftltype as FTL,ftltype AS OldFTLType,ContractId as contractid, BillingState = ISNULL(BillingState,'')";
            strSQL = strSQL + " FROM dbo.lannedor_custcontract_frtmatrix_ftlslabhdr";
            strSQL = strSQL + " WHERE contractid='" + SqlText(ConntractId) + "'";
            strSQL = strSQL + " AND loc_reg='" + SqlText(MatrixType) + "' ";
            // Any value other than "A" is compared with = as an exact transport type.
            if (TranMode != "A")
            {
                strSQL = strSQL + " AND trans_type='" + SqlText(TranMode) + "'";

            }
            else
            {
                strSQL = strSQL + " AND trans_type in (SELECT * FROM dbo.Split((SELECT trans_type FROM LANNEDOR_CUSTCONTRACT_CHARGE WHERE contractid='" + SqlText(ConntractId) + "'),','))";
            }
            // For "R" the prefix is matched against zone descriptions; for "L" or "C" against the
            // stored codes; for any other MatrixType no location filter is added.
            if (MatrixType == "R")
            {
                strSQL = strSQL + " AND (SELECT codedesc FROM lannedor_master_general WHERE codetype='ZONE' AND codeid=from_loccode) LIKE '" + SqlText(From) + "%'";
                strSQL = strSQL + " AND (SELECT codedesc FROM lannedor_master_general WHERE codetype='ZONE' AND codeid=to_loccode) LIKE '" + SqlText(To) + "%'";
            }
            else if (MatrixType == "L" || MatrixType == "C")
            {
                strSQL = strSQL + " AND from_loccode LIKE '" + SqlText(From) + "%'";
                strSQL = strSQL + " AND to_loccode LIKE '" + SqlText(To) + "%'";
            }

            if (ftltype != "A")
                strSQL = strSQL + " AND ftltype='" + SqlText(ftltype) + "'";

            DataTable dt1 = GF.GetDataTableFromSP(strSQL);

            List<Lannedor_CustContract_FRTMatrix_SingleSlab> MatrixList = DataRowToObject.CreateListFromTable<Lannedor_CustContract_FRTMatrix_SingleSlab>(dt1);
            return MatrixList;
        }
        /// <summary>
        /// Calls USP_INSERT_CCM_FTLFREIGHT_RATE_NewPortal with the XML and user name; the text is
        /// passed to SaveRequestServices first.
        /// </summary>
        public DataTable InsertSundryFTL(string XML, string UserName)
        {
            string strproc = "exec USP_INSERT_CCM_FTLFREIGHT_RATE_NewPortal" + " '" + SqlText(XML) + "','" + SqlText(UserName) + "'";
            int retValue = GF.SaveRequestServices(strproc.Replace("'", "''"), "InsertSundryFTL", "", "");
            DataTable dt = GF.GetDataTableFromSP(strproc);
            return dt;
        }

        /// <summary>
        /// Same argument layout as Delete_Single_Slab_Rates, but calls
        /// USP_Delete_Sundry_Single_Slab_Rates.
        /// </summary>
        public DataTable Delete_Sundry_Single_Slab_Rates(int ID, string Location, string CompanyCode, string UserId)
        {
            string strproc = "";
            strproc = "exec USP_Delete_Sundry_Single_Slab_Rates '" + ID.ToString() + "','" + SqlText(Location) + "','" + SqlText(CompanyCode) + "','" + SqlText(UserId) + "'";
            return GF.GetDataTableFromSP(strproc);
        }


        /// <summary>
        /// Removes every ODA slab header of the contract, so a set inserted afterwards through
        /// InsertSlabHDR is the contract's full set.
        /// </summary>
        public DataTable DeleteSlabHDR(string ContractID)
        {
            string strSQL = "DELETE FROM LANNEDOR_CUSTCONTRACT_ODAMATRIX_SLABHDR WHERE contractid = '" + SqlText(ContractID) + "'";
            int retValue = GF.SaveRequestServices(strSQL.Replace("'", "''"), "DeleteSlabHDR", "", "");
            DataTable dt = GF.GetDataTableFromSP(strSQL);
            return dt;
        }

        public DataTable InsertSlabHDR(string ContractID, string RateType, string SabCode, string fromsalb, string toslab)
        {
            // Slab bounds go through SqlNumber; a bound that does not parse is stored as NULL
            // instead of producing broken SQL, e.g. "10" stays 10 while "ten" becomes NULL.
            string strSQL = "Insert into LANNEDOR_CUSTCONTRACT_ODAMATRIX_SLABHDR (contractid,  matrix_type, slab_code, slab_from, slab_to) VALUES ('" + SqlText(ContractID) + "','" + SqlText(RateType) + "', '" + SqlText(SabCode) + "', " + SqlNumber(fromsalb) + ", " + SqlNumber(toslab) + ")";
            int retValue = GF.SaveRequestServices(strSQL.Replace("'", "''"), "InsertSlabHDR", "", "");
            DataTable dt = GF.GetDataTableFromSP(strSQL);
            return dt;
        }

        /// <summary>
        /// Removes every ODA distance header of the contract, the rows InsertODASlabHDR writes.
        /// </summary>
        public DataTable DeleteODASlabHDR(string ContractID)
        {
            string strSQL = "DELETE FROM LANNEDOR_CUSTCONTRACT_ODAMATRIX_DISTHDR WHERE contractid = '" + SqlText(ContractID) + "'";
            int retValue = GF.SaveRequestServices(strSQL.Replace("'", "''"), "DeleteODASlabHDR", "", "");
            DataTable dt = GF.GetDataTableFromSP(strSQL);
            return dt;
        }

        public DataTable InsertODASlabHDR(string ContractID, string RateType, decimal ODAChrage, string SabCode, string fromsalb, string toslab)
        {
            // MIN_ODACHRG is sent as a quoted string of the current-culture decimal, while
            // ess_from and ess_to go through SqlNumber.
            string strSQL = "Insert into LANNEDOR_CUSTCONTRACT_ODAMATRIX_DISTHDR (contractid,  matrix_type, MIN_ODACHRG, ess_code, ess_from, ess_to) VALUES ('" + SqlText(ContractID) + "','" + SqlText(RateType) + "','" + ODAChrage.ToString() + "', '" + SqlText(SabCode) + "', " + SqlNumber(fromsalb) + ", " + SqlNumber(toslab) + ")";
            int retValue = GF.SaveRequestServices(strSQL.Replace("'", "''"), "InsertODASlabHDR", "", "");
            DataTable dt = GF.GetDataTableFromSP(strSQL);
            return dt;
        }

        /// <summary>
        /// Removes every ODA charge row of the contract, the rows InsertESSCodeSlabHDR writes.
        /// </summary>
        public DataTable DeleteESSCodeSlabHDR(string ContractID)
        {
            string strSQL = "DELETE FROM LANNEDOR_CUSTCONTRACT_ODAMATRIX_CHARGE WHERE contractid = '" + SqlText(ContractID) + "'";
            int retValue = GF.SaveRequestServices(strSQL.Replace("'", "''"), "DeleteESSCodeSlabHDR", "", "");
            DataTable dt = GF.GetDataTableFromSP(strSQL);
            return dt;
        }

        public DataTable InsertESSCodeSlabHDR(string ContractID, string ESS_code, string trdays, string Slab1, string Slab2, string Slab3, string Slab4, string Slab5, string Slab6)
        {
            // trdays and all six slab rates go through SqlNumber, so each one that does not parse
            // is stored as NULL.
            string strSQL = "Insert into LANNEDOR_CUSTCONTRACT_ODAMATRIX_CHARGE (contractid,  ESS_code, trdays, Slab1, Slab2, Slab3, Slab4, Slab5, Slab6) VALUES ('" + SqlText(ContractID) + "','" + SqlText(ESS_code) + "', " + SqlNumber(trdays) + ", " + SqlNumber(Slab1) + ", " + SqlNumber(Slab2) + ", " + SqlNumber(Slab3) + ", " + SqlNumber(Slab4) + ", " + SqlNumber(Slab5) + ", " + SqlNumber(Slab6) + ")";
            int retValue = GF.SaveRequestServices(strSQL.Replace("'", "''"), "InsertESSCodeSlabHDR", "", "");
            DataTable dt = GF.GetDataTableFromSP(strSQL);
            return dt;
        }

        /// <summary>
        /// Reads the ODA slab headers into slab-header objects.
        /// </summary>
        public List<lannedor_custcontract_frtmatrix_slabhdr> GetSLABHDRList(string ContractID)
        {
            string strSQL = "select ContractId,Custcode,matrix_type,slab_code,slab_from,slab_to,contract_type from LANNEDOR_CUSTCONTRACT_ODAMATRIX_SLABHDR where ContractId='" + SqlText(ContractID) + "' ";
            DataTable dt = GF.GetDataTableFromSP(strSQL);
            List<lannedor_custcontract_frtmatrix_slabhdr> GetMatrixSlabList = DataRowToObject.CreateListFromTable<lannedor_custcontract_frtmatrix_slabhdr>(dt);
            return GetMatrixSlabList;
        }

        /// <summary>
        /// The distance-header rows are mapped onto the same slab-header type, using MIN_ODACHRG
        /// and the ESS columns.
        /// </summary>
        public List<lannedor_custcontract_frtmatrix_slabhdr> GetDistHdrList(string ContractID)
        {
            string strSQL = "select ContractId,Custcode,matrix_type,MIN_ODACHRG,ESS_code,ESS_from,ESS_to,contract_type from LANNEDOR_CUSTCONTRACT_ODAMATRIX_DISTHDR where ContractId='" + SqlText(ContractID) + "' ";
            DataTable dt = GF.GetDataTableFromSP(strSQL);
            List<lannedor_custcontract_frtmatrix_slabhdr> GetMatrixDistlist = DataRowToObject.CreateListFromTable<lannedor_custcontract_frtmatrix_slabhdr>(dt);
            return GetMatrixDistlist;
        }

        /// <summary>
        /// The ODA charge rows are also mapped onto the slab-header type; the slab columns are
        /// aliased to Slab1 to Slab6.
        /// </summary>
        public List<lannedor_custcontract_frtmatrix_slabhdr> GetMatrixChargeList(string ContractID)
        {
            string strSQL = "select ContractId,ESS_code,trdays,slab1 as Slab1,slab2 as Slab2,slab3 as Slab3,slab4 as Slab4 ,slab5 as Slab5,slab6 as Slab6 from LANNEDOR_CUSTCONTRACT_ODAMATRIX_CHARGE where ContractId='" + SqlText(ContractID) + "' ";
            DataTable dt = GF.GetDataTableFromSP(strSQL);
            List<lannedor_custcontract_frtmatrix_slabhdr> GetMatrixCharglist = DataRowToObject.CreateListFromTable<lannedor_custcontract_frtmatrix_slabhdr>(dt);
            return GetMatrixCharglist;
        }

        /// <summary>
        /// Like CustomerChnageStatus, this calls the procedure without EXEC, which works only
        /// because the call starts the batch.
        /// </summary>
        public List<Oblelin_Custcontract_locaton_zone_transmode_wise_master> GetCustconzonelocationtransmodewisemaster(string Loccode)
        {
            string strSQL = "USP_Custconzonelocationtransmodewisemaster '" + SqlText(Loccode) + "'";

            DataTable dt = GF.GetDataTableFromSP(strSQL);
            List<Oblelin_Custcontract_locaton_zone_transmode_wise_master> ZoneMasterList = DataRowToObject.CreateListFromTable<Oblelin_Custcontract_locaton_zone_transmode_wise_master>(dt);
            return ZoneMasterList;
        }

        /// <summary>
        /// Returns true only when the procedure's first row has STATUS "1"; an empty result or any
        /// other status gives false.
        /// </summary>
        public bool InsertCustcon_zonelocationtransmodewisemaster(string XML, string branch)

        {
            bool res = false;
            string strproc = "exec USP_InsertCustconzonelocationtransmodewisemaster '" + SqlText(XML) + "','" + SqlText(branch) + "'";
            int retValue = GF.SaveRequestServices(strproc.Replace("'", "''"), "InsertCustconzonelocationtransmodewisemaster", "", "");
            DataTable dt = GF.GetDataTableFromSP(strproc);
            if (dt.Rows.Count > 0 && dt.Rows[0]["STATUS"].ToString() == "1")
            {
                res = true;
            }
            return res;
        }

        /// <summary>
        /// Same charge filter as GetChargeMatrixCriteria, with a row number RNo added and only code
        /// and name returned.
        /// </summary>
        public List<OBLELIN_Charges_Customer_Template> GetChargeMatrixForContractTemplate()
        {
            string strSQL = "SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) as RNo,chargecode,chargename FROM dbo.lannedor_master_charge WHERE chargetype='DKT' AND basedon='NONE' AND basecode='NONE' AND booktimeflag='Y' AND deltimeflag='N' AND activeflag='Y' AND ChargeCode NOT IN ('SCHG10','SCHG11','SCHG12','SCHG13','SCHG14','SCHG17','SCHG20','UCHG01','UCHG02','UCHG03','UCHG04')";


            DataTable dt = GF.GetDataTableFromSP(strSQL);
            List<OBLELIN_Charges_Customer_Template> chargelist = DataRowToObject.CreateListFromTable<OBLELIN_Charges_Customer_Template>(dt); return chargelist;
        }

        /// <summary>
        /// Calls Usp_Insert_CustomerContractTemplate with the three XML documents, the user name
        /// and the location code.
        /// </summary>
        public DataTable InsertCustomerContractTemplate(string XML, string CustChargesXML, string ContractTermsXML, string BaseUserName, string BaseLocationCode)
        {
            DataTable dt = new DataTable();
            string Query = "exec Usp_Insert_CustomerContractTemplate '" + SqlText(XML) + "','" + SqlText(CustChargesXML) + "','" + SqlText(ContractTermsXML) + "','" + SqlText(BaseUserName) + "','" + SqlText(BaseLocationCode) + "'";
            int retValue = GF.SaveRequestServices(Query.Replace("'", "''"), "InsertCustomerContractTemplate", "", "");
            return GF.GetDataTableFromSP(Query);
        }

        /// <summary>
        /// Calls USP_GetContractRates with customer, transit mode, matrix and rate type and maps
        /// the rows onto ContractTemplateRates.
        /// </summary>
        public List<ContractTemplateRates> GetContractTemplateRates(string CustCD, string TransitMode, string Matrix, string RateType)
        {
            DataTable dt = GF.GetDataTableFromSP("EXEC USP_GetContractRates '" + SqlText(CustCD) + "','" + SqlText(TransitMode) + "','" + SqlText(Matrix) + "','" + SqlText(RateType) + "'");
            List<ContractTemplateRates> returnlist = DataRowToObject.CreateListFromTable<ContractTemplateRates>(dt);
            return returnlist;
        }

        /// <summary>
        /// Returns the procedure's first row as a charge object, or null when it returns no rows.
        /// </summary>
        public lannedor_custcontract_charge CheckCustomerForDieselHikeProcess(string CustCode)
        {
            string DHQuery = "exec USP_CheckCustomerForDieselHikeProcess '" + SqlText(CustCode) + "'";
            DataTable dt = GF.GetDataTableFromSP(DHQuery);
            List<lannedor_custcontract_charge> chargelist = DataRowToObject.CreateListFromTable<lannedor_custcontract_charge>(dt);
            return chargelist.FirstOrDefault();
        }

        /// <summary>
        /// Calls Usp_Insert_CustomerContractDieselHikeProcess with the XML; the text is passed to
        /// SaveRequestServices first.
        /// </summary>
        public DataTable InsertCustomerContractDieselHikeProcess(string XML)
        {
            DataTable dt = new DataTable();
            string Query = "EXEC Usp_Insert_CustomerContractDieselHikeProcess '" + SqlText(XML) + "'";
            int retValue = GF.SaveRequestServices(Query.Replace("'", "''"), "InsertCustomerContractDieselHikeProcess", "", "");
            return GF.GetDataTableFromSP(Query);
        }

        /// <summary>
        /// Calls USP_GetODAChargesList with the contract id, ODA type and transport type; the
        /// ODAType argument decides which ODA rates are listed.
        /// </summary>
        public List<OBLELIN_ODA_CHARGES_RATE> GetListODA1Rate(string ContractID, string ODAType, string TransType)
        {
            string strproc = "exec USP_GetODAChargesList " + "'" + SqlText(ContractID) + "'," + "'" + SqlText(ODAType) + "'," + "'" + SqlText(TransType) + "'";
            DataTable dt = GF.GetDataTableFromSP(strproc);
            List<OBLELIN_ODA_CHARGES_RATE> MatrixList = DataRowToObject.CreateListFromTable<OBLELIN_ODA_CHARGES_RATE>(dt);
            return MatrixList;
        }

    }


}
