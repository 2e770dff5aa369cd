/*
 * Runs SQL against the DefaultConnection string, either as text with positional @p0, @p1
 * parameters or as stored procedures with named ones, and each call opens and closes its own
 * connection. Results come back as a DataSet or DataTable for DataRowToObject to map. Request
 * bodies are read from streams into objects, replies are written as UTF-8 JSON streams, and lists
 * are kept between calls in XML files. The class holds no fields, so calls share no state.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.ServiceModel.Web;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace TorbeTra.Classes
{
    // Shared helper of every service (the GF field): SQL text on DefaultConnection, the request log,
    // the XML cache files in App_Data and the JSON streams of the REST methods.
    public class GeneralFuncations
    {
        public string GetConnstr()
        {
            // Read on every call; when no DefaultConnection entry exists, the indexer gives null
            // and this line throws NullReferenceException.
            return ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
        }

        // values: the parameters @p0, @p1, ... of the SQL text, in order.
        public DataSet GetDataSetFromSP(string sql, params object[] values)
        {
            DataSet ds = new DataSet();
            using (SqlConnection con = new SqlConnection(GetConnstr()))
            using (SqlDataAdapter da = new SqlDataAdapter(sql, con))
            {
                // The text runs as CommandType.Text, so a procedure is reached only by writing
                // EXEC in it. Timeout 0 waits without limit, and Fill opens and closes the
                // connection itself.
                da.SelectCommand.CommandTimeout = 0;
                AddValues(da.SelectCommand, values);
                da.Fill(ds);
            }
            return ds;
        }

        public DataTable GetDataTableFromSP(string sql, params object[] values)
        {
            DataSet ds = GetDataSetFromSP(sql, values);
            // Text that returns no result set, such as a bare UPDATE, yields an empty table named
            // Table rather than null.
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable("Table");
        }

        public DataTable GetdatetablefromQuery(string sql, params object[] values)
        {
            return GetDataTableFromSP(sql, values);
        }

        public Task<DataTable> GetDataTableFromQueryAsync(string sql, params object[] values)
        {
            return Task.Run(() => GetDataTableFromSP(sql, values));
        }

        public string ExecuteScalerQuery(string sql, params object[] values)
        {
            using (SqlConnection con = new SqlConnection(GetConnstr()))
            using (SqlCommand cmd = new SqlCommand(sql, con))
            {
                AddValues(cmd, values);
                con.Open();
                object value = cmd.ExecuteScalar();
                // Only the first column of the first row counts, and no row or a NULL gives null.
                // Convert.ToString uses the current culture here, so 1.5 may come back as 1,5,
                // unlike ConvertValue's invariant text.
                return value == null || value == DBNull.Value ? null : Convert.ToString(value);
            }
        }

        // A null value stands for '' as in the quoted SQL text that the parameters replace.
        static void AddValues(SqlCommand cmd, object[] values)
        {
            // Binds by position, values[0] to @p0 and values[1] to @p1. Because null becomes an
            // empty string, these calls can never send SQL NULL.
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i] ?? "");
        }

        public DataSet GetdatasetFromParams(string procName, IDictionary<string, string> parameters)
        {
            DataSet ds = new DataSet();
            using (SqlConnection con = new SqlConnection(GetConnstr()))
            using (SqlDataAdapter da = new SqlDataAdapter(procName, con))
            {
                da.SelectCommand.CommandType = CommandType.StoredProcedure;
                foreach (KeyValuePair<string, string> p in parameters)
                    da.SelectCommand.Parameters.AddWithValue("@" + p.Key.TrimStart('@'), (object)p.Value ?? DBNull.Value);
                da.Fill(ds);
            }
            return ds;
        }

        // Request log; returns the rows written (0 when the log could not be written).
        public int SaveRequestServices(string request, string moduleName, string succes, string errorMessage)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(GetConnstr()))
                using (SqlCommand cmd = new SqlCommand("INSERT INTO OBLELIN_Called_GCServices (String,ModuleName,Succes,ErrorMessage,EntryDate) VALUES (@String,@ModuleName,@Succes,@ErrorMessage,GETDATE())", con))
                {
                    cmd.Parameters.AddWithValue("@String", (object)request ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@ModuleName", (object)moduleName ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@Succes", (object)succes ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@ErrorMessage", (object)errorMessage ?? DBNull.Value);
                    con.Open();
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                // Every failure, including a missing connection string, is swallowed so that
                // logging never breaks the request; the caller only sees 0.
                return 0;
            }
        }

        public void SerializeParams<T>(List<T> paramList, string filePath)
        {
            XDocument xdoc = new XDocument();
            var serializer = new XmlSerializer(typeof(List<T>));
            // The writer must be disposed before Save, because disposing flushes the serialized
            // list into xdoc. An existing file is overwritten.
            using (var xmlstream = xdoc.CreateWriter())
                serializer.Serialize(xmlstream, paramList);
            xdoc.Save(filePath);
        }

        public List<T> DeserializeParams<T>(string filePath)
        {
            if (!File.Exists(filePath))
                return new List<T>();
            // DTD processing is prohibited and no resolver is set, so a file with a DOCTYPE throws
            // XmlException. The file must have the root that SerializeParams writes for the same
            // T.
            using (XmlReader fileReader = XmlReader.Create(filePath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                return (List<T>)new XmlSerializer(typeof(List<T>)).Deserialize(fileReader);
        }

        public string FormateDate(DateTime date)
        {
            return date.ToString("yyyy-MM-dd");
        }

        public string FormateDate(DateTime? date)
        {
            return date.HasValue ? FormateDate(date.Value) : null;
        }

        public string GenerateString(int length)
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            // Seeding from a new Guid keeps instances made in the same tick from repeating a
            // sequence. For example, length 6 gives six characters from A-Z and 0-9, and a
            // negative length throws.
            Random random = new Random(Guid.NewGuid().GetHashCode());
            return new string(Enumerable.Range(0, length).Select(i => chars[random.Next(chars.Length)]).ToArray());
        }

        public string StreamToJsonString(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                return reader.ReadToEnd();
        }

        public T StreamToObject<T>(Stream stream)
        {
            return JsonConvert.DeserializeObject<T>(StreamToJsonString(stream));
        }

        // Maps the dictionaries that JavaScriptSerializer gives for a JSON array to objects, property by name.
        // The array is an object[] on .NET Framework and an ArrayList on Mono.
        public List<T> DictionaryToObjectList<T>(object items) where T : new()
        {
            List<T> list = new List<T>();
            // OfType skips elements that are not dictionaries. Passing items that are not
            // enumerable throws InvalidCastException.
            foreach (IDictionary<string, object> item in ((System.Collections.IEnumerable)items).OfType<IDictionary<string, object>>())
            {
                T obj = new T();
                foreach (KeyValuePair<string, object> pair in item)
                {
                    // Keys match properties ignoring case. Unknown keys and read-only properties
                    // are skipped, and values go through ConvertValue, so Y becomes true and an
                    // int becomes a decimal.
                    var prop = typeof(T).GetProperty(pair.Key, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                    if (prop != null && prop.CanWrite)
                        prop.SetValue(obj, DataRowToObject.ConvertValue(pair.Value, prop.PropertyType), null);
                }
                list.Add(obj);
            }
            return list;
        }

        public Stream ReturnJSONStream<T>(T obj)
        {
            return JsonStream(JsonConvert.SerializeObject(obj));
        }

        public Stream ReturnJSONStream_DT<T>(T list, DataTable dt)
        {
            return JsonStream(JsonConvert.SerializeObject(list));
        }

        public Stream ReturnJSONStreamError<T>(T obj, string message = null)
        {
            // CR and LF become spaces because an HTTP status line cannot hold line breaks. Only
            // the description is set; the status code is left unchanged.
            if (WebOperationContext.Current != null)
                WebOperationContext.Current.OutgoingResponse.StatusDescription = (message ?? Convert.ToString(obj) ?? "").Replace("\r", " ").Replace("\n", " ");
            // Without a message, obj becomes the text and Data is default(T): ("Bill not found")
            // gives {"Message":"Bill not found","Data":null}. With a message, obj goes out as
            // Data.
            return JsonStream(JsonConvert.SerializeObject(new { Message = message ?? Convert.ToString(obj), Data = message == null ? default(T) : obj }));
        }

        private Stream JsonStream(string json)
        {
            if (WebOperationContext.Current != null)
                WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
            return new MemoryStream(Encoding.UTF8.GetBytes(json));
        }
    }
}
