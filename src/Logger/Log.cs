/*
 * Appends timestamped lines to one log file next to the application.
 */
using System;
using System.IO;

namespace Server.Logger
{
    /// <summary>
    /// Appends lines to the server's log file.
    /// </summary>
    public static class Log
    {
        public static string Log_file_path = Path.Combine(AppContext.BaseDirectory, "Server.log");

        /// <summary>
        /// One lock for all callers, so that lines from different threads never write to the file
        /// at the same time.
        /// </summary>
        private static readonly object log_lock = new object();

        public static void Write_line(string line)
        {
            lock (log_lock)
            {
                File.AppendAllText(Log_file_path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + line + Environment.NewLine);
            }
        }
    }
}
