using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Cydemex.TalroZa.Server.Common
{
    public static class DateUtilities
    {
        /// <summary>
        /// Returns the date that text names and sets isDate. Takes yyyy-MM-dd, the current
        /// culture's date, and digits only: yyyyMMdd, yyMMdd, and MMdd in the year of reference.
        /// Text that names no date throws FormatException.
        /// </summary>
        public static DateTime CheckDate(string text, DateTime reference, ref bool isDate)
        {
            DateTime date;
            bool parsed;
            if (text.All(char.IsDigit))
                parsed = DateTime.TryParseExact(text.Length == 4 ? reference.Year + text : text, new string[] { "yyyyMMdd", "yyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
            else
                parsed = DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                    || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date);
            if (!parsed)
                throw new FormatException("Inget datum: " + text);
            isDate = true;
            return date;
        }
    }

    public static class uCommonFunctions
    {
        /// <summary>
        /// Every character that is not a letter, a digit or '_' becomes '_'.
        /// </summary>
        public static string ReplaceSpecialCharacters(string text)
        {
            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char c in text)
                sb.Append(char.IsLetterOrDigit(c) || c == '_' ? c : '_');
            return sb.ToString();
        }
    }
}
