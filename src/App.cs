using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace Obsalin
{
    public static class App
    {
        private static readonly Dictionary<string, string> ListKode = new Dictionary<string, string>();

        /// <summary>
        /// Forms whose captions follow the language.
        /// </summary>
        public static List<Form> TranslateForms { get; } = new List<Form>();

        /// <summary>
        /// Registers a code value under toolId and name unless one is there.
        /// </summary>
        public static void IsiListKode(string toolId, int type, string name, string value)
        {
            var key = toolId + name;
            if (!ListKode.ContainsKey(key)) ListKode[key] = value;
        }

        /// <summary>
        /// The code value registered under toolId and name, or "" when none.
        /// </summary>
        public static string ProsesCode(string toolId, string name)
        {
            return ListKode.TryGetValue(toolId + name, out var value) ? value : "";
        }

        public static void Debug(string message, string source)
        {
            Trace.WriteLine(message, source);
        }
    }
}
