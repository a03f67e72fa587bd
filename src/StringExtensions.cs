using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Obsalin
{
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// The digits of the text only.
        /// </summary>
        public static string ExtractNumber(this string value)
        {
            return new string(value.Where(char.IsDigit).ToArray());
        }

        public static string ReplaceFirst(this string value, string oldValue, string newValue)
        {
            var pos = value.IndexOf(oldValue, StringComparison.Ordinal);
            if (pos < 0) return value;
            return value.Substring(0, pos) + newValue + value.Substring(pos + oldValue.Length);
        }

        /// <summary>
        /// Removes each of the given texts.
        /// </summary>
        public static string ReplaceByEmpty(this string value, params string[] olds)
        {
            foreach (var old in olds)
                if (!old.IsNullOrEmpty()) value = value.Replace(old, "");
            return value;
        }

        public static string Right(this string value, int length)
        {
            return value.Length <= length ? value : value.Substring(value.Length - length);
        }

        public static string Left(this string value, int length)
        {
            return value.Length <= length ? value : value.Substring(0, length);
        }

        /// <summary>
        /// The text between the first start mark and the next end mark, or "" when a mark is missing.
        /// </summary>
        public static string GetBetween(this string value, string start, string end)
        {
            var from = value.IndexOf(start, StringComparison.Ordinal);
            if (from < 0) return "";
            from += start.Length;
            var to = value.IndexOf(end, from, StringComparison.Ordinal);
            return to < 0 ? "" : value.Substring(from, to - from);
        }

        public static string[] Split(this string value, string separator, StringSplitOptions options)
        {
            return value.Split(new[] { separator }, options);
        }

        /// <summary>
        /// RSA with the key pair kept in the named key container (a default one when key is ""), as Base64 text.
        /// </summary>
        public static string EncryptRSA(this string value, string key)
        {
            using (var rsa = GetRSA(key))
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(value), false));
        }

        public static string DecryptRSA(this string value, string key)
        {
            using (var rsa = GetRSA(key))
                return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(value), false));
        }

        private static RSACryptoServiceProvider GetRSA(string key)
        {
            var cp = new CspParameters { KeyContainerName = key.IsNullOrEmpty() ? "Obsalin" : key };
            return new RSACryptoServiceProvider(cp) { PersistKeyInCsp = true };
        }
    }
}
