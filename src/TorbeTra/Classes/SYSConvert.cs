using System;

namespace TorbeTra.Classes
{
    // Lenient conversions of database and XML values: empty, null or unreadable values give 0 / false;
    // booleans also read the Y/N flags of the database.
    public static class SYSConvert
    {
        public static double ToDouble(object value)
        {
            double d;
            return double.TryParse(Convert.ToString(value), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        public static int ToInt32(object value)
        {
            return (int)Math.Round(ToDouble(value));
        }

        public static short ToInt16(object value)
        {
            return (short)Math.Round(ToDouble(value));
        }

        public static bool ToBoolean(object value)
        {
            string s = Convert.ToString(value).Trim().ToUpperInvariant();
            return s == "Y" || s == "YES" || s == "TRUE" || s == "1";
        }
    }
}
