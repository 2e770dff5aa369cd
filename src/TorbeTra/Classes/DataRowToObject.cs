/*
 * Builds the column-to-property map once from the table schema, then creates one T per row and
 * sets each mapped property through ConvertValue. ConvertValue also converts the JSON dictionary
 * values in GeneralFuncations.DictionaryToObjectList, so its rules on null, blank text and types
 * hold on both paths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Reflection;

namespace TorbeTra.Classes
{
    // Maps result rows to model objects: column to property by name (ignoring case), converting to the property type.
    public static class DataRowToObject
    {
        public static List<T> CreateListFromTable<T>(DataTable table) where T : new()
        {
            List<T> list = new List<T>();
            // A null table gives an empty list, not an exception.
            if (table == null)
                return list;
            var map = new List<KeyValuePair<DataColumn, PropertyInfo>>();
            foreach (DataColumn column in table.Columns)
            {
                // exact name first: some models hold properties that differ only in case (BillNo, BIllNO)
                PropertyInfo prop = typeof(T).GetProperty(column.ColumnName, BindingFlags.Public | BindingFlags.Instance)
                    ?? Array.Find(typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance), p => string.Equals(p.Name, column.ColumnName, StringComparison.OrdinalIgnoreCase));
                // Read-only and indexer properties are skipped. Columns with no property are
                // ignored, and properties with no column keep the value that new T() gave them.
                if (prop != null && prop.CanWrite && prop.GetIndexParameters().Length == 0)
                    map.Add(new KeyValuePair<DataColumn, PropertyInfo>(column, prop));
            }
            foreach (DataRow row in table.Rows)
            {
                T obj = new T();
                foreach (var pair in map)
                    pair.Value.SetValue(obj, ConvertValue(row[pair.Key], pair.Value.PropertyType), null);
                list.Add(obj);
            }
            return list;
        }

        public static object ConvertValue(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value == DBNull.Value)
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            if (target.IsInstanceOfType(value))
                return value;
            if (target == typeof(string))
                return value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
            string text = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
            if (text == "")
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            if (target == typeof(bool))
                return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase) || text.Equals("Y", StringComparison.OrdinalIgnoreCase);
            if (target.IsEnum)
                return Enum.Parse(target, text, true);
            if (target == typeof(Guid))
                return new Guid(text);
            TypeConverter converter = TypeDescriptor.GetConverter(target);
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target) && !(value is string))
                return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            return converter.ConvertFromInvariantString(text);
        }
    }
}
