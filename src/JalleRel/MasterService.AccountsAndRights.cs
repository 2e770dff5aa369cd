/*
 * Serves the accounts, rights and master-data calls of MasterService: module, report and
 * view-track rights, handling and loading charges, account groups and accounts, opening balances,
 * ledger balance transfers, customer–service mappings, vehicle kilometre readings and lookup
 * lists. Each method builds one T-SQL text, either an EXEC of a stored procedure or an inline
 * statement, and passes it to a GF method. Text arguments go through SqlText and are wrapped in
 * single quotes. Results come back as a raw DataTable or are mapped by
 * DataRowToObject.CreateListFromTable into lists of models. Several write methods first hand a
 * quote-doubled copy of the query to GF.SaveRequestServices. The only shared state used here is
 * folderPath, read by AssignModuleRight.
 */
using TorbeTra.Classes;
using JalleRel.Models;
using JalleRel.ViewModels;
using Oblelin = OBLELIN.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.IO;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Description;


using Newtonsoft.Json;
using TorbeTra.ViewModels;

namespace JalleRel
{
    public partial class MasterService : IMasterService
    {
        /// <summary>
        /// Sends USP_DeleteMappingService with the map type, the opposite code and the code, in
        /// that order. DeleteCustMappingService builds exactly the same text, so the two behave
        /// alike.
        /// </summary>
        public DataTable DeleteMappingService(string MapType, string OppCode, string Code)
        {
            string Qry = "EXEC USP_DeleteMappingService" + "'" + SqlText(MapType) + "'" + "," + "'" + SqlText(OppCode) + "'" + "," + "'" + SqlText(Code) + "'";
            return GF.GetDataTableFromSP(Qry);

        }

        /// <summary>
        /// Sends USP_AddEditMappingService with six quoted arguments in the order the parameters
        /// are declared. AddCustMappingService builds the identical text.
        /// </summary>
        public DataTable AddMappingService(string MapType, string OppCode, string Code, string Name, string UserName, string Scode)
        {
            string Qry = "EXEC USP_AddEditMappingService" + "'" + SqlText(MapType) + "'" + "," + "'" + SqlText(OppCode) + "'" + "," + "'" + SqlText(Code) + "'" + "," + "'" + SqlText(Name) + "'" + "," + "'" + SqlText(UserName) + "'" + "," + "'" + SqlText(Scode) + "'";
            return GF.GetDataTableFromSP(Qry);
        }

		/// <summary>
		/// Passes l2 through decimal.ToString and quotes it like the text arguments, so 1.5 goes as
		/// '1.5'. It does not pass through SqlText.
		/// </summary>
		public DataTable Assign_View_TrackRights(string UserId, string l1, decimal l2, string l3)
        {
            string qry = "exec usp_Assign_View_TrackRights " + "'" + SqlText(UserId) + "','" + SqlText(l1) + "','" + l2.ToString() + "','" + SqlText(l3) + "'";
            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            return dt_Ship;
        }
        public List<Lannedor_View_Track> Get_ListOfReportsView(string user)
        {
            // The access table is joined with HasAccess='Y' and the user inside the ON clause, so
            // every active report appears once whether or not the user has access. chacked is
            // 'true' only when a matching access row supplied a non-empty UserId. title O, A or F
            // chooses Level0Text, and any other title leaves it NULL. srno is exposed as
            // L1_App_Module. Rows are ordered by title.
            string qry = "Select chacked=(Case When IsNull(UserId,'')='' then 'false' Else 'true' End),Level0Text=(case when title='O' then 'Operations Documnets' when title='A' then 'Accounts Documnets' when title='F' then 'Finance Documnets' end),Level1Text='',"+
                         "  DOC_Called_AS=[DOC_Called_AS],'' as L0_App_Module,srno as L1_App_Module,'' as App_Module"+
                         " From [Lannedor_View_Track] with(NOLOCK) Left Outer Join [Lannedor_Master_View_TracksAccess] with(NOLOCK)  On srno = ReportID and HasAccess='Y' and UserId='" + SqlText(user) + "'" +
                         "  where activeflag='Y' order by title";
            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            // Each row of the result becomes one Lannedor_View_Track.
            List<Lannedor_View_Track> lst_ship = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_View_Track>(dt_Ship);
            return lst_ship;
        }
		public List<ModuleAcessModel> Get_ListOfModulRights(string user)
        {
            // The user is the only argument. The procedure's rows are mapped one-to-one onto
            // ModuleAcessModel.
            string qry = "exec usp_GetModuleAccessRightsNewPortal " + "'" + SqlText(user) + "'";
            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            List<ModuleAcessModel> lst_ship = TorbeTra.Classes.DataRowToObject.CreateListFromTable<ModuleAcessModel>(dt_Ship);
            return lst_ship;
        }
        public List<ModuleAcessModel> GetLevel1(string strLevel, string ParentCode, string ModuleCode)
        {
            // Level, parent code and module code go to the procedure in that order. The result has
            // the same ModuleAcessModel shape as Get_ListOfModulRights, so both calls can feed one
            // list.
            string qry = "exec [usp_getmoduleLevelNewPortal] '" + SqlText(strLevel) +"','"+ SqlText(ParentCode) + "','" + SqlText(ModuleCode) + "'";
            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            List<ModuleAcessModel> lst_ship = TorbeTra.Classes.DataRowToObject.CreateListFromTable<ModuleAcessModel>(dt_Ship);
            return lst_ship;
        }
       public DataTable  AssignModuleRight(string M1, string M2, string M3, string M4, string userid, string haseAccess)
        {
            // The four module levels M1–M4, the user and the access flag are passed positionally
            // to usp_AssignModuleRightNewPortal.
            string qry = "exec [usp_AssignModuleRightNewPortal] '" + SqlText(M1) + "','"  + SqlText(M2) + "','" + SqlText(M3) + "','"  + SqlText(M4) + "','" + SqlText(userid) + "','" + SqlText(haseAccess) + "'";
            DataTable dt_Ship = GF.GetDataTableFromSP(qry);

            // The file is deleted only after the rights call has returned, so an exception from
            // that call leaves the cached file in place. File.Delete does not throw when the file
            // itself is absent.
            System.IO.File.Delete(folderPath + "LanneDor_Master_Users.xml"); //For Delete User From XML user will login again then privilages are refresh 

            return dt_Ship;
        }

        public List<LANNEDOR_chq_det> ChqDepositeCriteria(string CHQNO, string DATEFROM, string DATETO, string COLBRCD, string DATETYPE, string COMPANY_CODE, string TableName)
        {
            // Dates, branch, date type and company go as quoted text. TableName is also sent only
            // as a quoted argument value.
            string qry = "exec Usp_DepoVoucher_Chqlist_Ver2 '" + SqlText(CHQNO) + "', '" + SqlText(DATEFROM) + "','" + SqlText(DATETO) + "','" + SqlText(COLBRCD) + "','" + SqlText(DATETYPE) + "','"+ SqlText(COMPANY_CODE) + "','"+ SqlText(TableName) + "'";
            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            // Each returned row becomes one LANNEDOR_chq_det.
            List<LANNEDOR_chq_det> lst_ship = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_chq_det>(dt_Ship);
             return lst_ship;
        }

        public DataTable CashBankAccount(string BRCD, string Category)
        {
            // Returns the procedure's table as is, with no mapping to a model.
            string qry = "exec USP_BankCODE '" + SqlText(BRCD) + "','" + SqlText(Category) + "'";
            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            return dt_Ship;
        }

        public  DataTable InsertChequeTransaction(string Voucherno,string TransDate,string Chqindex, string FinYear,string Narration,string empcd,string BankCode,string COMPANY_CODE)
        {
            // Builds the EXEC first so that the identical text can be both recorded and sent.
            string qry = "exec usp_ChequeTranscation_Ver2 '" + SqlText(Voucherno) + "','" + SqlText(TransDate) + "','" + SqlText(Chqindex) + "','"
                                                        + SqlText(FinYear) + "','" + SqlText(Narration) + "','" + SqlText(empcd) + "','" + SqlText(BankCode) + "','" + SqlText(COMPANY_CODE) + "'";
            // Every ' becomes '' (for example 'A' turns into ''A''), the form needed to carry the
            // whole statement inside a single-quoted T-SQL literal. This call comes before the
            // query itself is passed on.
            int status = GF.SaveRequestServices(qry.Replace("'", "''"), "InsertChequeTransaction","","");
            DataTable dt = GF.GetDataTableFromSP(qry);
            return dt; 
        }

        public DataTable DeleteHandlingChrge()
        {
            string qry="";
            // Builds one batch of two statements separated by ';'. First it copies every branch
            // charge row with CheckCharge 1 and IsMathadi null or 0 into the _Edit table.
            // Edit_EntryDate is stamped with getdate() and the source Id is kept as srno.
            qry = " insert into OBLELIN_HandlingCharge_Branch_Edit(Type,ContractType,BranchCode,LoadingBy,RateType,Rate,MaxAmount,VendorCode,MonthlyAmount,";
            qry += "IsMonthlyFixed,CheckCharge,EntryBy,EntryDate,IsCustomer,CustomerCode,CustomerCharges,Edit_EntryDate,srno,IsMathadi)   ";
            qry += "select Type,ContractType,BranchCode,LoadingBy,RateType,Rate,MaxAmount,VendorCode,MonthlyAmount,  ";
            qry += "IsMonthlyFixed,CheckCharge,EntryBy,EntryDate,IsCustomer,CustomerCode,CustomerCharges,getdate(),Id,IsMathadi  ";
            qry += " from OBLELIN_HandlingCharge_Branch where isnull(CheckCharge,0)=1 AND ISNULL(IsMathadi,0)=0";
            // The delete matches the same rows as the copy above, since a NULL CheckCharge fails
            // both CheckCharge=1 and isnull(CheckCharge,0)=1. The copy must come first, or the
            // rows would be gone before being saved. Mathadi rows are kept by both statements.
            qry += "; DELETE FROM OBLELIN_HandlingCharge_Branch where CheckCharge=1 AND ISNULL(IsMathadi,0)=0";

            return GF.GetDataTableFromSP(qry);
        }
        public DataTable InsertHandlingChrge(string detail_XML, string Branch, string Type, string BaseUserName)
        {
            string qry = "";
            // detail_XML travels as a single quoted text argument. Branch comes before Type here,
            // the reverse of InsertLoadingChrge.
            qry = "exec USP_Insert_HandlingChrge_Loading_Unloading '" + SqlText(detail_XML) + "','" + SqlText(Branch) + "','" + SqlText(Type) + "','" + SqlText(BaseUserName) + "' ";

            // Same record-then-send order as the other insert methods, under the name
            // InsertHandlingChrge.
            int status = GF.SaveRequestServices(qry.Replace("'", "''"), "InsertHandlingChrge","","");
            
            return GF.GetDataTableFromSP(qry);
        }
        public List<lannedor_HandlingCharge> GetHandlingChrgeLoad()
        {
            string qry = "";
            // The WHERE on B.ActiveFlag throws away rows whose BranchCode found no location,
            // because their B columns are NULL. Only charges of active locations come back.
            qry = "SELECT * FROM OBLELIN_HandlingCharge_Branch A LEFT OUTER JOIN lannedor_location B on A.BranchCode = B.LocCode WHERE B.ActiveFlag='Y' ";

            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            List<lannedor_HandlingCharge> lst_HandlingChrgeLoad = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_HandlingCharge>(dt_Ship);
            return lst_HandlingChrgeLoad;
        }
        public DataTable DeleteHandlingChrgeLoad(int Id)
        {
            string qry = "";
            // Id is an int and is concatenated without SqlText, sent as a quoted literal; 42
            // becomes '42'.
            qry = "exec USP_DeleteHandlingChrgeLoad '" + Id + "'";
            return GF.GetDataTableFromSP(qry);
        }
        public DataTable InsertLoadingChrge(string detail_XML, string Type, string Branch, string LoadingBy, string BaseUserName)
        {
            string qry = "";
            // The argument order is XML, Type, Branch, LoadingBy, user, which differs from
            // InsertHandlingChrge.
            qry = "exec USP_Insert_HandlingCharge_Branch_Wise '" + SqlText(detail_XML) + "','" + SqlText(Type) + "','" + SqlText(Branch) + "','" + SqlText(LoadingBy) + "','" + SqlText(BaseUserName) + "' ";
            int status = GF.SaveRequestServices(qry.Replace("'", "''"),"InsertLoadingChrge","","");

            return GF.GetDataTableFromSP(qry);
        }

        public DataTable InsertCustomerLoadingChrge(string brcdCode, string Type, string LoadingBy, string RateType, decimal Rate, decimal Customercharge, string CustomerCode,string IsCustomer,
                                                    string username,string date)
        {
            string qry = "";
            // Inline insert of one customer-specific charge row. MaxAmount, VendorCode,
            // CheckCharge and the other columns not listed are left to their table defaults.
            qry = "INSERT INTO OBLELIN_HandlingCharge_Branch(BranchCode,Type,LoadingBy,RateType,Rate,CustomerCharges,CustomerCode,IsCustomer,EntryBy,EntryDate)";
            qry = qry + " VALUES('" + SqlText(brcdCode) + "',";
            // Rate and Customercharge are concatenated unquoted, so 12.5 goes in as 12.5. date is
            // written as quoted text into EntryDate.
            qry = qry + "'" + SqlText(Type) + "','" + SqlText(LoadingBy) + "','" + SqlText(RateType) + "'," + Rate + "," + Customercharge + ",'" + SqlText(CustomerCode) + "','" + SqlText(IsCustomer) + "','"+ SqlText(username) +"','"+ SqlText(date) +"')";
            return GF.GetDataTableFromSP(qry);
        }
        public DataTable UpdatecustomerCharges(int Id, string brcdCode, string Type, string LoadingBy, string RateType, decimal Rate, decimal Customercharge, string CustomerCode)
        {
            string qry = "";
            // Updates the row with the given Id. EntryBy, EntryDate and IsCustomer are not
            // touched, so an edit keeps the original entry details.
            qry = "Update OBLELIN_HandlingCharge_Branch SET Type ='" + SqlText(Type) + "',BranchCode='" + SqlText(brcdCode) + "',LoadingBy='" + SqlText(LoadingBy) + "',RateType='" + SqlText(RateType) + "'";
            // Id and both decimals are appended bare, so Id=7 yields WHERE Id=7.
            qry = qry +  ",CustomerCode='"+ SqlText(CustomerCode) + "',Rate=" + Rate + ",CustomerCharges=" + Customercharge + " WHERE Id=" + Id;

            return GF.GetDataTableFromSP(qry);
        }


        public List<lannedor_VENDOR_HDR> getBranchWiseLoadingUnloadingVendorListJson()
        {
            // DISTINCT * collapses rows of the view that are identical in every column.
            string qry = "SELECT DISTINCT * FROM VW_getBranchWiseLoadingUnloadingVendorList";
            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            List<lannedor_VENDOR_HDR> lst_Ship = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_VENDOR_HDR>(dt_Ship);
            return lst_Ship;
        }

        public List<Oblelin.OBLELIN_THC_Financial_Details> GetLoadingCharge(string brdc,string loadingby,string chargeType,string TypeModule,string Vendorcode,string loadunloadType)
        {
            // Six arguments go to Get_LoadinUnloadingCharge in declared order. The rows are mapped
            // onto OBLELIN_THC_Financial_Details.
            string qry = "EXEC Get_LoadinUnloadingCharge '" + SqlText(brdc) + "','" + SqlText(loadingby) + "','" + SqlText(chargeType) + "','" + SqlText(TypeModule) + "','" + SqlText(Vendorcode) + "','" + SqlText(loadunloadType) + "'";
            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            List<Oblelin.OBLELIN_THC_Financial_Details> lst_Ship =  DataRowToObject.CreateListFromTable<Oblelin.OBLELIN_THC_Financial_Details>(dt_Ship);

            return lst_Ship;
        }

        public List<Oblelin.OBLELIN_THC_Financial_Details> GetBrachWiseMathadiCharge(string BRCD, string LoadingBy, string ContractType, string Type)
        {
            // Branch, loading party, contract type and document type choose the Mathadi rate. The
            // result has the same row model as GetLoadingCharge.
            string qry = "EXEC USP_GetBranch_DocumentTypeWiseMathadiRate '" + SqlText(BRCD) + "','"  + SqlText(LoadingBy) + "','"  + SqlText(ContractType) + "','"  + SqlText(Type) + "'";
            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            List<Oblelin.OBLELIN_THC_Financial_Details> lst_Ship = DataRowToObject.CreateListFromTable<Oblelin.OBLELIN_THC_Financial_Details>(dt_Ship);

            return lst_Ship;
        }

        public List<Oblelin.OBLELIN_THC_Financial_Details> GetChargesFromCNoteNo(string DockNo,string RateType,string LoadType,string LoadingBy,string TypeModule,string Vendorcode, string BRCD)
        {
            // Looks up charges by consignment number DockNo plus rate, load and vendor criteria
            // and the branch. The arguments go in declared order.
            string qry = "EXEC USP_GetChargesFromCNoteNo '" + SqlText(DockNo) + "','" + SqlText(RateType) + "','" + SqlText(LoadType) + "','" + SqlText(LoadingBy) + "','" + SqlText(TypeModule) + "','" + SqlText(Vendorcode) + "','" + SqlText(BRCD) + "'";
            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            List<Oblelin.OBLELIN_THC_Financial_Details> lst_Ship = DataRowToObject.CreateListFromTable<Oblelin.OBLELIN_THC_Financial_Details>(dt_Ship);

            return lst_Ship;
        }

        public DataTable GetKMListDetail(string VhNo,string type)
        {
            string qry = "";
            // Only the exact upper-case "V" reads the vehicle header by vehicle number. Any other
            // type, including "v" or null, treats VhNo as a slip number and reads the fleet issue
            // table.
            if (type == "V")
            {
                qry = "SELECT VEHNO,Current_KM_Read,PRS_DRS_THC_KM,VEH_INTERNAL_NO from lannedor_VEHICLE_HDR WHERE VEHNO='" + SqlText(VhNo) + "'";
            }
            else
            {
                qry = "SELECT f_issue_startkm,VehicleNo from LANNEDOR_FLEET_VEHICLE_ISSUE WHERE VSlipNo='" + SqlText(VhNo) + "'";
            }
            DataTable dt = GF.GetDataTableFromSP(qry);
            return dt;
        }

        public DataTable ChangeKM(string VEHNO, decimal Current_KM_Read, decimal PRS_DRS_THC_KM, int VEH_INTERNAL_NO, decimal f_issue_startkm, string KMChgTyp, string VehicleNo, string VSlipNo)
        {
            string qry = "";
            // The "V" branch sets both KM columns on the header row matching VEHNO and
            // VEH_INTERNAL_NO. It then selects VEHNO, so the returned table holds a row when that
            // vehicle exists.
            if (KMChgTyp == "V")
            {
                // T-SQL accepts consecutive statements with no separator, so the UPDATE and SELECT
                // form one batch. The numbers go in as quoted text, for example '1250.5'.
                qry = "UPDATE lannedor_VEHICLE_HDR WITH(ROWLOCK) SET Current_KM_Read='" + Current_KM_Read + "',PRS_DRS_THC_KM='" + PRS_DRS_THC_KM + "' WHERE VEHNO='" + SqlText(VEHNO) + "' and VEH_INTERNAL_NO='" + VEH_INTERNAL_NO + "'";
                qry = qry + "Select VEHNO From lannedor_VEHICLE_HDR where VEHNO ='" + SqlText(VEHNO) + "'";
            }
            else
            {
                // Any other KMChgTyp copies f_issue_startkm into both header KM columns of
                // VehicleNo and into the matching issue slip. It ends with a SELECT of VSlipNo.
                // VEHNO, Current_KM_Read, PRS_DRS_THC_KM and VEH_INTERNAL_NO are not read on this
                // path.
                qry = "UPDATE lannedor_VEHICLE_HDR WITH(ROWLOCK) SET Current_KM_Read='" + f_issue_startkm + "',PRS_DRS_THC_KM='" + f_issue_startkm + "' WHERE VEHNO='" + SqlText(VehicleNo) + "' ";
                qry = qry + "UPDATE LANNEDOR_FLEET_VEHICLE_ISSUE WITH(ROWLOCK) SET f_issue_startkm='" + f_issue_startkm + "' WHERE VehicleNo='" + SqlText(VehicleNo) + "' and VSlipNo='" + SqlText(VSlipNo) + "'";
                qry = qry + "Select VSlipNo From LANNEDOR_FLEET_VEHICLE_ISSUE where VSlipNo ='"+ SqlText(VSlipNo) + "'";
            }

            return GF.GetDataTableFromSP(qry);
        }


        public List<LANNEDOR_GROUPS> Get_AccountGroupList(string Id)
        {
            // Groupdesc becomes a display text, for example Cash and C01 give 'Cash : C01', while
            // GroupdescMain keeps the plain description. With default SQL Server settings a NULL
            // Company_Groupcode makes the whole display text NULL.
            string qry = "select Groupcode,Groupdesc + ' : ' + Company_Groupcode as Groupdesc,Groupdesc as GroupdescMain  FROM LANNEDOR_GROUPS where Main_Category ='" + SqlText(Id) + "'";
            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            List<LANNEDOR_GROUPS> lst_Ship = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_GROUPS>(dt_Ship);
            return lst_Ship;
        }
        public List<Lannedor_Master_General> GetAccountCategoryList()
        {
            // The same category value fills both CodeId and CodeDesc. Only active categories are
            // returned, sorted by that text.
            string qry = "select Acccategory as CodeId,Acccategory as CodeDesc from lannedor_Acccategory_master where ActiveFlag='Y' order by CodeDesc";
            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            List<Lannedor_Master_General> lst_Ship = TorbeTra.Classes.DataRowToObject.CreateListFromTable<Lannedor_Master_General>(dt_Ship);
            return lst_Ship;
        }

        public DataTable Insert_Account_Master(string AccountCode, string AccountDescription, string AccGroup, string Category, string BRCD, string BaseUserName, string ACTIVEFLAG, string AccountNo, string BankLocationCode, string company_acccode)
        {
            // Ten text arguments go to usp_Account_Master in declared order, with company_acccode
            // last.
            string qry  = "exec usp_Account_Master '" + SqlText(AccountCode) + "','" + SqlText(AccountDescription) + "','" + SqlText(AccGroup) + "','" + SqlText(Category) + "','" + SqlText(BRCD) + "','" + SqlText(BaseUserName) + "','" + SqlText(ACTIVEFLAG) + "','" + SqlText(AccountNo) + "','" + SqlText(BankLocationCode) + "','" + SqlText(company_acccode) + "'  ";

            // Records the quote-doubled statement before the statement itself is passed on.
            int status= GF.SaveRequestServices(qry.Replace("'", "''"), "Insert_Account_Master","","");
            DataTable dt = GF.GetDataTableFromSP(qry);
            
            return dt;
        }

        public DataTable usp_Update_Account_Master(string AccountCode, string AccountDescription, string AccGroup, string Category, string BRCD, string BaseUserName, string ACTIVEFLAG, string AccountNo, string BankLocationCode, string company_acccode)
        {
            // Same argument list and order as Insert_Account_Master, sent to the update procedure
            // instead.
            string qry = "exec usp_Update_Account_Master '" + SqlText(AccountCode) + "','" + SqlText(AccountDescription) + "','" + SqlText(AccGroup) + "','" + SqlText(Category) + "','" + SqlText(BRCD) + "','" + SqlText(BaseUserName) + "','" + SqlText(ACTIVEFLAG) + "','" + SqlText(AccountNo) + "','" + SqlText(BankLocationCode) + "','"+ SqlText(company_acccode) +"'  ";

            int status = GF.SaveRequestServices(qry.Replace("'", "''"), "usp_Update_Account_Master","","");
            DataTable dt = GF.GetDataTableFromSP(qry);
        
            return dt;
        }

        public List<LANNEDOR_GROUPS> Get_AccountGroupListAll(string Id)
        {
            // Returns accounts, not groups. It takes every account whose group belongs to the main
            // category Id and reshapes it into LANNEDOR_GROUPS: Acccode becomes Groupcode and
            // 'desc : code' becomes Groupdesc, sorted by account description.
            string qry = "select Acccode as Groupcode,(Accdesc + ' : ' + Acccode) as Groupdesc from lannedor_acctInfo WITH(NOLOCK) Where groupcode in(select groupcode from lannedor_groups where main_category = '" + SqlText(Id) + "') order by accdesc";
            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            List<LANNEDOR_GROUPS> lst_Ship = TorbeTra.Classes.DataRowToObject.CreateListFromTable<LANNEDOR_GROUPS>(dt_Ship);
            return lst_Ship;
        }
        public List<lannedor_Groups> GroupMainCategoryList()
        {
            string qry = "";
            qry = "exec USP_GetGroupMainCategory";

            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            List<lannedor_Groups> lst_Ship = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_Groups>(dt_Ship);
            return lst_Ship;
        }

        public DataTable GetGroupListObject(string searchTerm, string Maincategory,string locationCode)
        {
            DataTable dt = new DataTable();
            // Search text, main category and location go in that order. AddEditGetGroupListObject
            // differs only in calling the _AddEdit procedure.
            string qry = "exec usp_getGroupListFromMainCategory '" + SqlText(searchTerm) + "','" + SqlText(Maincategory) + "','" + SqlText(locationCode) + "'";
            dt = GF.GetDataTableFromSP(qry);
            return dt;
        }

        public DataTable AddEditGetGroupListObject(string searchTerm, string Maincategory, string locationCode)
        {
            DataTable dt = new DataTable();
            string qry = "exec usp_getGroupListFromMainCategory_AddEdit '" + SqlText(searchTerm) + "','" + SqlText(Maincategory) + "','" + SqlText(locationCode) + "'";
            dt = GF.GetDataTableFromSP(qry);
            return dt;
        }
        public DataTable GetGroupEntrytoEdit(string mainGroup, string GroupCodeforMainGroup, string GroupCode, string CompanyCode)   
        {
            DataTable dt = new DataTable();
            // Identifies the entry by main group, its group code, the group code and the company.
            string qry = "exec usp_getGroupEntry '" + SqlText(mainGroup) + "','" + SqlText(GroupCodeforMainGroup) + "','" + SqlText(GroupCode) + "','" + SqlText(CompanyCode) + "'";
            dt = GF.GetDataTableFromSP(qry);
            return dt;
        }
        public DataTable EditGroupEntry(string GroupCode,string main_category, string Parentcode, string GroupDescription, string CompanyGroupCode, string UserName, string CompanyCode)
        {
            DataTable dt = new DataTable();
            // Updates the group identified by GroupCode. Seven text arguments go in declared
            // order.
            string qry = "exec usp_UpdateGroupEntry '" + SqlText(GroupCode) + "','" + SqlText(main_category) + "','" + SqlText(Parentcode) + "','" + SqlText(GroupDescription) + "','" + SqlText(CompanyGroupCode) + "','" + SqlText(UserName) + "','" + SqlText(CompanyCode) + "'";
            dt = GF.GetDataTableFromSP(qry);
            return dt;
        }
        public DataTable AddGroupEntry(string GroupDescription, string ParentCode, string CompanyGroupCode, string MainCategory, string UserName, string CompanyCode)
        {
            DataTable dt = new DataTable();
            // No group code is passed, so any code for the new entry comes from the procedure.
            string qry = "exec usp_InsertGroupEntry '" + SqlText(GroupDescription) + "','" + SqlText(ParentCode) + "','" + SqlText(CompanyGroupCode) + "','" + SqlText(MainCategory) + "','" + SqlText(UserName) + "','" + SqlText(CompanyCode) + "'";
            dt = GF.GetDataTableFromSP(qry);
            return dt;
        }
        public DataTable GetByCustomerServiceList()
        {
            string qry = "exec USP_ByCustomerServiceList";

            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            return dt_Ship;
        }
        public List<lannedor_CUSTHDR> GetByCustomerList()
        {
            string qry = "exec USP_ByCustomerList";

            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            List<lannedor_CUSTHDR> lst_Ship = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_CUSTHDR>(dt_Ship);
            return lst_Ship;
        }
        public List<lannedor_CUSTHDR> CustServiceList()
        {
            // Every mapping row is read unfiltered and mapped onto lannedor_CUSTHDR.
            string qry = "SELECT * from Lannedor_Cust_Service_Mapping";

            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            List<lannedor_CUSTHDR> lst_Ship = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_CUSTHDR>(dt_Ship);
            return lst_Ship;
        }
        public List<lannedor_CUSTHDR> MappingServiceList(string MapType, string Mode)
        {
            // MapType and Mode pick which mapping list the procedure returns.
            string qry = "EXEC USP_GetCustMapingServiceList " + "'" + SqlText(MapType) + "'" + "," + "'" + SqlText(Mode) + "'";

            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            List<lannedor_CUSTHDR> lst_Ship = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_CUSTHDR>(dt_Ship);
            return lst_Ship;
        }
        public DataTable DeleteCustMappingService(string MapType, string OppCode, string Code)
        {
            string Qry = "EXEC USP_DeleteMappingService" + "'" + SqlText(MapType) + "'" + "," + "'" + SqlText(OppCode) + "'" + "," + "'" + SqlText(Code) + "'";
            return GF.GetDataTableFromSP(Qry);

        }

        public DataTable AddCustMappingService(string MapType, string OppCode, string Code, string Name, string UserName, string Scode)
        {
            string Qry = "EXEC USP_AddEditMappingService" + "'" + SqlText(MapType) + "'" + "," + "'" + SqlText(OppCode) + "'" + "," + "'" + SqlText(Code) + "'" + "," + "'" + SqlText(Name) + "'" + "," + "'" + SqlText(UserName) + "'" + "," + "'" + SqlText(Scode) + "'";
            return GF.GetDataTableFromSP(Qry);
        }
        public List<lannedor_CUSTHDR> MappingCustomerListByService(string MapType, string Mode, string ServiceCode)
        {
            // Adds ServiceCode to MapType and Mode to list the customers mapped to one service.
            string qry = "EXEC USP_GetCustMapingServiceCustomerList " + "'" + SqlText(MapType) + "'" + "," + "'" + SqlText(Mode) + "'" + "," + "'" + SqlText(ServiceCode) + "'";

            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            List<lannedor_CUSTHDR> lst_Ship = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_CUSTHDR>(dt_Ship);
            return lst_Ship;
        }

        public List<lannedor_acctinfo> CustomerTypeList()
        {
            string qry = "";
            qry = "exec USP_GetCustomerTypeList";

            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            List<lannedor_acctinfo> lst_Ship = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_acctinfo>(dt_Ship);
            return lst_Ship;
        }

        public List<lannedor_VENDOR_HDR> GetEffectiveVendorTypeList()
        {
            string qry = "EXEC usp_GetEffectiveVendorTypeList";

            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            List<lannedor_VENDOR_HDR> lst_Ship = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_VENDOR_HDR>(dt_Ship);
            return lst_Ship;
        }

        public DataTable GetSettingOpeningBalanceList(string partytyp, string VenType, string partyCode, string Account, string Location, string YearSuffix)
        {
            // Six filter texts go to USP_GetListForOpeningBalance in declared order. YearSuffix is
            // last.
            string qry = "Exec USP_GetListForOpeningBalance " + "'" + SqlText(partytyp) + "'"+ "," + "'" + SqlText(VenType) + "'" + "," + "'" + SqlText(partyCode) + "'" + "," + "'" + SqlText(Account) + "'" + "," + "'" + SqlText(Location) + "'" + "," + "'" + SqlText(YearSuffix) + "'";

            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            return dt_Ship;
        }

        public DataTable SettingOpeningBalance(string Type, string OpenDebit, string OpenCredit, string AccCode,
            string PartyCode, string Location, string UserName, string CompanyCode, string YearSuffix)
        {
            // "Customer" and "Vendor" build the same call, so Type only gates whether the call
            // happens. The comparison is case-sensitive. OpenDebit and OpenCredit are sent as
            // quoted text.
            if (Type == "Customer") {
                string qry = "Exec usp_SetPartyOpeningBalance_NewPortal '" + SqlText(OpenDebit) + "','" + SqlText(OpenCredit) + "','" + SqlText(AccCode) + "','" + SqlText(PartyCode) + "','" + SqlText(Location) + "','" + SqlText(UserName) + "','" + SqlText(CompanyCode) + "','" + SqlText(YearSuffix) + "'";
                DataTable dt_Ship = GF.GetDataTableFromSP(qry);
                return dt_Ship;
            }
            else if (Type == "Vendor")
            {
                string qry = "Exec usp_SetPartyOpeningBalance_NewPortal '" + SqlText(OpenDebit) + "','" + SqlText(OpenCredit) + "','" + SqlText(AccCode) + "','" + SqlText(PartyCode) + "','" + SqlText(Location) + "','" + SqlText(UserName) + "','" + SqlText(CompanyCode) + "','" + SqlText(YearSuffix) + "'";
                DataTable dt_Ship = GF.GetDataTableFromSP(qry);
                return dt_Ship;
            }
            else {
                // Any other Type, null included, returns an empty table named "Table" without any
                // query.
                DataTable dt_Ship = new DataTable("Table");
                return dt_Ship;
            }
        }

        public DataTable LedgerSumbitType(string TransType, string Ledger, string LedgerType,string BaseFinYear,string BaseUserName,string BaseCompanyCode)
        {
            // All three ledger methods send the same Usp_Balance_TRF call. TransType and
            // LedgerType tell the procedure what to transfer, and only the name recorded with the
            // request differs.
            string qry = "exec Usp_Balance_TRF "+ "'" + SqlText(TransType) + "'" + "," + "'" + SqlText(Ledger) + "'" + "," + "'" + SqlText(LedgerType) + "'" + "," + "'" + SqlText(BaseFinYear) + "'" + "," + "'" + SqlText(BaseUserName) + "'"+","+ "'" + SqlText(BaseCompanyCode)+"'";

            // Unlike the insert methods, the query is passed on before it is recorded. If the
            // returned DataSet has no tables, Tables[0] throws.
            DataSet ds = GF.GetDataSetFromSP(qry);
            int status = GF.SaveRequestServices(qry.Replace("'", "''"),"LedgerSumbitType","","");
            return ds.Tables[0];
        }
        public DataTable SubLedgerSumbitType(string TransType, string Ledger, string LedgerType, string BaseFinYear, string BaseUserName, string BaseCompanyCode)
        {
            string qry = "exec Usp_Balance_TRF " + "'" + SqlText(TransType) + "'" + "," + "'" + SqlText(Ledger) + "'" + "," + "'" + SqlText(LedgerType) + "'" + "," + "'" + SqlText(BaseFinYear) + "'" + "," + "'" + SqlText(BaseUserName) + "'" + "," + "'" + SqlText(BaseCompanyCode) + "'";

            DataSet ds = GF.GetDataSetFromSP(qry);

            // Records under the name SubLedgerSumbitType after the DataSet has been fetched. Only
            // the first table is returned.
            int status = GF.SaveRequestServices(qry.Replace("'", "''"),"SubLedgerSumbitType","","");

            return ds.Tables[0];
        }
        public DataTable PndLedgerSumbitType(string TransType, string Ledger, string LedgerType, string BaseFinYear, string BaseUserName, string BaseCompanyCode)    
        {
            string qry = "exec Usp_Balance_TRF " + "'" + SqlText(TransType) + "'" + "," + "'" + SqlText(Ledger) + "'" + "," + "'" + SqlText(LedgerType) + "'" + "," + "'" + SqlText(BaseFinYear) + "'" + "," + "'" + SqlText(BaseUserName) + "'" + "," + "'" + SqlText(BaseCompanyCode) + "'";

            DataSet ds = GF.GetDataSetFromSP(qry);
        
            // Same order as the two methods above, recorded as PndLedgerSumbitType.
            int status = GF.SaveRequestServices(qry.Replace("'", "''"),"PndLedgerSumbitType","","");

            return ds.Tables[0];
        }

        public List<lannedor_pincode_master> GetPincodeList()
        {
            // Reads every pincode row with no filter. Model properties other than pincode,
            // statecode and cityname have no matching column.
            string qry = "SELECT pincode,statecode,cityname FROM lannedor_pincode_master";

            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            List<lannedor_pincode_master> lst_Ship = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_pincode_master>(dt_Ship);
            return lst_Ship;
        }
        public List<lannedor_pincode_master> GetAreaList()
        {
            // Same full scan as GetPincodeList but with only pincode and Area.
            string qry = "SELECT pincode,Area FROM lannedor_pincode_master";

            DataTable dt_Ship = GF.GetDataTableFromSP(qry);
            List<lannedor_pincode_master> lst_Ship = TorbeTra.Classes.DataRowToObject.CreateListFromTable<lannedor_pincode_master>(dt_Ship);
            return lst_Ship;
        }

        public Oblelin_Master_Voucher_BackDate_Access GetVoucherBackDateAccess(string Username, string ModuleName)
        {
            // Starts from a default object, so the caller always gets a non-null result even when
            // the procedure returns no rows.
            Oblelin_Master_Voucher_BackDate_Access Daily = new Oblelin_Master_Voucher_BackDate_Access();
            string qry = "exec VoucherBackDateAccess '" + SqlText(Username) + "','" + SqlText(ModuleName) + "'";
            DataTable dt = GF.GetDataTableFromSP(qry);
            List<Oblelin_Master_Voucher_BackDate_Access> lstshow = DataRowToObject.CreateListFromTable<Oblelin_Master_Voucher_BackDate_Access>(dt);

            if (lstshow.Count > 0)
            {
                // When several rows come back, only the first is used.
                Daily = lstshow.FirstOrDefault();
            }

            return Daily;
        }

        public List<OBLELIN_Master_Reports> GetReportList(string ReportType, string ReportSubType, string UserName, int Type)
        {
            // UserName is sent first, ahead of ReportType and ReportSubType, unlike the parameter
            // order. The int Type is quoted, so 2 becomes '2'. This method uses
            // GF.GetdatetablefromQuery rather than GetDataTableFromSP.
            string qry = "exec USP_GetUserWiseReportAccessList " + "'" + SqlText(UserName) + "'" + "," + "'" + SqlText(ReportType) + "'" + "," + "'" + SqlText(ReportSubType) + "'" + "," + "'" + Type + "'";
            DataTable dt = GF.GetdatetablefromQuery(qry);
            List<OBLELIN_Master_Reports> lstReports = DataRowToObject.CreateListFromTable<OBLELIN_Master_Reports>(dt);

            return lstReports;
        }
        public DataTable Add_Report_Rights(string XML, string Location, string UserName, string CompanyCode)
        {
            // The rights arrive as one XML text argument, followed by location, user and company.
            string qry = "exec Usp_InsertUpdate_UserWise_Reports_Rights " + "'" + SqlText(XML) + "'" + "," + "'" + SqlText(Location) + "'" + "," + "'" + SqlText(UserName) + "'" + "," + "'" + SqlText(CompanyCode) + "'";

            DataTable dt = GF.GetdatetablefromQuery(qry);

            return dt;
        }


    }
}
