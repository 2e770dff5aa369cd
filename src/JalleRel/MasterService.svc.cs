/*
 * Serves master-data reads and saves by building T-SQL text, handing it to GF, and returning
 * either the first result table or a typed list made from it with DataRowToObject. Text values are
 * placed inside quoted literals through EscapeSqlLiteral. Procedure arguments are positional, so
 * their order in each string must match the procedure. GetTaskTypeObject and GetAcctTaskTypeObject
 * build an xml file under folderPath only when it is absent, and otherwise read that file.
 * AddEditWorkGroup, AddEditTaskType and AddEditJobsheetApprovedAmountMaster pass the second result
 * table for their file to GF.SerializeParams once the first table reports TranXaction "Done". The
 * other getters go to the database on every call.
 */
using TorbeTra.Classes;
using TorbeTra.ViewModels;
using JalleRel.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;

namespace JalleRel
{
    public partial class MasterService : IMasterService
    {
        /// <summary>
        /// Turns any value into text for a single-quoted T-SQL literal. Null becomes an empty
        /// string and other values use ToString. Every single quote is doubled, so "a'b" becomes
        /// "a''b" and the value cannot end the literal early. It adds no surrounding quotes; each
        /// caller places the result between its own ' characters.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        #region WorkGroup
        public DataTable AddEditWorkGroup(int GROUPCODE, string GROUPDESC, bool FLAG, string ENTRY_BY,string Asset_Type)
        {
            // The bool is sent as the one-letter code the procedure takes: true gives "Y" and
            // false gives "N".
            string flags = "";
            if (FLAG == true) { flags = "Y"; } else { flags = "N"; }
            // Arguments are positional, so their order (code, description, flag, entry user, asset
            // type) must follow the procedure's parameter list. The integer code is also sent
            // quoted, e.g. 7 as '7'.
            string query = "exec USP_INSERT_WORKGROUP'" + GROUPCODE.ToString() + "','" + EscapeSqlLiteral(GROUPDESC) + "','" + flags + "','" + EscapeSqlLiteral(ENTRY_BY) + "','" + EscapeSqlLiteral(Asset_Type) + "'";
            DataSet DS = GF.GetDataSetFromSP(query);
            // The first table carries the status row. Its TranXaction column must read exactly
            // "Done" (C# == is a case-sensitive compare) before the second table is used. With no
            // rows, nothing is serialized and the empty status table is still returned.
            if (DS.Tables[0] != null && DS.Tables[0].Rows.Count > 0)
            {
                if (DS.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
                {
                    // Table 1 holds the work group list as it stands after the save. It is mapped
                    // and passed with the work group xml path to GF.SerializeParams.
                    List<LANNEDOR_FLEET_WORKGROUPMST> objW_FLEET_WORKGROUPMST = DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_WORKGROUPMST>(DS.Tables[1]);
                    string filename = folderPath + "LANNEDOR_FLEET_WORKGROUPMST.xml";
                    GF.SerializeParams(objW_FLEET_WORKGROUPMST, filename);
                }
            }
            // Callers get the status table, not the list from table 1.
            return DS.Tables[0];

        }

        public string CheckDuplicateWorkGroup(string GRPDESC)
        {
            // Each side of the escaped text has one space inside the quotes, so for "Engine" the
            // procedure receives " Engine ".
            string query = "exec CheckDuplicateWorkGroup ' " + EscapeSqlLiteral(GRPDESC) + " '";
            DataTable dt = GF.GetDataTableFromSP(query);
            // The answer is the first cell of the first row, turned to text. A result with no rows
            // makes Rows[0] throw IndexOutOfRangeException.
            return dt.Rows[0][0].ToString();
        }

        #endregion

        #region TaskType

        public List<Lannedor_Fleet_TaskTypeMst> GetTaskTypeObject()
        {
            string fileName = folderPath + "Lannedor_Fleet_TaskTypeMst.xml";
            // The list comes from the database only when the xml file is missing. Once the file
            // exists, every call reads it, so an edit shows here only after AddEditTaskType passes
            // a new list for the same path.
            if (!File.Exists(fileName))
            {
                // AccDesc joins code and description as "code :desc", taken from the EXPENSE
                // account whose Company_Acccode equals the task type's AccCode. SQL Server raises
                // an error if that subquery finds more than one row, and yields NULL if it finds
                // none. EntryDt uses CONVERT style 106: day, abbreviated month name and year as
                // text.
                string query = "SELECT TaskTypeID,TaskType,AccCode,(SELECT AccCode + ' :' +AccDesc FROM LANNEDOR_ACCTINFO WHERE ACCCATEGORY='EXPENSE' and Company_Acccode=LANNEDOR_FLEET_TASKTYPEMST.AccCode) as AccDesc,ActiveFlag,EntryBy,Convert(VarChar,EntryDt,106) as EntryDt FROM [LANNEDOR_FLEET_TASKTYPEMST]";
                DataTable dt = GF.GetDataTableFromSP(query);
                List<Lannedor_Fleet_TaskTypeMst> objs = DataRowToObject.CreateListFromTable<Lannedor_Fleet_TaskTypeMst>(dt);
                GF.SerializeParams(objs, folderPath + "Lannedor_Fleet_TaskTypeMst.xml");
            }
            // The list is read back from the same path whether the file already existed or was
            // just built.
            List<Lannedor_Fleet_TaskTypeMst> list = GF.DeserializeParams<Lannedor_Fleet_TaskTypeMst>(folderPath + "Lannedor_Fleet_TaskTypeMst.xml");
            return list;
        }

        /// <summary>
        /// This works like GetTaskTypeObject. It uses its own cache file, lannedor_acctinfoTask.xml,
        /// which no write path in this class refreshes.
        /// </summary>
        public List<lannedor_acctinfo> GetAcctTaskTypeObject()
        {
            string fileName = folderPath + "lannedor_acctinfoTask.xml";
            if (!File.Exists(fileName))
            {
                // Only active EXPENSE accounts are read. WITH(NOLOCK) reads without shared locks,
                // so rows of uncommitted transactions can appear.
                string query = "select * from lannedor_acctinfo  WITH(NOLOCK) where ACCCATEGORY='EXPENSE' and ActiveFlag='Y'";
                DataTable dt = GF.GetDataTableFromSP(query);
                List<lannedor_acctinfo> objs = DataRowToObject.CreateListFromTable<lannedor_acctinfo>(dt);
                GF.SerializeParams(objs, folderPath + "lannedor_acctinfoTask.xml");
            }
            List<lannedor_acctinfo> list = GF.DeserializeParams<lannedor_acctinfo>(folderPath + "lannedor_acctinfoTask.xml");
            return list;
        }

        public DataTable AddEditTaskType(int TaskTypeId, string TaskType, string AccCode, bool ActiveFlag, string EntryBy)
        {
            string flags = "";
            // Same Y/N mapping as AddEditWorkGroup.
            if (ActiveFlag == true) { flags = "Y"; } else { flags = "N"; }
            string query = "exec USP_INSERTUPDATE_LANNEDOR_FLEET_TASKTYPEMST'" + TaskTypeId.ToString() + "','" + EscapeSqlLiteral(TaskType) + "','" + EscapeSqlLiteral(AccCode) + "','" + flags + "','" + EscapeSqlLiteral(EntryBy) + "'";
            // The statement is passed with its quotes doubled once more: each ' becomes '' and an
            // already escaped '' becomes ''''. This call comes before the procedure runs, so it is
            // made even when the later save does not report "Done".
            int newlog = GF.SaveRequestServices(query.Replace("'", "''"), "AddEditTaskType", "", "");
            
            DataSet DS = GF.GetDataSetFromSP(query);
            // As in AddEditWorkGroup, only a "Done" status row leads to the list in table 1 being
            // passed with the path that GetTaskTypeObject checks and reads, so that getter then
            // returns the saved values.
            if (DS.Tables[0] != null && DS.Tables[0].Rows.Count > 0)
            {
                if (DS.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
                {
                    List<Lannedor_Fleet_TaskTypeMst> objs = DataRowToObject.CreateListFromTable<Lannedor_Fleet_TaskTypeMst>(DS.Tables[1]);
                    string filename = folderPath + "Lannedor_Fleet_TaskTypeMst.xml";
                    GF.SerializeParams(objs, filename);
                }
            }
            return DS.Tables[0];

        }

        #endregion

        #region Vehicle KM

        public List<VehicleKm> GetVehicleKmObject()
        {
            // Read from the database on every call, with no file involved. Only vehicles with
            // ACTIVEFLAG 'Y' are listed.
            string query = "SELECT [VEH_INTERNAL_NO], [VEHNO], [Current_KM_Read], [Tmp_Current_KM_Read] " +
                             "FROM [lannedor_vehicle_hdr] " +
                             "WHERE ACTIVEFLAG='Y'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<VehicleKm> objVeh = DataRowToObject.CreateListFromTable<VehicleKm>(dt);
            return objVeh;
        }

        public DataTable AddEditVehicleKmMaster(decimal TMP_CURRENT_KM_READ, int Veh_Internal_No)
        {
            // One batch of three statements. First, an UPDATE of Tmp_Current_KM_Read;
            // Current_KM_Read is left unchanged. Second, a one-row SELECT of the vehicle with the
            // constant 'Done' as TranXaction. Third, the active vehicle list. Both numbers are
            // written unquoted with ToString, which follows the current culture, e.g. 12345.5 and
            // 42.
            string query = "UPDATE LANNEDOR_VEHICLE_HDR SET Tmp_Current_KM_Read=" + TMP_CURRENT_KM_READ.ToString() + " WHERE  VEH_INTERNAL_NO=" + Veh_Internal_No.ToString() + " select VEH_INTERNAL_NO,Tmp_Current_KM_Read,'Done' as TranXaction from LANNEDOR_VEHICLE_HDR where VEH_INTERNAL_NO =" + Veh_Internal_No.ToString() + "SELECT [VEH_INTERNAL_NO], [VEHNO], [Current_KM_Read], [Tmp_Current_KM_Read] " +
                             "FROM [lannedor_vehicle_hdr] " +
                             "WHERE ACTIVEFLAG='Y'";
            DataSet DS = GF.GetDataSetFromSP(query);
            // Only table 0 is returned: the status row for that vehicle, or no rows when no
            // vehicle has that number. The third result set is not used here.
            return DS.Tables[0];
        }

        #endregion

        #region MailSettingMaster

        public List<JalleRel.Models.Lannedor_Fleet_JobApprovalMailSettings> GetMailSettingObject()
        {
            // Returns all columns and rows of the settings table, read on every call.
            string query = "select * from Lannedor_Fleet_JobApprovalMailSettings";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<JalleRel.Models.Lannedor_Fleet_JobApprovalMailSettings> objs = DataRowToObject.CreateListFromTable<JalleRel.Models.Lannedor_Fleet_JobApprovalMailSettings>(dt);
            return objs;
        }

        public DataTable AddEditMailSettingMaster(string SMTP_Server, string From_Address, string From_To, string Update_By)
        {
            // No EXEC keyword: T-SQL accepts a bare procedure name only as the first statement of
            // a batch, so nothing may be put in front of it.
            string query = "Usp_Update_Lannedor_Fleet_JobApprovalMailSettings'" + EscapeSqlLiteral(SMTP_Server) + "','" + EscapeSqlLiteral(From_Address) + "','" + EscapeSqlLiteral(From_To) + "','" + EscapeSqlLiteral(Update_By) + "'";
            DataSet DS = GF.GetDataSetFromSP(query);
            return DS.Tables[0];
        }

        #endregion

        #region Jobsheet Approved Amount

        public List<Lannedor_Fleet_JS_Approval_Hrchy_Amt> GetJobsheetApprovedAmountObject()
        {
            // CODEDESC comes from the general master row with CODETYPE 'HRCHY' whose CODEID equals
            // the row's LOC_HRCHY_CODE. More than one match makes SQL Server raise an error.
            string query = "Select ID,(SELECT CODEDESC FROM LANNEDOR_MASTER_GENERAL WHERE CODETYPE='HRCHY' AND CODEID=LOC_HRCHY_CODE) AS CODEDESC,LOC_HRCHY_CODE,JS_TYPE,LOC_APPROVE_AMT,UPDATE_BY,LOC_APPROVE_AMT_BANK FROM Lannedor_Fleet_JS_Approval_Hrchy_Amt";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Lannedor_Fleet_JS_Approval_Hrchy_Amt> objs = DataRowToObject.CreateListFromTable<Lannedor_Fleet_JS_Approval_Hrchy_Amt>(dt);
            return objs;
        }

        public DataTable AddEditJobsheetApprovedAmountMaster(int Id,string LOC_HRCHY_CODE, decimal LOC_APPROVE_AMT, string JS_TYPE, string UPDATE_BY, decimal LOC_APPROVE_AMT_BANK)
        {
            // The argument order differs from the method's: id, hierarchy code, approve amount,
            // bank approve amount, JS type, update user. The decimals go in quoted as their
            // ToString text, e.g. '1500.00'.
            string query = "Usp_Update_Lannedor_Fleet_JS_Approval_Hrchy_Amt_NewPortal'" + Id.ToString() + "','" + EscapeSqlLiteral(LOC_HRCHY_CODE) + "','" + LOC_APPROVE_AMT.ToString() + "','" + LOC_APPROVE_AMT_BANK.ToString() + "','" + EscapeSqlLiteral(JS_TYPE) + "','" + EscapeSqlLiteral(UPDATE_BY) + "'";
            DataSet DS = GF.GetDataSetFromSP(query);
            if (DS.Tables[0] != null && DS.Tables[0].Rows.Count > 0)
            {
                if (DS.Tables[0].Rows[0]["TranXaction"].ToString() == "Done")
                {
                    // After a "Done" save, a non-empty table 1 is passed with the xml path to
                    // GF.SerializeParams. An empty one leads to the file at that path being
                    // deleted instead, so no earlier list is left there.
                    if (DS.Tables[1].Rows.Count > 0)
                    {
                        List<Lannedor_Fleet_JS_Approval_Hrchy_Amt> objs = DataRowToObject.CreateListFromTable<Lannedor_Fleet_JS_Approval_Hrchy_Amt>(DS.Tables[1]);
                        string filename = folderPath + "Lannedor_Fleet_JS_Approval_Hrchy_Amt.xml";
                        GF.SerializeParams(objs, filename);
                    }
                    else
                    {
                        // File.Delete raises no error when the file is absent, but throws
                        // DirectoryNotFoundException if folderPath names a missing folder.
                        File.Delete(folderPath + "Lannedor_Fleet_JS_Approval_Hrchy_Amt.xml");
                    }
                }
            }
            return DS.Tables[0];
        }
        #endregion


        #region ForSparePart
        public List<LANNEDOR_FLEET_GENERALTASKMST> GetTaskListObject()
        {

            // The group code is fixed at '0'; no value from the caller reaches the procedure.
            string query = "exec usp_WorkGroupList @GroupCode='0'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<LANNEDOR_FLEET_GENERALTASKMST> objs = DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_GENERALTASKMST>(dt);
            return objs;
        }

        public List<LANNEDOR_FLEET_GENERALTASKMST> GetGeneralTaskListObject(string GRPCD)
        {
            // W_GRPCD is converted to int in the output, while the filter compares the column with
            // the quoted GRPCD text. TASKTYPDesc is the TaskType whose TaskTypeId equals the row's
            // TASKTYP, or NULL when none matches.
            string query = "Select CONVERT(int,W_GRPCD) as W_GRPCD,[TASKCD],[TASKDESC],[LABOUR_HRS],[ACTIVE_FLAG],TASKTYP,(SELECT TaskType FROM Lannedor_Fleet_TaskTypeMst Where TaskTypeId=TASKTYP ) AS [TASKTYPDesc] From LANNEDOR_FLEET_GENERALTASKMST Where W_GRPCD='" + EscapeSqlLiteral(GRPCD) + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<LANNEDOR_FLEET_GENERALTASKMST> objs = DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_GENERALTASKMST>(dt);
            return objs;
        }

        public DataTable AddEditGeneralTask(decimal W_GRPCD, decimal TASKCD, string TASKDESC, decimal LABOUR_HRS, string ACTIVE_FLAG, string ENTRY_BY, string TASKTYP)
        {
            string flag = "";
            // Only the exact lowercase text "true" gives "Y". "True", "1", null or anything else
            // gives "N".
            if (ACTIVE_FLAG == "true") { flag = "Y"; } else { flag = "N"; }

            // Seven positional arguments in this order: group code, task code, description, labour
            // hours, flag, entry user, task type. The decimals are quoted ToString text.
            string query = "exec usp_Insert_LANNEDOR_FLEET_GENERALTASKMST'" + W_GRPCD.ToString() + "','" + TASKCD.ToString() + "','" + EscapeSqlLiteral(TASKDESC) + "','" + LABOUR_HRS.ToString() + "','" + flag + "','" + EscapeSqlLiteral(ENTRY_BY) + "','" + EscapeSqlLiteral(TASKTYP) + "'";
            return GF.GetDataTableFromSP(query);
        }

        public List<Lannedor_Fleet_spareParthdr> GetSparePartObject(string Fromdate, string Todate, string PartID)
        {
            // The date texts reach the procedure unchanged apart from quote doubling, so their
            // format must be one the procedure accepts.
            string query = "exec usp_SparePartHdr_List'" + EscapeSqlLiteral(Fromdate) + "','" + EscapeSqlLiteral(Todate) + "','" + EscapeSqlLiteral(PartID) + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Lannedor_Fleet_spareParthdr> objs = DataRowToObject.CreateListFromTable<Lannedor_Fleet_spareParthdr>(dt);
            return objs;
        }

        public List<LANNEDOR_FLEET_SPAREPARTDET> GetSparePartDETObject(string PartID)
        {
            string query = "exec usp_SparePartDet_List'" + EscapeSqlLiteral(PartID) + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<LANNEDOR_FLEET_SPAREPARTDET> objs = DataRowToObject.CreateListFromTable<LANNEDOR_FLEET_SPAREPARTDET>(dt);
            return objs;
        }

        public List<lannedor_PO_SKU_Master> GetWorkGroupListObject()
        {
            // Calls the procedure with the fixed arguments '0' and 'Y' and maps its rows to
            // lannedor_PO_SKU_Master objects.
            string query = "exec usp_WorkGroupList_SaprePart '0','Y'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<lannedor_PO_SKU_Master> objs = DataRowToObject.CreateListFromTable<lannedor_PO_SKU_Master>(dt);
            return objs;
        }

        public DataTable GetNewPartId()
        {
            // The procedure's table is returned as is, with no mapping and no file.
            string query = "exec usp_CreateSparePartCode";
            return GF.GetDataTableFromSP(query);
        }

        public DataTable AddEditSparePart(Lannedor_Fleet_spareParthdr WFSHM, string AddEdit)
        {
            // Fifteen positional arguments: the AddEdit mode first, then the fourteen header
            // fields in the order written here, which must match the procedure's parameter list.
            // Text fields are escaped; the others are sent as their ToString text inside quotes. A
            // null WFSHM throws NullReferenceException at the first field read.
            string query = "exec usp_SparePartHdrInsertUpdate'" + EscapeSqlLiteral(AddEdit) + "',"+
                "'" + EscapeSqlLiteral(WFSHM.Part_Id) + "'," +
                "'" + EscapeSqlLiteral(WFSHM.Part_Type) + "'," +
                "'" + EscapeSqlLiteral(WFSHM.Part_Category) + "'," +
                "'" + WFSHM.Selling_Price.ToString() + "'," +
                "'" + WFSHM.Avg_Cost.ToString() + "'," +
                "'" + EscapeSqlLiteral(WFSHM.Description) + "'," +
                "'" + EscapeSqlLiteral(WFSHM.Unit_Of_Inventory) + "'," +
                "'" + EscapeSqlLiteral(WFSHM.Reorder_Point) + "'," +
                "'" + WFSHM.Reorder_Qty.ToString() + "'," +
                "'" + WFSHM.ExpDt.ToString() + "'," +
                "'" + WFSHM.ExpKms.ToString() + "'," +
                "'" + WFSHM.W_GRPDC.ToString() + "'," +
                "'" + EscapeSqlLiteral(WFSHM.SKU_GRPDC) + "'," +
                "'" + WFSHM.TaskTypeId.ToString() + "'";

            return GF.GetDataTableFromSP(query);
        }

        public DataTable AddEditSparePartDet(string Part_ID, string Vendorcode, string Vendor_Part_No, string Manufacturer, decimal Cost, string Leadtime, string AddEdit)
        {
            // Seven positional arguments: mode, part id, vendor code, vendor part number,
            // manufacturer, cost and lead time. The cost is quoted ToString text.
            string query = "exec usp_SparePartDetInsertUpdate'" + EscapeSqlLiteral(AddEdit) + "',"+
                "'" + EscapeSqlLiteral(Part_ID) + "'," +
                "'" + EscapeSqlLiteral(Vendorcode) + "'," +
                "'" + EscapeSqlLiteral(Vendor_Part_No) + "'," +
                "'" + EscapeSqlLiteral(Manufacturer) + "'," +
                "'" + Cost.ToString() + "'," +
                "'" + EscapeSqlLiteral(Leadtime) + "'";

            return GF.GetDataTableFromSP(query);
        }

        #endregion

        #region Jobsheeet Approved Matrix

        public List<VW_FLEET_JS_APPROVAL_AMT_MATRIX> GetJobsheetApprovedAmountMatrixObject()
        {
            // Reads the view as is; nothing in this class writes a file for it.
            string query = "Select * from VW_FLEET_JS_APPROVAL_AMT_MATRIX";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<VW_FLEET_JS_APPROVAL_AMT_MATRIX> objs = DataRowToObject.CreateListFromTable<VW_FLEET_JS_APPROVAL_AMT_MATRIX>(dt);
            return objs;
        }

        public DataTable AddEditJobsheetApprovedAmountMatrixMaster(decimal Approved_Id, string Approver_UserId, string CC_UserId, string UPDATE_BY)
        {
            // A bare procedure name again, so it must stay first in the batch. The arguments are
            // id, approver user, CC user and update user.
            string query = "Usp_Update_Fleet_JS_Approval_Matrix'" + Approved_Id.ToString() + "','" + EscapeSqlLiteral(Approver_UserId) + "','" + EscapeSqlLiteral(CC_UserId) + "','" + EscapeSqlLiteral(UPDATE_BY) + "'";
            return GF.GetDataTableFromSP(query);
        }

        #endregion

        #region SM Task list

        public List<SMTaskList> GetSmTaskList()
        {
            // VEH_TYPE_NAME is computed by the scalar function dbo.fc_VehicleModel for each row's
            // VEH_TYPE_CODE.
            string query = "SELECT [SMTask_Id], VEH_TYPE_CODE,(dbo.fc_VehicleModel(VEH_TYPE_CODE)) AS VEH_TYPE_NAME FROM [Lannedor_Fleet_SM_Task_Hdr]";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<SMTaskList> objs = DataRowToObject.CreateListFromTable<SMTaskList>(dt);
            return objs;
        }



        #endregion

        #region SM Task with vehicle and task type list
        public List<SMTask> GetVehicleType()
        {
            // Only active vehicle types are listed, mapped to SMTask objects.
            string query = "select TYPE_CODE,TYPE_NAME FROM lannedor_Vehicle_Type Where ActiveFlag='Y'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<SMTask> objs = DataRowToObject.CreateListFromTable<SMTask>(dt);
            return objs;
        }

        public List<SMTask> GetVehiclaDetforSmTask(int Id)
        {
            string query = "";
            // Id 0 selects the fill procedure with an empty literal ''. Any other Id, negative
            // ones included, selects the edit procedure with that Id quoted, e.g. '12'.
            if (Id == 0)
            {
                query = "exec USP_Fill_Vehicle_Model'" + ""+ "'";
            }
            else
            {
                query = "exec USP_Get_Vehicle_Model_Edit'" + Id + "'";
            }
            DataTable dt = GF.GetDataTableFromSP(query);
            List<SMTask> objs = DataRowToObject.CreateListFromTable<SMTask>(dt);
            return objs;
        }

        public List<Lannedor_Fleet_SM_Task_Hdr> GetSmTask(int Id)
        {
            // The int id is quoted, so SQL Server compares '12' with SMTask_Id by implicit
            // conversion. No match gives an empty list.
            string query = "select *from Lannedor_Fleet_SM_Task_Hdr Where SMTask_Id='" + Id + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Lannedor_Fleet_SM_Task_Hdr> objs = DataRowToObject.CreateListFromTable<Lannedor_Fleet_SM_Task_Hdr>(dt);
            return objs;
        }

        public List<Lannedor_Fleet_SM_Task_Det> GetSmTaskDet(int Id)
        {
            // Same filter as GetSmTask, applied to the detail rows.
            string query = "select *from Lannedor_Fleet_SM_Task_Det Where SMTask_Id='" + Id + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Lannedor_Fleet_SM_Task_Det> objs = DataRowToObject.CreateListFromTable<Lannedor_Fleet_SM_Task_Det>(dt);
            return objs;
        }

        public List<TaskTypeList> GetTaskTypeList()
        {
            // The procedure is always called with the fixed argument '1'.
            string query = "exec usp_SMTaskTypeList'1'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<TaskTypeList> objs = DataRowToObject.CreateListFromTable<TaskTypeList>(dt);
            return objs;
        }

        public DataTable AddEditSMTask(Lannedor_Fleet_SM_Task_Hdr WFSHM, string AddEdit)
        {
            string query = "";
            // Only the exact text "Add" inserts, sending the vehicle type code and entry user. Any
            // other value, null included, updates the header identified by SMTask_Id.
            if (AddEdit == "Add")
            {
                query = "exec USP_Insert_Lannedor_Fleet_SM_Task_Hdr'" + EscapeSqlLiteral(WFSHM.VEH_TYPE_CODEValue) + "','" + EscapeSqlLiteral(WFSHM.Entry_By) + "'";
            }
            else
            {
                query = "exec USP_Update_Lannedor_Fleet_SM_Task_Hdr'" + WFSHM.SMTask_Id + "','" + EscapeSqlLiteral(WFSHM.VEH_TYPE_CODEValue) + "','" + EscapeSqlLiteral(WFSHM.Entry_By) + "'";
            }
            return GF.GetDataTableFromSP(query);
        }

        public DataTable AddEditSMTaskDet(string W_GRPCD, string TASKDESC, string TASKTYP, string T_UOM, decimal SERVICE_INTERVALS_DAY,
            decimal SERVICE_INTERVALS_KMS, decimal ADV_NOTIFICATION_DAY, decimal ADV_NOTIFACATION_KMS, string ACTIVE_FLAG, string ENTRY_BY, int SMTask_Id,int Task_Id,decimal Estimated_Hrs)
        {
            // Fourteen positional arguments; the eleventh is a constant empty literal '' placed
            // between ENTRY_BY and SMTask_Id. ACTIVE_FLAG is sent as given, without the Y/N
            // mapping that AddEditGeneralTask applies.
            string query = "exec Usp_Insert_Lannedor_Fleet_SM_Task_Det'" + EscapeSqlLiteral(W_GRPCD) + "','" + EscapeSqlLiteral(TASKDESC) + "','" + EscapeSqlLiteral(TASKTYP) + "','" + EscapeSqlLiteral(T_UOM) + "','" +
                SERVICE_INTERVALS_DAY.ToString() + "','" + SERVICE_INTERVALS_KMS.ToString() + "','" + ADV_NOTIFICATION_DAY.ToString() + "','" +
                ADV_NOTIFACATION_KMS.ToString() + "','" + EscapeSqlLiteral(ACTIVE_FLAG) + "','" + EscapeSqlLiteral(ENTRY_BY) + "','','" + SMTask_Id.ToString() + "','" +
                Task_Id.ToString() + "','"+ Estimated_Hrs.ToString() + "'";

            return GF.GetDataTableFromSP(query);
        }
        #endregion

        #region Set opening Balance


        public List<lannedor_acctinfo> OpeningBalanceCriteria(string Brcd, string Accountcat, string AccountCode, string BRCD)
        {


            string sqlquery = "";
            // Two branch values arrive: Brcd is passed whole, while BRCD is cut at hyphens and
            // only its first piece is used.
            string branch = BRCD;
            // words[0] is the text before the first hyphen, so "AB-Main" sends "AB". Text without
            // a hyphen is sent whole, and a null BRCD throws NullReferenceException.
            string[] words = branch.Split('-');
            // "All" (exact case) becomes an empty code for the procedure.
            if (AccountCode == "All")
            {
                AccountCode = "";
            }

            // Argument order: account code, account category, Brcd, then the first piece of BRCD.
            sqlquery = "exec Usp_Account_Data_Opnening_Balance" + " '" + EscapeSqlLiteral(AccountCode) + "'" + ", " + "'" + EscapeSqlLiteral(Accountcat) + "'," + "'" + EscapeSqlLiteral(Brcd) + "'" + ",'" + EscapeSqlLiteral(words[0]) + "'";

            DataTable dt = GF.GetDataTableFromSP(sqlquery);
            List<lannedor_acctinfo> objs = DataRowToObject.CreateListFromTable<lannedor_acctinfo>(dt);
            return objs;
        }

        public DataTable GetsetopnigBalancecategory(string Category)
        {
            string accountgroupsql = "";
            {
                // The braces only form a plain block scope; the assignment always runs.
                accountgroupsql = "exec USP_Account_Category'" + EscapeSqlLiteral(Category) + "'";
            }
            DataTable dtgroup = GF.GetDataTableFromSP(accountgroupsql);
            return dtgroup;
        }

        public DataTable GetsetopnigBalance()
        {

            string locsql = "";

            locsql = "exec USP_Location_setopnigBalance";

            DataTable dt = GF.GetDataTableFromSP(locsql);
            return dt;
        }

        public DataTable InsertSetOpeningBalnace(string XML)
        {
            // The XML text travels as one single-quoted literal, so its quotes are doubled like
            // any other value.
            string qry = "exec usp_SetOpeningBalance" + " '" + EscapeSqlLiteral(XML) + "'";
           DataSet  DS = GF.GetDataSetFromSP(qry);
            // Only the first result table is returned.
            return DS.Tables[0];
        }
        #endregion

        #region ChqPrint

        public List<LANNEDOR_chq_det> ChqPrintDetailLIST(string CHQNO, string DATEFROM, string DATETO)
        {
            // Cheque number, start date and end date pass as three quoted texts in this order.
            string query = "exec Usp_Chq_PrintList" + " '" + EscapeSqlLiteral(CHQNO) + "', " + "'" + EscapeSqlLiteral(DATEFROM) + "'," + "'" + EscapeSqlLiteral(DATETO) + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<LANNEDOR_chq_det> objs = DataRowToObject.CreateListFromTable<LANNEDOR_chq_det>(dt);
            return objs;
        }


        #endregion


        #region CustomerGroup

        public DataTable AddCustomerGroupBusinessTypeMapping(string strxml)
        {
            // The whole mapping XML is sent as one escaped literal.
            string query = "exec USP_INSERT_grpbus_mapping'" + EscapeSqlLiteral(strxml) + "'";
            return GF.GetDataTableFromSP(query);
        }
        #endregion

        #region VendoerServiceMapping


        public List<Lannedor_Vendor_Service_Mapping_master> GetVendorServiceList(string Vendorcode, string ServiceCode)
        {
            // OR, not AND: rows matching either the vendor code or the service code come back.
            // Passing a vendor code with an empty service code therefore also returns rows whose
            // service code is empty.
            string query = "select * from Lannedor_Vendor_Service_Mapping_master where " +
                 " vendorcode = '" + EscapeSqlLiteral(Vendorcode) + "' or vendor_service_code = '" + EscapeSqlLiteral(ServiceCode) + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Lannedor_Vendor_Service_Mapping_master> objs = DataRowToObject.CreateListFromTable<Lannedor_Vendor_Service_Mapping_master>(dt);
            return objs;
        }

        public DataTable DeleteVendoerServiceMapping(string mode, string Code, string VenCode)
        {
            string query = "";
            // Mode "1" deletes every mapping row of the vendor and ignores Code. Any other mode
            // deletes every row with that service code and ignores VenCode.
            if (mode == "1")
            {
                query = "delete from Lannedor_Vendor_Service_Mapping_master where Vendorcode='" + EscapeSqlLiteral(VenCode) + "'";
            }
            else
            {
                query = "delete from Lannedor_Vendor_Service_Mapping_master where Vendor_Service_Code='" + EscapeSqlLiteral(Code) + "'";
            }
            return GF.GetDataTableFromSP(query);
        }

        public DataTable AddVendoerServiceMapping(string mode, string Code, string VenCode)
        {
            string query = "";
            if (mode == "1")
            {
                // The vendor code goes first, then the service code.
                query = "EXEC usp_InsertVendorServiceMapping'" + EscapeSqlLiteral(VenCode) + "','" + EscapeSqlLiteral(Code) + "'";
            }
            else
            {
                query = "EXEC usp_InsertVendorServiceMapping'" + EscapeSqlLiteral(VenCode) + "','" + EscapeSqlLiteral(Code) + "'";
            }
            return GF.GetDataTableFromSP(query);
        }
        #endregion

        #region UserModuleMapping

        public List<LanneDor_Master_Service> GetServiceList()
        {
            // ISNULL treats a NULL Active as 'N', so only rows marked 'Y' are listed, sorted by
            // ServiceName.
            string query = "SELECT * FROM LanneDor_Master_Service Where ISNULL(Active,'N')='Y' Order by ServiceName ASC";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<LanneDor_Master_Service> objs = DataRowToObject.CreateListFromTable<LanneDor_Master_Service>(dt);
            return objs;
        }

        public List<vw_ServiceList_Mapping> GetServiceListForUserModule()
        {
            string query = "select * from vw_ServiceList_Mapping";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<vw_ServiceList_Mapping> objs = DataRowToObject.CreateListFromTable<vw_ServiceList_Mapping>(dt);
            return objs;
        }

        public List<vw_UserList_Mapping> GetUserListForUserModule()
        {
            string query = "Select * from vw_UserList_Mapping Order by Name ASC";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<vw_UserList_Mapping> objs = DataRowToObject.CreateListFromTable<vw_UserList_Mapping>(dt);
            return objs;
        }

        public List<vw_ModuleList_Mapping> GetModuleList()
        {
            string query = "Select * from vw_ModuleList_Mapping";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<vw_ModuleList_Mapping> objs = DataRowToObject.CreateListFromTable<vw_ModuleList_Mapping>(dt);
            return objs;
        }

        public List<Lannedor_Cust_Service_Mapping> GetCustServiceList()
        {
            string query = "SELECT * from Lannedor_Cust_Service_Mapping";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Lannedor_Cust_Service_Mapping> objs = DataRowToObject.CreateListFromTable<Lannedor_Cust_Service_Mapping>(dt);
            return objs;
        }
        public List<Lannedor_Cust_Location_Mapping> GetCustLocationList()
        {
            string query = "SELECT * from Lannedor_Cust_Location_Mapping";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Lannedor_Cust_Location_Mapping> objs = DataRowToObject.CreateListFromTable<Lannedor_Cust_Location_Mapping>(dt);
            return objs;
        }

        public List<Lannedor_Service_Location_Mapping> GetServiceLocationList()
        {
            string query = "SELECT * from Lannedor_Service_Location_Mapping";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Lannedor_Service_Location_Mapping> objs = DataRowToObject.CreateListFromTable<Lannedor_Service_Location_Mapping>(dt);
            return objs;
        }

        public List<Lannedor_User_Service_Mapping> GetUserServiceList()
        {
            string query = "select * from Lannedor_User_Service_Mapping";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Lannedor_User_Service_Mapping> objs = DataRowToObject.CreateListFromTable<Lannedor_User_Service_Mapping>(dt);
            return objs;
        }

        public List<Lannedor_User_Module_Mapping> GetUserModuleList()
        {
            string query = "select * from Lannedor_User_Module_Mapping";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<Lannedor_User_Module_Mapping> objs = DataRowToObject.CreateListFromTable<Lannedor_User_Module_Mapping>(dt);
            return objs;
        }

        public List<MappingService> GetMappingServiceList(string MapType, string Mode)
        {
            // Both values are passed as escaped, quoted texts in the order map type, then mode.
            string query = "EXEC USP_GetMappingServiceList'" + EscapeSqlLiteral(MapType) + "','" + EscapeSqlLiteral(Mode) + "'";
            DataTable dt = GF.GetDataTableFromSP(query);
            List<MappingService> objs = DataRowToObject.CreateListFromTable<MappingService>(dt);
            return objs;
        }
        #endregion
    }
}
