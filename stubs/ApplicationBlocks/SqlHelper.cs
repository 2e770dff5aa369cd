// Stand-in for Microsoft.ApplicationBlocks.Data.SqlHelper (Data Access Application Block), which no
// package registry serves: a small replacement holding only the overloads this project calls,
// doing the work with System.Data.SqlClient.
using System.Data;
using System.Data.SqlClient;

namespace Microsoft.ApplicationBlocks.Data
{
    public sealed class SqlHelper
    {
        private SqlHelper() { }

        private static SqlCommand Command(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            // CommandTimeout 0 waits without limit, unlike the Data Access Application Block,
            // which leaves the 30-second default. Parameters are added as given, whereas the
            // library sets a null Value on input parameters to DBNull.Value.
            SqlCommand cmd = new SqlCommand(commandText, connection, transaction) { CommandType = commandType, CommandTimeout = 0 };
            if (commandParameters != null)
                foreach (SqlParameter p in commandParameters)
                    if (p != null)
                        cmd.Parameters.Add(p);
            return cmd;
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();
                using (SqlCommand cmd = Command(con, null, commandType, commandText, commandParameters))
                {
                    int rows = cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    return rows;
                }
            }
        }

        public static int ExecuteNonQuery(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlCommand cmd = Command(transaction.Connection, transaction, commandType, commandText, commandParameters))
            {
                int rows = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return rows;
            }
        }

        public static SqlDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            SqlConnection con = new SqlConnection(connectionString);
            con.Open();
            SqlCommand cmd = Command(con, null, commandType, commandText, commandParameters);
            // Parameters are cleared here even when some are output parameters; the library keeps
            // them in that case so their values can be read after the reader closes.
            SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            cmd.Parameters.Clear();
            return reader;
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();
                return Fill(Command(con, null, commandType, commandText, commandParameters));
            }
        }

        public static DataSet ExecuteDataset(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return Fill(Command(transaction.Connection, transaction, commandType, commandText, commandParameters));
        }

        private static DataSet Fill(SqlCommand cmd)
        {
            using (cmd)
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                DataSet ds = new DataSet();
                da.Fill(ds);
                cmd.Parameters.Clear();
                return ds;
            }
        }

        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();
                using (SqlCommand cmd = Command(con, null, commandType, commandText, commandParameters))
                {
                    object value = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();
                    return value;
                }
            }
        }

        public static object ExecuteScalar(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlCommand cmd = Command(transaction.Connection, transaction, commandType, commandText, commandParameters))
            {
                object value = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return value;
            }
        }
    }
}
