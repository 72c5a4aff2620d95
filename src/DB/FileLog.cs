using System;
using System.IO;

namespace DB
{
    /// <summary>
    /// Appends errors to a plain text log file beside the program.
    /// </summary>
    public static class FileLog
    {
        private static readonly string LogPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "error.log");

        public static void Error(string message, Exception exp)
        {
            File.AppendAllText(LogPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine + exp + Environment.NewLine);
        }
    }
}
