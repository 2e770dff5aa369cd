namespace TorbeTra.Classes
{
    public static class ExtensionMethods
    {
        // Escapes the characters that would break an XML string sent inside a quoted SQL literal
        // (the same replacements the callers write out by hand elsewhere).
        public static string ReplaceSpecialCharacters(this string value)
        {
            return value == null ? null : value.Replace("&", "&amp;").Replace("'", "&#39;").Replace("’", "&#39;");
        }
    }
}
