using System.Linq;

namespace Obsalin
{
    public static class StringHelper
    {
        /// <summary>
        /// "" when initials (a comma list) is set and the phone starts with none of them;
        /// else the format with its braces taken out, then the phone.
        /// </summary>
        public static string FormatPhone(string phone, string format, string initials)
        {
            if (!initials.IsNullOrEmpty() && !initials.Split(',').Any(x => phone.StartsWith(x)))
                return "";
            return format.ReplaceByEmpty("{", "}") + phone;
        }
    }
}
