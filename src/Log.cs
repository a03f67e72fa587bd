using System;

namespace Obsalin
{
    /// <summary>
    /// One AddLog line.
    /// </summary>
    public class Log
    {
        public DateTime Time { get; set; }
        public string Type { get; set; }
        public string Message { get; set; }
    }
}
