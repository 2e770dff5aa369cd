using System;

namespace TorbeTra.Classes
{
    // String helpers of the services (written from their callers).
    public static class ExtensionMethods
    {
        // The callers splice the text (an XML document) into a quoted T-SQL literal: a quote in it is doubled.
        public static string ReplaceSpecialCharacters(this string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
