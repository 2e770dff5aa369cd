/*
 * Builds SqlParameter objects for database calls. A null value is mapped to DBNull.Value, so the
 * parameter sends SQL NULL instead of counting as not supplied.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace OBLELIN.Controllers
{
    public static class ControllersHelper
    {
        public static SqlParameter GetSqlParameter(string name, object value, SqlDbType type)
        {
            return new SqlParameter(name, type) { Value = value ?? DBNull.Value };
        }

        /// <summary>
        /// Delegates to the typed overload, so the null-to-DBNull rule also holds for output and
        /// input-output parameters.
        /// </summary>
        public static SqlParameter GetSqlParameter(string name, object value, SqlDbType type, ParameterDirection direction)
        {
            SqlParameter p = GetSqlParameter(name, value, type);
            p.Direction = direction;
            return p;
        }

        /// <summary>
        /// The object cast lets both ?? operands share a type. No SqlDbType is given, so ADO.NET
        /// infers the type from the value.
        /// </summary>
        public static SqlParameter GetSqlParameter(string name, string value)
        {
            return new SqlParameter(name, (object)value ?? DBNull.Value);
        }
    }
}
