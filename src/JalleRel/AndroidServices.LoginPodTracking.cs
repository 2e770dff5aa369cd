/*
 * Serves the Android app and tracking clients from one partial service class. It handles a staged
 * login, POD image uploads that save a file and register it through a stored procedure, docket
 * tracking returned as hand-built XML, serialized XML or JSON, and a password update. Most methods
 * build an exec string, run it through GF.GetDataTableFromSP and map the rows with
 * DataRowToObject, so every caller value placed in those strings first passes through SqlValue.
 * Login error replies reuse the blank user from ListUser, and upload paths are checked with
 * IsUnderFolder before any folder is created or image saved.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using TorbeTra.Classes;
using TorbeTra.ViewModels;

namespace JalleRel
{
    public partial class AndroidServices : IAndroidServices
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside the single-quoted literals of the
        /// exec strings; O'Neil becomes O''Neil. Null stays null, and string concatenation turns it
        /// into an empty argument.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Resolves both paths to absolute form and tests for a case-insensitive prefix, so
        /// segments such as ".." are resolved before the comparison. With folder C:\Img, the path
        /// C:\Img\12\a.jpg passes, while C:\Img\..\x.jpg resolves outside and fails. An empty or
        /// null folder means the current directory.
        /// </summary>
        private static bool IsUnderFolder(string folder, string path)
        {
            // Trimming and then appending exactly one separator makes C:\Img and C:\Img\ give the
            // same root. It also stops a sibling such as C:\Img2 from matching on the shared
            // prefix.
            string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Authenticates a login read from the JSON body in stages, and any stage can end with an
        /// error reply built on the blank user. First the request is logged, then the username and
        /// IMEI pair must pass the device check and the trimmed UserId must exist. The stored
        /// password, decrypted with the configured salt, must then equal the supplied one. Only
        /// after that does USP_LoginUser return the profile row that is copied into the reply with
        /// Message "DONE".
        /// </summary>
        public Stream DALDAZA_Login(Stream stream)
        {
            WCFLoginModel objLoginVars = GF.StreamToObject<WCFLoginModel>(stream);
            JalleRel.Models.LanneDor_Master_Users objUser = new JalleRel.Models.LanneDor_Master_Users();
            List<JalleRel.Models.LanneDor_Master_Users> lstuser = new List<JalleRel.Models.LanneDor_Master_Users>();
            
            string Request;
            // The password is written as asterisks, so the typed value never reaches the request
            // log; the other three fields are logged as sent.
            Request = "{" + "IMEINumber:" + objLoginVars.IMEINumber + ",RememberMe:" + objLoginVars.RememberMe.ToString() + ",UserName:" + objLoginVars.UserName + ",Password:" + "****" + "}";
            string MethodName = "Login";
            // A zero return from the logging call is treated as failure and ends the login before
            // any database check runs.
            int logstatus = GF.SaveRequestServices(Request.Replace("'", "''"), MethodName, "", "");
            if (logstatus == 0)
            {
                
                lstuser = ListUser();
                objUser = lstuser.First();
                objUser.Message = "Please Enter Valid Username Password";
                GF.ReturnJSONStreamError(objUser, "UserName and Password does not Match !!");
                return GF.ReturnJSONStream(objUser);
            }
            else
            {


                string Spcall = "exec USP_Check_ImeiValidation '" + SqlValue(objLoginVars.UserName) + "','" + SqlValue(objLoginVars.IMEINumber) + "'";
                DataTable dt_Imei = GF.GetDataTableFromSP(Spcall);
                // The flag is the first cell of the first row. A result with no rows throws here,
                // and no try surrounds this step.
                int Flag = Convert.ToInt32(dt_Imei.Rows[0][0].ToString());


                // Zero means the username and IMEI pair did not pass the device check, and the
                // reply says the device is not registered.
                if (Flag == 0)
                {
                    lstuser = ListUser();
                    objUser = lstuser.First();
                    objUser.Message = "Your Device is Not Register With DALDAZA Team. Please Contact DALDAZA Support MR.Anil Mehta.";
                    GF.ReturnJSONStreamError(objUser, "UserName and Password does not Match !!");
                    return GF.ReturnJSONStream(objUser);
                }
                else
                {
                    string qrpwd = "";
                    string UserKey = "";
                    // The salt comes from app settings and serves as the decryption key below; a
                    // missing key throws at ToString.
                    string Salt = ConfigurationManager.AppSettings["PasswordSult"].ToString();
                    // Parameterized, unlike the exec strings. LTRIM/RTRIM on the column and Trim
                    // on the input let stored ids with padding still match.
                    string sql = "select Count(*) as Cnt from LanneDor_Master_Users where LTRIM(RTRIM(UserId))=@UserId";
                    SqlConnection conn = new SqlConnection(TestConnstr);
                    SqlCommand com = new SqlCommand(sql, conn);
                    com.Parameters.AddWithValue("@UserId", objLoginVars.UserName.Trim());
                    conn.Open();
                    SqlDataReader read = com.ExecuteReader();
                    string count = "";
                    // COUNT always yields one row, so the else branch only runs if the reader
                    // reports none.
                    if (read.HasRows)
                    {
                        read.Read();
                        count = read["Cnt"].ToString();
                    }
                    else
                    {
                        conn.Close();
                        lstuser = ListUser();
                        objUser = lstuser.First();
                        objUser.Message = "Please Enter Valid Username Password";
                        GF.ReturnJSONStreamError(objUser, "UserName and Password does not Match !!");
                        return GF.ReturnJSONStream(objUser);
                    }
                    read.Close();
                    // The count is parsed as a 16-bit value, so it has to stay within 32767.
                    int user_count = Convert.ToInt16(count);
                    if (user_count == 0)
                    {
                        conn.Close();
                        lstuser = ListUser();
                        objUser = lstuser.First();
                        objUser.Message = "Please Enter Valid Username Password";
                        return GF.ReturnJSONStreamError(objUser, "UserName and Password does not Match !!");
                    }

                    else
                    {
                        // Reuses the same open connection, which is why the first reader was
                        // closed above; a connection allows only one open reader unless multiple
                        // active result sets are enabled.
                        string sql1 = "select top 1 userpwd from LanneDor_Master_Users where LTRIM(RTRIM(UserId))=@UserId";
                        SqlCommand com1 = new SqlCommand(sql1, conn);
                        com1.Parameters.AddWithValue("@UserId", objLoginVars.UserName.Trim());
                        SqlDataReader read1 = com1.ExecuteReader();
                        if (read1.HasRows)
                        {
                            read1.Read();
                            qrpwd = read1["userpwd"].ToString();
                        }
                        read1.Close();
                        conn.Close();
                        // Decrypt returns an error text instead of throwing, so a stored value
                        // that fails to decrypt still reaches the comparison below as that text.
                        UserKey = Decrypt(qrpwd,Salt);
                        // Exact, case-sensitive comparison of the supplied password with the
                        // decrypted stored one.
                        if (objLoginVars.Password != UserKey)
                        {
                            lstuser = ListUser();
                            objUser = lstuser.First();
                            objUser.Message = "Password Does Not Match";
                            return GF.ReturnJSONStreamError(objUser, "UserName and Password does not Match !!");
                        }

                        else
                        {
                            // The procedure receives the stored encrypted value, not the typed
                            // password; the copy sent to the log masks it.
                            string spcal = "exec USP_LoginUser '" + SqlValue(objLoginVars.UserName.Trim()) + "','" + SqlValue(qrpwd.Trim()) + "'";
                            DataTable dt_user = GF.GetDataTableFromSP(spcal);
                            string spcalLog = "exec USP_LoginUser '" + SqlValue(objLoginVars.UserName.Trim()) + "','****'";
                            int UpdateUser = GF.SaveRequestServices(spcalLog.Replace("'", "''"), "USP_LoginUser", "0", "");
                           
                            try 
                            {
                                // Columns are read by position (0, 1, 2, 4, 5, 8, 10 and 11) and
                                // by name for the menus and company code, so the procedure's
                                // column order must stay fixed. A missing named column throws and
                                // lands in the catch below. Menu_3 is always the fixed offline
                                // delivery text.
                                if (dt_user.Rows.Count > 0)
                                {
                                    objUser.BrachName = dt_user.Rows[0][0].ToString();
                                    objUser.UserId = dt_user.Rows[0][1].ToString();
                                    objUser.User_Type = dt_user.Rows[0][2].ToString();
                                    objUser.BranchCode = dt_user.Rows[0][4].ToString();
                                    objUser.Name = dt_user.Rows[0][5].ToString();
                                    objUser.EmpId = dt_user.Rows[0][8].ToString();
                                    objUser.EmailId = dt_user.Rows[0][10].ToString();
                                    objUser.PhoneNo = dt_user.Rows[0][11].ToString();
                                    objUser.Menu_1 = dt_user.Rows[0]["Menu_1"].ToString();
                                    objUser.Menu_2 = dt_user.Rows[0]["Menu_2"].ToString();
                                    objUser.Menu_3 = "OFFLINE DOCKET DELIVERY";
                                    objUser.CompanyCode = dt_user.Rows[0]["CompanyCode"].ToString();

                                    // A profile without a branch name is rejected even though the
                                    // password matched.
                                    if (objUser.BrachName == null || objUser.BrachName == "")
                                    {
                                        lstuser = ListUser();
                                        objUser = lstuser.First();
                                        objUser.Message = "Branch Name Not Valid";
                                        return GF.ReturnJSONStreamError(objUser, "UserName and Password does not Match !!");
                                    }
                                    objUser.Message = "DONE";
                                    return GF.ReturnJSONStream(objUser);
                                }
                                else
                                {
                                    // No profile row: the error stream is stored in stream and
                                    // returned after the try, just as the catch does.
                                    lstuser = ListUser();
                                    objUser = lstuser.First();
                                    objUser.Message = "UserName and Password does not Match !!";
                                    stream = GF.ReturnJSONStreamError(objUser, "UserName and Password does not Match !!");

                                }
                            }
                            catch (Exception ex)
                            {
                                // Any failure while copying the profile row, such as a missing
                                // column, ends here with the combined username, password or branch
                                // message.
                                lstuser = ListUser();
                                objUser = lstuser.First();
                                objUser.Message = "UserName and Password does not Match or Branch Not Valid !!";
                                stream = GF.ReturnJSONStreamError(objUser, "UserName and Password does not Match !!");
                            }
                            return stream;

                        }
                    }
                }
            }

        }
        /// <summary>
        /// Reverses the stored password encryption. The ASCII bytes of the key are hashed with MD5,
        /// and the 16-byte hash becomes the Triple DES key in ECB mode, so no IV is involved. The
        /// Base64 input is decrypted with the provider's default padding and read back as ASCII.
        /// Any failure, such as bad Base64, a wrong key or bad padding, returns text starting
        /// "Wrong Input. " followed by the exception message instead of throwing.
        /// </summary>
        public static string Decrypt(string strEncrypted, string strKey)
        {
            try
            {
                TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                byte[] byteHash, byteBuff;

                byteHash = hashmd5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(strKey));
                hashmd5 = null;
                des.Key = byteHash;
                des.Mode = CipherMode.ECB;
                byteBuff = Convert.FromBase64String(strEncrypted);

                string strDecrypted = System.Text.Encoding.ASCII.GetString(des.CreateDecryptor().TransformFinalBlock(byteBuff, 0, byteBuff.Length));
                des = null;
                return strDecrypted;
            }
            catch (Exception ex)
            {
                return "Wrong Input. " + ex.Message;
            }
        }
        /// <summary>
        /// Builds a one-item list whose user has every identity field set to an empty string.
        /// Callers take First() and set Message, so login error replies always carry the same empty
        /// shape.
        /// </summary>
        public List<JalleRel.Models.LanneDor_Master_Users> ListUser()
        {
            List<JalleRel.Models.LanneDor_Master_Users> lstuser = new List<JalleRel.Models.LanneDor_Master_Users>();
            JalleRel.Models.LanneDor_Master_Users objUser = new JalleRel.Models.LanneDor_Master_Users();

            objUser.BrachName = "";
            objUser.UserId = "";
            objUser.User_Type = "";
            objUser.BranchCode = "";
            objUser.Name = "";
            objUser.EmpId = "";
            objUser.EmailId = "";
            objUser.PhoneNo = "";

            lstuser.Add(objUser);
            return lstuser;
        }

        #region POD UPDATE API_NEW_1 Start

        /// <summary>
        /// Logs the query, then returns the first codedesc for CodeType PODVersion. Any failure,
        /// including a missing row, yields "0", which callers can treat as an unknown version.
        /// </summary>
        public string GetPODAPPVersion()
        {
            string Result = "0";

            try
            {
                string Spcall = "SELECT codedesc FROM Lannedor_Master_General where CodeType='PODVersion'";
                int logstatus = GF.SaveRequestServices(Spcall.Replace("'", "''"), "GETPODVersion", "0", "");
                DataTable dt_Version = GF.GetDataTableFromSP(Spcall);

                Result = dt_Version.Rows[0][0].ToString();
                return Result;
            }
            catch (Exception)
            {

                return Result;
            }
        }
        /// <summary>
        /// Maps every row that Usp_CheckGCForPODUpload returns for the docket number to the Android
        /// scan model; an empty result gives an empty list.
        /// </summary>
        public List<JalleRel.Models.Lannedor_FM_Scan_Documents_Android> CheckGCValidationForPODUpdateDetail(string GCNO)
        {

            string spcall = "exec Usp_CheckGCForPODUpload '" + SqlValue(GCNO) + "'";
            DataTable dt_CheckGC = GF.GetDataTableFromSP(spcall);
            List<JalleRel.Models.Lannedor_FM_Scan_Documents_Android> lstGC = DataRowToObject.CreateListFromTable<JalleRel.Models.Lannedor_FM_Scan_Documents_Android>(dt_CheckGC);
            return lstGC;
        }
        /// <summary>
        /// JSON wrapper; exceptions from the detail method are not caught here.
        /// </summary>
        public Stream CheckGCValidationForPODUpdate(string GCNO)
        {
            List<JalleRel.Models.Lannedor_FM_Scan_Documents_Android> lstGC = CheckGCValidationForPODUpdateDetail(GCNO);
            return GF.ReturnJSONStream(lstGC);
        }
        /// <summary>
        /// Passes the docket number and image name as the second and fifth of six procedure
        /// arguments; the other four are fixed values.
        /// </summary>
        public List<JalleRel.Models.Lannedor_FM_Scan_DocumentsDone> GetGCForPODUpdateDetail(string GCNO, string ImageName)
        {
            string spcall = "exec [Lannedor_SP_FM_ScanDocuments_new_NewPortal] '1','" + SqlValue(GCNO) + "','','0','" + SqlValue(ImageName) + "',''";

            DataTable dt_GC = GF.GetDataTableFromSP(spcall);
            List<JalleRel.Models.Lannedor_FM_Scan_DocumentsDone> lstGC = DataRowToObject.CreateListFromTable<JalleRel.Models.Lannedor_FM_Scan_DocumentsDone>(dt_GC);
            return lstGC;
        }
        /// <summary>
        /// On failure it still returns a list, holding one otherwise empty item whose Status is the
        /// exception message, so the client always receives an array.
        /// </summary>
        public Stream GetGCForPODUpdate(string GCNO, string ImageName)
        {
            List<JalleRel.Models.Lannedor_FM_Scan_DocumentsDone> lstGC = new List<JalleRel.Models.Lannedor_FM_Scan_DocumentsDone>();
            JalleRel.Models.Lannedor_FM_Scan_DocumentsDone objGC = new JalleRel.Models.Lannedor_FM_Scan_DocumentsDone();
            try
            {
                lstGC = GetGCForPODUpdateDetail(GCNO, ImageName);
                return GF.ReturnJSONStream(lstGC);
            }
            catch (Exception ex)
            {
                objGC.Status = ex.Message;
                lstGC.Add(objGC);
                return GF.ReturnJSONStream(lstGC);
            }
        }

        /// <summary>
        /// Saves an uploaded POD image under the ServiceImages folder, in a subfolder named after
        /// the document number, and registers it through Lannedor_SP_FM_ScanDocuments_new_Android.
        /// It answers "DONE___" plus a link whose path is POD, the year, the abbreviated month name
        /// and the file name. All the data comes from the uploaded file name, split on underscores.
        /// Failures in the inner block return "ERROR :-" with the message.
        /// </summary>
        public string POD_UploadImage123(Stream fileContents)
        {
            OBLELINDataService.Classes.MultipartParser parser = new OBLELINDataService.Classes.MultipartParser(fileContents);
            string ImagePath = "";
            string Image_Cloud_URL = "";
            try
            {
                string filePath = "";
                string filetype = "";
                string RefNo = "";
                string DocType = "";
                Image tmpImage;
            
                try
                {
                    filePath = parser.Filename;
                    // Trace: "A1_GC55_R9_POD.jpg" gives document number GC55, RefNo R9 and a
                    // FileName split from POD.jpg. With "A1_GC55_POD.jpg", reading index 3 throws
                    // after RefNo has already taken "POD.jpg", and the catch splits index 2
                    // instead. A name with fewer than two parts throws to the outer catch.
                    string[] DocumentNumber = filePath.Split('_');
                    string DocNoForImage = DocumentNumber[0];
                    string DocNoForDocument = DocumentNumber[1];
                    string[] FileName;
                    try
                    {
                       
                        RefNo = DocumentNumber[2];
                        DocType = DocumentNumber[3];
                        FileName = DocumentNumber[3].Split('.');
                    }
                    catch (Exception)
                    {
                        FileName = DocumentNumber[2].Split('.');

                    }
                    // A final name part without a dot has no index 1, which throws and returns the
                    // error text.
                    string FileNameWithoutExtentation = FileName[0];
                    string Extistion = FileName[1];

                    // DocType always ends up as the last name part without its extension,
                    // overwriting any value set above.
                    DocType = FileNameWithoutExtentation;
                    string FileName_1 = Path.GetFileName(filePath);
                    filePath = parser.Filename;
                    filetype = parser.ContentType;
                    byte[] filedata = parser.FileContents;
                    tmpImage = byteArrayToImage(filedata);

                    string ImagesFolder = ConfigurationManager.AppSettings["ServiceImages"];
                    string FolderPath = ImagesFolder + DocNoForDocument;
                    string FilePath = FolderPath + "/" + filePath;
                    // Both checks must pass: the docket folder must lie under the configured root,
                    // and the file must lie under that folder. A name whose parts resolve
                    // elsewhere, for example through "..", raises the error before anything is
                    // created.
                    if (!IsUnderFolder(ImagesFolder, FolderPath) || !IsUnderFolder(FolderPath, FilePath))
                    {
                        throw new Exception("Invalid file name.");
                    }
                    if (!Directory.Exists(FolderPath))
                    {
                        Directory.CreateDirectory(FolderPath);
                    }
                    string DocumentType = "POD";
                    Image_Cloud_URL = DocumentType + "/" + DateTime.Now.ToString("yyyy/MMM") + "/" + FileName_1;

                    string spcall = "exec Lannedor_SP_FM_ScanDocuments_new_Android '1','" + SqlValue(DocNoForDocument) + "','" + SqlValue(DocNoForDocument) + "','" + (0).ToString() + "','" + SqlValue(ImagePath)
                                        + "','','" + SqlValue(RefNo) + "','" + SqlValue(DocType) + "'";
                    int logstatus = GF.SaveRequestServices(spcall.Replace("'", "''"), "POD_Upload", "", "");
                    DataTable dt = GF.GetDataTableFromSP(spcall);
                    // The procedure runs before the save, so a failed save leaves the registration
                    // in place and returns the error text.
                    tmpImage.Save(FilePath);

                }
                catch (Exception ex)
                {


                    return "ERROR :-" + ex.Message.ToString();
                }
          
                string PODImaeLink = "https://podstorage.example/pod/" + Image_Cloud_URL;

                return "DONE___" + PODImaeLink;
            }
            catch (Exception ex)
            {

                return "ERROR 456"+ex.Message;
            }
        }
        /// <summary>
        /// Stores the image under the FMScanDocument setting in a POD folder named by year and full
        /// month name. It saves the file first, then registers the relative path, then reads the
        /// link back from USP_Get_Document and returns "DONE___" plus that link.
        /// </summary>
        public string POD_UploadImage(Stream fileContents)
        {
            OBLELINDataService.Classes.MultipartParser parser = new OBLELINDataService.Classes.MultipartParser(fileContents);
            try
            {
                string filePath = "";
                string filetype = "";
                string RefNo = "";
                string DocType = "";
                try
                {
                    filePath = parser.Filename;
                    string[] FileName;
                    string[] DocumentNumber = filePath.Split('_');
                    string DocNoForImage = DocumentNumber[0];
                    string DocNoForDocument = DocumentNumber[1];

                    try
                    {
                      // A document number under four characters is taken to contain an underscore
                      // of its own. For example, "A1_AB_12_R9_POD.jpg" gives AB_12, RefNo R9 and
                      // DocType from POD.jpg. Longer numbers use the same layout as the earlier
                      // upload.
                      if(DocNoForDocument.Length<4)
                        {
                            DocNoForDocument = DocumentNumber[1] + "_" + DocumentNumber[2];
                            RefNo = DocumentNumber[3];
                            DocType = DocumentNumber[4];
                            FileName = DocumentNumber[4].Split('.');
                        }
                      else
                        {
                            RefNo = DocumentNumber[2];
                            DocType = DocumentNumber[3];
                            FileName = DocumentNumber[3].Split('.');
                        }

                    }
                    catch (Exception)
                    {
                        // Reached when the optional parts are missing. Index 2 supplies the file
                        // name, while RefNo keeps whatever was assigned before the throw.
                        FileName = DocumentNumber[2].Split('.');

                    }


                    string FileNameWithoutExtentation = FileName[0];
                    string Extistion = FileName[1];

                    DocType = FileNameWithoutExtentation;
                    filePath = parser.Filename;
                    string FileName_1 = Path.GetFileName(filePath);
                    filetype = parser.ContentType;
                    byte[] filedata = parser.FileContents;
                    Image tmpImage = byteArrayToImage(filedata);
                    const  string DocumentType = "POD";
                    // The relative folder POD/year/month name is also used as the prefix of the
                    // path stored by the procedure.
                    string FilePath = DocumentType + "/" + DateTime.Now.ToString("yyyy/MMMM");
                    string completeFilePath = ConfigurationManager.AppSettings["FMScanDocument"].ToString() + FilePath;
                    // Only the file is checked against the dated folder, because the folder itself
                    // is built from configuration and fixed text.
                    if (!IsUnderFolder(completeFilePath, completeFilePath + "/" + filePath))
                    {
                        throw new Exception("Invalid file name.");
                    }
                    if (!Directory.Exists(completeFilePath))
                    {
                        Directory.CreateDirectory(completeFilePath);
                    }
                    string ImagePath = FilePath + "/" + filePath;
                    // The image is saved before the procedure runs, so a failing procedure leaves
                    // the file on disk.
                    tmpImage.Save(completeFilePath +"/"+ filePath);

                    string spcall = "EXEC Lannedor_SP_FM_ScanDocuments_new_Android '1','" + SqlValue(DocNoForDocument) + "','" + SqlValue(DocNoForDocument) + "','" + (0).ToString() + "','" + SqlValue(ImagePath)
                                        + "','','" + SqlValue(RefNo) + "','" + SqlValue(DocType) + "'";
                    int logstatus = GF.SaveRequestServices(spcall.Replace("'", "''"), "POD_Upload", "", "");
                    DataTable dt = GF.GetDataTableFromSP(spcall);
                    string FileLink = "";

                    // The link is the PODLink column of the first row; an empty result throws and
                    // returns the "ERROR ex : " text.
                    string LinkSp = "EXEC USP_Get_Document '" + SqlValue(DocNoForDocument) + "' ";
                    DataTable dt_Link = GF.GetDataTableFromSP(LinkSp);
                    FileLink = dt_Link.Rows[0]["PODLink"].ToString();

                    return "DONE___" + FileLink;
                
                }
                catch (Exception ex)
                {
                    
                    return "ERROR ex : " + ex.Message ;
                }

               
            }
            catch (Exception ex)
            {
                return "ERROR 456"+ex.Message;
            }
        }
        /// <summary>
        /// Passes the six values as quoted literals in this order. The dates travel as text, so
        /// their format is whatever the procedure accepts.
        /// </summary>
        public List<JalleRel.Models.Lannedor_DocketNo> Get_GC_POD_List(String BRCD, string UserName, string CompanyCode, string FromDate, string ToDate, string GCNo)
        {
            string spcall = "exec USP_Get_Android_PodList '" + SqlValue(BRCD) + "','" + SqlValue(UserName) + "','" + SqlValue(CompanyCode) + "','" + SqlValue(FromDate) + "','" + SqlValue(ToDate) + "','" + SqlValue(GCNo) + "'";
            DataTable dt = GF.GetDataTableFromSP(spcall);
            List<JalleRel.Models.Lannedor_DocketNo> lstGC = DataRowToObject.CreateListFromTable<JalleRel.Models.Lannedor_DocketNo>(dt);
            return lstGC;
        }
        public Stream GC_POD_List(String BRCD, string UserName, string CompanyCode, string FromDate, string ToDate, string GCNo)
        {
            List<JalleRel.Models.Lannedor_DocketNo> lstGC = Get_GC_POD_List(BRCD, UserName, CompanyCode, FromDate, ToDate, GCNo);
            return GF.ReturnJSONStream(lstGC);
        }

        /// <summary>
        /// The MemoryStream is left open because an image loaded from a stream needs that stream
        /// while the image is in use, and callers save it later. Bytes that are not a recognized
        /// image format make FromStream throw.
        /// </summary>
        public Image byteArrayToImage(byte[] byteArrayIn)
        {
            MemoryStream ms = new MemoryStream(byteArrayIn);
            Image returnImage = Image.FromStream(ms);
            return returnImage;
        }
        /// <summary>
        /// Creates the parent folder of the given file path; CreateDirectory does nothing when the
        /// folder already exists. A path with no parent, such as a drive root, raises the
        /// exception.
        /// </summary>
        public void CreateDirectoryIfNotExists(string filePath)
        {    // Get the Directory name from the full filename/path passed in
            DirectoryInfo folder = new System.IO.FileInfo(filePath).Directory;

            if (folder == null)
            {
                throw new Exception("Directory could not be determined for the filePath");
            }

            // Create it if it does not exist
            Directory.CreateDirectory(folder.FullName);
        }
        #endregion POD UPDATE API_NEW Start Option1

        #region Tracking

            /// <summary>
            /// Runs USP_Tracking_Details for the docket and maps every row to the detail model;
            /// these are the event rows used by all three tracking outputs.
            /// </summary>
            public List<Detail_Track_ViewModel> Get_Tracking_Details(string GCNO)
        {

            string spcall = "exec USP_Tracking_Details '" + SqlValue(GCNO) + "'";
            DataTable dt_GC = GF.GetDataTableFromSP(spcall);
            List<Detail_Track_ViewModel> lstGC = DataRowToObject.CreateListFromTable<Detail_Track_ViewModel>(dt_GC);
            return lstGC;
        }
        /// <summary>
        /// Loads the detail events and the header rows. When Type is exactly "XML"
        /// (case-sensitive), it returns hand-built XML. For any other Type, it returns the
        /// XmlSerializer output of both lists; the serializer runs in either case.
        /// </summary>
        public String Get_TrackingWebsite_API(string DOCKNO, string Type)
        {
            String returnString = "";

            List<Detail_Track_ViewModel> lstGC = new List<Detail_Track_ViewModel>();

            lstGC = Get_Tracking_Details(DOCKNO);

            string Command = "USP_GetTracking '" + SqlValue(DOCKNO) + "'";
            DataTable dt_GC = GF.GetDataTableFromSP(Command);

            List<TrackingViewModel> lst = DataRowToObject.CreateListFromTable<TrackingViewModel>(dt_GC);

            ViewModelTracking Track = new ViewModelTracking();
            Track.Header = lst;
            Track.Details = lstGC;

            // Each header row produces a HeaderDetail element followed by a Detail block holding
            // every event, so two header rows repeat the events twice. POD_Link takes the first
            // event's PODLink, or nothing when there are no events.
            foreach (DataRow dr in dt_GC.Rows)
            {
                if (Type == "XML")
                {
                    returnString = returnString + "<HeaderDetail><DOCKNO>" + dr["DOCKNO"].ToString()
                                          + "</DOCKNO>" 
                                          + "<PICKUP_DATE>" + dr["PICKUP_DATE"].ToString() + "</PICKUP_DATE>"
                                          + "<ORDER_NO>" + dr["ORDER_NO"].ToString() + "</ORDER_NO>"
                                          + "<CURRENT_STATUS>" + dr["CURRENT_STATUS"].ToString() + "</CURRENT_STATUS>"
                                          + "<CURRENT_STATUS_CODE>" + dr["CURRENT_STATUS_CODE"].ToString() + "</CURRENT_STATUS_CODE>"
                                          + "<CURRENT_LOCATION>" + dr["CURRENT_LOCATION"].ToString() + "</CURRENT_LOCATION>"
                                          + "<DELIVERED_ON>" + dr["DELIVERED_ON"].ToString() + "</DELIVERED_ON>"
                                          + "<DELIVERED_TIME>" + dr["DELIVERED_TIME"].ToString() + "</DELIVERED_TIME>"
                                          + "<DELIVERED_TO>" + dr["DELIVERED_TO"].ToString() + "</DELIVERED_TO>"
                                          + "<REMARKS>" + dr["REMARKS"].ToString() + "</REMARKS>"
                                          + "<CSGE_NAME>" + dr["CSGE_NAME"].ToString() + "</CSGE_NAME>"
                                          + "<CONTACT_NO>" + dr["CONTACT_NO"].ToString() + "</CONTACT_NO>"
                                          + "<CSGE_ADDR>" + dr["CSGE_ADDR"].ToString() + "</CSGE_ADDR>"
                                          + "<CITY>" + dr["CITY"].ToString() + "</CITY>"
                                          + "<PINCODE>" + dr["PINCODE"].ToString() + "</PINCODE>"
                                          + "<PAYMENT>" + dr["PAYMENT"].ToString() + "</PAYMENT>"
                                          + "<VALUE_OF_SHIPMENT>" + dr["VALUE_OF_SHIPMENT"].ToString() + "</VALUE_OF_SHIPMENT>"
                                          + "<SAID_TO_CONTAIN>" + dr["SAID_TO_CONTAIN"].ToString() + "</SAID_TO_CONTAIN>"
                                          + "<ORIGIN>" + dr["ORIGIN"].ToString() + "</ORIGIN>"
                                          + "<DESTINATION>" + dr["DESTINATION"].ToString() + "</DESTINATION>"
                                          + "<NO_OF_PIECES>" + dr["NO_OF_PIECES"].ToString() + "</NO_OF_PIECES>"
                                          + "<WEIGHT>" + dr["WEIGHT"].ToString() + "</WEIGHT>"
                                          + "<RTO_ON>" + dr["RTO_ON"].ToString() + "</RTO_ON>"
                                          + "<RTO_REASON>" + dr["RTO_REASON"].ToString() + "</RTO_REASON>"
                                          + "<NDR_REASON>" + dr["NDR_REASON"].ToString() + "</NDR_REASON>"
                                          + "<NDR_DATE>" + dr["NDR_DATE"].ToString() + "</NDR_DATE>"
                                          + "<RELATION>" + dr["RELATION"].ToString() + "</RELATION>"
                                          + "<CLIENTCODE>" + dr["CLIENTCODE"].ToString() + "</CLIENTCODE>"
                                          + "<CLIENTNAME>" + dr["CLIENTNAME"].ToString() + "</CLIENTNAME>"
                                          + "<POD_Link>" + lstGC.Select(x => x.PODLink).FirstOrDefault() + "</POD_Link></HeaderDetail>";

                    returnString = returnString + "<Detail>";
                    foreach (Detail_Track_ViewModel DET in lstGC)
                    {
                        returnString = returnString + "<ConsignmentTrack>";
                        returnString = returnString + "<DOCKNO>" + DET.DOCKNO + "</DOCKNO>";
                      
                        returnString = returnString + "<TRANSIT_LOCATION>" + DET.sourcehb + "</TRANSIT_LOCATION>";
                        returnString = returnString + "<ACTIVITY>" + DET.ACTIVITY + "</ACTIVITY>"; 
                        returnString = returnString + "<EVENTDATE>" +  DET.ASDTDate+ "</EVENTDATE>"; 
                        returnString = returnString + "<EVENTDATETIME>" +  DET.ASDTTime + "</EVENTDATETIME>";
                        returnString = returnString + "<NEXT_LOCATION>" + DET.tobh_code + "</NEXT_LOCATION>"; 
                        returnString = returnString + "<TRACKCODE>" + DET.TRACK_CODE + "</TRACKCODE>";
                     
                        returnString = returnString + "</ConsignmentTrack>";
                    }
                    returnString = returnString + "</Detail>";
                }
            }

            // The model is serialized into a MemoryStream and loaded into an XmlDocument so that
            // InnerXml yields the text. Position is reset to 0 so that Load reads from the start.
            XmlDocument xmlDoc = new XmlDocument();
            XmlSerializer xs = new XmlSerializer(Track.GetType());
            using (MemoryStream memoryStream = new MemoryStream()) 
            {
                xs.Serialize(memoryStream, Track);
                memoryStream.Position = 0;
                xmlDoc.Load(memoryStream); 
            }

            return Type == "XML" ? returnString : xmlDoc.InnerXml;
        }
        /// <summary>
        /// Serializes the same header and detail model, then strips the per-item wrapper tags. The
        /// fields of every header row and every event then sit directly inside their list elements.
        /// Any failure returns the fixed text "Please Enter Valid DOCKNO.".
        /// </summary>
        public String TrackingWebsite_API_Xml(string DOCKNO)
        {
            try
            {
                List<Detail_Track_ViewModel> lstGC = new List<Detail_Track_ViewModel>();

                lstGC = Get_Tracking_Details(DOCKNO);

                string Command = "USP_GetTracking '" + SqlValue(DOCKNO) + "'";
                DataTable dt_GC = GF.GetDataTableFromSP(Command);

                ViewModelTracking Track = new ViewModelTracking();
                Track.Header = DataRowToObject.CreateListFromTable<TrackingViewModel>(dt_GC);
                Track.Details = lstGC;
                XmlDocument xmlDoc = new XmlDocument();
                XmlSerializer xs = new XmlSerializer(Track.GetType());
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    xs.Serialize(memoryStream, Track);
                    memoryStream.Position = 0;
                    xmlDoc.Load(memoryStream);
                }

                // Example:
                // <Header><TrackingViewModel><DOCKNO>1</DOCKNO></TrackingViewModel></Header>
                // becomes <Header><DOCKNO>1</DOCKNO></Header>. With several rows, their fields
                // simply follow one another.
                return xmlDoc.InnerXml.Replace("<TrackingViewModel>","").Replace("</TrackingViewModel>","").Replace("<Detail_Track_ViewModel>","").Replace("</Detail_Track_ViewModel>","");
            }
            catch (Exception ex)
            {
                return "Please Enter Valid DOCKNO.";
            }
         
           
        }
        /// <summary>
        /// Returns a JSON object with Status, ActionFlag, Header and Detail. Status "1" means both
        /// queries ran; ActionFlag is then "Success", or "Docket No not found." when there are no
        /// header rows, even if events exist. Any exception yields "0" and "Fail" with empty lists.
        /// </summary>
        public Stream TrackingWebsite_API_Json(string DOCKNO)
        {
            string Status = "0";

            string ActionFlag = "Fail";
            
            List<TrackingViewModel> lstGCTrackingViewModel = new List<TrackingViewModel>();
            List<Detail_Track_ViewModel> lstGCDetail_Track_ViewModel = new List<Detail_Track_ViewModel>();

            try
            {
                List<Detail_Track_ViewModel> lstGC = new List<Detail_Track_ViewModel>();

                lstGC = Get_Tracking_Details(DOCKNO);

                string Command = "USP_GetTracking '" + SqlValue(DOCKNO) + "'";
                DataTable dt_GC = GF.GetDataTableFromSP(Command);

                List<TrackingViewModel> lst = DataRowToObject.CreateListFromTable<TrackingViewModel>(dt_GC);



                Status = "1";
                ActionFlag = "Success";
                lstGCTrackingViewModel = lst;
                lstGCDetail_Track_ViewModel = lstGC;

                // Only the header list decides the not-found flag; the detail list is returned as
                // loaded.
                if (lst.Count == 0)
                {
                    ActionFlag = "Docket No not found.";
                }

            }
            catch (Exception ex)
            {
                Status = "0";
                ActionFlag = "Fail";
                lstGCTrackingViewModel = new List<TrackingViewModel>();
                lstGCDetail_Track_ViewModel = new List<Detail_Track_ViewModel>();
            }

            var Finallist = new
            {
                Status = Status,
                ActionFlag = ActionFlag,
                Header = lstGCTrackingViewModel,
                Detail = lstGCDetail_Track_ViewModel
            };

            var TempList = new
            {
                nx = lstGCTrackingViewModel
            };

            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            var json = serializer.Serialize(Finallist);
            // Sets the content type on the current web response. WebOperationContext.Current is
            // read without a null check, so the method must run inside a web operation.
            System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
            MemoryStream memStream = new MemoryStream(Encoding.UTF8.GetBytes(json));

            return memStream;
        }
        /// <summary>
        /// Builds the link purely from text: the UploadImageURL setting, then "FM/", the docket,
        /// "/", the docket again and ".jpg". For "123" the link ends in FM/123/123.jpg, and nothing
        /// checks that the file exists.
        /// </summary>
        public string POD_Image_Link(string DOCKNO)
        {
            try
            {
                string PODLINK = System.Configuration.ConfigurationManager.AppSettings["UploadImageURL"] + "FM/" + DOCKNO + "/" + DOCKNO + ".jpg";
                return PODLINK;
            }
            catch (Exception ex)
            {
                return "Please Enter Valid DOCKNO.";
            }
            
        }

        #endregion Tracking

        #region Password Update

        /// <summary>
        /// Runs the password update and returns the mapped rows together with the raw table through
        /// GF.ReturnJSONStream_DT. On an exception it replies with JSON holding count 0, Comment
        /// set to the message and an empty Status, and it sets the content type itself.
        /// </summary>
        public Stream PasswordUpdate(string UserName,string NewPass)
        {
            DataTable dt_GC = new DataTable();
            List<JalleRel.Models.lannedor_CUSTHDR> lstGC = new List<JalleRel.Models.lannedor_CUSTHDR>();
            try
            {
                dt_GC = DTPassword_Detail(UserName, NewPass);
                lstGC = DataRowToObject.CreateListFromTable<JalleRel.Models.lannedor_CUSTHDR>(dt_GC);
               return GF.ReturnJSONStream_DT(lstGC, dt_GC);
            }
            catch (Exception ex)
            {
               string RetunString = ex.Message;

                var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                var json = serializer.Serialize(lstGC);

                var errorReply = new
                {
                    count = 0,
                    Comment = ex.Message,
                    Status = ""
                };
                var serializer1 = new System.Web.Script.Serialization.JavaScriptSerializer();
                json = serializer1.Serialize(errorReply);
                System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
                MemoryStream memStream = new MemoryStream(Encoding.UTF8.GetBytes(json));
                return memStream;
            }

            
        }
        /// <summary>
        /// Passes the user name and new password as two quoted literals to USP_User_Update_Password
        /// and returns the result table untouched for the caller to map.
        /// </summary>
        public DataTable DTPassword_Detail(string UserName, string NewPass)
        {
            string spcall = "exec USP_User_Update_Password '" + SqlValue(UserName) + "','" + SqlValue(NewPass) + "'";
            DataTable dt_Pass = GF.GetDataTableFromSP(spcall);
            return dt_Pass;

        }

        #endregion
    }
}
