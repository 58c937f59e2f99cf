/*
 * Keeps one shared append-mode writer to a log file under the user's local application data
 * folder. The writer is created lazily, inside the lock, on the first WriteLog. Every write takes
 * the same lock, so lines from concurrent callers never interleave, and AutoFlush puts each line
 * on disk as it is written.
 */
using System;
using System.Globalization;
using System.IO;

namespace Renvenor.Entrapass.Framework.Helpers
{
    /// <summary>
    /// Appends time-stamped lines to the client's log file, which is opened by the first write.
    /// </summary>
    public static class LogHelper
    {
        private static readonly object gate = new object();
        private static StreamWriter writer;

        public static bool IsOpened
        {
            get { return writer != null; }
        }

        private static readonly string logFilePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Renvenor", "Entrapass.log");

        public static void WriteLog(string message)
        {
            lock (gate)
            {
                if (writer == null)
                {
                    // StreamWriter does not create missing folders, so the directory is made
                    // first; CreateDirectory does nothing when it already exists.
                    Directory.CreateDirectory(Path.GetDirectoryName(logFilePath));
                    writer = new StreamWriter(logFilePath, true) { AutoFlush = true };
                }

                writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + message);
            }
        }
    }
}
